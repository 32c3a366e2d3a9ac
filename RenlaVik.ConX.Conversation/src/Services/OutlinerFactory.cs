/*
 * Picks how to frame an outgoing share on screen. An AppTarget gets a frame view built for that
 * application, and any other target whose Type is Monitor gets a highlight over the monitor's
 * rectangle. Each outliner is opened with Open and torn down with Dispose.
 */
using System;
using RenlaVik.ConX.Conversation.Views;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model.DataSharing;

namespace RenlaVik.ConX.Conversation.Services
{
    /// <summary>
    /// Makes the outline shown around an outgoing share: a frame that follows the shared
    /// application's window, or a frame around the shared monitor.
    /// </summary>
    public class OutlinerFactory : ISharedObjectOutlinerFactory
    {
        private readonly WellKnownServices _services;

        public OutlinerFactory(WellKnownServices services)
        {
            _services = services;
        }

        public ISharedObjectOutliner NewOutlinerForTarget(ITarget target)
        {
            // AppTarget is tested first, so an AppTarget always gets a window outline whatever its
            // Type says.
            var app = target as AppTarget;
            if (app != null)
                return new WindowOutliner(app);
            // A null target, or one that is neither an AppTarget nor a Monitor, ends in an
            // ArgumentException.
            if (target != null && target.Type == TargetType.Monitor)
                return new MonitorOutliner(target);
            throw new ArgumentException("No outline for this kind of shared object.", "target");
        }

        /// <summary>The frame around a shared application's window.</summary>
        private sealed class WindowOutliner : ISharedObjectOutliner
        {
            private readonly WindowOutlinerView _view;

            public WindowOutliner(AppTarget target)
            {
                // The view is built once, in the constructor. Open only shows it, and the argument
                // p is not used.
                _view = new WindowOutlinerView(target);
            }

            public void Open(object p)
            {
                _view.Show();
            }

            public void Dispose()
            {
                _view.Dispose();
            }
        }

        /// <summary>The frame around a shared monitor.</summary>
        private sealed class MonitorOutliner : ISharedObjectOutliner
        {
            private readonly ITarget _target;
            private OutlinerView _view;

            public MonitorOutliner(ITarget target)
            {
                _target = target;
            }

            public void Open(object p)
            {
                // The view is made on first Open and remade if the old one is closing, so Open
                // after a close shows a new window instead of the one going away.
                if (_view == null || _view.IsClosing)
                    _view = new OutlinerView { IsDesktopHighlight = true };
                // The target's Rect is read on every Open, so each opening frames the monitor's
                // current rectangle.
                _view.Highlight(_target.Rect, true);
                _view.Show();
            }

            public void Dispose()
            {
                // Close is called only on a view that is not already closing. Setting the field to
                // null makes the next Open build a fresh view.
                if (_view != null && !_view.IsClosing)
                    _view.Close();
                _view = null;
            }
        }
    }
}

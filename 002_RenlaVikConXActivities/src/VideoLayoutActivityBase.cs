using System;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// Base for layout activities: subclasses override TurnON and TurnOFF, which do nothing here.
    /// </summary>
    public class VideoLayoutActivityBase : ActivityBase
    {
        public VideoLayoutActivityBase(WellKnownServices services):
            base(services, null)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if ( !Disposed )
            {
                Disposing();
                base.Dispose(disposing);
            }
        }

        protected virtual void Disposing()
        {
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            var layoutInfo = param as VideoLayoutInfo;

            // The switch runs on the UI dispatcher, so layout code can touch views.
            var dispatcher = new Dispatcher(_services.Dispatcher);
            dispatcher.BeginInvoke<VideoLayoutInfo>((layoutInfo2) =>
            {
                if (!layoutInfo2.IsTurnedOn)
                {
                    TurnOFF(layoutInfo2);
                }
                else
                {
                    TurnON(layoutInfo2);
                }
            }, layoutInfo);

            // Returns null rather than a Task; callers cannot await the layout change.
            return null;
        }

        protected virtual bool TurnON(VideoLayoutInfo layoutInfo)
        {
            return true;
        }

        protected virtual bool TurnOFF(VideoLayoutInfo layoutInfo)
        {
            return true;
        }
    }
}

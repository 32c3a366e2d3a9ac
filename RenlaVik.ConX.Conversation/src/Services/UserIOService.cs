/*
 * Polls the cursor position every 200 ms from a timer started at construction, and raises
 * OnMouseMove whenever the cursor has moved at least one unit since the last reported position.
 * Dispose stops polling and drops the callback.
 */
namespace RenlaVik.ConX.Conversation.Services
{
    using RenlaVik.ConX.Conversation.Utils;
    using System;
    using System.Windows;
    using System.Windows.Threading;

    public class UserIOService : IDisposable
    {
        private DispatcherTimer _timer = null;
        private Point _lastMousePosition;
        private bool _disposed = false;

        public Action OnMouseMove { get; set; }

        public UserIOService()
        {
            InitMouseTracking();
        }

        ~UserIOService()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (!this._disposed)
            {
                _timer?.Stop();
                _timer = null;
                OnMouseMove = null;
                _disposed = true;
            }
        }

        private void InitMouseTracking()
        {
            // Starting at the origin means the first tick reports movement unless the cursor sits
            // within one unit of (0,0).
            _lastMousePosition = new Point(0d, 0d);
            _timer = new DispatcherTimer();
            _timer.Interval = new TimeSpan(0, 0, 0, 0, 200);
            _timer.Tick += (s, e) =>
            {
                Point newPosition = GetMousePositionTool.GetCursorPosition();

                // Moves under one unit leave the stored position unchanged, so small steps add up.
                // For example, (0,0) to (0.6,0.8) gives length 1.0 and fires.
                if (Point.Subtract(_lastMousePosition, newPosition).Length >= 1d)
                {
                    _lastMousePosition = newPosition;
                    this.OnMouseMove?.Invoke();
                }
            };

            _timer.Start();
        }
    }
}

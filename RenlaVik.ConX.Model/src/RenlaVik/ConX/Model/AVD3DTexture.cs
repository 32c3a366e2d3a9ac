/*
 * Shows frames from a native D3DTexture video target inside a WPF D3DImage. OnAttached creates the
 * D3DImage and subscribes to CompositionTarget.Rendering. Each distinct WPF frame then queues
 * Rendering on the dispatcher, which asks the texture whether a new frame is signalled, rebinds
 * the back buffer when the native surface handle changes, marks the whole image dirty and reports
 * aspect ratio changes. The rendering path and the front buffer handler share _prevHandle,
 * _lastRender and _prevAspectRatio. Detach unhooks everything, clears the back buffer and releases
 * the texture, and Dispose runs it once.
 */
using MediaEngineLib;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace RenlaVik.ConX.Model
{
    public class AvD3DTexture : DispatcherObject, IAvD3DTexture
    {
        /// <summary>
        /// Handle of the surface currently bound as back buffer, or 0 for none; it is compared each
        /// frame to detect a new surface and reused to rebind after the front buffer returns.
        /// </summary>
        private long _prevHandle;
        /// <summary>
        /// Rendering time of the last queued frame, used to drop a second Rendering callback for
        /// the same frame.
        /// </summary>
        private TimeSpan _lastRender;
        /// <summary>
        /// Starts at 0, so the first frame with a real size always counts as a change.
        /// </summary>
        private double _prevAspectRatio;
        /// <summary>
        /// The origin stays at 0,0 and Rendering sets the size to the full image, so the whole
        /// surface is marked dirty each frame.
        /// </summary>
        private Int32Rect _dirtyRect = new Int32Rect(0, 0, 0, 0);
        public const int MinimalWidth = 640;
        public const int MinimalHeidth = 360;
        /// <summary>
        /// Rendering skips a frame rather than block when the image lock is not taken within 200
        /// ms.
        /// </summary>
        private Duration _defaultWaitigLockDuration = new Duration(TimeSpan.FromMilliseconds(200));

        private D3DTexture _texture;

        public AvD3DTexture(D3DTexture texture)
        {
            _texture = texture;
        }

        #region IDisposable members

        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag ensures Detach runs only once; the disposing argument is not used, so
        /// both paths do the same work.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                Detach();

                _disposed = true;
            }
        }
        #endregion IDisposable members


        #region IAvVideoTarget members

        public string Name { get; set; }

        public D3DImage VideoSource { get; private set; }

        /// <summary>
        /// OnDetaching runs first so handlers are unhooked before the texture goes; setting
        /// _texture to null makes any already queued Rendering return early.
        /// </summary>
        public void Detach()
        {
            // Detach and deallocate the native target
            OnDetaching();

            DetachedEvent?.Invoke(this, null);

            if (_texture != null)
            {
                if (Marshal.IsComObject(_texture))
                    Marshal.ReleaseComObject(_texture);
                _texture = null;
            }
        }

        public void OnAttached()
        {
            this.VideoSource = new D3DImage();

            this.VideoSource.IsFrontBufferAvailableChanged += VideoSource_IsFrontBufferAvailableChanged;

            CompositionTarget.Rendering += D3DTexture_Rendering;
        }

        /// <summary>
        /// Returns when VideoSource is null, so calling it before OnAttached or a second time does
        /// nothing.
        /// </summary>
        public void OnDetaching()
        {
            if (this.VideoSource == null)
                return;

            CompositionTarget.Rendering -= D3DTexture_Rendering;

            this.VideoSource.IsFrontBufferAvailableChanged -= VideoSource_IsFrontBufferAvailableChanged;
            // D3DImage only allows SetBackBuffer between Lock and Unlock; the finally ensures the
            // lock is released even if the call throws.
            try
            {
                // Begin modifying the back buffer
                this.VideoSource.Lock();

                // Swap the buffer
                this.VideoSource.SetBackBuffer(D3DResourceType.IDirect3DSurface9, IntPtr.Zero);
            }
            finally
            {
                this.VideoSource.Unlock();
            }

            this.VideoSource = null;
        }

        /// <summary>
        /// Null when the texture is gone or does not implement IVideoTarget.
        /// </summary>
        public IVideoTarget LowLevelTarget => _texture as IVideoTarget;

        /// <summary>
        /// A zero width or height is ignored; otherwise the size goes to the texture only if it
        /// implements IVideoTarget.
        /// </summary>
        public void ApplyVideoAreaSize(uint width, uint height)
        {
            if (width == 0 || height == 0)
                return;

            // Configure the D3DTexture area to match the size of the desired target rectangle
            if (_texture is IVideoTarget)
            {
                (_texture as IVideoTarget).ApplyVideoAreaSize(width, height);
            }
        }
        #endregion IAvVideoTarget members

        private void D3DTexture_Rendering(object sender, EventArgs e)
        {
            RenderingEventArgs args = (RenderingEventArgs)e;

            // It's possible for Rendering to call back twice in the same frame 
            // so only render when we haven't already rendered in this frame.
            if (_lastRender == args.RenderingTime || _texture == null || this.VideoSource == null)
                return;

            // _lastRender is updated now, not in the queued work, so a repeat callback in the same
            // frame is dropped even before Rendering runs.
            Dispatcher.BeginInvoke(new Action(Rendering));

            _lastRender = args.RenderingTime;
        }

        private void Rendering()
        {
            if (_texture == null)
                return;
            bool signalled;
            _texture.Rendering(out signalled);

            // signalled false means the texture has no new frame, so this tick does nothing more.
            if (!signalled || this.VideoSource == null)
                return;

            // A nonzero handle is bound and then AttachedEvent is raised; a zero handle raises
            // DetachedEvent first and then clears the back buffer.
            if (_prevHandle != _texture.Handle)
            {
                if (_texture.Handle != 0)
                {
                    SetBackBuffer(new IntPtr(_texture.Handle));

                    AttachedEvent?.Invoke(this, null);
                }
                else
                {
                    DetachedEvent?.Invoke(this, null);

                    SetBackBuffer(IntPtr.Zero);
                }
                    

                _prevHandle = _texture.Handle;
            }

            if (this.VideoSource.PixelWidth == 0 || this.VideoSource.PixelHeight == 0 || !this.VideoSource.IsFrontBufferAvailable)
                return;

            // Holds width divided by height despite its name; 1920 by 1080 gives about 1.778.
            double newWidth = (double)this.VideoSource.PixelWidth / this.VideoSource.PixelHeight;
            bool changed = _prevAspectRatio != newWidth;
            _prevAspectRatio = newWidth;

            _dirtyRect.Width = this.VideoSource.PixelWidth;
            _dirtyRect.Height = this.VideoSource.PixelHeight;

            if (!this.VideoSource.TryLock(_defaultWaitigLockDuration))
                return;

            try
            {
                // new image has become available.
                this.VideoSource.AddDirtyRect(_dirtyRect);
            }
            finally
            {
                this.VideoSource.Unlock();
            }

            // Aspect ratio must be notified after real unlock
            if (changed)
                RaiseAspectRatioChangedEvent();
        }

        private void RaiseAspectRatioChangedEvent()
        {
            // The arguments carry the pixel width and height, not the ratio itself.
            AspectRatioChangedEvent?.Invoke(this, new AspectRatioChangedEventArgs { NewWidth = this.VideoSource.PixelWidth, NewHeight = this.VideoSource.PixelHeight });
        }

        /// <summary>
        /// Losing the front buffer stops rendering callbacks; regaining it rebinds the last surface
        /// and resubscribes.
        /// </summary>
        private void VideoSource_IsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.VideoSource.IsFrontBufferAvailable)
            {
                // The image drops its back buffer when the device is lost, so set it again.
                if (_prevHandle != 0)
                    SetBackBuffer(new IntPtr(_prevHandle));

                CompositionTarget.Rendering += D3DTexture_Rendering;
            }
            else
                CompositionTarget.Rendering -= D3DTexture_Rendering;
        }

        /// <summary>
        /// Passing IntPtr.Zero clears the image's back buffer.
        /// </summary>
        private void SetBackBuffer(IntPtr handle)
        {
            if (this.VideoSource == null)
                return;

            try
            {
                // Begin modifying the back buffer
                this.VideoSource.Lock();

                // Swap the buffer
                this.VideoSource.SetBackBuffer(D3DResourceType.IDirect3DSurface9, handle);
            }
            finally
            {
                this.VideoSource.Unlock();
            }
        }

        public event EventHandler AttachedEvent;

        /// <summary>
        /// Raised by Detach and by Rendering when the texture handle drops to zero.
        /// </summary>
        public event EventHandler DetachedEvent;

        public event EventHandler AspectRatioChangedEvent;
    }
}

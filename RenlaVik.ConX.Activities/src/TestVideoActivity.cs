/*
 * Starts or stops a local video preview on a named target and completes once the target is ready
 * or released. Execute registers a completion event, posts the start or stop work to the
 * dispatcher, then waits on that event for up to DEFAULT_ACTIVITY_TIMEOUT. Starting finishes in
 * Target_AttachedEvent when the texture attaches, and stopping finishes right after the release
 * call. Both paths report a TestVideoActivityResult, and a failure sets the event with the error.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class TestVideoActivity : ActivityBase
    {
        private const string TestVideoActivityEventKey = "TestVideoActivityEventKey";
        /// <summary>
        /// Each Execute sets this and dispatcher callbacks read it later, so a second Execute on
        /// the same instance changes the key those callbacks use.
        /// </summary>
        private string _videoTergetKey;

        public TestVideoActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
        }

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                // The Disposed check keeps a repeated Dispose from reaching the base.
                if (!Disposed)
                {
                    base.Dispose(disposing);
                }
            }
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            var activityParam = param as TestVideoActivityParams;
            // This runs before the task: a null IsStarting throws InvalidOperationException, and a
            // param of another type throws NullReferenceException, both from Execute itself.
            var on = activityParam.IsStarting.Value;
            this._videoTergetKey = activityParam.VideoTergetKey;
            return Task.Run(() =>
            {
                try
                {
                    // The event is registered before any dispatcher work is posted, so a fast
                    // callback finds it to set.
                    RegistrCompletionEvent(TestVideoActivityEventKey, new ManualResetEvent(false));

                    lock (_syncRoot)
                    {
                        if (on)
                        {
                            TurnON();
                        }
                        else
                        {
                            TurnOFF();
                        }
                    }
                    // Waiting happens after the lock is released, so the lock is not held for the
                    // whole timeout.
                    DoCompletionOnEvent(TestVideoActivityEventKey, onComplete, DEFAULT_ACTIVITY_TIMEOUT);
                }
                catch (Exception e)
                {
                    ErrorHandler(e, param, onComplete);
                }
            });
        }

        private void TurnON()
        {
            var d = new Dispatcher(this._services.Dispatcher);
            d.BeginInvoke(new Action(() =>
            {
                try
                {
                    // Completion is left to Target_AttachedEvent, which is passed here as the
                    // attach callback.
                    this._services.AvPhone.CapturePreviewVideoTarget(_videoTergetKey, Target_AttachedEvent);
                }
                catch (Exception ex)
                {
                    CompletionEventSetWithLogError(TestVideoActivityEventKey, (Exception)ex);
                    return;
                }
            }));
        }

        private void TurnOFF()
        {
            var d = new Dispatcher(this._services.Dispatcher);
            d.BeginInvoke(new Action(() =>
            {
                try
                {
                    this._services.AvPhone.ReleasePreviewVideoTarget(_videoTergetKey);
                    // The stop result carries the key and a null texture.
                    this.CompletionEventSetWithParams(TestVideoActivityEventKey, null, new TestVideoActivityResult(_videoTergetKey, null));
                }
                catch (Exception ex)
                {
                    CompletionEventSetWithLogError(TestVideoActivityEventKey, (Exception)ex);
                }
            }));
        }

        void Target_AttachedEvent(object sender, EventArgs e)
        {
            try
            {
                var targetTexture = sender as IAvD3DTexture;
                // Unsubscribing keeps a later attach from setting the completion again. A sender
                // that is not a texture fails at this line and is reported as an error.
                targetTexture.AttachedEvent -= Target_AttachedEvent;
                this.CompletionEventSetWithParams(TestVideoActivityEventKey, null, new TestVideoActivityResult(_videoTergetKey, targetTexture));
            }
            catch (Exception ex)
            {
                CompletionEventSetWithLogError(TestVideoActivityEventKey, (Exception)ex);
                return;
            }            
        }
    }

    public class TestVideoActivityParams
    {
        public TestVideoActivityParams(string videoTergetKey)
        {
            this.VideoTergetKey = videoTergetKey;
            // The single-key constructor describes a stop request, with IsStarting false and zero
            // size.
            this.IsStarting = false;
            this.Width = 0;
            this.Height = 0;
        }

        public TestVideoActivityParams(string videoTergetKey, bool? isStarting, int width, int height)
        {
            this.VideoTergetKey = videoTergetKey;
            this.IsStarting = isStarting;
            this.Width = width;
            this.Height = height;
        }

        public string VideoTergetKey { get; set; }
        public bool? IsStarting { get; set; }

        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class TestVideoActivityResult : ITestVideoActivityResult
    {
        public TestVideoActivityResult(string targetKey, IAvD3DTexture texture)
        {
            this.TargetKey = targetKey;        
            this.Texture = texture;
        }

        public string TargetKey { get; set; }

        public IAvD3DTexture Texture { get; set; }
    }
}

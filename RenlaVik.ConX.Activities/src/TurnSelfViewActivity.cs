/*
 * Turns the local camera preview (self-view) of the active conversation on or off as an
 * asynchronous activity. Execute runs on a pool thread: it registers a completion event under the
 * conversation's self-view key, then either completes at once for a missing, finished or
 * terminating conversation or posts TurnON or TurnOFF to the UI dispatcher. TurnOFF signals
 * completion itself after releasing the preview target. TurnON only requests a target, and
 * completion is signalled later by Target_AttachedEvent once the texture attaches. Execute then
 * passes the key, callback and DEFAULT_ACTIVITY_TIMEOUT to DoCompletionOnEvent.
 */
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Model;
using Prism.Events;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace RenlaVik.ConX.Activities
{
  public class TurnSelfViewActivity: ConversationActivityBase
  {
    string _turnSelfViewActivityEventKey;
    public TurnSelfViewActivity(WellKnownServices services)
    : base(services, null)
    {

      _conversation = services.AvPhone.ActiveConversation;
      // The key is read once at construction, so it is null when no conversation is active then.
      _turnSelfViewActivityEventKey = _conversation?.SelfViewVideoTargetKey;      

    }

    ~TurnSelfViewActivity()
    {
      Dispose(false);
    }

  
    protected override void Dispose(bool disposing)
    {
      if (!Disposed)
      {
        if (_conversation?.PreviewVideoTarget != null)
        {
          _conversation.PreviewVideoTarget.AttachedEvent -= Target_AttachedEvent;
        }
        base.Dispose(disposing);
      }
    }

    public override Task Execute(object param, Action<Exception, object> onComplete = null)
    {
      // Convert.ToBoolean maps a null param to false, so a missing argument turns the preview off.
      bool on = Convert.ToBoolean(param);
      
      return Task.Run(() =>
       {
         _services?.Logger?.Trace("TurnSelfViewActivity Execute() Invoke Run() Start");
         try
         {
           // Registered before any work is posted, so the UI-thread code and the attach callback
           // always find an event to set under this key.
           RegistrCompletionEvent(_turnSelfViewActivityEventKey, new ManualResetEvent(false));
           lock (_syncRoot)
           {
             if (_conversation == null
             || _conversation.State == ConversationState.Finished
             || _conversation.State == ConversationState.Terminating)
             {
               _services?.Logger?.Trace($"TurnSelfViewActivity Execute() Invoke Run() before exec ComplitActivityOnConversationFinished()");               
               ComplitActivityOnConversationFinished();
             }
             else
             {
               _services?.Logger?.Trace("TurnSelfViewActivity Execute() Invoke Run() before if (on) TurnON(); else TurnOFF();");
               if (on)
               {
                 TurnON();
               }
               else
               {
                 TurnOFF();
               }
             }
           }
           DoCompletionOnEvent(_turnSelfViewActivityEventKey, onComplete, DEFAULT_ACTIVITY_TIMEOUT);
         }
         catch (Exception e)
         {
           ErrorHandler(e, param, onComplete);
         }
         _services?.Logger?.Trace("TurnSelfViewActivity Execute() Invoke Run() Finish");
       });
    }

    protected void TurnON()
    {
      new Dispatcher(_services.Dispatcher).BeginInvoke(() =>
      {// make sure the rendering also happens on the UI thread, inorder to avoid any cross thread UI violations
        try
        {
          _services?.Logger?.Trace("TurnSelfViewActivity TurnON() BeginInvoke Start");

          // On success nothing is signalled here; the activity completes only when the capture
          // target raises its attached event and Target_AttachedEvent runs.
          var previewVideoTarget = _services.AvPhone.CapturePreviewVideoTarget(_turnSelfViewActivityEventKey, Target_AttachedEvent);
          _conversation.PreviewVideoTarget = previewVideoTarget;

          _services?.Logger?.Trace("TurnSelfViewActivity TurnON() BeginInvoke Finished");
        }
        catch (Exception e)
        {
          CompletionEventSetWithLogError(_turnSelfViewActivityEventKey, e, true);
        }
      });
    }
    protected void TurnOFF()
    {
      new Dispatcher(_services.Dispatcher).BeginInvoke(() =>
      {
        try
        {
          _services?.Logger?.Trace("TurnSelfViewActivity TurnOFF() BeginInvoke Start");
          // The texture is cleared before visibility goes false, the reverse of the order used
          // when the preview attaches.
          EventBase<PreviewVideoSourceReady, IAvD3DTexture>.PublishEvent(null);
          EventBase<PreviewVisibilityChanged, bool>.PublishEvent(false);

          _services.AvPhone.ReleasePreviewVideoTarget(_turnSelfViewActivityEventKey);
          _conversation.PreviewVideoTarget = null;
          // The last argument is false here and true in the attach paths, matching the requested
          // on or off state.
          CompletionEventSetWithParams(_turnSelfViewActivityEventKey, null, false);
          _services?.Logger?.Trace("TurnSelfViewActivity TurnOFF() BeginInvoke Finished");
        }
        catch (Exception e)
        {
          CompletionEventSetWithLogError(_turnSelfViewActivityEventKey, e, false);
        }
      });
    }

    void Target_AttachedEvent(object sender, EventArgs e)
    {
      _services?.Logger?.Trace("TurnSelfViewActivity Target_AttachedEvent Start");
      try
      {
        (sender as IAvD3DTexture).AttachedEvent -= Target_AttachedEvent;
        var previewVideoTarget = sender as IAvD3DTexture;
        EventBase<PreviewVisibilityChanged, bool>.PublishEvent(true);
        EventBase<PreviewVideoSourceReady, IAvD3DTexture>.PublishEvent(previewVideoTarget);

        CompletionEventSetWithParams(_turnSelfViewActivityEventKey, null, true);
      }
      catch (Exception ex)
      {
        CompletionEventSetWithLogError(_turnSelfViewActivityEventKey, ex, true);
      }
      _services?.Logger?.Trace("TurnSelfViewActivity Target_AttachedEvent Finished");
    }

    protected override void DoComplitActivityOnConversationFinished()
    {
      _services?.Logger?.Trace("TurnSelfViewActivity Target_AttachedEvent Start");      
      // Covers a TurnON whose attach never fired, so the pending handler does not outlive the
      // conversation.
      if (_conversation?.PreviewVideoTarget != null)
      {
        _conversation.PreviewVideoTarget.AttachedEvent -= Target_AttachedEvent;
      }      
      CompletionEventSetWithParams(_turnSelfViewActivityEventKey, null, false);
      _services?.Logger?.Trace("TurnSelfViewActivity Target_AttachedEvent Finished");
    }
  }
}

/*
 * Sends a feedback message through the customer support service and reports the boolean result.
 * Execute reads a SendFeedbackActivityParams object. It then calls the post method while
 * `_syncRoot` is held, with the phone and global configuration as extra inputs. The pool thread
 * blocks until the post finishes. Failures go to ErrorHandler together with the parameters object.
 * SendFeedbackActivityParams only carries the values the post needs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;

namespace RenlaVik.ConX.Activities
{
    public class SendFeedbackActivity : ActivityBase
    {
        public SendFeedbackActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
        }

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                base.Dispose(disposing);
            }
        }

        public override System.Threading.Tasks.Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // An `as` cast. A null or wrong-typed parameter causes a NullReferenceException inside
            // the task, which ends in ErrorHandler with a null parameter.
            SendFeedbackActivityParams activityParam = param as SendFeedbackActivityParams;
            return System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        Task<bool> t = _services.CustomerSupport.PostFeedbackMessageAsync(
                            activityParam.Message,
                            activityParam.Email,
                            activityParam.UserName,
                            activityParam.Room,
                            _services.AvPhone,
                            activityParam.WithLogFiles,
                            _services.GlobalConfig,
                            activityParam.Topic,
                            activityParam.AttachedFiles);
                        // Blocks the pool thread while the lock is held, including any log and
                        // file upload, so other locked calls on this activity wait for it.
                        t.Wait();
                        DoCompletionAction(null, t.Result, onComplete);
                    }
                }
                catch (Exception ex)
                {
                    // The parameters object is passed back so the error handler can see what was
                    // being sent.
                    ErrorHandler(ex, activityParam, onComplete);
                }
            });
        }
    }

    /// <summary>
    /// Mutable data holder. The constructor defaults Room to an empty string and AttachedFiles to
    /// null, and nothing here validates the other values.
    /// </summary>
    public class SendFeedbackActivityParams
    {
        public SendFeedbackActivityParams(string userName, string email, string message, bool withLogFiles, string topic, string room = "", List<IUploadedFileInfo> attachedFiles = null)
        {
            UserName = userName;
            Email = email;
            Message = message;
            WithLogFiles = withLogFiles;
            Topic = topic;
            Room = room;
            AttachedFiles = attachedFiles;
        }

        public string Topic { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string Message { get; set; }
        public string Room { get; set; }
        public bool WithLogFiles { get; set; }
        public List<IUploadedFileInfo> AttachedFiles { get; set; }
    }
}

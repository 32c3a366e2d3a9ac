/*
 * Sends a quality rating, with its message, email, user name and room, to the customer-support
 * service on a pool thread, then reports the service's result through the completion callback.
 * SendQualityFeedbackActivityParams carries the input, and Execute unpacks it and passes the phone
 * and global configuration along with it.
 */
using RenlaVik.ConX.Infrastructure;
using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    public class SendQualityFeedbackActivity : ActivityBase
    {
        public SendQualityFeedbackActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
        }

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                base.Dispose(disposing);
            }
        }

        public override Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // The as-cast leaves activityParam null for any other param type. The first property
            // read inside the task then throws, and that error goes to ErrorHandler instead of to
            // Execute's caller.
            var activityParam = param as SendQualityFeedbackActivityParams;
            return Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        var t = _services.CustomerSupport.PostQualityFeedbackAsync(activityParam.Message, activityParam.Email, activityParam.UserName, activityParam.Room, activityParam.Rate,
                            _services.AvPhone, _services.GlobalConfig);
                        // Wait blocks this pool thread, while it holds the lock, until the post
                        // finishes; a failed post surfaces as an AggregateException that the catch
                        // below handles.
                        t.Wait();
                        this.DoCompletionAction(null, (object)t.Result, onComplete);
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler(e, param, onComplete);
                }
            });
        }
    }

    public class SendQualityFeedbackActivityParams
    {
        public SendQualityFeedbackActivityParams(string userName, string email, string message, string room, int rate)
        {
            this.UserName = userName;
            this.Email = email;
            this.Message = message;
            this.Room = room;
            this.Rate = rate;
        }

        public string UserName { get; set; }
        public string Email { get; set; }

        public string Message { get; set; }
        public string Room { get; set; }

        public int Rate { get; set; }
    }
}

/*
 * Switches the phone's background effect according to a PersonifyParams style on a pool thread,
 * then returns the same params object to the completion callback. The blur and image styles each
 * set a phone property, and the two remaining styles both turn the effect off through
 * DisablePersonify.
 */
using RenlaVik.ConX.Activities.SettingsActivities;
using RenlaVik.ConX.Infrastructure;
using System;
using System.Threading.Tasks;

namespace RenlaVik.ConX.Activities
{
    class SetPersonifyActivity : ActivityBase
    {
        public SetPersonifyActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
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
            // A param of another type yields null, and the switch on its Style then throws inside
            // the try, so the failure reaches ErrorHandler.
            var personifyParams = param as PersonifyParams;
            return Task.Run(() =>
            {
                try
                {
                    lock (_syncRoot)
                    {
                        switch (personifyParams.Style)
                        {
                            case PersonifyParams.PersonifyStyle.Blur:
                                _services.AvPhone.IsBlurBackground = true;
                                break;
                            case PersonifyParams.PersonifyStyle.ImageBackgroung:
                                // Image may be null, since PersonifyParams defaults it to null,
                                // and that null is assigned as is.
                                _services.AvPhone.ImageBackground = personifyParams.Image;
                                break;
                            case PersonifyParams.PersonifyStyle.Normal:
                            case PersonifyParams.PersonifyStyle.Disabled:
                                _services.AvPhone.DisablePersonify();
                                break;
                        }
                        // A Style value outside the four cases changes nothing but still completes
                        // without error.
                        this.DoCompletionAction(null, personifyParams, onComplete);
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler(e, personifyParams, onComplete);
                }
            });
        }
    }
}

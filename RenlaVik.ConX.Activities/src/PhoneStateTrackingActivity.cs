/*
 * Tracks phone state changes for the activity's lifetime and turns them into application events.
 * Execute only subscribes to the phone's state event, and Dispose unsubscribes. NotReady publishes
 * PhoneNotReady with the reason code and disposes the registration tracking service. Ready
 * publishes PhoneReady, replaces the tracking service with a new one bound to the phone, and may
 * send a background request built from GlobalConfig.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RenlaVik.ConX.Activities.SettingsActivities;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Services;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using MediaEngineLib;

namespace RenlaVik.ConX.Activities
{
    public class PhoneStateTrackingActivity : ActivityBase
    {
        /// <summary>
        /// Replaced on every Ready, so only one tracking service exists at a time.
        /// </summary>
        IRegistrationStateTrackingService _registrationStateTrackingService;
        /// <summary>
        /// State-to-handler map. States absent from it are ignored by the state handler.
        /// </summary>
        readonly IDictionary<PhoneState, Action<NewConversationAllowedReasonCode>> _phoneStateActions;

        public PhoneStateTrackingActivity(WellKnownServices services) : base(services)
        {
            _phone = services.AvPhone;
            _registrationStateTrackingService = services.RegistrationStateTrackingService;
            // Initializing is mapped to a no-op so it is recognised but produces no event.
            _phoneStateActions = new Dictionary<PhoneState, Action<NewConversationAllowedReasonCode>>
            {
                { PhoneState.NotReady, OnPhoneNotReady },
                { PhoneState.Initializing, code => { return; } },
                { PhoneState.Ready, OnPhoneReady }
            };
        }

        /// <summary>
        /// Unlike the other activities, this Dispose takes no lock.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                _phone.StateChangedEvent -= _phone_StateChangedEvent;
                _phone = null;
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Returns null rather than a task, so callers must not await the result. Each call adds
        /// another subscription.
        /// </summary>
        public override System.Threading.Tasks.Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            _phone.StateChangedEvent += _phone_StateChangedEvent;
            return null;
        }

        void _phone_StateChangedEvent(object sender, EventArgs e)
        {
            PhoneStateChangedEventArgs args = e as PhoneStateChangedEventArgs;
            if (_phoneStateActions.ContainsKey(args.State))
            {
                _phoneStateActions[args.State].Invoke(args.Code);
            }
        }

        /// <summary>
        /// The tracking service is disposed but kept in the field. The next Ready disposes it again
        /// before replacing it.
        /// </summary>
        void OnPhoneNotReady(NewConversationAllowedReasonCode code)
        {
            PhoneNotReady.PublishEvent(code);
            _registrationStateTrackingService?.Dispose();
        }

        void OnPhoneReady(NewConversationAllowedReasonCode code)
        {
            PhoneReady.PublishEvent(null);
            _registrationStateTrackingService?.Dispose();
            _registrationStateTrackingService = new RegistrationStateTrackingService(_phone);
            // The saved background (blur, or the saved picture while it still exists) is applied on
            // every Ready through the background request, so the phone starts with it and the
            // background panel shows it.
            var isBlurBackground = Convert.ToBoolean(_services.GlobalConfig.Get("IsBlurBackground"));
            var imageBackground = _services.GlobalConfig.Get("ImageBackground") as string;
            // File.Exists returns false for a null or missing path, so with blur off a request is
            // sent only when the saved image file exists.
            if (isBlurBackground || File.Exists(imageBackground))
            {
                // Blur takes precedence: when both are set, the style is Blur and the image path
                // is still passed along.
                SetBlurBackgroundRequest.PublishRequest(new PersonifyParams(isBlurBackground ? PersonifyParams.PersonifyStyle.Blur : PersonifyParams.PersonifyStyle.ImageBackgroung, imageBackground));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// The rest of PhoneActivationState: what it activates the phone with and the phone events it
    /// listens to. The state hooks the phone as it is built; a handler ending the wait unhooks it.
    /// </summary>
    public partial class PhoneActivationState
    {
        public const string KEY = "PhoneActivationState";

        private readonly ILogger _logger;
        private readonly IAvPhone _phone;
        private readonly PhoneMode _phoneActivationMode;
        private readonly string _nextState;
        private ManualResetEvent _completionEvent = new ManualResetEvent(false);
        private readonly IDictionary<PhoneRegistrationState, Action<MediaEngineLib.DVSIPRegistrationReasonCode>> _phoneRegistrationStateActions;
        private readonly IDictionary<PhoneState, Action<NewConversationAllowedReasonCode>> _phoneStateActions;

        /// <summary>
        /// On success the machine moves on to nextState; a failure ends it in FinishedState.
        /// </summary>
        public PhoneActivationState(ILogger logger, IAvPhone phone, PhoneMode phoneActivationMode, string nextState)
            : base(KEY, new List<string> { FinishedState.KEY, nextState })
        {
            _logger = logger;
            _phone = phone;
            _phoneActivationMode = phoneActivationMode;
            _nextState = nextState;
            _phoneRegistrationStateActions = new Dictionary<PhoneRegistrationState, Action<MediaEngineLib.DVSIPRegistrationReasonCode>>
            {
                { PhoneRegistrationState.Disabled, rc => { } },
                { PhoneRegistrationState.NotRegistered, OnNotRegistered },
                { PhoneRegistrationState.Registering, OnRegistering },
                { PhoneRegistrationState.Registered, OnRegistered }
            };
            _phoneStateActions = new Dictionary<PhoneState, Action<NewConversationAllowedReasonCode>>
            {
                { PhoneState.NotReady, OnPhoneNotReady },
                { PhoneState.Ready, OnPhoneReady }
            };
            _phone.StateChangedEvent += _phone_StateChangedEvent;
            _phone.RegistrationStateChangedEvent += _phone_RegistrationStateChangedEvent;
            _phone.NewCallAllowedStateEvent += _phone_NewCallAllowedStateEvent;
        }
    }
}

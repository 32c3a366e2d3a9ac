/*
 * Holds what PhoneReconfiguringState needs to move the phone into a given PhoneMode: the target
 * mode, whether registration is disabled, and the state to go to next. It also holds two lookup
 * tables that route phone registration changes and phone readiness changes to their handlers, plus
 * a completion event. Everything is set once in the constructor, so the handlers only have to look
 * up the entry for the incoming state.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// The rest of PhoneReconfiguringState: the mode it switches the phone to and the maps of its
    /// phone event handlers, which it hooks when entered.
    /// </summary>
    public partial class PhoneReconfiguringState
    {
        public const string KEY = "PhoneReconfiguringState";

        private readonly ILogger _logger;
        private readonly IAvPhone _phone;
        private readonly PhoneMode _mode;
        private readonly bool _isRegistrationDisabled;
        private readonly string _nextState;
        /// <summary>
        /// Starts unsignalled, so a wait on it blocks until a handler sets it.
        /// </summary>
        private readonly ManualResetEvent _completionEvent = new ManualResetEvent(false);
        private readonly IDictionary<PhoneRegistrationState, Action<MediaEngineLib.DVSIPRegistrationReasonCode>> _phoneRegistrationStateActions;
        private readonly IDictionary<PhoneState, Action<NewConversationAllowedReasonCode>> _phoneStateActions;

        public PhoneReconfiguringState(ILogger logger, IAvPhone phone, PhoneMode mode, bool isRegistrationDisabled, string nextState)
            : base(KEY, new List<string> { FinishedState.KEY, nextState })
        {
            _logger = logger;
            _phone = phone;
            _mode = mode;
            _isRegistrationDisabled = isRegistrationDisabled;
            _nextState = nextState;
            _phoneRegistrationStateActions = new Dictionary<PhoneRegistrationState, Action<MediaEngineLib.DVSIPRegistrationReasonCode>>
            {
                { PhoneRegistrationState.Disabled, rc => { } },
                { PhoneRegistrationState.NotRegistered, OnNotRegistered },
                { PhoneRegistrationState.Registering, OnRegistering },
                { PhoneRegistrationState.Registered, OnRegistered }
            };
            // Phone readiness has two entries, NotReady and Ready, each taking the reason code
            // that comes with the change.
            _phoneStateActions = new Dictionary<PhoneState, Action<NewConversationAllowedReasonCode>>
            {
                { PhoneState.NotReady, OnPhoneNotReady },
                { PhoneState.Ready, OnPhoneReady }
            };
        }
    }
}

/*
 * Holds what PhoneSipRegistrationState needs to wait for SIP registration: the phone, whether
 * registration is disabled, the state to go to next, a completion event, and a table that routes
 * each registration state to its handler. Unlike the other states, it subscribes to the phone's
 * registration changes in its constructor. Changes are therefore delivered from construction
 * onward, not only once the state is entered.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.FSM;

namespace RenlaVik.ConX.Activities
{
    /// <summary>
    /// The rest of PhoneSipRegistrationState: it hooks the phone's registration changes as it is
    /// built, and Enter waits for them.
    /// </summary>
    public partial class PhoneSipRegistrationState
    {
        public const string KEY = "PhoneSipRegistrationState";

        private readonly ILogger _logger;
        private readonly IAvPhone _phone;
        private readonly bool _isRegistrationDisabled;
        private readonly string _nextState;
        private ManualResetEvent _completionEvent = new ManualResetEvent(false);
        private readonly IDictionary<PhoneRegistrationState, Action<MediaEngineLib.DVSIPRegistrationReasonCode>> _phoneRegistrationStateActions;

        public PhoneSipRegistrationState(ILogger logger, IAvPhone phone, bool isRegistrationDisabled, string nextState)
            : base(KEY, new List<string> { FinishedState.KEY, nextState })
        {
            _logger = logger;
            _phone = phone;
            _isRegistrationDisabled = isRegistrationDisabled;
            _nextState = nextState;
            _phoneRegistrationStateActions = new Dictionary<PhoneRegistrationState, Action<MediaEngineLib.DVSIPRegistrationReasonCode>>
            {
                { PhoneRegistrationState.Disabled, rc => { } },
                { PhoneRegistrationState.NotRegistered, OnNotRegistered },
                { PhoneRegistrationState.Registering, OnRegistering },
                { PhoneRegistrationState.Registered, OnRegistered }
            };
            // The subscription comes after the table is built, so a change raised right away
            // already finds its handler entry.
            _phone.RegistrationStateChangedEvent += _phone_RegistrationStateChangedEvent;
        }
    }
}

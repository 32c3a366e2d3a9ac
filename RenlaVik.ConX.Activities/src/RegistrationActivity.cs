/*
 * Registers the phone with SIP provisioning data and finishes when registration succeeds or fails.
 * Execute registers a named completion event with the base class. If a proxy server is given, it
 * first configures the proxy and waits briefly for the network. It then subscribes to registration
 * state changes, calls Register, and waits on the event with a timeout. The state handler settles
 * the event once, on the first NotRegistered or Registered state.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Causes;
using MediaEngineLib;

namespace RenlaVik.ConX.Activities
{
    public class RegistrationActivity : ActivityBase
    {
        /// <summary>
        /// Key that ties the completion event registered in Execute to the calls that set it in the
        /// state handler.
        /// </summary>
        const string RegistrationStateChangedEventKey = "RegistrationStateChangedEventKey";
        /// <summary>
        /// Passed as the timeout to DoCompletionOnEvent.
        /// </summary>
        const int REGISTRATION_ACTIVITY_TIMEOUT = 120000;

        public RegistrationActivity(WellKnownServices services, Action<Exception, object> onComplete = null) : base(services, onComplete)
        {
        }

        protected override void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                _services.AvPhone.RegistrationStateChangedEvent -= AvPhone_RegistrationStateChangedEvent;
                base.Dispose(disposing);
            }
        }

        public override System.Threading.Tasks.Task Execute(object param, Action<Exception, object> onComplete = null)
        {
            // An `as` cast. A null or wrong-typed parameter causes a NullReferenceException inside
            // the task's try, which goes to ErrorHandler.
            ProvisionData activityParam = param as ProvisionData;
            return System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    // The event must exist before Register runs, because the state handler may set
                    // it as soon as the phone reports a state.
                    RegistrCompletionEvent(RegistrationStateChangedEventKey, new ManualResetEvent(false));
                    if (!string.IsNullOrEmpty(activityParam.Proxy.ProxyServer))
                    {
                        await SetupProxy(activityParam.Proxy);
                    }
                    RunRegistration(activityParam);
                    // Blocks this task until the handler sets the event or the timeout passes,
                    // then reports through onComplete.
                    DoCompletionOnEvent(RegistrationStateChangedEventKey, onComplete, REGISTRATION_ACTIVITY_TIMEOUT);
                }
                catch (Exception ex)
                {
                    ErrorHandler(ex, param, onComplete);
                }
            });
        }

        /// <summary>
        /// Intermediate states are ignored. On a terminal state the handler first unsubscribes from
        /// the sender, so each registration settles the event at most once.
        /// </summary>
        void AvPhone_RegistrationStateChangedEvent(object sender, EventArgs e)
        {
            PhoneRegistrationStateChangedEventArgs args = e as PhoneRegistrationStateChangedEventArgs;
            if (args.State == PhoneRegistrationState.NotRegistered || args.State == PhoneRegistrationState.Registered)
            {
                (sender as IAvPhone).RegistrationStateChangedEvent -= AvPhone_RegistrationStateChangedEvent;
                ICause parsedReason = RegistrationReasonCodes.GetCause(args.Code);
                // Only NotRegistered with a failure cause counts as an error. Registered, or
                // NotRegistered with a non-failure cause, completes successfully.
                if (args.State == PhoneRegistrationState.NotRegistered && parsedReason.IsFailure)
                {
                    CompletionEventSetWithLogError(RegistrationStateChangedEventKey, new Exception(parsedReason.Message), parsedReason);
                }
                else
                {
                    CompletionEventSetWithParams(RegistrationStateChangedEventKey);
                }
            }
        }

        void RunRegistration(ProvisionData data)
        {
            _services.AvPhone.RegistrationStateChangedEvent += AvPhone_RegistrationStateChangedEvent;
           // Subscription comes before Register so an immediate state change is caught. Uri and
           // Registrar get a "sip:" prefix when they lack one.
           _services.AvPhone.Register(data.DisplayName, data.AuthName, NormalizeSipUrl(data.Uri), data.Password, NormalizeSipUrl(data.Registrar));
        }

        /// <summary>
        /// The network handler removes itself once the network is active. The final removal below
        /// covers the case where it never becomes active.
        /// </summary>
        async Task SetupProxy(Proxy proxy)
        {
            // Wait until network is available
            bool networkBecomeActive=false;

            // A callback to track network active status
            EventHandler NetworkStateChanged = null;
            NetworkStateChanged = (sender, e) =>
            {
                if ((e as NetworkingStateChangedEventArgs).State == DVNetworkingState.NetworkActive)
                {
                    networkBecomeActive = true;
                    _services.AvPhone.NetworkingStateChangedEvent -= NetworkStateChanged;
                }
            };
            _services.AvPhone.NetworkingStateChangedEvent += NetworkStateChanged;

            string fullProxyUrl = proxy.ProxyServer;
            // The port is appended only when both server and port are set. For example, server
            // "host" and port "5060" give "host:5060" and then "sip:host:5060".
            if (!string.IsNullOrEmpty(fullProxyUrl) && !string.IsNullOrEmpty(proxy.ProxyPort))
                fullProxyUrl += $":{proxy.ProxyPort}";
            // If proxy has SIP scheme then we don't use normalization (because the normalization processor kills second colon (":" symbol)). Seems like a bug in this processor
            string normalizedFullProxyUrl = fullProxyUrl.StartsWith("sips:") ? fullProxyUrl : NormalizeSipUrl(fullProxyUrl);
           _services.AvPhone.SetupProxy((DVSIPProxyMode)(proxy.AutoMode ? 2 : 1), normalizedFullProxyUrl, proxy.User, proxy.Password);
            // No more than 5 seconds wait
            for(int counter=0; !networkBecomeActive && ++counter<50; )
            {
                // The counter is pre-incremented and checked against 50, so this waits at most 49
                // × 100 ms, about 4.9 seconds, before continuing even with no network.
                await Task.Delay(100);
            }
            _services.AvPhone.NetworkingStateChangedEvent -= NetworkStateChanged;
        }

        /// <summary>
        /// Null or empty input is returned unchanged. The prefix check ignores case, so "SIP:x" is
        /// kept as is, while "x" becomes "sip:x".
        /// </summary>
        string NormalizeSipUrl(string p)
        {
            if (string.IsNullOrEmpty(p))
                return p;
            if (!p.ToLower().StartsWith("sip:"))
                return "sip:" + p;
            return p;
        }
    }
}

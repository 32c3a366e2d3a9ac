using System;
using System.ComponentModel.Composition.Hosting;
using System.Windows.Threading;
using Dispatcher = System.Windows.Threading.Dispatcher;
using MediaEngineStandIn;
using Prism.Events;
using Prism.Regions;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Activities.Services;
using RenlaVik.ConX.CustomerSupport;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Activities;
using RenlaVik.ConX.Tests.Infrastructure;
using RenlaVik.ConX.Tests.TestSupport;
using Xunit;

namespace RenlaVik.ConX.Tests.Activities
{
    /// <summary>
    /// The services as DialerBootstrapper.CreateShell fills them (the aggregator made on this
    /// thread, the phone over the engine stand-in, the user settings through AppSettings and
    /// GlobalConfigService, ActivityService and DeviceService), the licence-server stand-in where
    /// the shell assigns it, and the steps the dial page and the view models take. Each test
    /// starts from the settings' defaults, as on a first start.
    /// </summary>
    [Collection("ServiceLocator")]
    public abstract class ActivityTestBase : IDisposable
    {
        protected readonly WellKnownServices Services = new WellKnownServices();
        private int _threadsStarted = 1, _threadsReported;

        protected ActivityTestBase()
        {
            Services.EventAggregator = InfrastructureTests.UseNewAggregator();
            Services.RegionManager = new RegionManager(new CompositionContainer());
            Services.Dispatcher = Dispatcher.CurrentDispatcher;
            Services.Logger = new ApplicationLogger();
            Services.CustomerSupport = new CustomerSupportDesktop();
            Services.AvPhone = new AvPhone(Services.Dispatcher, Services.Logger) { IsIncomingCallsEnabled = true };
            RenlaVik.ConX.Properties.Settings.Default.Reset();
            Services.GlobalConfig = new GlobalConfigService(new AppSettings());
            Services.LicensingService = new LicenseServerStandIn.LicensingService();
            // Counted behind the service's own handlers: it starts a worker thread as it is made
            // and after every finished conversation, and each thread reports in.
            CreateActivityServiceDispatcherRequest.SubscribeTo(t => Services.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => _threadsReported++)));
            ConversationFinishedState.SubscribeTo(c => _threadsStarted++);
            Services.ActivityService = new ActivityService(Services);
            Services.DeviceService = new DeviceService(Services);
            Until(() => _threadsReported == _threadsStarted);
        }

        public void Dispose()
        {
            // Every worker thread is then the service's, and ends with it; what the activities
            // queued on the dispatcher runs before their services go.
            var drained = false;
            Services.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => drained = true));
            Until(() => drained && _threadsReported == _threadsStarted);
            ((IDisposable)Services.ActivityService).Dispose();
            Services.DeviceService.Dispose();
            Services.DisposeDialingActivity();
            Services.AvPhone.Dispose();
        }

        protected StandInRemoteParty Remote
        {
            get { return StandInMediaEngine.Find(Services.AvPhone.MEInstanceID).RemoteParty; }
        }

        protected IAvConversation Conversation
        {
            get { return Services.AvPhone.ActiveConversation; }
        }

        protected void Until(Func<bool> condition)
        {
            Assert.True(DispatcherPump.Until(condition, 10000), Services.Logger.ToString());
        }

        /// <summary>As the dial page activates the phone; the test's own call licenses the engine.</summary>
        protected void Activate(PhoneMode mode = PhoneMode.VideoAndShare)
        {
            StandInLicensing.GrantForTest();
            Finish(new PhoneActivationActivity(Services, mode));
            Assert.True(Services.AvPhone.IsInMode(mode));
        }

        /// <summary>
        /// Runs an activity as the dial page does, until its machine has finished: dialing enabled
        /// again, or the call it placed connected. As in the program, it is disposed only at the end.
        /// </summary>
        protected void Finish(IAsyncActivity activity)
        {
            var enabled = false;
            Action<bool> dialingEnabled = e => enabled = e;
            PhoneDialingEnabled.SubscribeTo(dialingEnabled);
            Services.DialingActivity = activity;
            Services.DialingTask = activity.Execute();
            Until(() => Services.DialingTask.IsCompleted && (enabled || Conversation?.State == ConversationState.Established));
            PhoneDialingEnabled.UnsubscribeFrom(dialingEnabled);
        }

        protected IAvConversation Dial()
        {
            Finish(new DialingActivity(Services, false, false, "Ann", "sip:room42@conx.example.org", "WorkplaceRegion", new Uri("ConversationView", UriKind.Relative), false));
            Assert.Equal(ConversationState.Established, Conversation.State);
            return Conversation;
        }

        /// <summary>Publishes a request as a view model does and waits for its completion.</summary>
        protected ICompliteParams Request<TRequest, TComplite>(object payload)
            where TRequest : PubSubEvent<object>, new()
            where TComplite : PubSubEvent<ICompliteParams>, new()
        {
            ICompliteParams result = null;
            Action<ICompliteParams> done = p => result = p;
            ActivityRequestBase<TComplite, ICompliteParams>.SubscribeTo(done);
            ActivityRequestBase<TRequest, object>.PublishRequest(payload);
            Until(() => result != null);
            ActivityRequestBase<TComplite, ICompliteParams>.UnsubscribeFrom(done);
            return result;
        }
    }
}

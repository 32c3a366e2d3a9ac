/*
 * Exported to MEF under the contract name "Services" as one bag of shared application services and
 * dialing state. Every property is a plain setter with no checks, so readers see null until
 * whoever composes the application assigns them. DisposeDialingActivity is the only behaviour: it
 * releases the dialing task and then the dialing activity, and clears both. Calling it again finds
 * both null and does nothing.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Threading.Tasks;
using System.Windows.Threading;
using Dispatcher = System.Windows.Threading.Dispatcher;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using RenlaVik.ConX.Model.Activities;
using RenlaVik.ConX.Model.CustomerSupport;
using RenlaVik.ConX.Model.Licensing;
using RenlaVik.ConX.Model.Remoting;
using Prism.Events;
using Prism.Regions;

namespace RenlaVik.ConX.Infrastructure
{
  [Export("Services")]
  public class WellKnownServices
  {
    public IRegionManager RegionManager { get; set; }
    public IEventAggregator EventAggregator { get; set; }
    public CompositionContainer Container { get; set; }
    public Dispatcher Dispatcher { get; set; }
    public ILogger Logger { get; set; }
    public IAvPhone AvPhone { get; set; }
    public IConversationVideoLayoutManager ConversationVideoLayoutManager { get; set; }
    public IGlobalConfigService GlobalConfig { get; set; }
    public DialerLaunchParameters LaunchParameters { get; set; }
    public ILicensingService LicensingService { get; set; }
    public ICustomerSupport CustomerSupport { get; set; }
    public IRemotingServiceHost RemotingServiceHost { get; set; }
    public IDialogService DialogService { get; set; }
    public IEventSubscriber ActivityService { get; set; }
    public IDeviceService DeviceService { get; set; }
    public IAsyncActivity DialingActivity { get; set; }
    public Task DialingTask { get; set; }
    public IShellWindowInfoService ShellWindowInfoService { get; set; }
    public IRegistrationStateTrackingService RegistrationStateTrackingService { get; set; }
    public IProductInfo ProductInfo { get; set; }
    public IConversationInfoService ConversationInfoService { get; set; }
    public IPipWindowService PipWindowService { get; set; }
    public void DisposeDialingActivity()
    {
      if (DialingTask != null)
      {
        // Task.Dispose throws unless the task has completed, so it is only called once the
        // bounded wait below sees the task complete.
        if (!DialingTask.IsCompleted)
        {
          // The task gets at most one second to finish. An AggregateException from a faulted or
          // cancelled task is swallowed so that cleanup continues. A task still running after that
          // is dropped without being disposed.
          try { DialingTask.Wait(1000); } catch (AggregateException) { }
        }
        if (DialingTask.IsCompleted)
        {
          DialingTask.Dispose();
        }
        DialingTask = null;
      }

      // The activity is disposed only after the task has been dealt with, whether or not a task
      // existed.
      DialingActivity?.Dispose();
      DialingActivity = null;
    }
  }
}

/*
 * Starts and stops the WPF dialer through Prism's MEF bootstrapper. Prism calls
 * ConfigureAggregateCatalog, then ConfigureContainer, then CreateShell, then InitializeShell.
 * CreateShell fills the shared WellKnownServices export with the container, event aggregator,
 * region manager, dispatcher, logger, phone, config, activity and device services before it
 * resolves the Shell. Shutdown reads that same object back from the container to dispose the view
 * models and services. The Application_Close subscription made in CreateShell ends the WPF
 * application, and Shutdown removes it.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Exports;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.Config;
using RenlaVik.ConX.Model.CustomerSupport;
using RenlaVik.ConX.Model.Remoting;
using RenlaVik.ConX.ViewModels;
using RenlaVik.ConX.Views;

using Prism.Mef;
using Prism.Regions;

using Application = System.Windows.Application;
using Environment = System.Environment;
using Process = System.Diagnostics.Process;
using Task = System.Threading.Tasks.Task;
using Requests = RenlaVik.ConX.Infrastructure.Requests;
using DialogOptions = RenlaVik.ConX.Infrastructure.DialogOptions;

namespace RenlaVik.ConX
{
    public class DialerBootstrapper : MefBootstrapper
    {
        private readonly Application _app;
        private readonly DialerLaunchParameters _launchParameters;
        private readonly ILogger _logger;
        private readonly ICustomerSupport _customerSupport;
        private readonly IRemotingServiceHost _remoting;
        /// <summary>
        /// Created in CreateShell and disposed by Abort; it is null until then, so Abort uses a
        /// null-conditional call.
        /// </summary>
        private AvPhone _phone;

        /// <summary>
        /// Written to the global config as IsCheckForUpdateAllowed every time CreateShell runs.
        /// </summary>
        private readonly bool _isCheckForUpdateAllowed = true;

        public DialerBootstrapper(
            Application app,
            ILogger logger,
            ICustomerSupport customerSupport,
            IRemotingServiceHost remoting,
            bool isCheckForUpdateAllowed,
            DialerLaunchParameters launchParameters)
        {
            _app = app;
            _launchParameters = launchParameters;
            _logger = logger;
            _customerSupport = customerSupport;
            _remoting = remoting;
            _isCheckForUpdateAllowed = isCheckForUpdateAllowed;
        }

        /// <summary>
        /// Set only when CreateShell resolves the shell without an exception; otherwise it stays
        /// null.
        /// </summary>
        public Shell Shell { get; private set; }

        public void Abort()
        {
            _phone?.Dispose();
        }

        /// <summary>
        /// Starts a new process from the application's executable and passes it the current process
        /// id, so pid 4312 gives the arguments "-w 4312". The running instance is not closed here.
        /// </summary>
        public static void AppRestart()
        {
            var pidValue = Process.GetCurrentProcess().Id;
            var args = $"-w {pidValue}";
            Process.Start(Application.ResourceAssembly.Location, args);
        }

        /// <summary>
        /// Disposes every named view model except ShellViewModel, then ShellViewModel, then the
        /// services. A failed view-model disposal is logged and the loop goes on. Among the
        /// services only the phone disposal is inside a try, so an exception from any other service
        /// ends Shutdown at that point.
        /// </summary>
        public void Shutdown()
        {
            var services = Container.GetExportedValue<WellKnownServices>("Services");

            var array = WellKnownViewModelNames.ToArray();
            foreach (var name in array)
            {
                if (name == "ShellViewModel")
                {
                    continue;
                }
                try
                {
                    if (name == "ShellViewModel")
                    {
                        continue;
                    }
                    (Container.GetExportedValue<INavigationAware>(name) as System.IDisposable)?.Dispose();
                }
                catch (System.Exception ex)
                {
                    services.Logger?.Exception(ex);
                }
            }

            try
            {
                Container.GetExportedValue<ShellViewModel>("ShellViewModel").Dispose();
            }
            catch (System.Exception ex)
            {
                services.Logger?.Exception(ex);
            }


            // Dialing activity is disposed on a thread-pool task that is not awaited, so the
            // disposals below can run at the same time as it.
            Task.Run(() => services.DisposeDialingActivity());

            ((System.IDisposable)services.LicensingService)?.Dispose();

            ((System.IDisposable)services.ConversationVideoLayoutManager)?.Dispose();

            // Removes the handler subscribed in CreateShell, so a close request raised during
            // teardown no longer calls Application.Shutdown.
            services.EventAggregator.GetEvent<Requests.Application_Close>().Unsubscribe(OnRequest_ApplicationClose);

            // Any exception from disposing the phone is discarded, so the logger, activity and
            // device services are still disposed after it.
            try
            {
                (services.AvPhone as System.IDisposable)?.Dispose();
            }
            catch (System.Exception)
            {
                //ignored
            }

            ((System.IDisposable)services.Logger).Dispose();

            ((System.IDisposable)services.ActivityService)?.Dispose();

            ((System.IDisposable)services.DeviceService)?.Dispose();
        }

        /// <summary>
        /// Adds this assembly, the infrastructure assembly and the Settings, Dial, Conversation and
        /// PartMan module assemblies, so their exports are available when the container is built.
        /// </summary>
        protected override void ConfigureAggregateCatalog()
        {
            base.ConfigureAggregateCatalog();

            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(GetType().Assembly));
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(WellKnownServices).Assembly)); //RenlaVik.ConX.Infrastructure
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(Settings.Module).Assembly));
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(Dial.Module).Assembly));
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(Conversation.Module).Assembly));
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(PartMan.Module).Assembly));
        }

        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();

            // ShellViewModel restarts the program through this after a language change.
            Container.ComposeExportedValue<System.Action>("AppRestart", AppRestart);
        }


        protected override void InitializeShell()
        {
            base.InitializeShell();

            Application.Current.MainWindow = Shell;
            Application.Current.MainWindow.Show();
        }

        /// <summary>
        /// Fills the services object before it resolves the Shell as the last step. Exceptions from
        /// reading IncomingCallSupport through resolving the Shell are logged, and the method then
        /// returns null. Exceptions thrown earlier propagate to the caller.
        /// </summary>
        protected override DependencyObject CreateShell()
        {
            var services = Container.GetExportedValue<WellKnownServices>("Services");

            services.Container = Container;
            services.EventAggregator = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<Prism.Events.IEventAggregator>();
            services.RegionManager = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<IRegionManager>();
            services.Dispatcher = Application.Current.Dispatcher;
            services.Logger = _logger;
            services.CustomerSupport = _customerSupport;
            services.RemotingServiceHost = _remoting;
            // Uses the dispatcher and logger assigned just above, and also keeps the phone in
            // _phone so Abort can dispose it.
            _phone = new AvPhone(services.Dispatcher, services.Logger);
            services.AvPhone = _phone;

            services.GlobalConfig = (IGlobalConfigService)Container.GetExportedValue<IGlobalConfigService>("GlobalConfigService");
            // Attached before the first Update or Get, so configuration I/O errors raised during
            // the rest of startup reach this handler.
            services.GlobalConfig.ConfigIoErrorEvent += GlobalConfig_ConfigIoErrorEvent;

            services.ActivityService = new Activities.Services.ActivityService(services);
            services.DeviceService = new Activities.Services.DeviceService(services);

            services.GlobalConfig.Update("IsCheckForUpdateAllowed", _isCheckForUpdateAllowed);

           
            // Convert.ToString turns a null setting into an empty string, so a missing or empty
            // path is replaced by the default folder while a stored path is kept.
            if (string.IsNullOrEmpty(System.Convert.ToString(services.GlobalConfig.Get("TranscriptionAutosaveRootPath"))))
            {
                services.GlobalConfig.Update("TranscriptionAutosaveRootPath", CreateTranscriptionAutosaveRootPath());
            }

            string culture = null;
            try
            {
                culture = services.GlobalConfig.Get("CultureInfo") as string;
            }
            catch (System.Configuration.SettingsPropertyNotFoundException ex)
            {
                services.Logger?.Exception(ex);
            }

            culture = SetCulture(culture);

            if (!string.IsNullOrEmpty(culture))
            {
                // A name that SetCulture accepted is applied a second time through BeginInvoke on
                // the wrapped UI dispatcher.
                new Model.Dispatcher(services.Dispatcher).BeginInvoke(() => SetCulture(culture));
            }

            // A stored "de-DE" keeps that UI culture. A null or rejected name sets the UI culture
            // to the system's current culture and stores "System", and later starts then take this
            // branch as well.
            if (string.IsNullOrEmpty(culture) || culture.Equals("System"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentCulture;
                services.GlobalConfig.Update("CultureInfo", "System");
            }

            try
            {
                // Convert.ToBoolean returns false for a null setting, so incoming calls stay off
                // when the setting is unset.
                bool incomingCallsEnabled = System.Convert.ToBoolean(services.GlobalConfig.Get("IncomingCallSupport"));
                services.AvPhone.IsIncomingCallsEnabled = incomingCallsEnabled;

                services.LaunchParameters = _launchParameters;

                services.EventAggregator.GetEvent<Requests.Application_Close>().Subscribe(OnRequest_ApplicationClose);

                Shell = Container.GetExportedValue<Shell>();

                return Shell;
            }
            catch (System.Exception ex)
            {
                // Detaches the config error handler, and the method falls through to return null.
                services.Logger?.Exception(ex);
                services.GlobalConfig.ConfigIoErrorEvent -= GlobalConfig_ConfigIoErrorEvent;
            }

            return null;
        }

        /// <summary>
        /// Sets the current thread's UI culture and the default UI culture for threads created
        /// later. It returns the name unchanged on success, so "fr-FR" gives "fr-FR". It returns
        /// null when the name is null or CultureInfo rejects it.
        /// </summary>
        private string SetCulture(string culture)
        {
            if (culture == null)
            {
                return null;
            }

            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = new System.Globalization.CultureInfo(culture);
            }
            catch (System.Globalization.CultureNotFoundException)
            {
                culture = null;
            }
            return culture;
        }

        private void OnRequest_ApplicationClose(object o)
        {
            _app.Shutdown();
        }

        /// <summary>
        /// Returns the "ConX Transcriptions" folder under the user's Documents folder and creates
        /// it when it is absent. If building the path fails, a warning dialog request is published
        /// and an empty string is returned. If only creating the folder fails, the uncreated path
        /// is returned.
        /// </summary>
        private static string CreateTranscriptionAutosaveRootPath()
        {
            var path = "";
            try
            {
                var folderRoot = @"ConX Transcriptions";
                path = System.IO.Path.Combine(
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                    folderRoot);

                System.IO.Directory.CreateDirectory(path);
            }
            catch (System.Exception ex)
            {
                Requests.ShowDialog.PublishRequest(
                    new DialogOptions.WarningDialogOptionsEx(ex.Message, null, true));
            }

            return path;
        }

        private void GlobalConfig_ConfigIoErrorEvent(object sender, System.EventArgs e)
        {
        }
    }
}

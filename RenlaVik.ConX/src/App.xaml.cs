/*
 * Starts the WPF desktop application and allows only one running instance. The constructor
 * preloads native hardware codecs. OnStartup hooks the exception and session-ending handlers,
 * parses the arguments, may clear a persisted restart flag and may wait on an earlier process. It
 * then polls a named mutex: a second instance forwards its launch parameters to the running one
 * and exits, while the first builds and runs a DialerBootstrapper. Exit, session end and unhandled
 * exceptions release the mutex through one helper. Configuration errors delete the faulty config
 * file and restart, and other unhandled exceptions are logged (falling back to a temp file) and
 * also end in a restart.
 */
using RenlaVik.ConX.CustomerSupport;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Model.CustomerSupport;
using RenlaVik.ConX.Model.Remoting;
using RenlaVik.ConX.Remoting;
using Microsoft.Win32;
using System;
using System.Configuration;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows;

// Ensure release builds are CLS Compliant
[assembly: System.CLSCompliant(true)]
namespace RenlaVik.ConX
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, ControlAppDomain = true)]
    public partial class App : Application
    {
        /// <summary>
        /// Named, so every process opening this name shares it; it starts unowned and is taken
        /// later by WaitOne. It is set to null once disposed.
        /// </summary>
        static Mutex _singleInstanceMutex = new Mutex(initiallyOwned: false, name: "{698B18E2-02AA-4D14-A491-DF881FCC1DFE}");

        private DialerBootstrapper _bootstrapper;
        private Window _updateDialog;

        private ILogger _logger;

        /// <summary>
        /// Lets only the first unhandled exception, from either the AppDomain or the dispatcher, be
        /// reported; later ones return at once.
        /// </summary>
        private bool _haveUnhandledException;

        // ConX Media engine preloading
        [System.Runtime.InteropServices.DllImport("MediaEngine", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private extern static int preloadHWCodecs();

        public App()
        {
            // Runs before any startup logic; its int result is ignored.
            App.preloadHWCodecs();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Registered before argument parsing so that failures in the rest of startup reach
            // these handlers.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            DispatcherUnhandledException += App_DispatcherUnhandledException;

            Microsoft.Win32.SystemEvents.SessionEnding += SystemEvents_SessionEnding;

            // register the logger
            _logger = new ApplicationLogger();

            // reads the arguments
            var objParser = new ArgsParser(e.Args, _logger);
            objParser.Parse();

            // With help requested, the app shuts down before touching settings or the mutex.
            if (objParser.IsHelpNeeded)
            {
                objParser.HelpShow();
                Shutdown();
                return;
            }

            try
            {
                // After a restart, waits up to 5 s for the mutex so the previous instance can let
                // go of it, then clears and saves the flag. It releases the mutex straight away so
                // the single-instance check below can take it. On timeout the flag stays set.
                if (RenlaVik.ConX.Properties.Settings.Default.IsRestart)
                {
                    // Acquire the SingleInstanceMutex
                    int singleInstanceMutexWaitMilliseconds = 5000;
                    if (_singleInstanceMutex.WaitOne(singleInstanceMutexWaitMilliseconds, true))
                    {
                        RenlaVik.ConX.Properties.Settings.Default.IsRestart = false;
                        RenlaVik.ConX.Properties.Settings.Default.Save();
                        _singleInstanceMutex.ReleaseMutex();
                    }
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                // A settings read that fails lands here; the handler deletes the config file and
                // restarts.
                HandleConfigurationException(ex);
            }

            if (!String.IsNullOrEmpty(objParser.WaitProcessID))
            {
                int processID;
                // A value that is not numeric is ignored silently.
                if (int.TryParse(objParser.WaitProcessID, out processID))
                {
                    // We will now wait for up to 30 seconds for the given process to finish.
                    try
                    {
                        var processPrior = System.Diagnostics.Process.GetProcessById(processID);
                        // If the process is still running after 30 s, Shutdown is requested but
                        // OnStartup still goes on to the single-instance check. Any exception,
                        // such as the process already being gone, is swallowed.
                        if ((processPrior != null) && !processPrior.WaitForExit(30000))
                        {
                            Shutdown();
                        }
                    }
                    catch (Exception) { }
                }
            }

            // if there is another application instance running
            if (!_singleInstanceMutex.WaitOne(TimeSpan.Zero, true))
            {
                // A zero-timeout WaitOne fails while another process holds the mutex, so this
                // instance hands its launch parameters to that one and exits.
                RemotingServiceHost.ActivateAnotherInstance(objParser.LaunchParameters);
                // This instance never owned the mutex, so the helper's ReleaseMutex throws and is
                // ignored, but disposal still happens.
                SingleInstanceMutex_ReleaseAndDispose();
                this.Shutdown();
            }
            else
            {
                // From here this instance owns the mutex until shutdown releases it.
                ICustomerSupport customerSupport = new CustomerSupportDesktop();
                IRemotingServiceHost remotingServiceHost = new RemotingServiceHost
                {
                    Logger = _logger
                };
                this._bootstrapper = new DialerBootstrapper(this, _logger, customerSupport, remotingServiceHost, true, objParser.LaunchParameters);
                this._bootstrapper.Run();
            }
        }

        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            // Unsubscribes from the static event first, then runs the same cleanup as OnExit.
            Microsoft.Win32.SystemEvents.SessionEnding -= SystemEvents_SessionEnding;
            AppShutdown();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // clean up resources
            AppShutdown();
        }

        private void AppShutdown()
        {
            // Save settings
            try
            {
                // Saved before the logger is disposed so that a save failure can still be logged.
                RenlaVik.ConX.Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                _logger?.Exception(ex);
            }

            // clean up resources
            _logger?.Dispose();
            _bootstrapper?.Shutdown();
            _updateDialog?.Close();
            SingleInstanceMutex_ReleaseAndDispose();
        }

        private void SingleInstanceMutex_ReleaseAndDispose()
        {
            // A null field means the mutex was already released and disposed, so repeated calls do
            // nothing.
            if (_singleInstanceMutex == null)
                return;

            try
            {
                // Throws when the calling thread does not own the mutex; the exception is ignored
                // so that Dispose always runs.
                _singleInstanceMutex.ReleaseMutex();
            }
            catch (Exception) { }

            _singleInstanceMutex.Dispose();
            _singleInstanceMutex = null;
        }

        /// <summary>
        /// Shows the error, deletes the config file that failed to load and restarts the app. A
        /// failed delete is only shown and does not stop the restart.
        /// </summary>
        private void HandleConfigurationException(ConfigurationException ex)
        {
            var sb = new System.Text.StringBuilder(ex.Message);
            sb.Append("\n\n\n");
            sb.Append(RenlaVik.ConX.Assets.Properties.Resources.ConfigurationError_Warning_Text);
            System.Windows.MessageBox.Show(sb.ToString(), RenlaVik.ConX.Assets.Properties.Resources.Application_Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);

            try
            {
                string filename = null;

                // A wrapper exception with no filename of its own that holds a
                // ConfigurationErrorsException takes the file name from that inner exception.
                if (String.IsNullOrEmpty(ex.Filename) && ex.InnerException is ConfigurationErrorsException)
                {
                    filename = (ex.InnerException as ConfigurationErrorsException).Filename;
                }
                else
                    filename = ex.Filename;

                if (!String.IsNullOrEmpty(filename))
                {
                    System.IO.File.Delete(filename);
                }
            }
            catch (Exception ex2)
            {
                System.Windows.MessageBox.Show(ex2.Message, RenlaVik.ConX.Assets.Properties.Resources.Application_Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }

            DialerBootstrapper.AppRestart();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (_haveUnhandledException)
                return;
            _haveUnhandledException = true;

            // If ExceptionObject is not an Exception, e is null; building the message then throws
            // inside HandleUnhandledException's try, but cleanup and restart still run.
            HandleUnhandledException(e.ExceptionObject as Exception);
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            if (_haveUnhandledException)
                return;
            _haveUnhandledException = true;

            // Composition errors whose first root cause wraps a configuration error take the
            // config-file path instead of the generic report.
            if (e.Exception is System.ComponentModel.Composition.CompositionException)
            {
                var ex = (e.Exception as System.ComponentModel.Composition.CompositionException);
                if (ex.RootCauses != null && ex.RootCauses.Count > 0 && ex.RootCauses[0].InnerException is ConfigurationErrorsException)
                {
                    HandleConfigurationException(ex.RootCauses[0].InnerException as ConfigurationErrorsException);
                    return;
                }
            }

            HandleUnhandledException(e.Exception);
        }

        /// <summary>
        /// Reports the error, then releases the mutex, aborts the bootstrapper and restarts.
        /// </summary>
        private void HandleUnhandledException(Exception e)
        {
            try
            {
                // A failure while building, logging or showing the message skips the rest of this
                // block but not the cleanup below.
                var sb = new System.Text.StringBuilder(RenlaVik.ConX.Assets.Properties.Resources.UnhandledException_Message_Title_Text);
                sb.Append("\n\n");
                sb.Append(e.Message);
                sb.Append("\n\n");
                sb.Append(RenlaVik.ConX.Assets.Properties.Resources.UnhandledException_Message_Body_Text);

                LogUnhandledException(e);
                System.Windows.MessageBox.Show(sb.ToString(), RenlaVik.ConX.Assets.Properties.Resources.Application_Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            catch (Exception) { }

            // cannot use lock here, we could get into a deadlock in the case we did not get the lock, and the exception was thrown on the UI thread
            try
            {
                // Each cleanup step has its own try so that one failure cannot skip the later
                // steps.
                SingleInstanceMutex_ReleaseAndDispose();
            }
            catch (Exception) { }
            try
            {
                _bootstrapper?.Abort();
            }
            catch (Exception) { }
            try
            {
                DialerBootstrapper.AppRestart();
            }
            catch (Exception) { }
        }

        private void LogUnhandledException(Exception e)
        {
            // didLog stays false when there is no logger or the logger throws, so finally writes
            // the fallback file. A logger exception still propagates to HandleUnhandledException,
            // which then skips the message box.
            bool didLog = false;
            try
            {
                if (_logger != null)
                {
                    _logger.Exception(e);
                    didLog = true;
                }
            }
            finally
            {
                if (!didLog)
                {
                    LogUnhandledExceptionInNewFile(e);
                }
            }
        }

        private void LogUnhandledExceptionInNewFile(Exception e)
        {
            try
            {
                var lastLogFolderPath = GetLastLogFolderPath();
                // Timestamp, the full exception text with its stack trace, then the message alone.
                var logString = String.Format("{0}\n{1}\n{2}", DateTime.Now, e, e.Message);

                if (!System.IO.Directory.Exists(lastLogFolderPath))
                    System.IO.Directory.CreateDirectory(lastLogFolderPath);

                var lastLogFileName = "lastLog.txt";
                // Overwrites any existing file, though the folder is normally new.
                System.IO.File.WriteAllText(System.IO.Path.Combine(lastLogFolderPath, lastLogFileName), logString);
            }
            catch
            {
                // Not much to be done here.
            }
        }

        private string GetLastLogFolderPath()
        {
            var now = DateTime.Now;
            // "Logs." followed by a four-digit year and two-digit month, day, hour, minute and
            // second, so each second gives a separate folder.
            var lastLogFolderName = String.Format("Logs.{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            //WARNING: MUST BE THE SAME ON in ConX Factory MediaEngine ALL CHANGES MADE HERE NEED TO BE MADE THERE.
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), RenlaVik.ConX.Assets.Properties.Resources.DefaultProfileName, "MediaEngineDebugLogs", lastLogFolderName);
        }
    }
}

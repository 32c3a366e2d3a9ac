/*
 * Drives the update dialog. The update command either hands the install URL to msiexec, or
 * downloads an installer to a temporary path and runs it; both routes shut the application down
 * once the installer starts. During a download, the shared WebClient field lets the stop command
 * cancel it, while ProgressValue and IsUpdateStarted report progress to the view. Failures are
 * logged and, except for a user cancel, shown in a warning dialog; a mandatory update also shuts
 * down on failure.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.DialogOptions;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace RenlaVik.ConX.ViewModels
{
    [Export("UpdateAvailableViewModel", typeof(INavigationAware))]
    public class UpdateAvailableViewModel : ObservableObject, IEventSubscriber, IDisposable
    {
        [Import("Services")]
        public WellKnownServices WellKnownServices { get; set; }

        public object NewVersion { get; set; }

        private string _installUrl;
        public string InstallUrl
        {
            get => _installUrl;
            set => SetProperty(ref _installUrl, value);
        }

        public bool MandatoryUpdate { get; set; }

        public bool IsAppCenter { get; set; }

        private double _progressValue = 0;
        public double ProgressValue
        {
            get => _progressValue;
            set => SetProperty(ref _progressValue, value);
        }

        private bool _isUpdateStarted = false;
        public bool IsUpdateStarted
        {
            get => _isUpdateStarted;
            set => SetProperty(ref _isUpdateStarted, value);
        }

        public DelegateCommand CancelCommand { get; }
        public DelegateCommand UpdateNowCommand { get; }
        public DelegateCommand StopUploadingCommand { get; }

        public UpdateAvailableViewModel()
        {
            CancelCommand = new DelegateCommand(OnCommand_Cancel);
            UpdateNowCommand = new DelegateCommand(OnCommand_UpdateNow);
            StopUploadingCommand = new DelegateCommand(OnCommand_StopUploading);

            // Because IsAppCenter starts true, UpdateNow takes the msiexec route unless a caller
            // sets it false after construction.
            IsAppCenter = true;
            MandatoryUpdate = false;
        }

        ~UpdateAvailableViewModel()
        {
            Dispose(false);
        }

        public override void OnNavigatedTo(NavigationContext nc)
        {
            ConditionalInvoke((c) => 
            {
                Activate();
            }, nc, nc, "DummyView");
        }

        public override void OnDisappearing()
        {
            Cleanup();
        }

        public void SubscribeSelf()
        {
        }

        public void UnsubscribeSelf()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                Cleanup();
                Disposed = true;
            }
        }

        private void Activate()
        {
            Initialize();
        }

        private void Initialize()
        {
            SubscribeSelf();
        }

        private void Cleanup()
        {
            UnsubscribeSelf();
        }

        private void OnCommand_Cancel()
        {
            RequestBase<Dialog_Close, object>.PublishRequest(null);
        }

        private void OnCommand_UpdateNow()
        {
            if (IsAppCenter)
                UpdateMSIAndQuit(InstallUrl);
            else
                UpdateExecuteAndQuit(InstallUrl);
        }

        /// <summary>
        /// Set only while UpdateExecuteAndQuit is inside its using block, so
        /// OnCommand_StopUploading has a client to cancel; it is cleared again in the finally
        /// block.
        /// </summary>
        WebClient _downloadClient;
        /// <summary>
        /// This is an async void method and nothing awaits it, so every exception has to be caught
        /// here.
        /// </summary>
        private async void UpdateExecuteAndQuit(string installURL, bool silent = false)
        {
            try
            {
                var fileName = WellKnownServices.CustomerSupport.TempUpdatePath;

                // A leftover installer from an earlier attempt is removed, so the download writes
                // a fresh file.
                if (File.Exists(fileName))
                    File.Delete(fileName);

                using (var client = new WebClient())
                {
                    _downloadClient = client;

                    RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new UpdateAvailableDialogOptionsEx());
                    IsUpdateStarted = true;
                    var remoteUri = new Uri(installURL);
                    long totalBytes = 0;

                    try
                    {
                        // This first request is used only to read Content-Length. If it fails or
                        // the header is missing, totalBytes stays 0 and the progress value stays 0
                        // for the whole download.
                        using (var stream = await client.OpenReadTaskAsync(remoteUri))
                        {
                            totalBytes = Convert.ToInt64(client.ResponseHeaders["Content-Length"]);
                        }
                    }
                    catch (Exception exc)
                    {
                        WellKnownServices?.Logger?.Exception(exc);
                    }

                    client.DownloadProgressChanged += (s, e) =>
                    {
                        // Progress is stored as a fraction, not a percentage: 2,500,000 of
                        // 10,000,000 bytes gives 0.25.
                        ProgressValue = (totalBytes == 0) ? 0 : (double)e.BytesReceived / (double)totalBytes;
                    };

                    await client.DownloadFileTaskAsync(remoteUri, fileName);

                    IsUpdateStarted = false;
                    // The installer is started and the application quits without waiting for the
                    // installer to finish.
                    Process.Start(fileName, $"/passive /norestart");
                    Application.Current.Shutdown();
                }
            }
            catch (Exception exc)
            {
                WellKnownServices?.Logger?.Exception(exc);

                var webEx = exc as WebException;
                // CancelAsync from the stop command surfaces as a WebException with
                // RequestCanceled status. A user cancel is therefore logged but shows no warning
                // dialog.
                if (webEx == null || webEx.Status != WebExceptionStatus.RequestCanceled)
                {
                    RequestBase<ShowDialog, IDialogOptionsEx>.PublishRequest(new WarningDialogOptionsEx(exc.Message, null, true));
                }

                if (MandatoryUpdate)
                {
                    Application.Current.Shutdown();
                }
            }
            finally
            {
                IsUpdateStarted = false;
                _downloadClient = null;
                ProgressValue = 0;
            }
        }

        private static void UpdateMSIAndQuit(string installURL, bool silent = false)
        {
            if (string.IsNullOrEmpty(installURL))
                return;

            // Embedded quotes are removed before the URL is wrapped in quotes, so it stays one
            // quoted argument. A null or empty URL has already returned without shutting down.
            var quotedUrl = "\"" + installURL.Replace("\"", string.Empty) + "\"";

            Process cmd = new Process();
            cmd.StartInfo.FileName = "msiexec";
            cmd.StartInfo.WorkingDirectory = Path.GetTempPath();
            // msiexec receives /i followed by the quoted URL; silent adds /quiet in front.
            cmd.StartInfo.Arguments = silent ? $"/quiet /i {quotedUrl}" : $"/i {quotedUrl}";
            cmd.Start();
            Application.Current.Shutdown();
        }

        private void OnCommand_StopUploading()
        {
            // Does nothing unless a download is running. It resets the progress state first, then
            // cancels the client and publishes Dialog_Close.
            if (IsUpdateStarted)
            {
                IsUpdateStarted = false;
                ProgressValue = 0;
                _downloadClient?.CancelAsync();
                RequestBase<Dialog_Close, object>.PublishRequest(null);
            }
        }

        /// <summary>
        /// Assigns the value unchanged, whereas the download handler stores a 0-to-1 fraction.
        /// </summary>
        private void UpdateProgress(double percent)
        {
            ProgressValue = percent;
        }
    }
}

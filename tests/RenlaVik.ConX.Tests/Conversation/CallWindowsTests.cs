using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Input;
using MediaEngineLib;
using Microsoft.Practices.ServiceLocation;
using Prism.Mef;
using Prism.Regions;
using RenlaVik.ConX.Activities;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Conversation.ViewModels;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Events;
using RenlaVik.ConX.Infrastructure.Interfaces;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Tests.Activities;
using RenlaVik.ConX.Tests.TestSupport;
using RenlaVik.ConX.ViewModels;
using Xunit;

namespace RenlaVik.ConX.Tests.Conversation
{
    /// <summary>
    /// The windows beside the conversation screen (statistics, desktop PiP with its recording
    /// toolbar, show in folder), in a call dialled as the dial page dials it and tracked as the
    /// screen tracks it. Their windows are WPF, which Mono lacks: each test starts where the
    /// window's service hands over to the view model, or ends where a request reaches the service.
    /// </summary>
    public class CallWindowsTests : ActivityTestBase, IDisposable
    {
        private ConversationStateTrackingActivity _stateTracking;

        private void Open(params Type[] viewModels)
        {
            Activate();
            Dial();
            var container = new CompositionContainer(new TypeCatalog(viewModels));
            container.ComposeExportedValue(Services.EventAggregator);
            container.ComposeExportedValue("Services", Services);
            container.ComposeExportedValue("GlobalConfigService", Services.GlobalConfig);
            var locator = new MefServiceLocator(container);
            ServiceLocator.SetLocatorProvider(() => locator);
            _stateTracking = new ConversationStateTrackingActivity(Services, Conversation);
            _stateTracking.Execute(null);
        }

        /// <summary>Under Mono the state tracking's handling of the call's end cannot run (dialogs).</summary>
        public new void Dispose()
        {
            _stateTracking?.Dispose();
            base.Dispose();
        }

        private static T Get<T>(string contract) where T : class
        {
            return ServiceLocator.Current.GetInstance<INavigationAware>(contract) as T;
        }

        [Fact]
        public void The_statistics_show_the_figures_of_the_calls_stats_reports_while_open()
        {
            Open(typeof(StatisticViewModel));
            // What StatisticWindowService.Show does once the window is made.
            var stats = Get<StatisticViewModel>("StatisticViewModel");
            stats.Activate();

            Until(() => stats.VideoCodecSent == "H.264");
            Assert.Equal(64000 + 1500000, stats.AvarageDataReceivedTotal);
            Assert.Equal("1280 x 720", stats.VideoResolutionSent);
            Assert.Equal(Resources.stats_item_limited_by_resolutionConstraint_None, stats.LimitedByReceived);
            Assert.Equal("conx.example.org", stats.AudioAddressReceived);
            Assert.Equal(Conversation.LowLevelCall.CallInfo.LocalURL, stats.VideoAddressSent);

            // The window's Unloaded: the figures stop.
            stats.OnDisappearing();
            stats.VideoCodecSent = null;
            DispatcherPump.Until(() => false, 2500);
            Assert.Null(stats.VideoCodecSent);
        }

        [Fact]
        public void Minimizing_the_shell_during_a_call_asks_for_the_desktop_pip_and_activating_it_for_its_close()
        {
            Open(typeof(VideoSinkViewModel), typeof(DesktopPipViewModel));
            // The main video's texture is a WPF D3DImage: under Mono the sink holds none.
            var sink = Get<VideoSinkViewModel>("VideoSinkViewModel");
            sink.OnNavigatedTo(null);
            var shows = new List<Tuple<object, bool>>();
            DesktopPip_ShowVideo.SubscribeTo(shows.Add);
            var closes = new List<object>();
            DesktopPip_Close.SubscribeTo(closes.Add);
            var activations = 0;
            ShellWindowActivated.SubscribeTo(o => activations++);

            // As the Shell hands its window's state changes to its view model. RegionNavigationController
            // shows the PiP (DesktopPipWindowService: WPF) for the request, unless the shell is active.
            var shell = new ShellViewModel();
            shell.OnWindowMinimizedChanged(true);
            Until(() => shows.Count == 1);
            Assert.Same(sink.MainVideoSourceHolder.Texture, shows[0].Item1);
            Assert.True(shows[0].Item2);

            // The service activates the PiP's view model, which takes the texture; its close button
            // closes it as the user's choice.
            var pip = Get<DesktopPipViewModel>("DesktopPipViewModel");
            pip.Activate();
            Assert.NotNull(pip.VideoSourceHolder);
            ((ICommand)pip.CloseCommand).Execute(null);
            Until(() => closes.Count == 1);
            Assert.Equal(true, closes[0]);
            pip.Cleanup();

            // The controller closes the PiP on this event.
            shell.OnWindowActivated();
            Until(() => activations == 1);
        }

        [Fact]
        public void The_recording_toolbar_pauses_continues_and_stops_the_recording_started_and_counts_its_time()
        {
            Open(typeof(TurnRecordingViewModel), typeof(RecordingToolbarViewModel));
            var toolbar = Get<RecordingToolbarViewModel>("RecordingToolbarViewModel");

            var started = Start();
            Assert.Null(started.Exception);
            Assert.True(Has(RecordingSessionState.Recording));
            // What REC does with a session that records.
            toolbar.Activate((IAvRecordingSession)started.Data);
            Assert.True(toolbar.IsActive);
            Assert.Equal("00:00:00", toolbar.RecordingDuration);
            Until(() => toolbar.RecordingDuration != "00:00:00");

            Run(toolbar.PauseRecordingCommand);
            Until(() => toolbar.IsContinueRecordingVisible && !toolbar.IsPauseRecordingVisible);
            Assert.True(Has(RecordingSessionState.Paused));
            // A second that was counting as the pause came is let in first.
            DispatcherPump.Until(() => false, 1100);
            var paused = toolbar.RecordingDuration;
            DispatcherPump.Until(() => false, 1100);
            Assert.Equal(paused, toolbar.RecordingDuration);

            Run(toolbar.ContinueRecordingCommand);
            Until(() => toolbar.IsPauseRecordingVisible && !toolbar.IsContinueRecordingVisible && Has(RecordingSessionState.Recording));
            Until(() => toolbar.RecordingDuration != paused);

            Run(toolbar.StopRecordingCommand);
            Until(() => !toolbar.IsActive && Has(RecordingSessionState.Stopped));
        }

        [Fact]
        public void Rec_off_stops_a_paused_recording()
        {
            Open(typeof(TurnRecordingViewModel), typeof(RecordingToolbarViewModel));
            var toolbar = Get<RecordingToolbarViewModel>("RecordingToolbarViewModel");
            toolbar.Activate((IAvRecordingSession)Start().Data);
            Run(toolbar.PauseRecordingCommand);
            Until(() => Has(RecordingSessionState.Paused));

            Assert.Null(Start(false).Exception);
            Assert.True(Has(RecordingSessionState.Stopped));
        }

        [Fact]
        public void A_recording_that_cannot_start_completes_with_the_engines_error()
        {
            Open(typeof(TurnRecordingViewModel));
            using (var manager = Services.AvPhone.RecordingManager)
                manager.StorageRoot = Path.Combine(Path.GetTempPath(), "no such folder");

            var started = Start();

            // REC shows the no-free-space warning for DVIRHR_InsufficientDiskSpace and the
            // start-recording error, naming the storage root, for any other error.
            Assert.Equal((int)DVIRecordingHRESULT.DVIRHR_PathDoesNotExist, Assert.IsType<COMException>(started.Exception).ErrorCode);
            Assert.False(Has(RecordingSessionState.Recording));
        }

        /// <summary>
        /// Presses REC (on, or off) and returns its completion. REC's own answer to it
        /// (TurnRecordingViewModel.OnResponse_TurnRecordingComplite) makes dialog options, whose
        /// base holds a WPF enum: Mono cannot compile that method, so REC stops listening first.
        /// </summary>
        private ICompliteParams Start(bool on = true)
        {
            var rec = Get<TurnRecordingViewModel>("TurnRecordingViewModel");
            rec.Initialize();
            var completions = new List<ICompliteParams>();
            TurnRecordingComplite.SubscribeTo(completions.Add);
            rec.TurnRecordingCommand.Execute(on);
            Assert.False(rec.IsRecordingButtonEnabled);
            rec.CleanUp();
            Until(() => completions.Count == 1);
            return completions[0];
        }

        /// <summary>Whether the engine holds a session in this state.</summary>
        private bool Has(RecordingSessionState state)
        {
            using (var manager = Services.AvPhone.RecordingManager)
                return manager.QuerySessions(state).Any();
        }

        private static void Run(ICommand command)
        {
            command.Execute(null);
        }

        [Fact]
        public void Show_in_folder_opens_the_folder_of_the_saved_file_with_the_file_selected()
        {
            // The file manager that the link starts, in place of Windows' explorer.exe.
            var dir = Path.Combine(Path.GetTempPath(), "ShowInFolder" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var explorer = Path.Combine(dir, "explorer.exe");
            File.WriteAllText(explorer, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$0.args\"\n");
            Process.Start("chmod", "+x " + explorer).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                // As ShowInFolderService hands the saved file over, and the link its parameter.
                var folder = new ShowInFolderViewModel { Path = Path.Combine(dir, "notes 1.png") };
                folder.Activate();
                folder.NavigateToFolderCommand.Execute(folder.Path);

                Until(() => File.Exists(explorer + ".args") && File.ReadAllText(explorer + ".args").EndsWith("\n"));
                Assert.Equal(new[] { "/select,", folder.Path }, File.ReadAllLines(explorer + ".args"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(dir, true);
            }
        }
    }
}

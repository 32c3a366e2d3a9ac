/*
 * Checks infrastructure pieces without the full app: argument parsing, validation on the dial and
 * settings view models, the warning dialog's navigation, and undo of annotation steps. Tests that
 * publish or subscribe to requests first install a new event aggregator behind the process-wide
 * ServiceLocator with UseNewAggregator. The collection attribute keeps these tests from running at
 * the same time as other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.ServiceLocation;
using Prism.Events;
using Prism.Mef;
using Prism.Regions;
using RenlaVik.ConX.Assets.Properties;
using RenlaVik.ConX.Dial.ViewModels;
using RenlaVik.ConX.Infrastructure;
using RenlaVik.ConX.Infrastructure.Activity;
using RenlaVik.ConX.Infrastructure.Annotation;
using RenlaVik.ConX.Infrastructure.AnotationElementsViewModels;
using RenlaVik.ConX.Infrastructure.Requests;
using RenlaVik.ConX.Model;
using RenlaVik.ConX.Settings.ViewModels;
using RenlaVik.ConX.Tests.TestSupport;
using RenlaVik.ConX.ViewModels;
using Xunit;

namespace RenlaVik.ConX.Tests.Infrastructure
{
    /// <summary>
    /// Tests that set the process-wide ServiceLocator share this collection so they never run at
    /// the same time.
    /// </summary>
    [CollectionDefinition("ServiceLocator")]
    public class ServiceLocatorCollection { }

    [Collection("ServiceLocator")]
    public class InfrastructureTests
    {
        /// <summary>
        /// As MefBootstrapper.Run does: the aggregator (made on this thread) is exported from the
        /// container and reached through ServiceLocator.
        /// </summary>
        internal static IEventAggregator UseNewAggregator()
        {
            var container = new CompositionContainer();
            var aggregator = new EventAggregator();
            container.ComposeExportedValue<IEventAggregator>(aggregator);
            var locator = new MefServiceLocator(container);
            // The provider is process-wide and replaced on every call, so each test that calls
            // this gets a new aggregator with none of an earlier test's subscriptions.
            ServiceLocator.SetLocatorProvider(() => locator);
            return aggregator;
        }

        [Fact]
        public void Switches_give_the_launch_parameters_and_the_process_to_wait_for()
        {
            // The room switch is given twice, and the test expects the first value, room42, to be
            // kept. With no -m switch the mode is audio-video. The -w value goes to the parser's
            // WaitProcessID, not to the parameters.
            var parser = new ArgsParser(new[] { "-r", "room42", "-p", "1234", "-u", "Ann", "-d", "conx.example.com", "-w", "4711", "-r", "other" }, new ApplicationLogger());

            var parameters = parser.Parse();

            Assert.Equal("room42", parameters.Room);
            Assert.Equal("1234", parameters.Pin);
            Assert.Equal("Ann", parameters.UserName);
            Assert.Equal("conx.example.com", parameters.Host);
            Assert.Equal(DialerLaunchParameters.LAUNCH_MODE_AUDIO_VIDEO, parameters.Mode);
            Assert.Equal("4711", parser.WaitProcessID);
            // A trailing -r with no value does not stop the parse, and -m audioonly selects the
            // audio-only mode.
            Assert.Equal(DialerLaunchParameters.LAUNCH_MODE_AUDIO_ONLY, new ArgsParser(new[] { "-m", "audioonly", "-r" }, new ApplicationLogger()).Parse().Mode);
        }

        [Fact]
        public void The_dial_page_adds_and_removes_its_own_errors()
        {
            var vm = new CallDestinationViewModel();
            var changed = new List<string>();
            vm.ErrorsChanged += (s, e) => changed.Add(e.PropertyName);

            // A PIN with a letter fails its check, so HasErrors is true before any room is set.
            vm.PIN = "12a";
            Assert.True(vm.HasErrors);
            vm.URI = "a@b@c";

            // The room change clears the PIN error; the room keeps only the message its check failed.
            Assert.Empty(vm.GetErrors("PIN").Cast<string>());
            // The room check reports one message only, not every check it might fail.
            Assert.Equal(new[] { Resources.DialView_Validation_Room_Long_Message }, vm.GetErrors("URI").Cast<string>());
            vm.URI = "room42";
            Assert.False(vm.HasErrors);
            // Each error added or cleared raises ErrorsChanged once: the PIN error added, then
            // cleared by the room change, then the room error added, then cleared by a valid room.
            Assert.Equal(new[] { "PIN", "PIN", "URI", "URI" }, changed);
        }

        [Fact]
        public void Settings_validate_by_attributes_and_clearing_the_fields_drops_the_errors()
        {
            UseNewAggregator();
            var vm = new SipManualRegistrationViewModel();
            var requested = false;
            // PublisherThread runs the handler inside the publishing call, so requested can be
            // checked as soon as the command returns.
            DisableRegistrationRequest.SubscribeTo(o => requested = true, ThreadOption.PublisherThread);

            // The stored value is already empty, so only validation runs.
            vm.SipAddress = string.Empty;
            Assert.True(vm.HasErrors);
            Assert.Contains(Resources.RegistrationURI_Validation_Text, vm.GetErrors("SipAddress").Cast<string>());

            ((ICommand)vm.ClearAllFieldsCommand).Execute(null);

            Assert.False(vm.HasErrors);
            Assert.Empty(vm.GetErrors(null).Cast<string>());
            // Clearing the fields drops every error and also publishes DisableRegistrationRequest.
            Assert.True(requested);
        }

        [Fact]
        public void A_navigation_runs_the_activation_unless_it_is_disabled_or_targets_the_placeholder()
        {
            var vm = new WarningDialogViewModel();
            Action<string, string> navigate = (view, activation) =>
            {
                var parameters = new NavigationParameters { { "WARNING_MESSAGE", view } };
                if (activation != null)
                    parameters.Add("Activation", activation);
                vm.OnNavigatedTo(new NavigationContext(new Uri(view, UriKind.Relative), parameters));
            };

            // The placeholder put into a region of the dialog's view inherits the dialog's DataContext.
            navigate("DummyView", null);
            navigate("WarningDialogView", "no");
            // With no activation on the placeholder, and with activation "no" on the dialog, the
            // message stays empty.
            Assert.Equal(string.Empty, vm.WarningMessage);

            navigate("WarningDialogView", "yes");
            // Only activation "yes" takes the WARNING_MESSAGE parameter as the message shown.
            Assert.Equal("WarningDialogView", vm.WarningMessage);
        }

        [Fact]
        public void Annotation_steps_undo_in_reverse_order_to_the_first_state()
        {
            var elements = new ObservableCollection<AnnotationElementViewModel>();
            var first = new AnnotationElementViewModel { Left = 1, Top = 2 };
            var second = new AnnotationElementViewModel();
            var steps = new AnnotationAction[]
            {
                new AnnotationActionElement<AnnotationElementViewModel>(ref elements, first),
                new AnnotationActionElement<AnnotationElementViewModel>(ref elements, second),
                new AnnotationActionMove(first, new Point(1, 2), new Point(30, 40)),
                new AnnotationActionElement<AnnotationElementViewModel>(ref elements, second, false),
            };
            foreach (var step in steps)
                step.Do();
            // The clear step is made after the four steps have run, so it captures only first;
            // second was added and then removed by the step built with false.
            var clear = new AnnotationActionClearAll(ref elements);
            clear.Do();
            Assert.Empty(elements);

            // Undoing the clear brings back first as it was after the move, at (30, 40).
            clear.UnDo();
            Assert.Equal(new[] { first }, elements);
            Assert.Equal(30, first.Left);
            // Undo in reverse order: second is re-added and then removed again, first goes back to
            // (1, 2), and its add is undone.
            foreach (var step in steps.Reverse())
                step.UnDo();

            Assert.Empty(elements);
            Assert.Equal(1, first.Left);
            Assert.Equal(2, first.Top);
        }
    }
}

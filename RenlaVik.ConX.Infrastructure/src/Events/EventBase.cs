/*
 * Defines a generic base for Prism events whose static helpers publish, subscribe and unsubscribe
 * through the IEventAggregator fetched from ServiceLocator.Current, followed by many event types
 * that each pass themselves as TName. Because the helpers call GetEvent<TName>,
 * PhoneReady.SubscribeTo and a later PhoneReady.PublishEvent reach the same instance, which the
 * aggregator creates on first request. The locator must be set up before any helper runs.
 */
using Microsoft.Practices.ServiceLocation;
using Prism.Events;
using System;

namespace RenlaVik.ConX.Infrastructure.Events
{
    /// <summary>
    /// TName is meant to be the deriving class itself. The constraint only requires a
    /// PubSubEvent&lt;TPayload&gt; with a parameterless constructor, so a class that passes some
    /// other TName routes its static helpers to that other event.
    /// </summary>
    public class EventBase<TName, TPayload> : PubSubEvent<TPayload> where TName : PubSubEvent<TPayload>, new()
    {
        /// <summary>
        /// Omitting p publishes default(TPayload): null for reference payloads, false for bool and
        /// 0 for long. For example, ShellWindowMinimized.PublishEvent() sends false.
        /// </summary>
        public static void PublishEvent(TPayload p = default(TPayload))
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<TName>().Publish(p);
        }

        /// <summary>
        /// Handlers run on the UI thread unless another ThreadOption is given. This Prism overload
        /// keeps only a weak reference to the subscriber, so a handler whose target nothing else
        /// holds can be collected and stop receiving.
        /// </summary>
        public static void SubscribeTo(Action<TPayload> action, ThreadOption threadOption = ThreadOption.UIThread)
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<TName>().Subscribe(action, threadOption);
        }

        /// <summary>
        /// Prism finds the subscription by delegate equality, so a new lambda with the same body
        /// does not remove the original.
        /// </summary>
        public static void UnsubscribeFrom(Action<TPayload> action)
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<TName>().Unsubscribe(action);
        }
    }

    /// <summary>
    /// These all carry object, except ShellWindowMinimized, which carries a bool.
    /// </summary>
    public class FirstLaunchDial : EventBase<FirstLaunchDial, object> { }
    public class ShellWindowMinimized : EventBase<ShellWindowMinimized, bool> { }
    public class ShellWindowActivated : EventBase<ShellWindowActivated, object> { }
    public class ShellWindowDeactivated : EventBase<ShellWindowDeactivated, object> { }
    public class KeyPressed_F11 : EventBase<KeyPressed_F11, object> { }
    public class PhoneReady : EventBase<PhoneReady, object> { }
    public class PhoneNotReady : EventBase<PhoneNotReady, object> { }

    /// <summary>
    /// Registration signals carry an object payload, which is null when published with no argument.
    /// </summary>
    public class RegistrationStarted : EventBase<RegistrationStarted, object> { }
    public class RegistrationComplete : EventBase<RegistrationComplete, object> { }
   
    /// <summary>
    /// Conversation state events carry an IAvConversation, except ConversationFinishedState, whose
    /// payload is an ICause.
    /// </summary>
    public class ConversationConnectingState : EventBase<ConversationConnectingState, RenlaVik.ConX.Model.IAvConversation> { }
    public class ConversationEscalatingState : EventBase<ConversationEscalatingState, RenlaVik.ConX.Model.IAvConversation> { }
    public class ConversationActiveConferenceState : EventBase<ConversationActiveConferenceState, RenlaVik.ConX.Model.IAvConversation> { }
    public class ConversationFinishedState : EventBase<ConversationFinishedState, RenlaVik.ConX.Model.Causes.ICause> { }
    public class ConversationCallEstablishedState : EventBase<ConversationCallEstablishedState, RenlaVik.ConX.Model.IAvConversation> { }
    public class ConversationStateExChanged : EventBase<ConversationStateExChanged, RenlaVik.ConX.Model.IAvConversation> { }
    
    /// <summary>
    /// These are boolean media-state events, and a bare PublishEvent() on any of them sends false.
    /// </summary>
    public class OutVideoStateChanged : EventBase<OutVideoStateChanged, bool> { }
    public class InVideoStateChanged : EventBase<InVideoStateChanged, bool> { }
    public class InTextStateChanged : EventBase<InTextStateChanged, bool> { }
    public class MicStateChanged : EventBase<MicStateChanged, bool> { }

    public class ApplicationCultureChanged : EventBase<ApplicationCultureChanged, string> { }

    public class DialogClosed : EventBase<DialogClosed, object> { }

    public class OutgoingDataSharingStarted : EventBase<OutgoingDataSharingStarted, object> { }
    public class SettingsPanelClosed : EventBase<SettingsPanelClosed, object> { }
    public class OutgoingDataSharingStopping : EventBase<OutgoingDataSharingStopping, object> { }
    public class OutgoingDataSharingStarting : EventBase<OutgoingDataSharingStarting, object> { }
    public class OutgoingDataSharingStopped : EventBase<OutgoingDataSharingStopped, object> { }

    /// <summary>
    /// Incoming Started and Starting pass DataSharingStateChangedEventArgs, while Stopped and
    /// Stopping carry only object, so a handler shared between them cannot assume the argument
    /// type.
    /// </summary>
    public class IncomingDataSharingStarted : EventBase<IncomingDataSharingStarted, RenlaVik.ConX.Model.DataSharingStateChangedEventArgs> { }
    public class IncomingDataSharingStopped : EventBase<IncomingDataSharingStopped, object> { }
    public class IncomingDataSharingStarting : EventBase<IncomingDataSharingStarting, RenlaVik.ConX.Model.DataSharingStateChangedEventArgs> { }
    public class IncomingDataSharingStopping : EventBase<IncomingDataSharingStopping, object> { }
    public class DataSharingPresenterChanged : EventBase<DataSharingPresenterChanged, object> { }
    public class DataSharingTargetChanged : EventBase<DataSharingTargetChanged, RenlaVik.ConX.Model.DataSharingTargetChangedEventArgs> { }

    public class ConversationLockChanged : EventBase<ConversationLockChanged, bool> { }
    public class ConversationMuteAllChanged : EventBase<ConversationMuteAllChanged, bool> { }  
    
    /// <summary>
    /// PhoneActivationFailed carries an Exception and PhoneRegistrationStateChanged a plain
    /// EventArgs. RecordingStateChanged carries object, SinkViewModelChanged a string, and the rest
    /// bools.
    /// </summary>
    public class PhoneInintialisationProgress : EventBase<PhoneInintialisationProgress, bool> { }
    public class PhoneDialingEnabled : EventBase<PhoneDialingEnabled, bool> { }
    public class PhoneActivationFailed : EventBase<PhoneActivationFailed, Exception> { }
    public class PhoneSipRegistration : EventBase<PhoneSipRegistration, bool> { }
    public class PhoneRegistrationStateChanged : EventBase<PhoneRegistrationStateChanged, EventArgs> { }
    public class PhoneCallStartInProgress : EventBase<PhoneCallStartInProgress, bool> { }
    public class RecordingStateChanged : EventBase<RecordingStateChanged, object> { }
    public class SinkViewModelChanged : EventBase<SinkViewModelChanged, string> { }

    public class SelfViewControlStateChanged : EventBase<SelfViewControlStateChanged, bool> { }
    public class PipViewControlStateChanged : EventBase<PipViewControlStateChanged, bool> { }

    public class VideoInputDeviceChanged : EventBase<VideoInputDeviceChanged, RenlaVik.ConX.Model.IAvDevice> { }
    public class AudioInputDeviceChanged : EventBase<AudioInputDeviceChanged, RenlaVik.ConX.Model.IAvDevice> { }
    public class AudioOutputDeviceChanged : EventBase<AudioOutputDeviceChanged, RenlaVik.ConX.Model.IAvDevice> { }

    /// <summary>
    /// Volumes travel as long, so PublishEvent() with no argument sends 0.
    /// </summary>
    public class AudioOutputVolumeChanged : EventBase<AudioOutputVolumeChanged, long> { }
    public class AudioInputVolumeChanged : EventBase<AudioInputVolumeChanged, long> { }
  
    public class ConversationDurationChanged : EventBase<ConversationDurationChanged, string> { }

    public class PreviewVisibilityChanged : EventBase<PreviewVisibilityChanged, bool> { }
    /// <summary>
    /// These three share the IAvD3DTexture payload type but are separate events, so a handler on
    /// one never sees the others.
    /// </summary>
    public class PreviewVideoSourceReady : EventBase<PreviewVideoSourceReady, RenlaVik.ConX.Model.IAvD3DTexture> { }
    public class DataSharingVideoSourceReady : EventBase<DataSharingVideoSourceReady, RenlaVik.ConX.Model.IAvD3DTexture> { }
    public class MainVideoSourceReady : EventBase<MainVideoSourceReady, RenlaVik.ConX.Model.IAvD3DTexture> { }

    /// <summary>
    /// Incoming and edited text messages use different argument types.
    /// </summary>
    public class IncomingMsg : EventBase<IncomingMsg, RenlaVik.ConX.Model.TextMessageReceivedEventArgs> { }

    public class EditMsg : EventBase<EditMsg, RenlaVik.ConX.Model.TextMessageEditEventArgs> { }

    public class PreviewVisibleChanged : EventBase<PreviewVisibleChanged, bool> { }

    /// <summary>
    /// Forwards a WPF KeyEventArgs, which by default reaches handlers on the UI thread.
    /// </summary>
    public class AnnotationKeyDow : EventBase<AnnotationKeyDow, System.Windows.Input.KeyEventArgs> { }

    public class MeetingEnded : EventBase<MeetingEnded, object> {} 
    public class MeetingInvitation: EventBase<MeetingInvitation, string> { }

    public class ShellLayoutChanged  : EventBase<ShellLayoutChanged, bool> { }

    public class UserSessionLocked : EventBase<UserSessionLocked, object> { }
    public class UserSessionUnLocked : EventBase<UserSessionUnLocked, object> { }

    /// <summary>
    /// Model.ScreenRotatedEventArgs and the type below resolve through the enclosing RenlaVik.ConX
    /// namespace to RenlaVik.ConX.Model.
    /// </summary>
    public class ScreenRotated : EventBase<ScreenRotated, Model.ScreenRotatedEventArgs> { }

    public class StatsReportUpdated : EventBase<StatsReportUpdated, Model.StatsReportUpdatedEventArgs> { }

    /// <summary>
    /// Host-initiated mic unmute and mute, each with an object payload.
    /// </summary>
    public class MicUnmuteParticipantByHost : EventBase<MicUnmuteParticipantByHost, object> { }
    public class MicMuteParticipantByHost : EventBase<MicMuteParticipantByHost, object> { }

}

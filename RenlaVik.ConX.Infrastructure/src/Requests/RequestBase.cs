/*
 * Defines request messages over Prism events, built like the event base in the Events namespace.
 * Each class passes itself as TName, so its static PublishRequest, SubscribeTo and UnsubscribeFrom
 * reach the instance that the aggregator from ServiceLocator.Current holds for that type. Payloads
 * include object, bool, tuples and option objects, and the locator must be configured before any
 * helper runs.
 */
using Microsoft.Practices.ServiceLocation;
using Prism.Events;
using System;

namespace RenlaVik.ConX.Infrastructure.Requests
{
    /// <summary>
    /// The constraint does not tie TName to the deriving class, so a mismatched TName sends that
    /// class's requests to another event.
    /// </summary>
    public class RequestBase<TName, TPayload> : PubSubEvent<TPayload> where TName : PubSubEvent<TPayload>, new()
    {
        /// <summary>
        /// Calling with no argument sends default(TPayload): null for object and tuple payloads,
        /// and false for bool ones.
        /// </summary>
        public static void PublishRequest(TPayload p = default(TPayload))
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<TName>().Publish(p);
        }

        /// <summary>
        /// Handlers run on the UI thread unless another ThreadOption is given, and Prism holds them
        /// only weakly with this overload.
        /// </summary>
        public static void SubscribeTo(Action<TPayload> action, ThreadOption threadOption = ThreadOption.UIThread)
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<TName>().Subscribe(action, threadOption);
        }

        /// <summary>
        /// Pass the same delegate instance used to subscribe, because an identical-looking lambda
        /// is a different delegate and removes nothing.
        /// </summary>
        public static void UnsubscribeFrom(Action<TPayload> action)
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<TName>().Unsubscribe(action);
        }
    }

    public class NewCall_Start : RequestBase<NewCall_Start, DialerLaunchParameters> { }

    public class Application_Close : RequestBase<Application_Close, object> { }

    public class DTMFKeypad_Turn : RequestBase<DTMFKeypad_Turn, object> { }
    public class HIDSettings_Turn : RequestBase<HIDSettings_Turn, bool> { }
    /// <summary>
    /// A bare PublishRequest() sends a null tuple rather than a Tuple&lt;bool, string&gt;, so
    /// handlers reading Item1 must expect null.
    /// </summary>
    public class NewHIDPopup_Turn : RequestBase<NewHIDPopup_Turn, Tuple<bool, string>> { }

    public class SettingsPanel_Turn : RequestBase<SettingsPanel_Turn, object> { }

    public class MeetingInformationPanel_Turn : RequestBase<MeetingInformationPanel_Turn, object> { }
    public class BackgroundManagementPanel_Turn : RequestBase<BackgroundManagementPanel_Turn, object> { }

    public class Conversation_SwitchVideoLayout : RequestBase<Conversation_SwitchVideoLayout, VideoLayoutInfo> { }
    public class Conversation_SwitchToDataSharingSideBySideLayout : RequestBase<Conversation_SwitchToDataSharingSideBySideLayout, object> { }
    public class Conversation_SwitchToDataSharingPipLayout : RequestBase<Conversation_SwitchToDataSharingPipLayout, object> { }
    public class Conversation_TurnOnDefaultVideoLayout : RequestBase<Conversation_TurnOnDefaultVideoLayout, object> { }

    /// <summary>
    /// Both this request and SetPreviewVisible take a bool, which defaults to false.
    /// </summary>
    public class ConversationVideoLayout_SwapMainVideoPanel : RequestBase<ConversationVideoLayout_SwapMainVideoPanel, bool> { }
    public class SetPreviewVisible : RequestBase<SetPreviewVisible, bool> { }
    public class TestVideo_Stop : RequestBase<TestVideo_Stop, object> { }

    public class SourceForSharingDialog_Show : RequestBase<SourceForSharingDialog_Show, object> { }

    /// <summary>
    /// Interfaces.IDialogOptionsEx resolves through the enclosing RenlaVik.ConX.Infrastructure
    /// namespace.
    /// </summary>
    public class ShowDialog : RequestBase<ShowDialog, Interfaces.IDialogOptionsEx> { }
    public class Dialog_Close : RequestBase<Dialog_Close, object> { }

    public class DataSharing_Start : RequestBase<DataSharing_Start, object> { }
    public class DataSharing_Stop : RequestBase<DataSharing_Stop, object> { }

    public class Shell_TurnFullScreen : RequestBase<Shell_TurnFullScreen, object> { }
    /// <summary>
    /// Shell_TurnTopmost takes a bool, so PublishRequest() with no value sends false, unlike the
    /// object-typed shell requests beside it.
    /// </summary>
    public class Shell_TurnTopmost : RequestBase<Shell_TurnTopmost, bool> { }
    public class Shell_TurnOnDefaultView : RequestBase<Shell_TurnOnDefaultView, object> { }
    public class Shell_Activate : RequestBase<Shell_Activate, object> { }

    public class Conversation_TurnTimeCounter : RequestBase<Conversation_TurnTimeCounter, bool> { }
    public class ConversationFinished_TurnFeedbackDialog : RequestBase<ConversationFinished_TurnFeedbackDialog, bool> { }

    public class Conversation_CleanupVideoSink : RequestBase<Conversation_CleanupVideoSink, object> { }
    public class Conversation_Leave : RequestBase<Conversation_Leave, object> { }

    /// <summary>
    /// A bare PublishRequest() sends null rather than a Tuple&lt;object, bool&gt;.
    /// </summary>
    public class DesktopPip_ShowVideo : RequestBase<DesktopPip_ShowVideo, Tuple<object, bool>> { }
    public class DesktopPip_Close : RequestBase<DesktopPip_Close, object> { }

    public class StatisticShow : RequestBase<StatisticShow, object> { }

    #region enablings
        //------- enable or disable
        public class EnableLayoutControl : RequestBase<EnableLayoutControl, bool> { }
        /// <summary>
        /// Every Enable request in this region takes a bool, so for example
        /// EnableRecording.PublishRequest() without an argument sends false, exactly as if false
        /// were passed.
        /// </summary>
        public class EnableConferenceVideoLayoutControl : RequestBase<EnableConferenceVideoLayoutControl, bool> { }
        public class EnableDualVideoLayoutControl : RequestBase<EnableDualVideoLayoutControl, bool> { }
        public class EnableConversationControl : RequestBase<EnableConversationControl, bool> { }
        public class EnableMediaControl : RequestBase<EnableMediaControl, bool> { } //- audio and video
        public class EnableVideoControl : RequestBase<EnableVideoControl, bool> { } //- video only
        public class EnableShareControl : RequestBase<EnableShareControl, bool> { }
        public class EnableMicControl : RequestBase<EnableMicControl, bool> { }
        public class EnableSpeakerControl : RequestBase<EnableSpeakerControl, bool> { }       
        public class EnableMeetingInformationManagment : RequestBase<EnableMeetingInformationManagment, bool> { }
        public class EnableBackgroundManagement : RequestBase<EnableBackgroundManagement, bool> { }
        public class EnableRecording : RequestBase<EnableRecording, bool> { }
        public class EnableSelfView : RequestBase<EnableSelfView, bool> { }
        public class EnablePipView : RequestBase<EnablePipView, bool> { }

        //--------- turning on / off property
        public class TurnSelfView : RequestBase<TurnSelfView, bool> { }
        /// <summary>
        /// TurnPipView, TurnOutgoingDataSharingState and StopRecording also take bools and default
        /// to false when published bare.
        /// </summary>
        public class TurnPipView : RequestBase<TurnPipView, bool> { }
        public class TurnOutgoingDataSharingState : RequestBase<TurnOutgoingDataSharingState, bool> { }
        public class StopRecording : RequestBase<StopRecording, bool> { }
    #endregion
}

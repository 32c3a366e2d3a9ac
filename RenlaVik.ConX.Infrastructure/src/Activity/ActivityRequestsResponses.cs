/*
 * Declares the request and completion events that travel through the shared event aggregator, one
 * pair per activity. Each class names itself as TName, so the inherited static PublishRequest,
 * SubscribeTo and UnsubscribeFrom reach exactly that event and no other. Completion types carry
 * ICompliteParams. Pairing is by name only: nothing in these declarations links a request to its
 * completion.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;

namespace RenlaVik.ConX.Infrastructure.Activity
{
    /// <summary>
    /// The payload here is a string, unlike the object payload of every other request below, so
    /// handlers receive it typed and need no cast.
    /// </summary>
    public class SubmitLicenseKeyRequest             : ActivityRequestBase<SubmitLicenseKeyRequest, string> { }
    /// <summary>
    /// The completion payload bundles the activity, an Exception and Data, so one event can report
    /// either outcome to its subscribers.
    /// </summary>
    public class SubmitLicenseKeyComplite            : ActivityResponseBase<SubmitLicenseKeyComplite> { }


    /// <summary>
    /// With an object payload the publisher may send anything, including null, and each subscriber
    /// must cast it and cope with an unexpected type.
    /// </summary>
    public class RecallLicenseKeyRequest             : ActivityRequestBase<RecallLicenseKeyRequest, object> { }
    public class RecallLicenseKeyComplite            : ActivityResponseBase<RecallLicenseKeyComplite> { }


    /// <summary>
    /// This class declares no members; its generic arguments alone give it a distinct event in the
    /// aggregator, separate from every other pair.
    /// </summary>
    public class CheckForUpdateRequest               : ActivityRequestBase<CheckForUpdateRequest, object> { }
    public class CheckForUpdateComplite              : ActivityResponseBase<CheckForUpdateComplite> { }


    /// <summary>
    /// SendFeedback and SendQualityFeedback are unrelated types, so publishing one never reaches
    /// subscribers of the other.
    /// </summary>
    public class SendFeedbackRequest                 : ActivityRequestBase<SendFeedbackRequest, object> { }
    public class SendFeedbackComplite                : ActivityResponseBase<SendFeedbackComplite> { }


    public class SendQualityFeedbackRequest          : ActivityRequestBase<SendQualityFeedbackRequest, object> { }
    public class SendQualityFeedbackComplite         : ActivityResponseBase<SendQualityFeedbackComplite> { }


    /// <summary>
    /// The three preferred-device requests are separate events; a handler subscribed to the audio
    /// output request receives nothing from the video or audio input ones.
    /// </summary>
    public class SetPreferredAudioOutputDeviceRequest : ActivityRequestBase<SetPreferredAudioOutputDeviceRequest, object> { }
    public class SetPreferredAudioOutputDeviceComplite : ActivityResponseBase<SetPreferredAudioOutputDeviceComplite> { }


    public class SetPreferredVideoInputDeviceRequest : ActivityRequestBase<SetPreferredVideoInputDeviceRequest, object> { }
    public class SetPreferredVideoInputDeviceComplite : ActivityResponseBase<SetPreferredVideoInputDeviceComplite> { }


    public class SetPreferredAudioInputDeviceRequest : ActivityRequestBase<SetPreferredAudioInputDeviceRequest, object> { }
    public class SetPreferredAudioInputDeviceComplite : ActivityResponseBase<SetPreferredAudioInputDeviceComplite> { }


    /// <summary>
    /// Any on or off value for the Turn requests travels only inside the untyped payload, since
    /// these classes hold no state of their own.
    /// </summary>
    public class TurnMicrophoneAutoControlRequest    : ActivityRequestBase<TurnMicrophoneAutoControlRequest, object> { }
    public class TurnMicrophoneAutoControlComplite   : ActivityResponseBase<TurnMicrophoneAutoControlComplite> { }

    
    public class TurnEchoCancelationRequest          : ActivityRequestBase<TurnEchoCancelationRequest, object> { }
    public class TurnEchoCancelationComplite         : ActivityResponseBase<TurnEchoCancelationComplite> { }


    public class RingingRequest                      : ActivityRequestBase<RingingRequest, object> { }
    public class RingingComplite                     : ActivityResponseBase<RingingComplite> { }


    /// <summary>
    /// A numeric level passed as object arrives boxed and must be unboxed to its exact type: a
    /// boxed int read with a (double) cast throws InvalidCastException.
    /// </summary>
    public class SetAudioInputVolumeRequest          : ActivityRequestBase<SetAudioInputVolumeRequest, object> { }
    public class SetAudioInputVolumeComplite         : ActivityResponseBase<SetAudioInputVolumeComplite> { }


    public class SetAudioOutputVolumeRequest         : ActivityRequestBase<SetAudioOutputVolumeRequest, object> { }
    public class SetAudioOutputVolumeComplite        : ActivityResponseBase<SetAudioOutputVolumeComplite> { }


    public class TurnBestEffortsRequest              : ActivityRequestBase<TurnBestEffortsRequest, object> { }
    public class TurnBestEffortsComplite             : ActivityResponseBase<TurnBestEffortsComplite> { }


    public class RegistrationRequest                 : ActivityRequestBase<RegistrationRequest, object> { }
    public class RegistrationComplite                : ActivityResponseBase<RegistrationComplite> { }


    public class DisableRegistrationRequest          : ActivityRequestBase<DisableRegistrationRequest, object> { }
    public class DisableRegistrationComplite         : ActivityResponseBase<DisableRegistrationComplite> { }


    public class SetTransportProtocolRequest         : ActivityRequestBase<SetTransportProtocolRequest, object> { }
    /// <summary>
    /// This class derives from ActivityRequestBase with ICompliteParams directly rather than
    /// through ActivityResponseBase. That base adds no members, so the payload type and the static
    /// helpers come out the same.
    /// </summary>
    public class SetTransportProtocolComplete        : ActivityRequestBase<SetTransportProtocolComplete, ICompliteParams> { }


    public class TurnParticipantTaggingRequest       : ActivityRequestBase<TurnParticipantTaggingRequest, object> { }
    public class TurnParticipantTaggingComplite      : ActivityResponseBase<TurnParticipantTaggingComplite> { }


    public class TurnSpeakerHighlightingRequest      : ActivityRequestBase<TurnSpeakerHighlightingRequest, object> { }
    public class TurnSpeakerHighlightingComplite     : ActivityResponseBase<TurnSpeakerHighlightingComplite> { }


    /// <summary>
    /// Subscribers attached with the default ThreadOption run on the UI thread, so long work in a
    /// handler stalls the interface.
    /// </summary>
    public class TestVideoRequest                    : ActivityRequestBase<TestVideoRequest, object> { }
    public class TestVideoComplite                   : ActivityResponseBase<TestVideoComplite> { }


    public class VideoControlRequest                 : ActivityRequestBase<VideoControlRequest, object> { }
    public class VideoControlComplite                : ActivityResponseBase<VideoControlComplite> { }


    public class MicMuteRequest                      : ActivityRequestBase<MicMuteRequest, object> { }
    public class MicMuteComplite                     : ActivityResponseBase<MicMuteComplite> { }


    public class ParticipantMuteRequest              : ActivityRequestBase<ParticipantMuteRequest, object> { }
    public class ParticipantMuteComplite             : ActivityResponseBase<ParticipantMuteComplite> { }


    public class SpeakerMuteRequest                  : ActivityRequestBase<SpeakerMuteRequest, object> { }
    public class SpeakerMuteComplite                 : ActivityResponseBase<SpeakerMuteComplite> { }


    public class ConfrenceMuteAllRequest             : ActivityRequestBase<ConfrenceMuteAllRequest, object> { }
    public class ConfrenceMuteAllComplite            : ActivityResponseBase<ConfrenceMuteAllComplite> { }


    /// <summary>
    /// To detach, UnsubscribeFrom needs the same delegate that was passed to SubscribeTo; a second
    /// lambda that looks identical is a different delegate and removes nothing.
    /// </summary>
    public class ConfrenceLockRequest                : ActivityRequestBase<ConfrenceLockRequest, object> { }
    public class ConfrenceLockComplite               : ActivityResponseBase<ConfrenceLockComplite> { }


    /// <summary>
    /// Starting and stopping data sharing are two events rather than one event with a flag, so each
    /// needs its own subscription.
    /// </summary>
    public class DataSharingStartRequest             : ActivityRequestBase<DataSharingStartRequest, object> { }
    public class DataSharingStartComplite            : ActivityResponseBase<DataSharingStartComplite> { }


    public class DataSharingStopRequest              : ActivityRequestBase<DataSharingStopRequest, object> { }
    public class DataSharingStopComplite             : ActivityResponseBase<DataSharingStopComplite> { }


    public class SendTextMessageRequest              : ActivityRequestBase<SendTextMessageRequest, object> { }
    public class SendTextMessageComplite             : ActivityResponseBase<SendTextMessageComplite> { }


    /// <summary>
    /// Pause, Continue, Stop and Turn recording are four independent events; these declarations
    /// impose no order among them, so any sequencing rests with their handlers.
    /// </summary>
    public class PauseRecordingRequest               : ActivityRequestBase<PauseRecordingRequest, object> { }
    public class PauseRecordingComplite              : ActivityResponseBase<PauseRecordingComplite> { }


    public class ContinueRecordingRequest            : ActivityRequestBase<ContinueRecordingRequest, object> { }
    public class ContinueRecordingComplite           : ActivityResponseBase<ContinueRecordingComplite> { }


    public class StopRecordingRequest                : ActivityRequestBase<StopRecordingRequest, object> { }
    public class StopRecordingComplite               : ActivityResponseBase<StopRecordingComplite> { }


    public class TurnRecordingRequest                : ActivityRequestBase<TurnRecordingRequest, object> { }
    public class TurnRecordingComplite               : ActivityResponseBase<TurnRecordingComplite> { }


    /// <summary>
    /// TurnSelfView, SwitchMainVideoLayout and TurnDataSharingVideoLayout each have their own pair,
    /// so one completion does not signal the others.
    /// </summary>
    public class TurnSelfViewRequest                 : ActivityRequestBase<TurnSelfViewRequest, object> { }
    public class TurnSelfViewComplite                : ActivityResponseBase<TurnSelfViewComplite> { }


    public class SwitchMainVideoLayoutRequest        : ActivityRequestBase<SwitchMainVideoLayoutRequest, object> { }
    public class SwitchMainVideoLayoutComplite       : ActivityResponseBase<SwitchMainVideoLayoutComplite> { }


    public class TurnDataSharingVideoLayoutRequest   : ActivityRequestBase<TurnDataSharingVideoLayoutRequest, object> { }
    public class TurnDataSharingVideoLayoutComplite  : ActivityResponseBase<TurnDataSharingVideoLayoutComplite> { }


    public class SetParticipantLanguageRequest       : ActivityRequestBase<SetParticipantLanguageRequest, object> { }
    public class SetParticipantLanguageComplite      : ActivityResponseBase<SetParticipantLanguageComplite> { }


    /// <summary>
    /// A new activity needs one more pair in the same self-referencing form; deriving from these
    /// bases satisfies the new() and PubSubEvent constraints automatically.
    /// </summary>
    public class SetBlurBackgroundRequest            : ActivityRequestBase<SetBlurBackgroundRequest, object> { }
    public class SetBlurBackgroundComplite           : ActivityResponseBase<SetBlurBackgroundComplite> { }
}

/*
 * Event argument classes carrying the new state, reason codes and related objects for phone,
 * conversation, data sharing, participant, text, device, recording and networking notifications,
 * together with a call target type kept in XML settings and two exceptions. Each argument class is
 * a property bag with no logic. Those with internal setters can be filled only by code in the same
 * assembly. CallTarget is the one type with behavior: its hash code combines Uri and Pin, and
 * equality is decided by comparing those hash codes.
 */
namespace RenlaVik.ConX.Model
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Serialized as XML within application settings, which relies on the implicit parameterless
    /// constructor and the public read-write properties.
    /// </summary>
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class CallTarget
    {
        public String Uri
        {
            get;
            set;
        }
        public String Pin
        {
            get;
            set;
        }

        /// <summary>
        /// Combines Uri and Pin with a 17/23 multiply-add, skipping null parts. Uri "a" with Pin
        /// null gives 17*23 + hash("a") = 391 + hash("a"), and adding Pin "1" gives (391 +
        /// hash("a"))*23 + hash("1"). The hash follows the current settable values, so a target
        /// must not be changed while it sits in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            // With both parts null, the object's default hash is used, so two distinct all-null
            // targets are not matched by value.
            if(Uri == null && Pin == null)
            {
                return base.GetHashCode();
            }

            int hash = 17;

            if (Uri != null)
            {
                hash = hash * 23 + Uri.GetHashCode();
            }

            if (Pin != null)
            {
                hash = hash * 23 + Pin.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Any CallTarget is compared through GetHashCode, so equality follows the Uri and Pin
        /// rules above. For null or another type, base.Equals gives reference equality, which is
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj is CallTarget)
            {
                return GetHashCode() == (obj as CallTarget).GetHashCode();
            }
            return base.Equals(obj);
        }
    }

    /// <summary>
    /// Kept in the same XML settings. Contains, IndexOf and Remove locate items through
    /// CallTarget.Equals.
    /// </summary>
    [SettingsSerializeAs(SettingsSerializeAs.Xml)]
    public class CallTargetsCollection : System.Collections.ObjectModel.Collection<CallTarget>
    {
    }

    /// <summary>
    /// Passes the engine's call state, mode and reason code through directly, together with the
    /// numeric SIP result code.
    /// </summary>
    public class LowLevelCallStateChangedEventArgs : EventArgs
    {
        public MediaEngineLib.DVCallState State
        {
            get;
            set;
        }
        public MediaEngineLib.DVCallMode Mode
        {
            get;
            set;
        }
        public MediaEngineLib.DVCallReasonCode Code
        {
            get;
            set;
        }
        public int SipResultCode
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Model-level conversation state change. Besides the engine reason code, it carries a result
    /// code and the invite warning code and text.
    /// </summary>
    public class ConversationStateChangedEventArgs : EventArgs
    {
        public ConversationState State
        {
            get;
            set;
        }
        public MediaEngineLib.DVCallReasonCode Code
        {
            get;
            set;
        }
        public int ResultCode
        {
            get;
            set;
        }
        public int InviteWarningCode
        {
            get;
            set;
        }
        public string InviteWarningMessage
        {
            get;
            set;
        }
    };

    public class ConversationStateExChangedEventArgs : EventArgs
    {
        public ConversationStateEx StateEx
        {
            get;
            set;
        }
    };

    public class ConversationVideoStateChangedEventArgs : EventArgs
    {
        public bool HasVideo
        {
            get;
            set;
        }
    };

    public class ConversationTextStateChangedEventArgs : EventArgs
    {
        public bool HasText
        {
            get;
            set;
        }
    };

    /// <summary>
    /// Carries the sharing target, the sharing type and its new state, with the engine's
    /// presentation reason code.
    /// </summary>
    public class DataSharingStateChangedEventArgs : EventArgs
    {
        public DataSharing.ITarget Target
        {
            get;
            set;
        }
        public DataSharingType Type
        {
            get;
            set;
        }
        public DataSharingState State
        {
            get;
            set;
        }
        public MediaEngineLib.DVPresentationReasonCode Code
        {
            get;
            set;
        }
    };

    /// <summary>
    /// Reports the previous and the new data sharing target together in one event.
    /// </summary>
    public class DataSharingTargetChangedEventArgs : EventArgs
    {
        public DataSharing.ITarget PrevTarget
        {
            get;
            set;
        }
        public DataSharing.ITarget NewTarget
        {
            get;
            set;
        }

    };

    public class CallDurationChangedEventArgs : EventArgs
    {
        public TimeSpan Time
        {
            get;
            set;
        }
    };

    public class HoldStateChangedEventArgs : EventArgs
    {
        public bool IsOnHold
        {
            get;
            set;
        }
    };

    public class ParticipantCreatedEventArgs : EventArgs
    {
        public IAvParticipant Participant
        {
            get;
            set;
        }
    };

    public class ParticipantRemovedEventArgs : EventArgs
    {
        public IAvParticipant Participant
        {
            get;
            set;
        }
    };

    public class ParticipantLeaveConferenceEventArgs : EventArgs
    {
        public IAvParticipant Participant
        {
            get;
            set;
        }
    };

    public class ParticipantConnectedToConferenceEventArgs : EventArgs
    {
        public IAvParticipant Participant
        {
            get;
            set;
        }
    };

    /// <summary>
    /// Holds both the new and the previous active speaker.
    /// </summary>
    public class ActiveSpeakerChangedEventArgs : EventArgs
    {
        public IAvParticipant ActiveSpeaker
        {
            get;
            set;
        }
        public IAvParticipant PrevActiveSpeaker
        {
            get;
            set;
        }
    };

    /// <summary>
    /// Received text with its source and numeric ID. TextMessageEditEventArgs carries the same ID
    /// and Text pair, without a source.
    /// </summary>
    public class TextMessageReceivedEventArgs : EventArgs
    {
        public string Source
        {
            get;
            set;
        }
        public int ID
        {
            get;
            set;
        }
        public string Text
        {
            get;
            set;
        }
    };

    public class TextMessageEditEventArgs : EventArgs
    {
        public int ID
        {
            get;
            set;
        }
        public string Text
        {
            get;
            set;
        }
    };

    public class CameraStatusChangedEventArgs : EventArgs
    {
        public CameraStatus Status
        {
            get;
            set;
        }
    };

    public class MicStateChangedEventArgs : EventArgs
    {
        public bool IsMicMuted
        {
            get;
            set;
        }
    };

    public class ConversationLockChangedEventArgs : EventArgs
    {
        public bool NewValue
        {
            get;
            set;
        }
    };

    public class ConversationMuteAllChangedEventArgs : EventArgs
    {
        public bool NewValue
        {
            get;
            set;
        }
    };

    public class PhoneStateChangedEventArgs : EventArgs
    {
        public PhoneState State
        {
            get;
            set;
        }
        public NewConversationAllowedReasonCode Code
        {
            get;
            set;
        }
    };

    public class PhoneRegistrationStateChangedEventArgs : EventArgs
    {
        public PhoneRegistrationState State
        {
            get;
            set;
        }
        public MediaEngineLib.DVSIPRegistrationReasonCode Code
        {
            get;
            set;
        }
    }

    public class VolumeChangedEventArgs : EventArgs
    {
        public long Value
        {
            get;
            set;
        }
    };

    public class IncomingCallEventArgs : EventArgs
    {
        public IAvConversation Conversation
        {
            get;
            set;
        }
    };

    public class ActiveCallFinishedEventArgs : EventArgs
    {
        public IAvConversation ConversationToStart
        {
            get;
            set;
        }
    };

    /// <summary>
    /// One class covers both directions of a device change: IsAdded tells which, and Device is the
    /// device affected.
    /// </summary>
    public class DevicePnpEventArgs : EventArgs
    {
        public bool IsAdded
        {
            get;
            set;
        }
        public IAvDevice Device
        {
            get;
            set;
        }
    };

    public class IceStateChangedEventArgs : EventArgs
    {
        public MediaEngineLib.DVIceState NewState
        {
            get;
            set;
        }
    };

    public class ImageSourceReadyEventArgs : EventArgs
    {
        public IAvD3DTexture ImageSource
        {
            get;
            set;
        }
    };

    /// <summary>
    /// Recorder is typed as object, so handlers must cast it. State and Reason come from the
    /// model's recording enums.
    /// </summary>
    public class RecordingStateChangedEventArgs : EventArgs
    {
        public object Recorder
        {
            get;
            set;
        }
        public RecordingSessionState State
        {
            get;
            set;
        }
        public ReasonCode Reason
        {
            get;
            set;
        }
    };

    public class UserActionCompletedEventArgs : EventArgs
    {
        public bool IsSucceeded
        {
            get;
            set;
        }
        public string Data
        {
            get;
            set;
        }
    };

    public class VideoTargetAvailabilityChangedEventArgs : EventArgs
    {
        public bool IsAvailable
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The setters are internal, so only code in this assembly can fill in the new width and
    /// height.
    /// </summary>
    public class AspectRatioChangedEventArgs : EventArgs
    {
        public int NewWidth
        {
            get;
            internal set;
        }
        public int NewHeight
        {
            get;
            internal set;
        }
    }

    public class ScreenRotatedEventArgs : EventArgs
    {
        public InputVideoOrientation NewOrientation
        {
            get;
            set;
        }
    }

    public class PresenterChangedEventArgs : EventArgs
    {
        public IAvParticipant Presenter
        {
            get;
            internal set;
        }
        public IAvParticipant PrevPresenter
        {
            get;
            internal set;
        }
    }

    public class StatsReportUpdatedEventArgs : EventArgs
    {
        public IAvMediaStatsReport StatsReport
        {
            get;
            internal set;
        }
    }

    /// <summary>
    /// State and reason come from the engine. Contact, SContact and Proxy are plain strings, set
    /// only from within this assembly.
    /// </summary>
    public class NetworkingStateChangedEventArgs : EventArgs
    {
        public MediaEngineLib.DVNetworkingState State
        {
            get;
            internal set;
        }
        public MediaEngineLib.DVNetworkingReasonCode Reason
        {
            get;
            internal set;
        }
        public String Contact
        {
            get;
            internal set;
        }
        public String SContact
        {
            get;
            internal set;
        }
        public String Proxy
        {
            get;
            internal set;
        }
    }

    /// <summary>
    /// Reports whether a new call is now allowed and the reason code that goes with that state.
    /// </summary>
    public class NewCallAllowedStateEventArgs : EventArgs
    {
        public bool NewState
        {
            get;
            internal set;
        }
        public NewConversationAllowedReasonCode ReasonCode
        {
            get;
            internal set;
        }
    }

    /// <summary>
    /// Uses the fixed message "License expired" and keeps the causing exception as the inner
    /// exception.
    /// </summary>
    public class LicenseExpiredException : LicenseException
    {
        public LicenseExpiredException(Exception inner) : base("License expired", inner)
        {
        }
    }

    /// <summary>
    /// Carries only a caller-supplied message, with no inner exception.
    /// </summary>
    public class SoftwareUpToDateException : Exception
    {
        public SoftwareUpToDateException(string message) : base(message)
        {
        }
    }
}

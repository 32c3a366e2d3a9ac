/*
 * Turns a DVPresentationReasonCode from the media engine into a prebuilt ICause for display. The
 * static table holds seven entries. Success has IsFailure false and an empty severity, and the six
 * failures all use the warning caption, each with its own message text. Every Code equals the enum
 * value cast to int. Unlike the call reason helper, this one takes no SIP details and has no
 * fallback entry.
 */
namespace RenlaVik.ConX.Model.Causes
{
    using MediaEngineLib;
    using System.Collections.Generic;

    /// <summary>
    /// Presentation reason codes helper class.
    /// </summary>
    public static class PresentationReasonCodes
    {
        /// <summary>
        /// Returns cause text for specified <see const="DVPresentationReasonCode"/> value
        /// </summary>
        /// <param name="reasonCode">Value of <see cref="DVPresentationReasonCode"/>.</param>
        /// <returns>A human-readable description of the failure reason.</returns>
        public static ICause GetCause(DVPresentationReasonCode reasonCode)
        {
            // The code is looked up directly, so a value missing from the table, including an
            // undefined number cast to the enum, throws KeyNotFoundException. Every call for the
            // same code returns the same Cause object. A caller that sets Message or Severity on
            // it changes what later callers receive.
            return _descr[reasonCode];
        }

        /// <summary>
        /// Dictionary with cause text for <see cref="DVPresentationReasonCode"/> values.
        /// </summary>
        private static IReadOnlyDictionary<DVPresentationReasonCode, ICause> _descr = new Dictionary<DVPresentationReasonCode, ICause>()
        {
            { DVPresentationReasonCode.DVPR_Success, new Cause(false) { Severity = "", Message = Assets.Properties.Resources.Code_Success_Text, Code = (int)DVPresentationReasonCode.DVPR_Success} },
            { DVPresentationReasonCode.DVPR_ActivePresentationExists, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVPR_ActivePresentationExists_Text, Code = (int)DVPresentationReasonCode.DVPR_ActivePresentationExists} },
            { DVPresentationReasonCode.DVPR_TokenRequestRejected, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVPR_TokenRequestRejected_Text, Code = (int)DVPresentationReasonCode.DVPR_TokenRequestRejected} },
            { DVPresentationReasonCode.DVPR_TokenRequestFailed, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVPR_TokenRequestFailed_Text, Code = (int)DVPresentationReasonCode.DVPR_TokenRequestFailed} },
            { DVPresentationReasonCode.DVPR_ReinviteFailed, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVPR_ReinviteFailed_Text, Code = (int)DVPresentationReasonCode.DVPR_ReinviteFailed} },
            { DVPresentationReasonCode.DVPR_ReinviteTimedOut, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVPR_ReinviteTimedOut_Text, Code = (int)DVPresentationReasonCode.DVPR_ReinviteTimedOut} },
            { DVPresentationReasonCode.DVPR_Timeout, new Cause(true) { Severity =  Assets.Properties.Resources.Warning_Caption_Text, Message = Assets.Properties.Resources.DVPR_Timeout_Text, Code = (int)DVPresentationReasonCode.DVPR_Timeout} },
        };
    }
}

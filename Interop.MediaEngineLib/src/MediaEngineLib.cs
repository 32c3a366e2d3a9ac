/*
 * Event sinks that receive callbacks from three event interfaces (text manager, single call and
 * call list) and forward each one to a delegate field. Each sealed class implements one interface.
 * Its public delegate fields start null and are filled in from outside. Each interface method
 * invokes the matching field with its arguments unchanged, and drops the event when that field is
 * null. Each class also carries an integer cookie that starts at zero and that none of its methods
 * read.
 */
namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden marks the type hidden in the type library. ClassInterfaceType.None means no class
    /// interface is generated, so COM sees the object only through the event interface it
    /// implements.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ITextManagerEvents_SinkHelper : _ITextManagerEvents
    {

        /// <summary>
        /// One delegate slot per callback, assigned by code outside this class. If a slot holds a
        /// multicast delegate, every attached handler runs in order.
        /// </summary>
        public _ITextManagerEvents_OnIncomingMsgEventHandler m_OnIncomingMsgDelegate;
        public _ITextManagerEvents_OnIncomingMsgEditedEventHandler m_OnIncomingMsgEditedDelegate;
        public _ITextManagerEvents_OnHistorySaveEventHandler m_OnHistorySaveDelegate;
        /// <summary>
        /// Cookie kept beside the delegates; it stays zero until outside code assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, so only this assembly can create the sink. All slots start empty, so any event
        /// delivered before assignment is ignored.
        /// </summary>
        internal _ITextManagerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnIncomingMsgDelegate = null;
            m_OnIncomingMsgEditedDelegate = null;
            m_OnHistorySaveDelegate = null;
        }

        public void OnIncomingMsg(string sender, int messageID, string message)
        {
            // With no handler attached the message is dropped, and nothing is returned or thrown.
            if (m_OnIncomingMsgDelegate != null) m_OnIncomingMsgDelegate(sender, messageID, message);
        }

        public void OnIncomingMsgEdited(int messageID, string message)
        {
            if (m_OnIncomingMsgEditedDelegate != null) m_OnIncomingMsgEditedDelegate(messageID, message);
        }

        public void OnHistorySave(DVTextHistoryError historyError, TextHistory textManager)
        {
            if (m_OnHistorySaveDelegate != null) m_OnHistorySaveDelegate(historyError, textManager);
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ICallEvents_SinkHelper : _ICallEvents
    {

        /// <summary>
        /// Six slots, one for each callback of the call event interface.
        /// </summary>
        public _ICallEvents_OnCallStateEventHandler m_OnCallStateDelegate;
        public _ICallEvents_OnUpdatedInfoEventHandler m_OnUpdatedInfoDelegate;
        public _ICallEvents_OnTransferOfferedEventHandler m_OnTransferOfferedDelegate;
        public _ICallEvents_OnIncomingPresentationStateEventHandler m_OnIncomingPresentationStateDelegate;
        public _ICallEvents_OnOutgoingPresentationStateEventHandler m_OnOutgoingPresentationStateDelegate;
        public _ICallEvents_OnUpdatedFECCStateEventHandler m_OnUpdatedFECCStateDelegate;
        public int m_dwCookie;

        /// <summary>
        /// Same pattern as the text manager sink: a zero cookie and every slot cleared.
        /// </summary>
        internal _ICallEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnCallStateDelegate = null;
            m_OnUpdatedInfoDelegate = null;
            m_OnTransferOfferedDelegate = null;
            m_OnIncomingPresentationStateDelegate = null;
            m_OnOutgoingPresentationStateDelegate = null;
            m_OnUpdatedFECCStateDelegate = null;
        }

        /// <summary>
        /// Passes all six arguments straight through, including both call modes and the SIP reason
        /// code as a raw int, with no checks.
        /// </summary>
        public void OnCallState(Call call, DVCallState callState, DVCallMode prevCallMode, DVCallMode currCallMode, DVCallReasonCode callReasonCode, int SIPReasonCode)
        {
            if (m_OnCallStateDelegate != null) m_OnCallStateDelegate(call, callState, prevCallMode, currCallMode, callReasonCode, SIPReasonCode);
        }

        public void OnUpdatedInfo(Call call, CallInfo Info)
        {
            if (m_OnUpdatedInfoDelegate != null) m_OnUpdatedInfoDelegate(call, Info);
        }

        public void OnTransferOffered(Call call, string toURI, string replacesURI)
        {
            if (m_OnTransferOfferedDelegate != null) m_OnTransferOfferedDelegate(call, toURI, replacesURI);
        }

        public void OnIncomingPresentationState(Call call, DVPresentationState presentation, DVPresentationReasonCode reasonCode)
        {
            if (m_OnIncomingPresentationStateDelegate != null) m_OnIncomingPresentationStateDelegate(call, presentation, reasonCode);
        }

        public void OnOutgoingPresentationState(Call call, DVPresentationState presentation, DVPresentationReasonCode reasonCode)
        {
            if (m_OnOutgoingPresentationStateDelegate != null) m_OnOutgoingPresentationStateDelegate(call, presentation, reasonCode);
        }

        public void OnUpdatedFECCState(Call call)
        {
            // Only the Call is passed, so the handler must read the updated state from that
            // object.
            if (m_OnUpdatedFECCStateDelegate != null) m_OnUpdatedFECCStateDelegate(call);
        }
    }

    /// <summary>
    /// Sink for the call list, with only creation and removal events, each carrying the affected
    /// Call.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ICallsEvents_SinkHelper : _ICallsEvents
    {

        public _ICallsEvents_OnCallCreatedEventHandler m_OnCallCreatedDelegate;
        public _ICallsEvents_OnCallRemovedEventHandler m_OnCallRemovedDelegate;
        public int m_dwCookie;

        internal _ICallsEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnCallCreatedDelegate = null;
            m_OnCallRemovedDelegate = null;
        }

        public void OnCallCreated(Call call)
        {
            if (m_OnCallCreatedDelegate != null) m_OnCallCreatedDelegate(call);
        }

        public void OnCallRemoved(Call call)
        {
            // Removal is forwarded like creation, and a null slot drops it.
            if (m_OnCallRemovedDelegate != null) m_OnCallRemovedDelegate(call);
        }
    }
}

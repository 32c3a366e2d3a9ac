/*
 * Declares the .NET view of a COM media engine: dispatch event interfaces that the engine calls
 * for CSTA session, session-list and call events, delegate types matching several of those event
 * methods, an enum of video device states, and runtime-callable wrapper classes for text
 * messaging, window handles, text history, validation errors, video layouts and video targets. No
 * managed logic runs here. Each extern method and event is implemented by the runtime, which
 * forwards calls to the native object identified by the class GUID. Event handlers added to a
 * wrapper's events are connected by the runtime to the matching source interface, so the engine's
 * callbacks arrive as delegate invocations.
 */
namespace MediaEngineLib {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    
    
    /// <summary>
    /// Pure IDispatch interface: the engine invokes these callbacks by DispId, not by vtable slot.
    /// The DispId values must stay equal to those in the type library or events reach the wrong
    /// method or none.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("A0E31909-FCFD-4AE4-B137-3C9E9858866E")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICSTASessionEvents {
        
        /// <summary>
        /// InternalCall on a ComImport member means the runtime supplies the body by marshaling the
        /// call through COM; no managed implementation exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnCSTASessionState([In] [MarshalAs(UnmanagedType.Interface)] CSTASession session, [In] CSTASessionState newState, [In] DVCSTAReasonCode ReasonCode);
        
        /// <summary>
        /// requestID is passed through as an int alongside the BSTR request, which the marshaler
        /// turns into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnIncomingRequest([In] [MarshalAs(UnmanagedType.Interface)] CSTASession session, [In] int requestID, [In] [MarshalAs(UnmanagedType.BStr)] string request);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnIncomingRequestTimeout([In] [MarshalAs(UnmanagedType.Interface)] CSTASession session, [In] int requestID, [In] [MarshalAs(UnmanagedType.BStr)] string request);
        
        /// <summary>
        /// Carries both the original request text and the response text, so a handler can pair them
        /// without keeping its own table.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnIncomingResponse([In] [MarshalAs(UnmanagedType.Interface)] CSTASession session, [In] int responseID, [In] [MarshalAs(UnmanagedType.BStr)] string request, [In] [MarshalAs(UnmanagedType.BStr)] string sResponse);
        
        /// <summary>
        /// failedRequestSIPResultCode arrives as a plain int; no conversion to an enum is applied
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnIncomingResponseFailure([In] [MarshalAs(UnmanagedType.Interface)] CSTASession session, [In] int failedRequestId, [In] [MarshalAs(UnmanagedType.BStr)] string failedRequest, [In] int failedRequestSIPResultCode);
    }
    
    
    #pragma warning disable 1591
    
    /// <summary>
    /// ComVisible(false) keeps this managed-only delegate type out of any type library exported
    /// from this assembly. Its signature must match the interface method for the event sink to
    /// bind.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICSTASessionEvents_OnCSTASessionStateEventHandler([In] [MarshalAs(UnmanagedType.Interface)] CSTASession session, [In] CSTASessionState newState, [In] DVCSTAReasonCode ReasonCode);
    
    /// <summary>
    /// Same parameter list and marshaling as OnIncomingRequest; a mismatch here would fail when the
    /// event is wired.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICSTASessionEvents_OnIncomingRequestEventHandler([In] [MarshalAs(UnmanagedType.Interface)] CSTASession session, [In] int requestID, [In] [MarshalAs(UnmanagedType.BStr)] string request);
    
    /// <summary>
    /// Shares the OnIncomingRequest signature, so one handler method can serve both delegates.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICSTASessionEvents_OnIncomingRequestTimeoutEventHandler([In] [MarshalAs(UnmanagedType.Interface)] CSTASession session, [In] int requestID, [In] [MarshalAs(UnmanagedType.BStr)] string request);

    /// <summary>
    /// Matches OnIncomingResponseFailure parameter for parameter, including the int SIP result
    /// code.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICSTASessionEvents_OnIncomingResponseFailureEventHandler([In] [MarshalAs(UnmanagedType.Interface)] CSTASession session, [In] int failedRequestId, [In] [MarshalAs(UnmanagedType.BStr)] string failedRequest, [In] int failedRequestSIPResultCode);
    #pragma warning restore 1591
    
    /// <summary>
    /// Dispatch source interface for creation and removal of CSTA sessions, separate from the
    /// per-session events above.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("0505F935-4BCA-41D5-9F27-E93E03454D95")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICSTASessionsEvents {
        
        /// <summary>
        /// The created session is marshaled as a COM interface, so the handler receives a wrapper
        /// it can subscribe to for per-session events.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnCSTASessionCreated([In] [MarshalAs(UnmanagedType.Interface)] CSTASession pCSTASession);

        /// <summary>
        /// Same marshaling as OnCSTASessionCreated.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnCSTASessionRemoved([In] [MarshalAs(UnmanagedType.Interface)] CSTASession pCSTASession);
    }

    #pragma warning disable 1591

    /// <summary>
    /// Delegate mirrors OnCSTASessionCreated; ComVisible(false) keeps it managed-only.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICSTASessionsEvents_OnCSTASessionCreatedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] CSTASession pCSTASession);

    /// <summary>
    /// Delegate mirrors OnCSTASessionRemoved.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICSTASessionsEvents_OnCSTASessionRemovedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] CSTASession pCSTASession);

    #pragma warning restore 1591

    /// <summary>
    /// Dispatch callbacks for a single call: state changes, info updates, transfer offers,
    /// presentation and FECC changes.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("70B3502A-9048-4FB9-AC5B-CFC8A9094E89")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICallEvents {
        
        /// <summary>
        /// Reports the current mode and the next mode together, plus the reason code and an int SIP
        /// result code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnCallState([In] [MarshalAs(UnmanagedType.Interface)] Call pCall, [In] DVCallState nState, [In] DVCallMode nMode, [In] DVCallMode nNextMode, [In] DVCallReasonCode ReasonCode, [In] int SIPResultCode);
        
        /// <summary>
        /// Passes the call and a CallInfo object, both marshaled as COM interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnUpdatedInfo([In] [MarshalAs(UnmanagedType.Interface)] Call pCall, [In] [MarshalAs(UnmanagedType.Interface)] CallInfo CallInfo);
        
        /// <summary>
        /// Transfer target URL and display name arrive as BSTRs converted to managed strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnTransferOffered([In] [MarshalAs(UnmanagedType.Interface)] Call pCall, [In] [MarshalAs(UnmanagedType.BStr)] string targetURL, [In] [MarshalAs(UnmanagedType.BStr)] string targetDisplayName);
        
        /// <summary>
        /// Incoming and outgoing presentation share one parameter shape and differ only by DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnIncomingPresentationState([In] [MarshalAs(UnmanagedType.Interface)] Call pCall, [In] DVPresentationState PresentationState, [In] DVPresentationReasonCode ReasonCode);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnOutgoingPresentationState([In] [MarshalAs(UnmanagedType.Interface)] Call pCall, [In] DVPresentationState PresentationState, [In] DVPresentationReasonCode ReasonCode);
        
        /// <summary>
        /// Passes only the call, so a handler has to query the call for the new FECC state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OnUpdatedFECCState([In] [MarshalAs(UnmanagedType.Interface)] Call pCall);
    }
    
    
    #pragma warning disable 1591
    
    /// <summary>
    /// Delegate with the same six parameters as OnCallState.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICallEvents_OnCallStateEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Call pCall, [In] DVCallState nState, [In] DVCallMode nMode, [In] DVCallMode nNextMode, [In] DVCallReasonCode ReasonCode, [In] int SIPResultCode);
    
    /// <summary>
    /// Matches OnIncomingPresentationState.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICallEvents_OnIncomingPresentationStateEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Call pCall, [In] DVPresentationState PresentationState, [In] DVPresentationReasonCode ReasonCode);

    /// <summary>
    /// Matches OnOutgoingPresentationState.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICallEvents_OnOutgoingPresentationStateEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Call pCall, [In] DVPresentationState PresentationState, [In] DVPresentationReasonCode ReasonCode);

    /// <summary>
    /// Matches OnUpdatedFECCState.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICallEvents_OnUpdatedFECCStateEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Call pCall);

    #pragma warning restore 1591

    /// <summary>
    /// Values are explicit so the managed enum lines up with the integers the native side sends.
    /// Renumbering breaks that mapping.
    /// </summary>
    public enum VideoDeviceStatus {
        DVVDS_Unavailable = 0,
        DVVDS_Inoperable = 1,
        DVVDS_ReadyToUse = 2,
        DVVDS_InUseByMediaEngine = 3,
        DVVDS_InUseByAnotherProcess = 4,
        DVVDS_Excluded = 5,
    }
    
    #pragma warning disable 1591
    
    /// <summary>
    /// Coclass wrapper: FCanCreate lets managed code construct it with new, which activates the COM
    /// class with this GUID. ClassInterfaceType.None exposes it only through the listed interfaces.
    /// The ComSourceInterfaces string lists the event source interfaces separated by null
    /// characters and ended by a double null.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("MediaEngineLib._ITextManagerEvents\0\0")]
    [Guid("E452748B-D4F4-4F36-A4F0-9C55CB539AB1")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class TextManagerClass : ITextManager, TextManager, _ITextManagerEvents_Event {
        
        /// <summary>
        /// Returns an int. EditMsg and the GetMsg methods take an int messageId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern int SendMsg([In] [MarshalAs(UnmanagedType.BStr)] string text);
        
        /// <summary>
        /// DispIds 1 through 5 match the ITextManager interface members that this class implements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void EditMsg([In] int messageId, [In] [MarshalAs(UnmanagedType.BStr)] string newText);

        /// <summary>
        /// Author, time and text come back as BSTRs converted to managed strings. The time is a
        /// string, not a DateTime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMsgAuthor([In] int messageId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMsgTime([In] int messageId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMsgText([In] int messageId);
        /// <summary>
        /// Adding a handler makes the runtime connect to the engine's _ITextManagerEvents
        /// connection point. Removing the last handler disconnects it.
        /// </summary>
        public virtual extern event _ITextManagerEvents_OnHistorySaveEventHandler OnHistorySave;
        public virtual extern event _ITextManagerEvents_OnIncomingMsgEventHandler OnIncomingMsg;
        public virtual extern event _ITextManagerEvents_OnIncomingMsgEditedEventHandler OnIncomingMsgEdited;
    }
    
    /// <summary>
    /// Also implements IEnumerable and IValidationErrors, so it exposes two GetEnumerator members.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("MediaEngineLib._IWindowHandlesEvents\0\0")]
    [Guid("6180CDFC-0911-48E7-9C73-0E8355C47CF3")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class WindowHandlesClass : IWindowHandles, WindowHandles, _IWindowHandlesEvents_Event, IValidationErrors, IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator so foreach works over the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// LONG_PTR is carried as a 64-bit long, so a window handle fits on both 32-bit and 64-bit
        /// processes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Add([In] [ComAliasName("MediaEngineLib.LONG_PTR")] long WindowHandle);
        
        /// <summary>
        /// Takes the same LONG_PTR-sized handle as Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Remove([In] [ComAliasName("MediaEngineLib.LONG_PTR")] long WindowHandle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// Explicit implementation of the IValidationErrors enumerator, using the same
        /// enumerator-to-IEnumVARIANT marshaler. It carries no DispId and is reached through the
        /// IValidationErrors interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        extern IEnumerator IValidationErrors.GetEnumerator();
        /// <summary>
        /// Handlers connect to _IWindowHandlesEvents as described for TextManagerClass.
        /// </summary>
        public virtual extern event _IWindowHandlesEvents_OnWindowHandleAddedEventHandler OnWindowHandleAdded;
        public virtual extern event _IWindowHandlesEvents_OnWindowHandleRemovedEventHandler OnWindowHandleRemoved;
    }
    
    /// <summary>
    /// Creatable wrapper with a single method and no events.
    /// </summary>
    [ComImport]
    [Guid("2A7A1753-98A8-4715-9FBB-3EBBA017E552")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class TextHistoryClass : ITextHistory, TextHistory {
        
        /// <summary>
        /// The result is reported as a DVTextHistoryError value. A failing HRESULT from the call
        /// would still surface as a COMException, since PreserveSig is not set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern DVTextHistoryError Save();
    }

    /// <summary>
    /// Enumerable collection wrapper whose only member is the DISPID_NEWENUM enumerator.
    /// </summary>
    [ComImport]
    [Guid("04CC3110-D9B2-4FCF-9FEA-088C08E8B091")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ValidationErrorsClass : IValidationErrors, ValidationErrors, IEnumerable {
        
        /// <summary>
        /// Same custom marshaler as WindowHandlesClass.GetEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Enumerable collection of video layouts, read through foreach like ValidationErrorsClass.
    /// </summary>
    [ComImport]
    [Guid("A1B57DFD-23A9-4343-9D04-81C4FCF7338D")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class VideoLayoutsClass : IVideoLayouts, VideoLayouts, IEnumerable {
        
        /// <summary>
        /// DISPID_NEWENUM enumerator converted to IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Factory that builds the three target kinds: a window, a D3D texture, or a frame consumer.
    /// </summary>
    [ComImport]
    [Guid("9C643FBF-AD8E-48FB-B2CA-C69A1D7919E6")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class VideoTargetFactoryClass : IVideoTargetFactory, VideoTargetFactory {
        
        /// <summary>
        /// hWnd travels as a 64-bit LONG_PTR. The returned object is marshaled as a VideoWindow
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VideoWindow CreateVideoWindowTarget([In] [ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);

        /// <summary>
        /// Width and height are unsigned 32-bit values passed straight to the engine.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern D3DTexture CreateD3DTextureTarget([In] uint width, [In] uint height);

        /// <summary>
        /// The consumer is marshaled as a COM interface, so a managed object passed here must
        /// implement IVideoFrameConsumer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern FrameConsumer CreateFrameConsumerTarget([In] [MarshalAs(UnmanagedType.Interface)] IVideoFrameConsumer Consumer);
    }
    
    /// <summary>
    /// Wrapper that can be used both as a VideoWindow and as a generic IVideoTarget.
    /// </summary>
    [ComImport]
    [Guid("D920187B-914F-4789-801F-9E9987804E54")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class VideoWindowClass : IVideoWindow, VideoWindow, IVideoTarget {
        
        /// <summary>
        /// Has no DispId, so it is reached through the interface vtable and is not available to
        /// late-bound IDispatch callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ApplyVideoAreaSize([In] uint width, [In] uint height);
    }
}

/*
 * Declares runtime-callable wrappers that let managed code create and drive the media engine's COM
 * objects: CSTA sessions and their collection, calls and the calls collection, call-log records,
 * certificates, codec settings and conferences. No member has a managed body. Every extern method,
 * property and event is forwarded by the runtime to the COM object through the listed interfaces,
 * and late-bound callers reach members by their DispIds. The collection classes expose DispId -4
 * enumerators, which the custom marshaler turns into managed IEnumerators. Factory methods such as
 * CallsClass.CreateNewCall and ConferenceClass.CreateCall hand back Call objects, and events on
 * every class arrive through the source interfaces named in ComSourceInterfaces.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MediaEngineLib {

	/// <summary>
	/// Runtime-callable wrapper for a CSTA call-control session; the Guid is the coclass identifier
	/// and must not change, or creation through COM fails.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("5F87B1D2-0A7F-43B7-BFE6-1D46383E4542")]
	[ComSourceInterfaces("MediaEngineLib._ICSTASessionEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class CSTASessionClass : ICSTASession, CSTASession, _ICSTASessionEvents_Event, IValidationErrors {
		// Methods:
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void SendRequest([In, MarshalAs(UnmanagedType.BStr)] string request);

		/// <summary>
		/// Pairs an integer requestID with a BSTR response; both are [In], so nothing is copied
		/// back to the caller after the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void SendResponse([In] int requestID, [In, MarshalAs(UnmanagedType.BStr)] string response);

		/// <summary>
		/// Both arguments are plain ints passed unchanged; this wrapper applies no range check, so
		/// any value of SIPResultCode reaches the COM object as given.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void RejectRequest([In] int requestID, [In] int SIPResultCode);

		/// <summary>
		/// Like every void method here, it has no PreserveSig, so a failing HRESULT from the engine
		/// surfaces as a managed exception rather than a return code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void ConsumeResponse([In] int responseID);

		/// <summary>
		/// Hangup and Remove below are separate dispatch calls (DispIds 15 and 16), so ending the
		/// session and removing it are two distinct requests.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void Hangup();

		/// <summary>
		/// The wrapper keeps no state of its own, so after Remove the managed object still exists
		/// and any further calls go straight to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void Remove();

		/// <summary>
		/// The custom marshaler wraps the COM IEnumVARIANT returned by the engine as a managed
		/// IEnumerator, so foreach over this object works without hand-written enumeration code.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();
		/// <summary>
		/// Each event here is bound to the _ICSTASessionEvents source interface named in
		/// ComSourceInterfaces: += advises a sink on the COM object's connection point, and -=
		/// detaches that handler again.
		/// </summary>
		public virtual extern event _ICSTASessionEvents_OnCSTASessionStateEventHandler OnCSTASessionState;
		public virtual extern event _ICSTASessionEvents_OnIncomingRequestEventHandler OnIncomingRequest;
		public virtual extern event _ICSTASessionEvents_OnIncomingRequestTimeoutEventHandler OnIncomingRequestTimeout;
		public virtual extern event _ICSTASessionEvents_OnIncomingResponseEventHandler OnIncomingResponse;
		public virtual extern event _ICSTASessionEvents_OnIncomingResponseFailureEventHandler OnIncomingResponseFailure;
	}

	/// <summary>
	/// Values follow the order of the type library enumeration, so DVAS_INVALID is 0 and
	/// DVAS_FINISHED is 5; reordering members changes the integers passed to the engine.
	/// </summary>
	public enum CSTASessionState {
		/// <summary>
		/// Being 0, DVAS_INVALID is what a default-initialised CSTASessionState field or array
		/// element holds until it is assigned.
		/// </summary>
		DVAS_INVALID,
		DVAS_IDLE,
		DVAS_INVITING,
		DVAS_RECEIVING,
		DVAS_ESTABLISHED,
		/// <summary>
		/// Casting an int above 5 to CSTASessionState does not throw; the result simply matches no
		/// named member, so switches over this enum need a default case.
		/// </summary>
		DVAS_FINISHED
	}

	/// <summary>
	/// Runtime-callable wrapper for the collection of CSTA sessions, creatable and raising the
	/// _ICSTASessionsEvents source events.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("MediaEngineLib._ICSTASessionsEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("D7F7195E-B4A3-42AA-97C3-40BE4F1D18DC")]
	[ComImport]
	public class CSTASessionsClass : ICSTASessions, CSTASessions, _ICSTASessionsEvents_Event, IValidationErrors, IEnumerable {
		// Methods:
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		public virtual extern IEnumerator GetEnumerator();

		/// <summary>
		/// A managed bool is marshalled to COM as VARIANT_BOOL by default, so true arrives as -1
		/// and false as 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void SetCSTASettings([In] bool CSTAEnable);

		/// <summary>
		/// The UnmanagedType.Interface return means the engine's interface pointer comes back
		/// wrapped in a runtime-callable wrapper typed as CSTASession.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern CSTASession CreateNewCSTASession([In, MarshalAs(UnmanagedType.BStr)] string CSTARemoteUrl);

		/// <summary>
		/// Takes an existing Call as an interface pointer, so a Call obtained from CallsClass can
		/// be passed straight in; unlike CreateNewCSTASession, no URL is supplied.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern CSTASession CreateCSTASessionForCall([In, MarshalAs(UnmanagedType.Interface)] Call pCall);

		/// <summary>
		/// Takes no arguments; which sessions are removed is decided inside the COM object, and
		/// this wrapper only forwards the call.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveTerminatedCSTASessions();

		/// <summary>
		/// Explicit implementation keeps IValidationErrors enumeration separate from the public
		/// GetEnumerator, which walks the sessions themselves; callers must cast to
		/// IValidationErrors to reach the validation errors.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern IEnumerator IValidationErrors.GetEnumerator();
		/// <summary>
		/// These events subscribe to _ICSTASessionsEvents (plural), a different connection point
		/// from the per-session _ICSTASessionEvents wired on CSTASessionClass.
		/// </summary>
		public virtual extern event _ICSTASessionsEvents_OnCSTASessionCreatedEventHandler OnCSTASessionCreated;
		public virtual extern event _ICSTASessionsEvents_OnCSTASessionRemovedEventHandler OnCSTASessionRemoved;
	}

	/// <summary>
	/// Runtime-callable wrapper for a single call; events arrive through the _ICallEvents source
	/// interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("MediaEngineLib._ICallEvents\0\0")]
	[Guid("597817D0-6BEE-4D8F-B49D-DB40A5DBE715")]
	[ComImport]
	public class CallClass : ICall, Call, _ICallEvents_Event, IValidationErrors {
		// Methods:
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Invite();

		/// <summary>
		/// Answer, Refuse, Hangup and the rest each map to their own DispId; the wrapper enforces
		/// no call order between them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Answer();

		/// <summary>
		/// The code is a bare int with no enum constraining it, so whatever value is passed is
		/// forwarded unchanged.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Refuse([In] int code);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void Hangup();

		/// <summary>
		/// Hold and Resume are independent dispatch calls, and the wrapper stores nothing between
		/// them, so held status lives only in the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void Hold();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void Resume();

		/// <summary>
		/// Reinvite takes no arguments, so it carries whatever the call's Offer and Accept
		/// properties hold at the moment it is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void Reinvite();

		/// <summary>
		/// DTMFDigit is an enum, so the digit crosses to COM as its underlying integer value.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SendDTMFTone([In] DTMFDigit digit);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Remove();

		/// <summary>
		/// Both the target URL and the display name are BSTRs; a dual transfer below adds a second
		/// pair for the other side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void Transfer([In, MarshalAs(UnmanagedType.BStr)] string targetURL, [In, MarshalAs(UnmanagedType.BStr)] string targetDisplayName);

		/// <summary>
		/// Returns a Call object for the second leg produced by the dual transfer.
		/// </summary>
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern Call DualTransfer([In, MarshalAs(UnmanagedType.BStr)] string targetURL, [In, MarshalAs(UnmanagedType.BStr)] string targetDisplayName, [In, MarshalAs(UnmanagedType.BStr)] string theirTargetURL, [In, MarshalAs(UnmanagedType.BStr)] string theirTargetDisplayName);

		/// <summary>
		/// Returns a Call interface while RejectTransfer returns nothing, so only acceptance yields
		/// a new object to track and subscribe to.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern Call AcceptTransfer();

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RejectTransfer();

		/// <summary>
		/// The optional permanent argument is marshalled as a VARIANT, so omitting it passes a
		/// missing value rather than false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void Redirect([In, MarshalAs(UnmanagedType.BStr)] string targetURI, [Optional, In, MarshalAs(UnmanagedType.Struct)] object permanent);

		/// <summary>
		/// Unlike the collection enumerators marked DispId(-4), this GetEnumerator carries no
		/// DispId attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
		/// <summary>
		/// [param: In] marks the assigned value as input only, and reading and writing are two
		/// separate dispatch calls on DispId 41.
		/// </summary>
		[DispId(41)] public virtual extern bool AcceptVideo { get; [param: In] set; }
		[DispId(47)] public virtual extern DVMediaMode AllowedVideoMode { get; [param: In] set; }
		[DispId(16)] public virtual extern string CallID { [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Returns the CallInfo interface, the same one CallInfoClass implements, from which the
		/// remote names, URLs and media, RTP and signalling details are read.
		/// </summary>
		[DispId(36)] public virtual extern CallInfo CallInfo { [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// HasVideo is get-only, unlike OfferVideo and AcceptVideo, which can also be assigned.
		/// </summary>
		[DispId(25)] public virtual extern bool HasVideo { get; }
		[DispId(58)] public virtual extern IncomingPresentation IncomingPresentation { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(44)] public virtual extern bool OfferText { get; [param: In] set; }
		[DispId(40)] public virtual extern bool OfferVideo { get; [param: In] set; }
		[DispId(59)] public virtual extern OutgoingPresentation OutgoingPresentation { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(34)] public virtual extern DVRemotePeerType RemotePeerType { get; }
		[DispId(19)] public virtual extern DVCallState State { get; }
		[DispId(35)] public virtual extern SIPSubType SubType { get; }
		[DispId(63)] public virtual extern TextManager TextManager { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(29)] public virtual extern DVMediaMode TextMode { get; }
		[DispId(27)] public virtual extern DVMediaMode VideoMode { get; }
		/// <summary>
		/// This is the only property here that both returns and accepts an interface pointer;
		/// assigning passes an IVideoTarget to the engine as [In].
		/// </summary>
		[DispId(61)] public virtual extern IVideoTarget VideoTarget { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
		/// <summary>
		/// These events subscribe through the _ICallEvents connection point, and each += on a new
		/// handler adds a sink on the COM object.
		/// </summary>
		public virtual extern event _ICallEvents_OnCallStateEventHandler OnCallState;
		public virtual extern event _ICallEvents_OnIncomingPresentationStateEventHandler OnIncomingPresentationState;
		public virtual extern event _ICallEvents_OnOutgoingPresentationStateEventHandler OnOutgoingPresentationState;
		public virtual extern event _ICallEvents_OnTransferOfferedEventHandler OnTransferOffered;
		public virtual extern event _ICallEvents_OnUpdatedFECCStateEventHandler OnUpdatedFECCState;
		public virtual extern event _ICallEvents_OnUpdatedInfoEventHandler OnUpdatedInfo;
	}

	/// <summary>
	///   Provides a high level abstraction of all call information available when you request information about a specific call.
	///This is the call information returned by a call log query.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("CE611358-D176-477F-802D-27D8C45A5D99")]
	[ComImport]
	public class CallInfoClass : ICallInfo, CallInfo {
		// Methods:
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void DeleteFromCallLog();

		/// <summary>
		/// No property of CallInfoClass can be assigned; DeleteFromCallLog is the only member that
		/// acts on the record.
		/// </summary>
		[DispId(7)] public virtual extern string LocalURL { [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// MediaInfo, RTPInfo and SignalingInfo each return a further COM object as an interface,
		/// not a copied value, so each read is a call into the engine.
		/// </summary>
		[DispId(14)] public virtual extern CallMediaInfo MediaInfo { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(13)] public virtual extern CallRTPInfo RTPInfo { [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(5)] public virtual extern string RemoteContact { [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(3)] public virtual extern string RemoteDisplayName { [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(4)] public virtual extern string RemoteURL { [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(12)] public virtual extern CallSignalingInfo SignalingInfo { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	/// <summary>
	/// Enumerable result of a call log query, walked through GetEnumerator.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("B0BF6692-2A9C-481B-9266-7A87F1F0DE40")]
	[ComImport]
	public class CallInfosClass : ICallInfos, CallInfos, IEnumerable {
		// Methods:
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

	}

	/// <summary>
	/// Runtime-callable wrapper for the call log; it also implements IValidationErrors through its
	/// GetEnumerator.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("518ADF39-02F2-411E-9B7A-71E0C9C0DE7C")]
	[ComImport]
	public class CallLogClass : ICallLog, CallLog, IValidationErrors {
		// Methods:
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void Set([In, Optional, MarshalAs(UnmanagedType.Struct)] object MaxEntries, [In, Optional, MarshalAs(UnmanagedType.Struct)] object MaxAge);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Purge();

		/// <summary>
		/// Returns a CallInfos collection, filtered and ordered by the two enum arguments; walk it
		/// through CallInfosClass's DispId -4 enumerator to get CallInfo records.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CallInfos Query([In] DVCallLogFilter filter, [In] DVCallLogSortOrder sortOrder);

		/// <summary>
		/// Like the other enumerators without a DispId here, this one is reached through early
		/// binding.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Enumerable per-call RTP information, walked through GetEnumerator.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("90038B52-D50F-41CF-A284-7BFBA0F671E9")]
	[ComImport]
	public class CallRTPInfoClass : ICallRTPInfo, CallRTPInfo, IEnumerable {
		/// <summary>
		/// DispId -4 is DISPID_NEWENUM, so both foreach and late-bound clients can walk the RTP
		/// entries.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		public virtual extern IEnumerator GetEnumerator();
		/// <summary>
		/// DispId 0 is DISPID_VALUE, which makes this string-keyed indexer the default member; each
		/// lookup is a call into the engine that returns a CallRTPStreamInfo.
		/// </summary>
		[DispId(0)] public virtual extern CallRTPStreamInfo this[[In, MarshalAs(UnmanagedType.BStr)] string name] { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	/// <summary>
	/// Collection of calls: it creates outgoing calls, reports whether a new one is allowed,
	/// removes terminated calls, and raises _ICallsEvents when calls are created or removed.
	/// </summary>
	[Guid("F51F6411-F4C2-4124-83B4-BCC0116BBBF8")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("MediaEngineLib._ICallsEvents\0\0")]
	[ComImport]
	public class CallsClass : ICalls, Calls, _ICallsEvents_Event, IValidationErrors, IEnumerable {
		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM, which lets late-bound clients and foreach
		/// enumerate the calls collection.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();

		/// <summary>
		/// RemoteDisplayName is an optional VARIANT; leaving it out passes a missing value to the
		/// engine.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5)]
		public virtual extern Call CreateNewCall([In, MarshalAs(UnmanagedType.BStr)] string RemoteURL, [Optional, In, MarshalAs(UnmanagedType.Struct)] object RemoteDisplayName);

		/// <summary>
		/// Same as CreateNewCall but with a caller-chosen CallID; RemoteDisplayName and
		/// RemoteContact are optional VARIANTs.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Call CreateNewCallEx([In, MarshalAs(UnmanagedType.BStr)] string CallID, [In, MarshalAs(UnmanagedType.BStr)] string RemoteURL, [Optional, In, MarshalAs(UnmanagedType.Struct)] object RemoteDisplayName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object RemoteContact);
		/// <summary>
		/// Like RemoveTerminatedCSTASessions, this takes no arguments and leaves the choice of
		/// which calls are removed to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void RemoveTerminatedCalls();

		/// <summary>
		/// Explicit implementation separates enumeration of validation errors from the public
		/// GetEnumerator, which walks the calls; cast to IValidationErrors to get the errors.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern IEnumerator IValidationErrors.GetEnumerator();
		/// <summary>
		/// Each read is a fresh call into the engine, so the value can change between reading it
		/// and calling CreateNewCall.
		/// </summary>
		[DispId(3)] public virtual extern bool IsNewCallAllowed { get; }
		/// <summary>
		/// ReasonCode is read by a separate call, so it and IsNewCallAllowed are fetched at
		/// different moments.
		/// </summary>
		[DispId(4)] public virtual extern DVNewCallAllowedReasonCode ReasonCode { get; }
		/// <summary>
		/// The OnCallCreated and OnCallRemoved handlers are attached through the _ICallsEvents
		/// connection point named on this class.
		/// </summary>
		public virtual extern event _ICallsEvents_OnCallCreatedEventHandler OnCallCreated;
		public virtual extern event _ICallsEvents_OnCallRemovedEventHandler OnCallRemoved;
	}

	/// <summary>
	/// Runtime-callable wrapper that obtains client certificates for secure signalling.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("F063C114-ED4C-4699-AA08-FA03610D7238")]
	[ComImport]
	public class CertificateProviderClass : ICertificateProvider, CertificateProvider {
		// Methods:
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void ObtainCertificate([In, MarshalAs(UnmanagedType.BStr)] string stsURI, [In, MarshalAs(UnmanagedType.BStr)] string host, [In, MarshalAs(UnmanagedType.BStr)] string epid, [Optional, In, MarshalAs(UnmanagedType.Struct)] object sipAOR, [Optional, In, MarshalAs(UnmanagedType.Struct)] object user, [Optional, In, MarshalAs(UnmanagedType.Struct)] object password);
	}

	/// <summary>
	/// Defines the set of codec settings that a particular application wishes to enable during the process of setting up a call.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DF178D57-2F1C-4EFE-9CFF-5B97155D131E")]
	[ComImport]
	public class CodecSettingsClass : ICodecSettings, CodecSettings, IValidationErrors {
		/// <summary>
		/// Both codec lists are optional VARIANTs, so passing only audioCodecs leaves videoCodecs
		/// as a missing value rather than an empty list.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetOfferedCodecs([Optional, In, MarshalAs(UnmanagedType.Struct)] object audioCodecs, [Optional, In, MarshalAs(UnmanagedType.Struct)] object videoCodecs);

		/// <summary>
		/// The bool goes over as VARIANT_BOOL, so true is -1 and false is 0 on the COM side.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetOfferedG729AnnexB([In] bool Enable);

		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Runtime-callable wrapper for a conference; events arrive through the _IConferenceEvents
	/// source interface.
	/// </summary>
	[Guid("8B87E156-1104-493C-B59F-D30B5C6BEB6D")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("MediaEngineLib._IConferenceEvents\0\0")]
	[ComImport]
	public class ConferenceClass : IConference, Conference, _IConferenceEvents_Event {
		/// <summary>
		/// Takes one bool, with the same VARIANT_BOOL marshalling as the other flags in this file.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void SetIgnoreFailureResponses([In] bool ignoreFailure);

		/// <summary>
		/// The layout mode crosses as the underlying integer of DVConferenceVideoLayoutMode.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern void SetVideoLayoutMode([In] DVConferenceVideoLayoutMode VideoLayoutMode);

		/// <summary>
		/// The conference methods below return Call objects for the legs they create or accept.
		/// </summary>
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern Call CreateCall();

		/// <summary>
		/// Initialize and Accept both return a Call, while Reject and Leave return nothing.
		/// </summary>
		[DispId(31)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern Call Initialize();

		[DispId(32)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern Call Accept();

		/// <summary>
		/// Returns nothing, unlike Accept, so only acceptance yields a Call to follow.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Reject();

		/// <summary>
		/// Leave and Remove are separate DispIds (34 and 37), so leaving a conference does not by
		/// itself remove the object.
		/// </summary>
		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Leave();

		/// <summary>
		/// MuteAll and UnmuteAll have read-only companions CanMuteAll and CanUnmuteAll, plus the
		/// IsMuteAll flag and the OnMuteAllChanged event.
		/// </summary>
		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MuteAll();

		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnmuteAll();

		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Remove();

		/// <summary>
		/// The lock request is a plain bool; the resulting state is read back through IsLocked and
		/// announced by OnConferenceLockChanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		public virtual extern void ModifyLock([In] bool lockValue);
		/// <summary>
		/// DispIds are not in declaration order: CanUnmuteAll is 16 and CanMuteOtherParticipant is
		/// 17, and late-bound calls match on the numbers, not on the order.
		/// </summary>
		[DispId(15)] public virtual extern bool CanMuteAll { get; }
		[DispId(17)] public virtual extern bool CanMuteOtherParticipant { get; }
		[DispId(16)] public virtual extern bool CanUnmuteAll { get; }
		[DispId(18)] public virtual extern bool CanUnmuteOtherParticipant { get; }
		[DispId(11)] public virtual extern DVConferenceConnectionState ConnectionState { get; }
		/// <summary>
		/// GuestPin and ID are get-only BSTRs; each read builds a new managed string from the
		/// engine's value.
		/// </summary>
		[DispId(6)] public virtual extern string GuestPin { [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(3)] public virtual extern string ID { [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(19)] public virtual extern bool IsLocked { get; }
		[DispId(22)] public virtual extern bool IsMuteAll { get; }
		[DispId(20)] public virtual extern bool IsSTTEnabled { get; }
		/// <summary>
		/// Participants uses DispId 1, the lowest of any property here, and returns the
		/// participants collection as an interface.
		/// </summary>
		[DispId(1)] public virtual extern Participants Participants { [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// All of these events go through the _IConferenceEvents connection point; handlers are
		/// attached one event at a time by +=.
		/// </summary>
		public virtual extern event _IConferenceEvents_OnActiveSpeakerChangedEventHandler OnActiveSpeakerChanged;
		public virtual extern event _IConferenceEvents_OnActiveSpeakerHighlightingSettingChangedEventHandler OnActiveSpeakerHighlightingSettingChanged;
		public virtual extern event _IConferenceEvents_OnBackInServiceEventHandler OnBackInService;
		public virtual extern event _IConferenceEvents_OnConferenceEndedEventHandler OnConferenceEnded;
		public virtual extern event _IConferenceEvents_OnConferenceLockChangedEventHandler OnConferenceLockChanged;
		public virtual extern event _IConferenceEvents_OnCustomVideoLayoutChangedEventHandler OnCustomVideoLayoutChanged;
		public virtual extern event _IConferenceEvents_OnHoldParticipantEventHandler OnHoldParticipant;
		public virtual extern event _IConferenceEvents_OnMuteAllChangedEventHandler OnMuteAllChanged;
		public virtual extern event _IConferenceEvents_OnMuteParticipantEventHandler OnMuteParticipant;
		public virtual extern event _IConferenceEvents_OnNewConferenceConnectionStateEventHandler OnNewConferenceConnectionState;
		public virtual extern event _IConferenceEvents_OnPartiallyInServiceEventHandler OnPartiallyInService;
		public virtual extern event _IConferenceEvents_OnParticipantAudioModeChangedEventHandler OnParticipantAudioModeChanged;
		public virtual extern event _IConferenceEvents_OnParticipantAudioMuteNotificationCompleteEventHandler OnParticipantAudioMuteNotificationComplete;
		public virtual extern event _IConferenceEvents_OnParticipantClickCompleteEventHandler OnParticipantClickComplete;
		public virtual extern event _IConferenceEvents_OnParticipantLeaveConferenceEventHandler OnParticipantLeaveConference;
		public virtual extern event _IConferenceEvents_OnParticipantLocalRecordingNotificationCompleteEventHandler OnParticipantLocalRecordingNotificationComplete;
		public virtual extern event _IConferenceEvents_OnParticipantPresentationModeChangedEventHandler OnParticipantPresentationModeChanged;
		public virtual extern event _IConferenceEvents_OnParticipantSelfVideoVisibilityChangedEventHandler OnParticipantSelfVideoVisibilityChanged;
		public virtual extern event _IConferenceEvents_OnParticipantSpeakingLanguageChangedEventHandler OnParticipantSpeakingLanguageChanged;
		public virtual extern event _IConferenceEvents_OnParticipantStateChangedEventHandler OnParticipantStateChanged;
		public virtual extern event _IConferenceEvents_OnParticipantTaggingSettingChangedEventHandler OnParticipantTaggingSettingChanged;
		public virtual extern event _IConferenceEvents_OnParticipantTextModeChangedEventHandler OnParticipantTextModeChanged;
		public virtual extern event _IConferenceEvents_OnParticipantTranscriptionLanguageChangedEventHandler OnParticipantTranscriptionLanguageChanged;
		public virtual extern event _IConferenceEvents_OnParticipantTranslationLanguageChangedEventHandler OnParticipantTranslationLanguageChanged;
		public virtual extern event _IConferenceEvents_OnParticipantVideoBroadcastStateChangedEventHandler OnParticipantVideoBroadcastStateChanged;
		public virtual extern event _IConferenceEvents_OnParticipantVideoLayoutChangedEventHandler OnParticipantVideoLayoutChanged;
		public virtual extern event _IConferenceEvents_OnParticipantVideoModeChangedEventHandler OnParticipantVideoModeChanged;
		public virtual extern event _IConferenceEvents_OnParticipantVideoMuteNotificationCompleteEventHandler OnParticipantVideoMuteNotificationComplete;
		public virtual extern event _IConferenceEvents_OnPendingUserActionEventHandler OnPendingUserAction;
		public virtual extern event _IConferenceEvents_OnPresenterChangedEventHandler OnPresenterChanged;
		public virtual extern event _IConferenceEvents_OnRecordingStateChangedEventHandler OnRecordingStateChanged;
		public virtual extern event _IConferenceEvents_OnResumeParticipantEventHandler OnResumeParticipant;
		public virtual extern event _IConferenceEvents_OnSetParticipantLanguageCompleteEventHandler OnSetParticipantLanguageComplete;
		public virtual extern event _IConferenceEvents_OnUnmuteParticipantEventHandler OnUnmuteParticipant;
		public virtual extern event _IConferenceEvents_OnUnmuteParticipantMicrophoneEventHandler OnUnmuteParticipantMicrophone;
		public virtual extern event _IConferenceEvents_OnUserActionCompleteEventHandler OnUserActionComplete;
		public virtual extern event _IConferenceEvents_OnVideoLayoutModeChangedEventHandler OnVideoLayoutModeChanged;
		public virtual extern event _IConferenceEvents_OnVideoLayoutsUpdatedEventHandler OnVideoLayoutsUpdated;
		/// <summary>
		/// Unlike every other property in this file, VideoLayouts carries no DispId attribute.
		/// </summary>
		public virtual extern VideoLayouts VideoLayouts { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}

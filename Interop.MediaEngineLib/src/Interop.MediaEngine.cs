/*
 * Declares managed views of COM automation interfaces so that managed code can drive a native
 * engine: placing and controlling calls, reading call details and call logs, running conferences
 * and their services, arranging custom video layouts, choosing codecs, obtaining certificates,
 * reading textures, logging, and inspecting devices. No member has a managed body. Each call
 * crosses into the COM object through a runtime-callable wrapper. Interfaces marked
 * InterfaceIsIDispatch are reached by DispId through IDispatch::Invoke, while those left at the
 * default dual type are reached through vtable slots in declaration order. Collection interfaces
 * expose DISPID_NEWENUM (-4) so that foreach can walk the native IEnumVARIANT. Strings travel as
 * BSTRs and optional arguments as VARIANTs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
	/// <summary>
///Interface <c>ICall</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("8310421E-9CAB-4AB5-9723-F918FCA29F9D")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICall
	{
		/// <summary>
///DISPID <c>2</c>
/// </summary>
/// <accessPath>MediaEngineLib.ICall</accessPath>
/// <example>
/// <code>
/// MediaEngineLib.ICall.Invite
/// </code>
/// </example>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Invite();
		/// <summary>
		/// InternalCall leaves the body to the runtime, which forwards the call through the COM
		/// wrapper. Because ICall is IDispatch-only, the DispId selects the native method, not the
		/// member's position. Members here can be reordered, but every DispId must keep its value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Answer();
		/// <summary>
		/// The code is sent as a plain 32-bit integer, and the native method alone decides what it
		/// means.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Refuse([In] int code);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void Hangup();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void Hold();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void Resume();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void Reinvite();
		/// <summary>
		/// An enum argument is passed as its underlying integer, so DTMFDigit members must keep the
		/// numeric values the native side expects.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void SendDTMFTone([In] MediaEngineLib.DTMFDigit digit);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void Remove();
		/// <summary>
		/// Both strings are marshaled as BSTRs that are allocated for this call and freed after it
		/// returns. A null string reaches the native side as a null BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void Transfer([In][MarshalAs(UnmanagedType.BStr)] string targetURL, [In][MarshalAs(UnmanagedType.BStr)] string targetDisplayName);
		/// <summary>
		/// The returned interface pointer is wrapped in a runtime-callable wrapper typed as Call. A
		/// null pointer comes back as null, and the wrapper holds a COM reference until it is
		/// released or collected.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.Call DualTransfer([In][MarshalAs(UnmanagedType.BStr)] string targetURL, [In][MarshalAs(UnmanagedType.BStr)] string targetDisplayName, [In][MarshalAs(UnmanagedType.BStr)] string theirTargetURL, [In][MarshalAs(UnmanagedType.BStr)] string theirTargetDisplayName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.Call AcceptTransfer();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void RejectTransfer();
		/// <summary>
		/// permanent is an optional VARIANT. Passing Type.Missing sends it as an absent argument
		/// (VT_ERROR carrying DISP_E_PARAMNOTFOUND), so the native method can apply its own
		/// default.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		void Redirect([In][MarshalAs(UnmanagedType.BStr)] string targetURI, [In][Optional][MarshalAs(UnmanagedType.Struct)] object permanent);
		/// <summary>
		/// A property with only a getter maps to DISPATCH_PROPERTYGET on its DispId and cannot be
		/// assigned from managed code.
		/// </summary>
		[DispId(16)]
		string CallID
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    get;
		}
		/// <summary>
		/// An enum-typed property returns its integer value cast to the managed enum. A number the
		/// managed enum does not name still arrives, as an unnamed value.
		/// </summary>
		[DispId(19)]
		DVCallState State
		{
		    get;
		}
		/// <summary>
		/// A bool on a COM interface marshals as VARIANT_BOOL, where -1 means true and 0 means
		/// false, and the wrapper converts it to a managed bool.
		/// </summary>
		[DispId(25)]
		bool HasVideo
		{
		    get;
		}
		[DispId(27)]
		DVMediaMode VideoMode
		{
		    get;
		}
		[DispId(29)]
		DVMediaMode TextMode
		{
		    get;
		}
		/* Remote peer type */
		[DispId(34)]
		DVRemotePeerType RemotePeerType
		{
		    get;
		}
		[DispId(35)]
		SIPSubType SubType
		{
		    get;
		}
		[DispId(36)]
		CallInfo CallInfo
		{
		    [return: MarshalAs(UnmanagedType.Interface)]
		    get;
		}
		/// <summary>
		/// The setter uses DISPATCH_PROPERTYPUT under the same DispId as the getter. The [In] on
		/// the setter parameter only marks which way the value travels.
		/// </summary>
		[DispId(40)]
		bool OfferVideo
		{
		    get;
		    [param: In]
		    set;
		}
		[DispId(41)]
		bool AcceptVideo
		{
		    get;
		    [param: In]
		    set;
		}
		[DispId(44)]
		bool OfferText
		{
		    get;
		    [param: In]
		    set;
		}
		[DispId(47)]
		DVMediaMode AllowedVideoMode
		{
		    get;
		    [param: In]
		    set;
		}
		[DispId(58)]
		IncomingPresentation IncomingPresentation
		{
		    [return: MarshalAs(UnmanagedType.Interface)]
		    get;
		}
		[DispId(59)]
		OutgoingPresentation OutgoingPresentation
		{
		    [return: MarshalAs(UnmanagedType.Interface)]
		    get;
		}
		/// <summary>
		/// The setter passes an interface pointer, and assigning null sends a null pointer. The
		/// getter wraps whatever object the native side holds at the moment of the read.
		/// </summary>
		[DispId(61)]
		IVideoTarget VideoTarget
		{
		    [return: MarshalAs(UnmanagedType.Interface)]
		    get;
		    [param: In, MarshalAs(UnmanagedType.Interface)]
		    set;
		}
		[DispId(63)]
		TextManager TextManager
		{
		    [return: MarshalAs(UnmanagedType.Interface)]
		    get;
		}
	}

	/// <summary>
///Interface <c>ICallInfo</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("F7903073-F75A-4076-A6DB-7D37C41E31EC")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICallInfo
	{
		/// <summary>
		/// Members here are dispatched by DispId. Unused numbers such as 1, 2, 6 and 8 to 11
		/// therefore need no placeholder members, and declaration order is irrelevant.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>15</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.ICallInfo</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.ICallInfo.DeleteFromCallLog
	/// </code>
	/// </example>
		[DispId(15)]
		void DeleteFromCallLog();
		[DispId(3)]
		string RemoteDisplayName
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    get;
		}
		[DispId(4)]
		string RemoteURL
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    get;
		}
		[DispId(5)]
		string RemoteContact
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    get;
		}
		[DispId(7)]
		string LocalURL
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    get;
		}
		/// <summary>
		/// Each property read is a fresh call across the COM boundary to the native getter. Nothing
		/// is cached on the managed side.
		/// </summary>
		[DispId(12)]
		CallSignalingInfo SignalingInfo
		{
		    [return: MarshalAs(UnmanagedType.Interface)]
		    get;
		}
		[DispId(13)]
		CallRTPInfo RTPInfo
		{
		    [return: MarshalAs(UnmanagedType.Interface)]
		    get;
		}
		[DispId(14)]
		CallMediaInfo MediaInfo
		{
		    [return: MarshalAs(UnmanagedType.Interface)]
		    get;
		}
	}

	/// <summary>
///Interface <c>ICallInfos</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("12F87B88-19CD-491F-82E7-0628E68C2443")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	public interface ICallInfos : System.Collections.IEnumerable
	{
		/// <summary>
		/// ICallInfos has no InterfaceType attribute, so it binds as a dual interface through its
		/// vtable, and GetEnumerator is its only declared slot. The new modifier replaces
		/// IEnumerable.GetEnumerator with this COM signature. DispId -4 is DISPID_NEWENUM, and the
		/// custom marshaler wraps the returned IEnumVARIANT as an IEnumerator so that foreach walks
		/// the native collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>-4</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.ICallInfos</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.ICallInfos.GetEnumerator
	/// </code>
	/// </example>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler,MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
	}

	/// <summary>
///Interface <c>ICallLog</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("621F63EA-3CC7-4229-9E71-B5E4015587BA")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	public interface ICallLog
	{
		/// <summary>
///DISPID <c>10</c>
/// </summary>
/// <accessPath>MediaEngineLib.ICallLog</accessPath>
/// <example>
/// <code>
/// MediaEngineLib.ICallLog.Set
/// </code>
/// </example>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void Set([In][Optional][MarshalAs(UnmanagedType.Struct)] object MaxEntries, [In][Optional][MarshalAs(UnmanagedType.Struct)] object MaxAge);
		/// <summary>
		/// ICallLog binds by vtable as a dual interface. Set, Purge and Query must stay in this
		/// order to line up with the native slots, because inserting a member would shift every
		/// later call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void Purge();
		/// <summary>
		/// filter and sortOrder are sent as the integer values of their enums. The result comes
		/// back as a wrapped CallInfos interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.CallInfos Query([In] MediaEngineLib.DVCallLogFilter filter, [In] MediaEngineLib.DVCallLogSortOrder sortOrder);
	}

	/// <summary>
///Interface <c>ICallRTPInfo</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("2AC14009-823B-4D40-9359-5C99DED4001F")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICallRTPInfo : System.Collections.IEnumerable
	{
		/// <summary>
		/// Unlike ICallInfos, this interface is IDispatch-only, so GetEnumerator and the indexer
		/// are found by DispId rather than by slot. The string-keyed indexer maps to DISPID_VALUE,
		/// so in C# it is written with square brackets and a BSTR name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>-4</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.ICallRTPInfo</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.ICallRTPInfo.GetEnumerator
	/// </code>
	/// </example>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler,MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		// The stream of the given name ("audio", "video", ...); the default member.
		[DispId(0)]
		CallRTPStreamInfo this[[In, MarshalAs(UnmanagedType.BStr)] string name] { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	/// <summary>
///Interface <c>ICalls</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("C1E68B21-0F1C-4781-A32C-800DCB4D23E6")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICalls : System.Collections.IEnumerable
	{
		/// <summary>
		/// A foreach over ICalls goes through this member. The runtime invokes DISPID_NEWENUM and
		/// the custom marshaler adapts the IEnumVARIANT. Each item arrives as an object that must
		/// be cast to the wanted interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>-4</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.ICalls</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.ICalls.GetEnumerator
	/// </code>
	/// </example>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler,MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		/// <summary>
///DISPID <c>5</c>
/// </summary>
/// <accessPath>MediaEngineLib.ICalls</accessPath>
/// <example>
/// <code>
/// MediaEngineLib.ICalls.CreateNewCall
/// </code>
/// </example>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.Call CreateNewCall([In][MarshalAs(UnmanagedType.BStr)] string RemoteURL, [In][Optional][MarshalAs(UnmanagedType.Struct)] object RemoteDisplayName);
		/// <summary>
		/// CallID and RemoteURL are required BSTRs, while RemoteDisplayName and RemoteContact are
		/// optional VARIANTs. Type.Missing leaves an optional one out, and a managed string passed
		/// there is sent as a VT_BSTR VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.Call CreateNewCallEx([In][MarshalAs(UnmanagedType.BStr)] string CallID, [In][MarshalAs(UnmanagedType.BStr)] string RemoteURL, [In][Optional][MarshalAs(UnmanagedType.Struct)] object RemoteDisplayName, [In][Optional][MarshalAs(UnmanagedType.Struct)] object RemoteContact);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void RemoveTerminatedCalls();
		/// <summary>
		/// IsNewCallAllowed and ReasonCode are read in two separate native calls. Nothing on the
		/// managed side makes the pair one atomic read.
		/// </summary>
		[DispId(3)]
		bool IsNewCallAllowed
		{
		    get;
		}
		[DispId(4)]
		DVNewCallAllowedReasonCode ReasonCode
		{
		    get;
		}
	}

	/// <summary>
///Interface <c>ICertificateProvider</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("A2C2F636-5216-4992-A9AB-DA5E67550589")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	public interface ICertificateProvider
	{
		/// <summary>
		/// This interface binds by vtable as a dual interface, with ObtainCertificate as its only
		/// slot. stsURI, host and epid are required BSTRs. sipAOR, user and password are optional
		/// VARIANTs that can be left out with Type.Missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>5</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.ICertificateProvider</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.ICertificateProvider.ObtainCertificate
	/// </code>
	/// </example>
		[DispId(5)]
		void ObtainCertificate([In][MarshalAs(UnmanagedType.BStr)] string stsURI, [In][MarshalAs(UnmanagedType.BStr)] string host, [In][MarshalAs(UnmanagedType.BStr)] string epid, [In][Optional][MarshalAs(UnmanagedType.Struct)] object sipAOR, [In][Optional][MarshalAs(UnmanagedType.Struct)] object user, [In][Optional][MarshalAs(UnmanagedType.Struct)] object password);
	}

	/// <summary>
///Interface <c>ICodecSettings</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("FAE6E2F0-C164-4DB7-9E86-CF2098F4F957")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	public interface ICodecSettings
	{
		/// <summary>
		/// This interface binds by vtable, so SetOfferedCodecs and SetOfferedG729AnnexB must keep
		/// this order. audioCodecs and videoCodecs are VARIANTs, so any object passed goes through
		/// default object marshaling; a managed array, for example, becomes a SAFEARRAY.
		/// Type.Missing omits an argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>7</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.ICodecSettings</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.ICodecSettings.SetOfferedCodecs
	/// </code>
	/// </example>
		[DispId(7)]
		void SetOfferedCodecs([In][Optional][MarshalAs(UnmanagedType.Struct)] object audioCodecs, [In][Optional][MarshalAs(UnmanagedType.Struct)] object videoCodecs);
		/// <summary>
///DISPID <c>8</c>
/// </summary>
/// <accessPath>MediaEngineLib.ICodecSettings</accessPath>
/// <example>
/// <code>
/// MediaEngineLib.ICodecSettings.SetOfferedG729AnnexB
/// </code>
/// </example>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void SetOfferedG729AnnexB([In] bool Enable);
	}

	/// <summary>
///Interface <c>IConference</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("6A5EA39E-991A-43C0-9549-4D775B4AD81E")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IConference
	{
		/// <summary>
		/// IConference is IDispatch-only. Its methods use DispIds 28 to 38 and its properties lower
		/// numbers, and only the DispId matters for binding.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>28</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.IConference</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.IConference.SetIgnoreFailureResponses
	/// </code>
	/// </example>
		[DispId(28)]
		void SetIgnoreFailureResponses([In] bool ignoreFailure);
		/// <summary>
		/// The layout mode is sent as the integer value of DVConferenceVideoLayoutMode.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		void SetVideoLayoutMode([In] MediaEngineLib.DVConferenceVideoLayoutMode VideoLayoutMode);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.Call CreateCall();
		/// <summary>
		/// Initialize and Accept each return the native object wrapped as Call, and a null return
		/// arrives as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.Call Initialize();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.Call Accept();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(33)]
		void Reject();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		void Leave();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		void MuteAll();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		void UnmuteAll();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		void Remove();
		/// <summary>
		/// ModifyLock sends its flag as a VARIANT_BOOL. IsLocked is a separate read that reports
		/// whatever the native side holds when it is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		void ModifyLock([In] bool lockValue);
		[DispId(1)]
		Participants Participants
		{
		    [return: MarshalAs(UnmanagedType.Interface)]
		    get;
		}
		[DispId(3)]
		string ID
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    get;
		}
		[DispId(6)]
		string GuestPin
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    get;
		}
		[DispId(11)]
		DVConferenceConnectionState ConnectionState
		{
		    get;
		}
		/// <summary>
		/// Each of these capability flags is its own native property read. Nothing on the managed
		/// side ties them to MuteAll or UnmuteAll, so check them and act on them as separate calls.
		/// </summary>
		[DispId(15)]
		bool CanMuteAll
		{
		    get;
		}
		[DispId(16)]
		bool CanUnmuteAll
		{
		    get;
		}
		[DispId(17)]
		bool CanMuteOtherParticipant
		{
		    get;
		}
		[DispId(18)]
		bool CanUnmuteOtherParticipant
		{
		    get;
		}
		[DispId(19)]
		bool IsLocked
		{
		    get;
		}
		[DispId(20)]
		bool IsSTTEnabled
		{
		    get;
		}
		[DispId(22)]
		bool IsMuteAll
		{
		    get;
		}
		// Read by the project and lost from this copy; their DispIds are not known, so they are bound by name.
		VideoLayouts VideoLayouts { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	/// <summary>
///Interface <c>IConferenceServices</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("A3440EDA-B098-4166-BF36-516035D2E78D")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	public interface IConferenceServices : System.Collections.IEnumerable
	{
		/// <summary>
		/// This interface binds by vtable as a dual interface. GetEnumerator, Add and RemoveService
		/// must keep this order to match the native slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>-4</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.IConferenceServices</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.IConferenceServices.GetEnumerator
	/// </code>
	/// </example>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler,MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		/// <summary>
///DISPID <c>3</c>
/// </summary>
/// <accessPath>MediaEngineLib.IConferenceServices</accessPath>
/// <example>
/// <code>
/// MediaEngineLib.IConferenceServices.Add
/// </code>
/// </example>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.ConferenceService Add([In][MarshalAs(UnmanagedType.BStr)] string URI, [In] MediaEngineLib.DVConferenceServiceType srvType);
		/// <summary>
		/// The service to remove is identified by the same URI string that Add receives.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void RemoveService([In][MarshalAs(UnmanagedType.BStr)] string URI);
	}

	/// <summary>
///Interface <c>IConferences</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("B73C945E-FDA0-4803-867C-A376DC13680E")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	public interface IConferences : System.Collections.IEnumerable
	{
		/// <summary>
		/// This interface binds by vtable. GetEnumerator, GetConferenceByURI, CreateNewConference,
		/// Join and RemoveFinishedConferences must keep this order to line up with the native
		/// slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>-4</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.IConferences</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.IConferences.GetEnumerator
	/// </code>
	/// </example>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler,MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		/// <summary>
///DISPID <c>3</c>
/// </summary>
/// <accessPath>MediaEngineLib.IConferences</accessPath>
/// <example>
/// <code>
/// MediaEngineLib.IConferences.GetConferenceByURI
/// </code>
/// </example>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.Conference GetConferenceByURI([In][MarshalAs(UnmanagedType.BStr)] string URI);
		/// <summary>
		/// confSvc is passed as an interface pointer, so a ConferenceService returned by
		/// IConferenceServices.Add can be handed straight in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.Conference CreateNewConference([In][MarshalAs(UnmanagedType.Interface)] MediaEngineLib.ConferenceService confSvc);
		/// <summary>
		/// confUri and ConversationID are both required and are sent as BSTRs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MediaEngineLib.Conference Join([In][MarshalAs(UnmanagedType.BStr)] string confUri, [In][MarshalAs(UnmanagedType.BStr)] string ConversationID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void RemoveFinishedConferences();
	}

	/// <summary>
///Interface <c>ICustomVideoLayout</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("AA068675-ADE6-4229-BE8C-E645A36E0A57")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	public interface ICustomVideoLayout
	{
		/// <summary>
		/// This interface binds by vtable, so AddPane, RemovePane, EditPane and Apply must keep
		/// this order. AddPane sends the video source as an integer, the participant as an
		/// interface pointer, and the four edges as 32-bit integers in left, top, right, bottom
		/// order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>3</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.ICustomVideoLayout</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.ICustomVideoLayout.AddPane
	/// </code>
	/// </example>
		[DispId(3)]
		void AddPane([In] MediaEngineLib.DVCustomVideoLayoutVideoSource videoSource, [In][MarshalAs(UnmanagedType.Interface)] MediaEngineLib.Participant pParticipant, [In] int left, [In] int top, [In] int right, [In] int bottom);
		/// <summary>
		/// RemovePane and EditPane name a pane by an x and y pair. EditPane then takes new edges in
		/// the same order AddPane uses.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void RemovePane([In] int x, [In] int y);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void EditPane([In] int x, [In] int y, [In] int left, [In] int top, [In] int right, [In] int bottom);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void Apply();
	}

	/// <summary>
///Interface <c>ID3DTexture</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("1AD3549B-5508-482D-94D4-1F07F6849F80")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ID3DTexture
	{
		/// <summary>
///DISPID <c>11</c>
/// </summary>
/// <accessPath>MediaEngineLib.ID3DTexture</accessPath>
/// <example>
/// <code>
/// MediaEngineLib.ID3DTexture.Rendering
/// </code>
/// </example>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		[return: ComAliasName("MediaEngineLib.LONG_PTR")]
		long Rendering(out bool pUpdated);
		// Read by the project and lost from this copy; their DispIds are not known, so they are bound by name.
		[ComAliasName("MediaEngineLib.LONG_PTR")]
		long Handle { get; }
	}

	/// <summary>
///Interface <c>IDebugLogging</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("13DE6FF5-0005-46C0-8E28-C88C8B12C10C")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDebugLogging
	{
		/// <summary>
		/// level is sent as the integer value of DVLogLevel, and category and message are sent as
		/// BSTRs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>3</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.IDebugLogging</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.IDebugLogging.Log
	/// </code>
	/// </example>
		[DispId(3)]
		void Log([In] MediaEngineLib.DVLogLevel level, [In][MarshalAs(UnmanagedType.BStr)] string category, [In][MarshalAs(UnmanagedType.BStr)] string message);
		/// <summary>
		/// The value comes back as a VARIANT unpacked into an object. The managed type depends on
		/// the VARIANT type the native side returns, so the caller must test it before casting.
		/// </summary>
		[DispId(4)]
		object InMemoryLogCompressed
		{
		    [return: MarshalAs(UnmanagedType.Struct)]
		    [DispId(4)]
		    get;
		}
	}

	/// <summary>
///Interface <c>IDevice</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("5B3BD4E8-9DAE-455F-89C9-51CD88833C61")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDevice
	{
		/// <summary>
///DISPID <c>9</c>
/// </summary>
/// <accessPath>MediaEngineLib.IDevice</accessPath>
/// <example>
/// <code>
/// MediaEngineLib.IDevice.EditProperties
/// </code>
/// </example>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void EditProperties([In] int parentWindow);
		/// <summary>
		/// IDevice is IDispatch-only, so the four metering methods resolve by DispIds 11 to 14.
		/// Each takes a DVDeviceIndicator as its integer value, and QueryMeteringValue returns a
		/// double.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void EnableMetering([In] MediaEngineLib.DVDeviceIndicator indicator);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		double QueryMeteringValue([In] MediaEngineLib.DVDeviceIndicator indicator);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void DisableMetering([In] MediaEngineLib.DVDeviceIndicator indicator);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		bool IsMeteringEnabled([In] MediaEngineLib.DVDeviceIndicator indicator);
		/// <summary>
		/// The DispId is set on both the property and its getter, and both carry the same number,
		/// so the getter resolves to that id.
		/// </summary>
		[DispId(2)]
		string UniqueId
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    [DispId(2)]
		    get;
		}
		[DispId(3)]
		string CompositeIdentifier
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    [DispId(3)]
		    get;
		}
		[DispId(4)]
		string Name
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    [DispId(4)]
		    get;
		}
		[DispId(5)]
		DVDeviceType Type
		{
		    [DispId(5)]
		    get;
		}
		[DispId(8)]
		bool IsInternal
		{
		    [DispId(8)]
		    get;
		}
		/// <summary>
		/// Indicators returns the same DVDeviceIndicator type that the metering methods accept.
		/// </summary>
		[DispId(10)]
		DVDeviceIndicator Indicators
		{
		    [DispId(10)]
		    get;
		}
	}

	/// <summary>
///Interface <c>IDevices</c> definition.
/// </summary>
	/// <accessPath>MediaEngineLib</accessPath>
	[ComImport]
	[Guid("8A47E5DC-B155-48F1-AE34-048FD4E6A669")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible|TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	public interface IDevices : System.Collections.IEnumerable
	{
		/// <summary>
		/// IDevices has no InterfaceType attribute, so it binds by vtable with GetEnumerator as its
		/// only slot. foreach walks the native devices through the enumerator marshaler, yielding
		/// each device as an object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		/// <summary>
	///DISPID <c>-4</c>
	/// </summary>
	/// <accessPath>MediaEngineLib.IDevices</accessPath>
	/// <example>
	/// <code>
	/// MediaEngineLib.IDevices.GetEnumerator
	/// </code>
	/// </example>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler,MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
	}



}

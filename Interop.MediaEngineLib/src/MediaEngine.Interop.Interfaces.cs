/*
 * Declares managed views of COM interfaces on a native media engine: network and SIP/H.323/RTP
 * settings, conference participants and their collection, recording storage and sessions, outgoing
 * screen presentation, and a recording notification service with start and stop. None of the
 * members has a managed body, so every call goes through the runtime-callable wrapper into the
 * native object. Casting a COM object to one of these interfaces makes the runtime query it for
 * that interface's Guid. INetworking, IParticipant and IRecordingManager are dispatch-only and are
 * invoked by DispId. The other three have no InterfaceType attribute, so they default to dual and
 * bind through vtable slots in declaration order.
 */
namespace MediaEngineLib
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the identifier the wrapper queries for when an object is cast to INetworking,
    /// and a mismatch makes the cast throw InvalidCastException. The TypeLibType flags only
    /// describe the type. InterfaceIsIDispatch is what makes every call go through
    /// IDispatch::Invoke.
    /// </summary>
    [ComImport, Guid("2FD69D94-CA3C-4181-9B1F-4AE48B0EB191"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetworking {
        /// <summary>
        /// Calls are routed by this DispId, not by position. Members may be reordered, but the
        /// numbers must match the native object's. Each Optional object marshaled as Struct is a
        /// VARIANT. An omitted argument is supplied by C# as Type.Missing and arrives as VT_ERROR
        /// with DISP_E_PARAMNOTFOUND, so the native side can tell an omitted value from a supplied
        /// one.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPreferredInterface([In, MarshalAs(UnmanagedType.Struct), Optional] object PreferredInterface, [In, MarshalAs(UnmanagedType.Struct), Optional] object UseOtherInterfacesIfPreferredNotAvailable);
        /// <summary>
        /// Both arguments are untyped VARIANTs. A boxed bool goes as VT_BOOL and a boxed int as
        /// VT_I4, so the managed type the caller passes decides the variant type the engine
        /// receives.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetPreferredIpAddressFamily([In, MarshalAs(UnmanagedType.Struct), Optional] object addressFamily, [In, MarshalAs(UnmanagedType.Struct), Optional] object allowUseOtherAddressFamily);
        /// <summary>
        /// DispIds here mix hex and decimal. 0x13 is 19, which puts SetSIPSettings just before
        /// SetSIPDefaults at 20. Both take the same four VARIANTs in the same order, so one
        /// argument list fits either call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        void SetSIPSettings([In, MarshalAs(UnmanagedType.Struct), Optional] object SIPDisplayName, [In, MarshalAs(UnmanagedType.Struct), Optional] object sipPort, [In, MarshalAs(UnmanagedType.Struct), Optional] object SIPTransport, [In, MarshalAs(UnmanagedType.Struct), Optional] object MaximumSIPRequestSizeForUDP);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void SetSIPDefaults([In, MarshalAs(UnmanagedType.Struct), Optional] object SIPDisplayName, [In, MarshalAs(UnmanagedType.Struct), Optional] object sipPort, [In, MarshalAs(UnmanagedType.Struct), Optional] object SIPTransport, [In, MarshalAs(UnmanagedType.Struct), Optional] object MaximumSIPRequestSizeForUDP);
        /// <summary>
        /// 0x19 is 25 and 0x1a is 26. The two secure methods share their first two parameters but
        /// differ in the last two. Positional arguments written for one therefore carry a different
        /// meaning in the other, even though every slot is an object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        void SetSecureSIPSettings([In, MarshalAs(UnmanagedType.Struct), Optional] object secureSIPPort, [In, Optional, MarshalAs(UnmanagedType.Struct)] object SecureSIPTransport, [In, Optional, MarshalAs(UnmanagedType.Struct)] object MediaEncryptionRequired, [In, Optional, MarshalAs(UnmanagedType.Struct)] object SigCompSupported);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        void SetSecureSIPDefaults([In, MarshalAs(UnmanagedType.Struct), Optional] object secureSIPPort, [In, Optional, MarshalAs(UnmanagedType.Struct)] object SecureSIPTransport, [In, Optional, MarshalAs(UnmanagedType.Struct)] object EnableBestEffortIncomingTLS, [In, Optional, MarshalAs(UnmanagedType.Struct)] object EnableBestEffortOutgoingTLS);
        /// <summary>
        /// 0x22 is 34. With seven optional VARIANTs, named arguments such as address: and user:
        /// keep a call readable and let the rest go as Type.Missing.
        /// </summary>
        [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetSIPProxy([In, MarshalAs(UnmanagedType.Struct), Optional] object SIPProxyMode, [In, MarshalAs(UnmanagedType.Struct), Optional] object address, [In, MarshalAs(UnmanagedType.Struct), Optional] object AlternativeSIPProxy, [MarshalAs(UnmanagedType.Struct), Optional, In] object user, [MarshalAs(UnmanagedType.Struct), In, Optional] object password, [Optional, MarshalAs(UnmanagedType.Struct), In] object DualStack, [MarshalAs(UnmanagedType.Struct), In, Optional] object SaveCredentials);
        /// <summary>
        /// DispId 40 is decimal. SetH323Enabled follows at 0x29, which is 41. Unlike the VARIANT
        /// setters, it takes a plain bool that crosses as VARIANT_BOOL and cannot be omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        void SetH323Settings([MarshalAs(UnmanagedType.Struct), In, Optional] object PreferredH323Port, [MarshalAs(UnmanagedType.Struct), In, Optional] object preferredRASPort);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
        void SetH323Enabled([In] bool enabled);
        /// <summary>
        /// 0x30 is 48 and 0x31 is 49. SetRTP and SetRTPDefaults list their six VARIANTs in the same
        /// order, so any subset may be omitted the same way in both.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x30)]
        void SetRTP([MarshalAs(UnmanagedType.Struct), In, Optional] object firstRTPPort, [MarshalAs(UnmanagedType.Struct), Optional, In] object lastRTPPort, [MarshalAs(UnmanagedType.Struct), Optional, In] object MaximumRTPPacketSize, [Optional, In, MarshalAs(UnmanagedType.Struct)] object AudioTOS, [MarshalAs(UnmanagedType.Struct), In, Optional] object VideoTOS, [MarshalAs(UnmanagedType.Struct), Optional, In] object RtcpTOS);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x31)]
        void SetRTPDefaults([In, Optional, MarshalAs(UnmanagedType.Struct)] object firstRTPPort, [In, MarshalAs(UnmanagedType.Struct), Optional] object lastRTPPort, [In, MarshalAs(UnmanagedType.Struct), Optional] object MaximumRTPPacketSize, [Optional, MarshalAs(UnmanagedType.Struct), In] object AudioTOS, [In, Optional, MarshalAs(UnmanagedType.Struct)] object VideoTOS, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RtcpTOS);
        /// <summary>
        /// 0x34 is 52. Calling with no argument sends Type.Missing, while passing null sends
        /// VT_EMPTY, which the native side sees as a supplied empty value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        void SetSIPUserAgent([MarshalAs(UnmanagedType.Struct), In, Optional] object SIPUserAgent);
        /// <summary>
        /// 0x38 is 56. The three flags are independent optional VARIANTs, so one can be set while
        /// the other two are omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)]
        void SetDualVideo([Optional, In, MarshalAs(UnmanagedType.Struct)] object EnablePeltaNoDualVideo, [Optional, MarshalAs(UnmanagedType.Struct), In] object FavorPrimaryVideo, [Optional, MarshalAs(UnmanagedType.Struct), In] object EnableBfcp);
        /// <summary>
        /// Only a getter is declared, so assigning from managed code does not compile. The
        /// marshaler copies the returned BSTR into a managed string and frees it. A null BSTR
        /// yields null, so callers need to handle null as well as empty.
        /// </summary>
        [DispId(4)]
        string contactURL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            get;
        }
        /// <summary>
        /// Same getter-only BSTR pattern as contactURL, under DispId 5.
        /// </summary>
        [DispId(5)]
        string secureContactURL
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            get;
        }
        /// <summary>
        /// No setter exists on the property. The only writes on this interface that carry a
        /// parameter of the same name are SetSIPSettings and SetSIPDefaults.
        /// </summary>
        [DispId(15)]
        string SIPDisplayName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(15)]
            get;
        }
        /// <summary>
        /// The native value arrives as a 32-bit integer and is cast to DVSIPTransport unchecked. A
        /// number with no named member still comes through as an unnamed enum value.
        /// </summary>
        [DispId(17)]
        DVSIPTransport SIPTransport
        {
            [DispId(17)]
            get;
        }
        /// <summary>
        /// DVSIPSecureTransport is a separate enum from DVSIPTransport, so comparing the two values
        /// requires explicit casts.
        /// </summary>
        [DispId(22)]
        DVSIPSecureTransport SecureSIPTransport
        {
            [DispId(22)]
            get;
        }
        /// <summary>
        /// This getter is typed as DVSIPProxyMode, while SetSIPProxy accepts its mode as an untyped
        /// VARIANT.
        /// </summary>
        [DispId(27)]
        DVSIPProxyMode SIPProxyMode
        {
            [DispId(27)]
            get;
        }
        [DispId(28)]
        string SIPProxy
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(28)]
            get;
        }
        [DispId(31)]
        string SIPProxyUser
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(31)]
            get;
        }
        [DispId(32)]
        string SIPProxyPassword
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(32)]
            get;
        }
        /// <summary>
        /// This is one of two properties here with a setter. Under IDispatch, get and set share
        /// DispId 57 and are told apart by the DISPATCH_PROPERTYGET and DISPATCH_PROPERTYPUT flags,
        /// so both accessors must keep the same number.
        /// </summary>
        [DispId(57)]
        DVSIPCompatibilityMode SIPCompatibilityMode
        {
            [DispId(57)]
            get;
            // [param: In] marks the value as input only. The enum goes by value as its integer and
            // nothing is copied back.
            [param: In]
            [DispId(57)]
            set;
        }
        /// <summary>
        /// Same shared-DispId get/put pair as SIPCompatibilityMode, at 58.
        /// </summary>
        [DispId(58)]
        DVMediaEncryptionPolicy MediaEncryptionPolicy
        {
            [DispId(58)]
            get;
            [param: In]
            [DispId(58)]
            set;
        }
    }

    /// <summary>
    /// Dispatch-only, and DispIds are scoped per interface. 0x22 is ShowSelfVideo here but
    /// SetSIPProxy on INetworking, and DispId 4 is DisplayName here but contactURL there.
    /// </summary>
    [ComImport, Guid("80F0A90B-4A57-4CA1-9F5F-3688FF8CBFCF"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IParticipant {
        /// <summary>
        /// 0x1b to 0x1d are 27 to 29. These actions return nothing to managed code, so a failure
        /// reported by the native object surfaces only as an exception thrown by the wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        void Hold();
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Resume();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
        void Hangup();
        /// <summary>
        /// DispId 30 is decimal and sits between Hangup at 0x1d (29) and Unmute at 0x1f (31).
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Mute();
        [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Unmute();
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        void HideSelfVideo();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        void ShowSelfVideo();
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartVideoBroadcast();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)]
        void StopVideoBroadcast();
        /// <summary>
        /// layout is marshaled as a BSTR, and a null string becomes a null BSTR.
        /// </summary>
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ModifyVideoLayout([MarshalAs(UnmanagedType.BStr), In] string layout);
        /// <summary>
        /// A single DVAllowedParticipantAction is sent as its integer, and the VARIANT_BOOL result
        /// is converted to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)]
        bool IsActionAllowed([In] DVAllowedParticipantAction ac);
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableTagging([In] bool EnableTagging);
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableActiveSpeakerHighlighting([In] bool enableHighlighting);
        /// <summary>
        /// The point goes with the width and height of the window it was measured in, all as 32-bit
        /// ints in the order x, y, width, height.
        /// </summary>
        [DispId(0x29), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Click([In] int xPosition, [In] int yPosition, [In] int windowWidth, [In] int windowHeight);
        /// <summary>
        /// 0x2a is 42. pane is an extra int ahead of the layout string, which otherwise marshals as
        /// in ModifyVideoLayout.
        /// </summary>
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ModifyVideoLayoutPane([In] int pane, [MarshalAs(UnmanagedType.BStr), In] string layout);
        /// <summary>
        /// 0x2b to 0x2d are 43 to 45. Each of the three notifications passes one bool as
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b)]
        void AudioMuteNotification([In] bool audio_mute);
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void VideoMuteNotification([In] bool video_mute);
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LocalRecordingNotification([In] bool is_active);
        /// <summary>
        /// 0x2e is 46. Any of the three VARIANTs may be omitted, and each omitted one is sent as
        /// Type.Missing.
        /// </summary>
        [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetLanguage([In, MarshalAs(UnmanagedType.Struct), Optional] object speaking, [In, Optional, MarshalAs(UnmanagedType.Struct)] object translate, [In, MarshalAs(UnmanagedType.Struct), Optional] object transcription);
        /// <summary>
        /// Getter-only properties from here to the end. DispIds 1 to 6 reappear on other interfaces
        /// without conflict because each interface has its own dispatch table.
        /// </summary>
        [DispId(1)]
        string ID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
        }
        [DispId(2)]
        string URI
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(2)]
            get;
        }
        [DispId(3)]
        string CallID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            get;
        }
        [DispId(4)]
        string DisplayName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            get;
        }
        [DispId(5)]
        bool IsSelf
        {
            [DispId(5)]
            get;
        }
        [DispId(6)]
        DVParticipantState State
        {
            [DispId(6)]
            get;
        }
        /// <summary>
        /// This is typed as a plain int, not as DVAllowedParticipantAction. To test one action,
        /// IsActionAllowed takes the enum.
        /// </summary>
        [DispId(9)]
        int AllowedActions
        {
            [DispId(9)]
            get;
        }
        [DispId(13)]
        bool IsMaintenance
        {
            [DispId(13)]
            get;
        }
        [DispId(18)]
        bool IsAudioMute
        {
            [DispId(18)]
            get;
        }
    }

    /// <summary>
    /// With no InterfaceType attribute the runtime treats this as dual and calls through the
    /// vtable. GetEnumerator must stay first and the Add methods must keep their order, because
    /// moving a member shifts the slot it calls. Deriving from IEnumerable lets foreach walk the
    /// collection.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("AD0FE6FF-5629-4751-82EE-6C48D125CF74")]
    public interface IParticipants : IEnumerable {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The native IEnumVARIANT is wrapped as an IEnumerator by the
        /// named custom marshaler, and new hides IEnumerable.GetEnumerator so foreach reaches this
        /// slot. The marshaler is resolved at run time from this assembly-qualified string, and
        /// each element comes back as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// AddSelf and AddSelfDialOut take no arguments and sit at DispIds 3 and 4 in consecutive
        /// vtable slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void AddSelf();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddSelfDialOut();
        /// <summary>
        /// The Call is passed as an interface pointer, so the native side receives the object
        /// behind the managed reference.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddByTransfer([In, MarshalAs(UnmanagedType.Interface)] Call Call);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void AddByDualTransfer([MarshalAs(UnmanagedType.Interface), In] Call Call);
        /// <summary>
        /// URI is a required BSTR and DisplayName an optional VARIANT, so AddParticipant(uri)
        /// compiles and sends Type.Missing for the name. AddNonAVParticipant and
        /// AddDialInParticipant share this exact signature, so calling the wrong one still
        /// compiles.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddParticipant([In, MarshalAs(UnmanagedType.BStr)] string URI, [In, MarshalAs(UnmanagedType.Struct), Optional] object DisplayName);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddNonAVParticipant([In, MarshalAs(UnmanagedType.BStr)] string URI, [In, MarshalAs(UnmanagedType.Struct), Optional] object DisplayName);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddDialInParticipant([In, MarshalAs(UnmanagedType.BStr)] string URI, [In, MarshalAs(UnmanagedType.Struct), Optional] object DisplayName);
    }

    /// <summary>
    /// Dispatch-only like INetworking, so calls bind by DispId and member order does not matter.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("E4D3E3F5-369D-49AA-93FE-EDED26FEA139")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRecordingManager {
        /// <summary>
        /// GetDefaultStorageRoot and GetStorageRoot both return BSTR paths converted to managed
        /// strings, which lets a caller compare the current root with the default.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultStorageRoot();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStorageRoot();
        /// <summary>
        /// The method returns nothing, so a rejected rootPath can only surface as an exception from
        /// the wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void SetStorageRoot([In, MarshalAs(UnmanagedType.BStr)] string rootPath);
        /// <summary>
        /// storageType is sent as its integer. The result is an interface pointer wrapped as
        /// RecordingSession, the same type DeleteSession accepts back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RecordingSession CreateSession([In] DVRecordingStorageType storageType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void DeleteSession([MarshalAs(UnmanagedType.Interface), In] RecordingSession session);
        // Read by the project and lost from this copy; their DispIds are not known, so they are bound by name.
        RecordingSessions RecordingSessions { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Dual by default, so every call uses its vtable slot. Members must stay in this order
    /// whatever their DispIds say.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("BD95921B-6A1C-4CDC-9550-3CE6617B6886")]
    public interface IOutgoingPresentation {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartMonitorPresentation([In] int nMonitor);
        /// <summary>
        /// hWnd is LONG_PTR in the type library but a 64-bit long here. ComAliasName only records
        /// the alias and does not change marshaling, so an IntPtr handle is passed as
        /// handle.ToInt64().
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartWindowPresentation([In, ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopPresentation();
        /// <summary>
        /// 0x11 is 17 and 0x12 is 18. Each Continue method takes exactly the parameters of its
        /// Start counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        void ContinueMonitorPresentation([In] int nMonitor);
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ContinueWindowPresentation([In, ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
        /// <summary>
        /// 0x18 is 24, and the VARIANT_BOOL result is converted to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        bool CanBeShared([In, ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
        /// <summary>
        /// 0x1a is 26 and the Continue form 0x20 is 32. The area is a corner plus a width and
        /// height, not two corners: to cover x from 100 to 739, a caller passes nLeftTopX 100 and
        /// nAreaWidth 640.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartAreaPresentation([In, ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd, [In] int nLeftTopX, [In] int nLeftTopY, [In] int nAreaWidth, [In] int nAreaHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        void ContinueAreaPresentation([ComAliasName("MediaEngineLib.LONG_PTR"), In] long hWnd, [In] int nLeftTopX, [In] int nLeftTopY, [In] int nAreaWidth, [In] int nAreaHeight);
        /// <summary>
        /// 0x26, 0x27 and 40 are 38, 39 and 40. All three masking members take the same long window
        /// handle.
        /// </summary>
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddMaskedWindow([In, ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
        void RemoveMaskedWindow([In, ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        bool IsWindowMasked([In, ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
    }

    /// <summary>
    /// Dual by default like IParticipants, so Start and Stop take the first two slots after
    /// IDispatch. Swapping their declarations would swap what each call does.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("AACE3F89-DD02-41EA-897A-8064C58FE7D6")]
    public interface IRecordingNotificationService {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Start();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Stop();
    }
}

/*
 * Declares the managed view of a dispatch-only COM interface whose 27 void methods carry endpoint
 * notifications: networking and registration state, certificate retrieval, devices, volumes and
 * mutes, mailbox, ICE, calls, conferences, CSTA sessions and conference service provisioning.
 * Because the interface is IDispatch-only, each call is matched by its DispId, numbered 1 through
 * 27, not by its position in the interface or its name. No method has a managed body; the runtime
 * routes every call through COM, and the _IEndpointEvents_..._EventHandler delegates copy these
 * signatures event by event.
 */
namespace MediaEngineLib
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid ties the interface to the COM type of the same IID.
    /// InterfaceIsIDispatch sends calls through IDispatch::Invoke, so changing the Guid or the
    /// interface type breaks the match with the COM side.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("6EDACE72-789A-4252-A000-C65757624E9C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IEndpointEvents
    {
        /// <summary>
        /// The DispId is the contract. The COM side invokes member 1 by number, so renaming this
        /// method does no harm, but changing its DispId routes calls to a different member. All
        /// five strings are marshaled as BSTRs.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnNetworkingState([In] DVNetworkingState newState, [In] DVNetworkingReasonCode newReasonCode, [In, MarshalAs(UnmanagedType.BStr)] string contactURL, [In, MarshalAs(UnmanagedType.BStr)] string secureContactURL, [In, MarshalAs(UnmanagedType.BStr)] string currentSIPProxy, [In, MarshalAs(UnmanagedType.BStr)] string h323ContactURL, [In] int h323RASPort);
        /// <summary>
        /// Mixes enum, int, COM interface and BSTR arguments. Dispatch arguments are positional, so
        /// their order must stay as the COM declaration gives it.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnSIPRegistrationState([In] DVSIPRegistrationState newState, [In] DVSIPRegistrationReasonCode ReasonCode, [In] int SIPResponseCode, [In, MarshalAs(UnmanagedType.Interface)] certificate pCertificate, [In, MarshalAs(UnmanagedType.BStr)] string stsURI);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnH323RegistrationState([In] DVH323RegistrationState newState, [In] DVH323RegistrationReasonCode ReasonCode);
        /// <summary>
        /// Attribute order inside the brackets has no effect, so DispId(4) keeps this member's slot
        /// whichever attribute comes first. The private key and the certificate both arrive as BSTR
        /// strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void OnCertificateRetrievalState([In] DVCertificateRetrievalState State, [In] DVCertificateRetrievalReasonCode ReasonCode, [In, MarshalAs(UnmanagedType.BStr)] string privateKey, [In, MarshalAs(UnmanagedType.BStr)] string certificate);
        /// <summary>
        /// Members 5 to 7 take no arguments. A receiver learns that a change happened but gets no
        /// details from the call itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void OnDeviceAvailabilityChanged();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDeviceSelectionChanged();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDeviceEnumerationFinished();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDevicePnpEvent([In] bool added, [In, MarshalAs(UnmanagedType.Interface)] Device dev);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void OnAudioInputVolumeChanged([In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void OnAudioOutputVolumeChanged([In] int newVal);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnRingingVolumeChanged([In] int newVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void OnOffHook([In, MarshalAs(UnmanagedType.BStr)] string sDialString);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        void OnRedial();
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnAudioInputMute([In] bool bMuted);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnAudioOutputMute([In] bool bMuted);
        /// <summary>
        /// DispIds switch to hexadecimal here. 0x10 is 16, directly after 15, and the last one,
        /// 0x1b, is 27, so the numbering has no gaps or duplicates.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMailboxStateChanged([In] DVMailboxState State, [In] DVMailboxStateReason reason);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnMailboxUpdate([In] DVMessageType tp, [In] bool bMessageWaiting, [In, MarshalAs(UnmanagedType.Interface)] MessagesSummary pSummary);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        void OnMailboxServerChanged([In, MarshalAs(UnmanagedType.BStr)] string mailboxURI);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        void OnIceStateChanged([In] DVIceState nState);
        /// <summary>
        /// Unlike pCall, pConference is an object marshaled as a VARIANT and marked Optional. It
        /// may be absent and is not typed as a Conference, so a receiver has to check it before
        /// casting it.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnIncomingCall([In, MarshalAs(UnmanagedType.Interface)] Call pCall, [In, MarshalAs(UnmanagedType.Struct), Optional] object pConference);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnOutgoingCall([In, MarshalAs(UnmanagedType.Interface)] Call pCall);
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnNewCallAllowedState([In] bool newState, [In] DVNewCallAllowedReasonCode ReasonCode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        void OnIncomingCSTASession([In, MarshalAs(UnmanagedType.Interface)] CSTASession pCSTASession);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        void OnNewConferenceAllowedState([In] bool newState, [In] DVNewConferenceAllowedReasonCode ReasonCode);
        /// <summary>
        /// The trailing pCorrelatedCall is also an optional VARIANT object rather than a typed
        /// Call.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnIncomingInvitationToConference([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.BStr)] string inviteFromURI, [In, MarshalAs(UnmanagedType.BStr)] string inviteFromDisplayName, [In, MarshalAs(UnmanagedType.Struct), Optional] object pCorrelatedCall);
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnCalledIntoConference([In, MarshalAs(UnmanagedType.Interface)] Conference pConference, [In, MarshalAs(UnmanagedType.Interface)] Call pCall);
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnConferenceServiceProvisioned([In, MarshalAs(UnmanagedType.Interface)] ConferenceService pConferenceService);
    }
}

/*
 * Receives endpoint event callbacks through the _IEndpointEvents interface and relays each one to
 * a delegate stored in a public field for that event. Each callback method reads only its own
 * field and returns at once when that field is null. Otherwise it invokes the delegate with the
 * arguments exactly as received, so an event with no subscriber is dropped silently. The
 * constructor is internal to the assembly and starts every delegate as null and the cookie as 0.
 * Code that creates a helper must therefore assign the delegates it needs before any events are
 * forwarded. The only other state is the int cookie, which nothing in this class reads.
 */
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
	/// <summary>
	/// FHidden marks the type as hidden in the type library. ClassInterfaceType.None stops COM from
	/// generating a class interface, so COM clients reach the object only through the interfaces it
	/// implements, here _IEndpointEvents.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IEndpointEvents_SinkHelper : _IEndpointEvents
	{
		/// <summary>
		/// Each delegate field is public, so any holder of the helper can assign it. Plain
		/// assignment replaces the current handler rather than adding to it, unless the caller
		/// combines delegates itself. A field left null turns its matching callback into a no-op.
		/// </summary>
		public _IEndpointEvents_OnNetworkingStateEventHandler m_OnNetworkingStateDelegate;

		public _IEndpointEvents_OnSIPRegistrationStateEventHandler m_OnSIPRegistrationStateDelegate;

		public _IEndpointEvents_OnH323RegistrationStateEventHandler m_OnH323RegistrationStateDelegate;

		public _IEndpointEvents_OnCertificateRetrievalStateEventHandler m_OnCertificateRetrievalStateDelegate;

		public _IEndpointEvents_OnDeviceAvailabilityChangedEventHandler m_OnDeviceAvailabilityChangedDelegate;

		public _IEndpointEvents_OnDeviceSelectionChangedEventHandler m_OnDeviceSelectionChangedDelegate;

		public _IEndpointEvents_OnDeviceEnumerationFinishedEventHandler m_OnDeviceEnumerationFinishedDelegate;

		public _IEndpointEvents_OnDevicePnpEventEventHandler m_OnDevicePnpEventDelegate;

		public _IEndpointEvents_OnAudioInputVolumeChangedEventHandler m_OnAudioInputVolumeChangedDelegate;

		public _IEndpointEvents_OnAudioOutputVolumeChangedEventHandler m_OnAudioOutputVolumeChangedDelegate;

		public _IEndpointEvents_OnRingingVolumeChangedEventHandler m_OnRingingVolumeChangedDelegate;

		public _IEndpointEvents_OnOffHookEventHandler m_OnOffHookDelegate;

		public _IEndpointEvents_OnRedialEventHandler m_OnRedialDelegate;

		public _IEndpointEvents_OnAudioInputMuteEventHandler m_OnAudioInputMuteDelegate;

		public _IEndpointEvents_OnAudioOutputMuteEventHandler m_OnAudioOutputMuteDelegate;

		public _IEndpointEvents_OnMailboxStateChangedEventHandler m_OnMailboxStateChangedDelegate;

		public _IEndpointEvents_OnMailboxUpdateEventHandler m_OnMailboxUpdateDelegate;

		public _IEndpointEvents_OnMailboxServerChangedEventHandler m_OnMailboxServerChangedDelegate;

		public _IEndpointEvents_OnIceStateChangedEventHandler m_OnIceStateChangedDelegate;

		public _IEndpointEvents_OnIncomingCallEventHandler m_OnIncomingCallDelegate;

		public _IEndpointEvents_OnOutgoingCallEventHandler m_OnOutgoingCallDelegate;

		public _IEndpointEvents_OnNewCallAllowedStateEventHandler m_OnNewCallAllowedStateDelegate;

		public _IEndpointEvents_OnIncomingCSTASessionEventHandler m_OnIncomingCSTASessionDelegate;

		public _IEndpointEvents_OnNewConferenceAllowedStateEventHandler m_OnNewConferenceAllowedStateDelegate;

		public _IEndpointEvents_OnIncomingInvitationToConferenceEventHandler m_OnIncomingInvitationToConferenceDelegate;

		public _IEndpointEvents_OnCalledIntoConferenceEventHandler m_OnCalledIntoConferenceDelegate;

		public _IEndpointEvents_OnConferenceServiceProvisionedEventHandler m_OnConferenceServiceProvisionedDelegate;

		/// <summary>
		/// The cookie is set to 0 by the constructor and is never read or written elsewhere in this
		/// class. Whatever meaning it carries comes from the code that owns the helper.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// The state, reason code, all four info strings and the int code reach the handler in the
		/// same order, with no checking or conversion. If the handler throws, the exception
		/// propagates back to whoever invoked this callback.
		/// </summary>
		public void OnNetworkingState(DVNetworkingState state, DVNetworkingReasonCode reasonCode, string info1, string info2, string info3, string info4, int code)
		{
			if (m_OnNetworkingStateDelegate == null)
			{
				return;
			}
			m_OnNetworkingStateDelegate(state, reasonCode, info1, info2, info3, info4, code);
		}

		/// <summary>
		/// The certificate object and info string are passed by reference as received. A null cert
		/// reaches the handler as null, because only the delegate itself is null-checked.
		/// </summary>
		public void OnSIPRegistrationState(DVSIPRegistrationState state, DVSIPRegistrationReasonCode reasonCode, int code, certificate cert, string info)
		{
			if (m_OnSIPRegistrationStateDelegate == null)
			{
				return;
			}
			m_OnSIPRegistrationStateDelegate(state, reasonCode, code, cert, info);
		}

		public void OnH323RegistrationState(DVH323RegistrationState state, DVH323RegistrationReasonCode reasonCode)
		{
			if (m_OnH323RegistrationStateDelegate == null)
			{
				return;
			}
			m_OnH323RegistrationStateDelegate(state, reasonCode);
		}

		public void OnCertificateRetrievalState(DVCertificateRetrievalState state, DVCertificateRetrievalReasonCode reasonCode, string info1, string info2)
		{
			if (m_OnCertificateRetrievalStateDelegate == null)
			{
				return;
			}
			m_OnCertificateRetrievalStateDelegate(state, reasonCode, info1, info2);
		}

		/// <summary>
		/// Events with no arguments, such as this one and the device selection, enumeration and
		/// redial callbacks, only signal that something happened. The handler has to query any
		/// details it needs itself.
		/// </summary>
		public void OnDeviceAvailabilityChanged()
		{
			if (m_OnDeviceAvailabilityChangedDelegate == null)
			{
				return;
			}
			m_OnDeviceAvailabilityChangedDelegate();
		}

		public void OnDeviceSelectionChanged()
		{
			if (m_OnDeviceSelectionChangedDelegate == null)
			{
				return;
			}
			m_OnDeviceSelectionChangedDelegate();
		}

		public void OnDeviceEnumerationFinished()
		{
			if (m_OnDeviceEnumerationFinishedDelegate == null)
			{
				return;
			}
			m_OnDeviceEnumerationFinishedDelegate();
		}

		/// <summary>
		/// The flag and device are forwarded untouched. This method does not interpret what the
		/// flag means for the device, so handlers must apply their own reading of it.
		/// </summary>
		public void OnDevicePnpEvent(bool flag, Device device)
		{
			if (m_OnDevicePnpEventDelegate == null)
			{
				return;
			}
			m_OnDevicePnpEventDelegate(flag, device);
		}

		/// <summary>
		/// The volume is relayed as the same int, with no range check or scaling. For example, a
		/// call with 40 invokes the handler with 40, or does nothing when no handler is assigned.
		/// The output and ringing volume callbacks below behave identically.
		/// </summary>
		public void OnAudioInputVolumeChanged(int volume)
		{
			if (m_OnAudioInputVolumeChangedDelegate == null)
			{
				return;
			}
			m_OnAudioInputVolumeChangedDelegate(volume);
		}

		public void OnAudioOutputVolumeChanged(int volume)
		{
			if (m_OnAudioOutputVolumeChangedDelegate == null)
			{
				return;
			}
			m_OnAudioOutputVolumeChangedDelegate(volume);
		}

		public void OnRingingVolumeChanged(int volume)
		{
			if (m_OnRingingVolumeChangedDelegate == null)
			{
				return;
			}
			m_OnRingingVolumeChangedDelegate(volume);
		}

		public void OnOffHook(string value)
		{
			if (m_OnOffHookDelegate == null)
			{
				return;
			}
			m_OnOffHookDelegate(value);
		}

		public void OnRedial()
		{
			if (m_OnRedialDelegate == null)
			{
				return;
			}
			m_OnRedialDelegate();
		}

		public void OnAudioInputMute(bool muted)
		{
			if (m_OnAudioInputMuteDelegate == null)
			{
				return;
			}
			m_OnAudioInputMuteDelegate(muted);
		}

		public void OnAudioOutputMute(bool muted)
		{
			if (m_OnAudioOutputMuteDelegate == null)
			{
				return;
			}
			m_OnAudioOutputMuteDelegate(muted);
		}

		/// <summary>
		/// Like the other callbacks, the mailbox state and reason are forwarded unchanged. When the
		/// delegate is a multicast delegate, its handlers run in the order they were combined. If
		/// one of them throws, the later handlers in the chain do not run.
		/// </summary>
		public void OnMailboxStateChanged(DVMailboxState state, DVMailboxStateReason reason)
		{
			if (m_OnMailboxStateChangedDelegate == null)
			{
				return;
			}
			m_OnMailboxStateChangedDelegate(state, reason);
		}

		public void OnMailboxUpdate(DVMessageType messageType, bool flag, MessagesSummary summary)
		{
			if (m_OnMailboxUpdateDelegate == null)
			{
				return;
			}
			m_OnMailboxUpdateDelegate(messageType, flag, summary);
		}

		public void OnMailboxServerChanged(string server)
		{
			if (m_OnMailboxServerChangedDelegate == null)
			{
				return;
			}
			m_OnMailboxServerChangedDelegate(server);
		}

		public void OnIceStateChanged(DVIceState state)
		{
			if (m_OnIceStateChangedDelegate == null)
			{
				return;
			}
			m_OnIceStateChangedDelegate(state);
		}

		/// <summary>
		/// The call and the data object are handed over as the same references received. Any
		/// casting of data to a concrete type is left to the handler.
		/// </summary>
		public void OnIncomingCall(Call call, object data)
		{
			if (m_OnIncomingCallDelegate == null)
			{
				return;
			}
			m_OnIncomingCallDelegate(call, data);
		}

		public void OnOutgoingCall(Call call)
		{
			if (m_OnOutgoingCallDelegate == null)
			{
				return;
			}
			m_OnOutgoingCallDelegate(call);
		}

		public void OnNewCallAllowedState(bool allowed, DVNewCallAllowedReasonCode reasonCode)
		{
			if (m_OnNewCallAllowedStateDelegate == null)
			{
				return;
			}
			m_OnNewCallAllowedStateDelegate(allowed, reasonCode);
		}

		public void OnIncomingCSTASession(CSTASession session)
		{
			if (m_OnIncomingCSTASessionDelegate == null)
			{
				return;
			}
			m_OnIncomingCSTASessionDelegate(session);
		}

		public void OnNewConferenceAllowedState(bool allowed, DVNewConferenceAllowedReasonCode reasonCode)
		{
			if (m_OnNewConferenceAllowedStateDelegate == null)
			{
				return;
			}
			m_OnNewConferenceAllowedStateDelegate(allowed, reasonCode);
		}

		/// <summary>
		/// The conference, both info strings and the data object keep their argument order when
		/// passed to the handler.
		/// </summary>
		public void OnIncomingInvitationToConference(Conference conference, string info1, string info2, object data)
		{
			if (m_OnIncomingInvitationToConferenceDelegate == null)
			{
				return;
			}
			m_OnIncomingInvitationToConferenceDelegate(conference, info1, info2, data);
		}

		public void OnCalledIntoConference(Conference conference, Call call)
		{
			if (m_OnCalledIntoConferenceDelegate == null)
			{
				return;
			}
			m_OnCalledIntoConferenceDelegate(conference, call);
		}

		public void OnConferenceServiceProvisioned(ConferenceService service)
		{
			if (m_OnConferenceServiceProvisionedDelegate == null)
			{
				return;
			}
			m_OnConferenceServiceProvisionedDelegate(service);
		}

		/// <summary>
		/// Nulling every delegate and zeroing the cookie gives the same values C# already assigns
		/// to fields by default. As a result, a freshly built helper forwards nothing until its
		/// owner assigns delegates. Because the constructor is internal, only code in this assembly
		/// can create the helper.
		/// </summary>
		internal _IEndpointEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnNetworkingStateDelegate = null;
			m_OnSIPRegistrationStateDelegate = null;
			m_OnH323RegistrationStateDelegate = null;
			m_OnCertificateRetrievalStateDelegate = null;
			m_OnDeviceAvailabilityChangedDelegate = null;
			m_OnDeviceSelectionChangedDelegate = null;
			m_OnDeviceEnumerationFinishedDelegate = null;
			m_OnDevicePnpEventDelegate = null;
			m_OnAudioInputVolumeChangedDelegate = null;
			m_OnAudioOutputVolumeChangedDelegate = null;
			m_OnRingingVolumeChangedDelegate = null;
			m_OnOffHookDelegate = null;
			m_OnRedialDelegate = null;
			m_OnAudioInputMuteDelegate = null;
			m_OnAudioOutputMuteDelegate = null;
			m_OnMailboxStateChangedDelegate = null;
			m_OnMailboxUpdateDelegate = null;
			m_OnMailboxServerChangedDelegate = null;
			m_OnIceStateChangedDelegate = null;
			m_OnIncomingCallDelegate = null;
			m_OnOutgoingCallDelegate = null;
			m_OnNewCallAllowedStateDelegate = null;
			m_OnIncomingCSTASessionDelegate = null;
			m_OnNewConferenceAllowedStateDelegate = null;
			m_OnIncomingInvitationToConferenceDelegate = null;
			m_OnCalledIntoConferenceDelegate = null;
			m_OnConferenceServiceProvisionedDelegate = null;
		}
	}
}

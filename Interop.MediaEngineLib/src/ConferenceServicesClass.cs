/*
 * Exposes a COM coclass for adding and removing conference services by URI, with events raised
 * when services are created or removed. Every member is extern, so each call goes through the
 * runtime's COM wrapper to the native object, and a failing HRESULT reaches the caller as an
 * exception. The ConferenceService returned by Add is the type that
 * ConferencesClass.CreateNewConference takes.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("MediaEngineLib._IConferenceServicesEvents\0\0")]
	[Guid("2D8736C5-C217-4D06-9783-7DDCE6C74E1F")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class ConferenceServicesClass : IConferenceServices, ConferenceServices, _IConferenceServicesEvents_Event, IValidationErrors, IEnumerable
	{
		/// <summary>
		/// DispId -4 marks the standard COM enumerator member. The custom marshaler turns the
		/// native enumerator into a .NET IEnumerator, so foreach works on the collection.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ConferenceService Add(
			[In][MarshalAs(UnmanagedType.BStr)] string URI, 
			[In] DVConferenceServiceType srvType);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveService(
			[In][MarshalAs(UnmanagedType.BStr)] string URI);

		/// <summary>
		/// This explicit IValidationErrors member can only be reached through that interface, and
		/// it uses the same enumerator marshaling as the public GetEnumerator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern IEnumerator IValidationErrors.GetEnumerator();
		public virtual extern event _IConferenceServicesEvents_OnConferenceServiceCreatedEventHandler OnConferenceServiceCreated;
		public virtual extern event _IConferenceServicesEvents_OnConferenceServiceRemovedEventHandler OnConferenceServiceRemoved;
	}
}

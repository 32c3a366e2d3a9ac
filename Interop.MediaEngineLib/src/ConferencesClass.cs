/*
 * Wraps the native conference collection: look a conference up by URI, create one on a conference
 * service, join one by conference URI and conversation ID, or purge finished ones. Two events
 * report conferences created and removed. All members are extern COM calls, so strings cross as
 * BSTRs and objects as interface pointers. The ConferenceService argument is the same type that
 * ConferenceServicesClass.Add returns, so Add is one way to obtain it.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("MediaEngineLib._IConferencesEvents\0\0")]
	[Guid("2B61775A-5F2E-4451-9837-1B062DA3A4F3")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class ConferencesClass : IConferences, Conferences, _IConferencesEvents_Event, IValidationErrors, IEnumerable
	{
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern Conference GetConferenceByURI(
			[In][MarshalAs(UnmanagedType.BStr)] string URI);

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern Conference CreateNewConference(
			[In][MarshalAs(UnmanagedType.Interface)] ConferenceService confSvc);

		/// <summary>
		/// Both strings are passed as BSTRs, and the result comes back as a Conference interface.
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern Conference Join(
			[In][MarshalAs(UnmanagedType.BStr)] string confUri, 
			[In][MarshalAs(UnmanagedType.BStr)] string ConversationID);

		/// <summary>
		/// Takes no arguments, so the native object decides which conferences count as finished.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveFinishedConferences();

		/// <summary>
		/// This explicit IValidationErrors member is reachable only through that interface, and it
		/// shares the enumerator marshaling of the public GetEnumerator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern IEnumerator IValidationErrors.GetEnumerator();
		public virtual extern event _IConferencesEvents_OnConferenceCreatedEventHandler OnConferenceCreated;
		public virtual extern event _IConferencesEvents_OnConferenceRemovedEventHandler OnConferenceRemoved;
	}
}

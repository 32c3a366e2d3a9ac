/*
 * Declares late-bound COM interfaces for a recording session and for a collection of sessions, so
 * managed code can drive the native media engine through IDispatch. The collection exposes only
 * enumeration, while each session member is resolved by its DispId when called.
 */
namespace MediaEngineLib
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Because of InterfaceIsIDispatch, every call goes through IDispatch::Invoke with the member's
	/// DispId. The numbers must therefore match the server's type library; declaration order does
	/// not matter.
	/// </summary>
	[ComImport]
	[Guid("958BB5CB-47F9-4294-8ABC-50F5B0E3169D")]
	[TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IRecordingSession
	{
		[DispId(1)]
		void Open();
		[DispId(2)]
		void Play();
		[DispId(3)]
		void Start();
		[DispId(4)]
		void Pause();
		[DispId(5)]
		void Stop();
		[DispId(6)]
		bool IsActive();
		[DispId(7)]
		DVRecordingStorageType SessionType();
		/// <summary>
		/// The marshaler converts the returned BSTR into a managed string and frees the native
		/// copy.
		/// </summary>
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string Key();
		// Read by the project and lost from this copy; their DispIds are not known, so they are bound by name.
		DVRecordingSessionState State { get; }
	}

	[ComImport]
	[Guid("648165F0-B85B-428C-8C3D-CA94F6E3D26B")]
	[TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
	public interface IRecordingSessions : System.Collections.IEnumerable
	{
		/// <summary>
		/// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the returned IEnumVARIANT as a
		/// .NET IEnumerator so foreach works over the collection.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
	}
}

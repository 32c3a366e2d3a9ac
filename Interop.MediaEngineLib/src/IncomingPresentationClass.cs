/*
 * Declares the creatable COM class for an incoming presentation. Its extern members forward to the
 * native object to stop the presentation, to get or set the video target it renders into, and to
 * enumerate validation errors.
 */
namespace MediaEngineLib
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("5B9F7E66-69BA-4541-8EB0-35428F9592C9")]
	public class IncomingPresentationClass : IIncomingPresentation, IncomingPresentation, IValidationErrors
	{
		[DispId(6)]
		public virtual extern void StopPresentation();
		/// <summary>
		/// In both directions the target is marshaled as a COM interface pointer, so any object
		/// assigned must be reachable as an IVideoTarget COM interface.
		/// </summary>
		public virtual extern IVideoTarget VideoTarget { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}

/*
 * Builds a custom conference video layout on a native COM object. Each pane is added with a video
 * source, a participant and left/top/right/bottom bounds, and can later be edited or removed.
 * Apply is a separate call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("05F7B84A-E52D-4639-8B98-93781B7A91BA")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class CustomVideoLayoutClass : ICustomVideoLayout, CustomVideoLayout
	{
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddPane(
			[In] DVCustomVideoLayoutVideoSource videoSource, 
			[In][MarshalAs(UnmanagedType.Interface)] Participant pParticipant, 
			[In] int left, 
			[In] int top, 
			[In] int right, 
			[In] int bottom);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemovePane([In] int x, [In] int y);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EditPane([In] int x, [In] int y, 
			[In] int left, [In] int top, [In] int right, [In] int bottom);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Apply();
	}
}

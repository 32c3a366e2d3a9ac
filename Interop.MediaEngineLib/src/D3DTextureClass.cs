/*
 * A COM video target backed by a Direct3D texture. Rendering returns a pointer-sized value along
 * with the pUpdated flag, and Handle is pointer-sized too. Both are carried in a 64-bit long, as
 * their LONG_PTR alias shows.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MediaEngineLib
{
	[ComImport]
	[Guid("285D8599-7DD9-4FF1-9E0D-3A92CAC62D97")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class D3DTextureClass : ID3DTexture, D3DTexture, IVideoTarget
	{
		[DispId(11)]
		[return: ComAliasName("MediaEngineLib.LONG_PTR")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern long Rendering(out bool pUpdated);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ApplyVideoAreaSize([In] uint width, [In] uint height);
		[ComAliasName("MediaEngineLib.LONG_PTR")] public virtual extern long Handle { get; }
	}
}

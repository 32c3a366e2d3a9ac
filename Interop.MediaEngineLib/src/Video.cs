/*
 * Declares COM interfaces for routing video: a frame consumer with sample and format members, a
 * layout collection, a resizable target, and a factory that builds window, Direct3D texture or
 * frame-consumer targets. An IP address family enum is declared alongside them. A managed object
 * implementing IVideoFrameConsumer can be handed to CreateFrameConsumerTarget, which passes it as
 * a COM interface pointer.
 */
namespace MediaEngineLib
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	[ComImport]
	[Guid("4E4D1679-B2F8-4F6C-80E4-7331DC7C6398")]
	[TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
	public interface IVideoFrameConsumer
	{
		/// <summary>
		/// The buffer arrives as a raw unmanaged pointer. Stride is the byte distance between rows,
		/// so row y starts at buffer + y * stride. For example, with a stride of 2560, row 2 begins
		/// at offset 5120.
		/// </summary>
		[DispId(1)]
		void OnSample([In] IntPtr buffer, [In()] int bufSize, [In()] int stride);
		[DispId(2)]
		void OnMediaCharacteristicsChanged([In] int pixelWidth, [In] int pixelHeight, [In] SampleFormats format);
	}

	[ComImport]
	[Guid("295DBB30-0808-420A-A9B5-6BFC7B86D6AD")]
	[TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
	public interface IVideoLayouts : System.Collections.IEnumerable
	{
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
	}

	[ComImport]
	[Guid("786AC750-0493-489C-A6A4-6A5DCB55714D")]
	[TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
	public interface IVideoTarget
	{
		/// <summary>
		/// Width and height are unsigned 32-bit values, so negative sizes cannot be expressed.
		/// </summary>
		[DispId(1)]
		void ApplyVideoAreaSize([In] uint width, [In] uint height);
	}
	
	[ComImport]
	[Guid("E931D6CA-B7A2-485B-B278-CE20B5FD57F1")]
	[TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
	public interface IVideoTargetFactory
	{
		/// <summary>
		/// The hWnd parameter uses the 64-bit LONG_PTR alias, so pass handle.ToInt64() for a window
		/// handle held in an IntPtr.
		/// </summary>
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		VideoWindow CreateVideoWindowTarget([In, ComAliasName("MediaEngineLib.LONG_PTR")] long hWnd);
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		D3DTexture CreateD3DTextureTarget([In] uint width, [In] uint height);
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FrameConsumer CreateFrameConsumerTarget([In, MarshalAs(UnmanagedType.Interface)] IVideoFrameConsumer Consumer);
	}
	
	/// <summary>
	/// The implicit values are IP_AF_NONE = 0, IP_AF_IPv4 = 1 and IP_AF_IPv6 = 2.
	/// </summary>
	public enum IpAddressFamily
	{
		IP_AF_NONE,
		IP_AF_IPv4,
		IP_AF_IPv6
	}
}

/*
 * Declares COM bindings for SIP registration, for validation-error and window-handle collections,
 * and for a creatable ICE firewall-traversal class, plus the ICE transport flags. SIP settings go
 * in through one call that takes many optional VARIANT arguments and are read back through
 * get-only properties. The coclass declares its members as extern, and the runtime forwards each
 * call to the COM object. The collection interfaces share the DISPID_NEWENUM enumeration pattern,
 * and the transport enum is a bit set whose mask covers all four transports.
 */
namespace MediaEngineLib
{
	using System;
	using System.Runtime.InteropServices;

	[ComImport]
	[Guid("007EF2F7-0D1C-4AB6-BBC9-D436A09D7F2F")]
	[TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISIPRegistration
	{
		[DispId(5)]
		void Enable();
		[DispId(6)]
		void Disable();
		/// <summary>
		/// Each of the eleven arguments is an optional VARIANT, so a caller may pass Type.Missing
		/// in place of any value it does not want to supply.
		/// </summary>
		[DispId(0x12)]
		void SetSIPRegistration([In, Optional, MarshalAs(UnmanagedType.Struct)] object sipAOR,
		                        [In, Optional, MarshalAs(UnmanagedType.Struct)] object SIPRegistrarURL,
		                        [In, Optional, MarshalAs(UnmanagedType.Struct)] object user,
		                        [In, Optional, MarshalAs(UnmanagedType.Struct)] object password,
		                        [In, Optional, MarshalAs(UnmanagedType.Struct)] object UserName,
		                        [In, Optional, MarshalAs(UnmanagedType.Struct)] object DisplayName,
		                        [In, Optional, MarshalAs(UnmanagedType.Struct)] object ExpireLength,
		                        [In, Optional, MarshalAs(UnmanagedType.Struct)] object RegisterNow,
		                        [In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveCredentials,
		                        [In, Optional, MarshalAs(UnmanagedType.Struct)] object privateKey,
		                        [In, Optional, MarshalAs(UnmanagedType.Struct)] object clientCertificate);
		[DispId(20)]
		void RegisterNow();
		/// <summary>
		/// Every property here has only a getter, so these settings can be written only through
		/// SetSIPRegistration. The DispId is repeated on the accessor so the getter binds to the
		/// same dispatch member.
		/// </summary>
		[DispId(8)]
		bool IsEnabled
		{
		    [DispId(8)]
		    get;
		}
		[DispId(9)]
		string SIPAddressOfRecord
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    [DispId(9)]
		    get;
		}
		[DispId(10)]
		string SIPRegistrarURL
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    [DispId(10)]
		    get;
		}
		[DispId(14)]
		string SIPRegistrarUser
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    [DispId(14)]
		    get;
		}
		[DispId(15)]
		string SIPRegistrarPassword
		{
		    [return: MarshalAs(UnmanagedType.BStr)]
		    [DispId(15)]
		    get;
		}
	}

	[ComImport]
	[Guid("1A52C5DA-DE86-4BEE-B513-A5315CAEFB8C")]
	[TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
	public interface IValidationErrors : System.Collections.IEnumerable
	{
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
	}

	[ComImport]
	[Guid("693AAFD1-B4CC-41F2-9E13-3EC3633F9FE7")]
	[TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
	public interface IWindowHandles : System.Collections.IEnumerable
	{
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// LONG_PTR is declared as a 64-bit long, so a window handle held in an IntPtr must be
		/// widened with ToInt64 before it is passed to Add or Remove.
		/// </summary>
		[DispId(3)]
		void Add([In, ComAliasName("MediaEngineLib.LONG_PTR")] long WindowHandle);
		[DispId(4)]
		void Remove([In, ComAliasName("MediaEngineLib.LONG_PTR")] long WindowHandle);
		[DispId(5)]
		void RemoveAll();
	}

	/// <summary>
	/// A ComImport class with FCanCreate is created from its CLSID when it is constructed with new.
	/// ClassInterfaceType.None means no class interface is generated, so callers reach the members
	/// through the implemented interfaces.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("EC7FB765-AD72-4654-AA5F-FCA31361BF95")]
	public class IceFirewallTraversalClass : IIceFirewallTraversal, IceFirewallTraversal, IValidationErrors
	{
		[DispId(2)]
		public virtual extern bool IsIceEnabled();
		[DispId(3)]
		public virtual extern void EnableICE([In] bool Enable);
		/// <summary>
		/// As with SetSIPRegistration, all five arguments are optional VARIANTs, so any of them can
		/// be passed as Type.Missing.
		/// </summary>
		[DispId(9)]
		public virtual extern void SetFirewallTraversal([In, Optional, MarshalAs(UnmanagedType.Struct)] object stunServer,
		                                                [In, Optional, MarshalAs(UnmanagedType.Struct)] object turnServer,
		                                                [In, Optional, MarshalAs(UnmanagedType.Struct)] object Username,
		                                                [In, Optional, MarshalAs(UnmanagedType.Struct)] object password,
		                                                [In, Optional, MarshalAs(UnmanagedType.Struct)] object TransportTypes);
		/// <summary>
		/// This satisfies IValidationErrors.GetEnumerator, using the same custom marshaler to turn
		/// the COM enumerator into an IEnumerator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
	
	/// <summary>
	/// The values are powers of two so transports can be combined, for example UDP | TLS = 1 | 4 =
	/// 5.
	/// </summary>
	public enum MEIceTransport
	{
		MEICET_INVALID = 0,
		MEICET_UDP = 1,
		MEICET_TCP = 2,
		MEICET_TLS = 4,
		MEICET_TWS = 8,
		/// <summary>
		/// The mask 15 is the OR of all four transport bits. ANDing with it keeps only known bits,
		/// for example 0x13 &amp; 15 = 3, which is UDP plus TCP.
		/// </summary>
		MEICET_MASK = 15,
	}
}

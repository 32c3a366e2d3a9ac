/*
 * Declares a COM-creatable collection of network interfaces that managed code can walk with
 * foreach, since the class implements IEnumerable.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace MediaEngineLib
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CFC9D264-126B-4845-8B3A-85F3C00674F4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class NetworkInterfacesClass : INetworkInterfaces, NetworkInterfaces, IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 is the standard COM ID for a new enumerator, and the custom marshaler
        /// wraps the returned IEnumVARIANT as a managed IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
}

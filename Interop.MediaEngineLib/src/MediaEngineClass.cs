/*
 * Declares the COM-imported engine class, whose extern members forward into the native media
 * engine created from the class Guid. The managed class holds no fields. Initialize and Terminate
 * bracket a session, and the DebugLogging, Licensing and Endpoint properties hand back further
 * native interfaces.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace MediaEngineLib
{
    /// <summary>
    /// Initialize takes the application profile string; Terminate ends the session started by
    /// Initialize.
    /// </summary>
    [ComImport]
    [Guid("2CF4C355-C922-41FC-AA71-46FA48EA1D53")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MediaEngineClass : IMediaEngine, MediaEngine, IValidationErrors
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.BStr)] string applicationProfile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Terminate();

        /// <summary>
        /// Returns whether the given MediaEngineMode is permitted for this engine.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool IsModeAllowed([In] MediaEngineMode Mode);

        /// <summary>
        /// The custom marshaler exposes the native enumeration as an IEnumerator, so foreach over
        /// an engine instance works.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Each sub-object getter returns a COM interface pointer wrapped for managed use.
        /// </summary>
        public virtual extern DebugLogging DebugLogging { [return: MarshalAs(UnmanagedType.Interface)] get; }
        public virtual extern Licensing Licensing { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Arrives as a BSTR and is converted to a managed string.
        /// </summary>
        public virtual extern string Version { [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern Endpoint Endpoint { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}

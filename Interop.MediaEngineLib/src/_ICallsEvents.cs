/*
 * Defines the COM event interface for call creation and removal. It is dispatch-only: the COM side
 * calls its methods through IDispatch by DispId, and each call passes one Call object as input.
 */
namespace MediaEngineLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid binds the type to an existing COM interface ID, so the Guid must
    /// not change.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("06FA3C39-9DD7-4D70-A0F6-40196E11C632")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ICallsEvents {
        
        /// <summary>
        /// Invoked by DispId 1; the number, not the method name, selects this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnCallCreated([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Call pCall);
        
        /// <summary>
        /// Invoked by DispId 2, with the same argument shape as DispId 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void OnCallRemoved([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Call pCall);
    }
}

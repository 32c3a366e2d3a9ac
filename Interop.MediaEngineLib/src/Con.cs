/*
 * Declares two delegates that COM cannot see. Each takes a single Call argument, input only and
 * marshaled as an interface, matching _ICallsEvents.OnCallCreated and OnCallRemoved in turn.
 */
namespace MediaEngineLib {
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ICallsEvents_OnCallCreatedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Call pCall);
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _ICallsEvents_OnCallRemovedEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] MediaEngineLib.Call pCall);
}

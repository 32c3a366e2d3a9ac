using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MediaEngineLib {

/// <summary>
/// Source interface event handler for <see cref="WindowHandles" />.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
[ComImport]
[Guid("988237DC-F1E3-4265-BBFA-10C94FA3DFEA")]
public interface _IWindowHandlesEvents {

    /// <summary>
    /// Gets raised when a media window gets registered.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnWindowHandleAdded([In, ComAliasName("MediaEngineLib.LONG_PTR")] long WindowHandle);

    /// <summary>
    /// Gets raised when a media window gets revoked.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnWindowHandleRemoved([In, ComAliasName("MediaEngineLib.LONG_PTR")] long WindowHandle);
}
}

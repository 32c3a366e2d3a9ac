/*
 * Declares a dispatch-only COM interface with two calls, DispIds 1 and 2, that pass a Setting
 * interface when a setting is created or removed.
 */
namespace MediaEngineLib
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("9BAB8D8B-7039-4698-B311-648F54DFB312")]
    public interface _ISettingsEvents
    {
        /// <summary>
        /// Both calls share the same single Setting parameter, so only the DispId tells creation
        /// apart from removal.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnSettingCreated([In, MarshalAs(UnmanagedType.Interface)] Setting pSetting);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnSettingRemoved([In, MarshalAs(UnmanagedType.Interface)] Setting pSetting);
    }
}

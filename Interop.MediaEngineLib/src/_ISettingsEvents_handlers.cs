/*
 * Declares a managed-only delegate with OnSettingCreated's single Setting parameter.
 */
namespace MediaEngineLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ISettingsEvents_OnSettingCreatedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Setting pSetting);
}

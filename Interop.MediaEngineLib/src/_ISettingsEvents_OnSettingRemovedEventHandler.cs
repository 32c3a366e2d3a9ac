using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace MediaEngineLib {

/// <summary>
/// Provides the delegate that wraps <see cref="_ISettingsEvents.OnSettingRemoved"/>.
/// </summary>
/// <param name="pSetting">Deleted setting</param>
[SuppressMessage("Microsoft.Interoperability", "CA1405: Eine COM-Class-Factory darf keinen komponentenspezifischen Typ als Ereignisparameter ausgeben.")]
[ComVisible(false)]
public delegate void _ISettingsEvents_OnSettingRemovedEventHandler([In][MarshalAs(UnmanagedType.Interface)] Setting pSetting);
}

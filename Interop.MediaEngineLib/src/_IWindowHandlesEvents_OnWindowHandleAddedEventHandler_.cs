using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace MediaEngineLib {

/// <summary>
/// Provides the delegate that wraps <see cref="_IWindowHandlesEvents.OnWindowHandleAdded"/>.
/// </summary>
/// <param name="WindowHandle">Handle of added window</param>
[SuppressMessage("Microsoft.Interoperability", "CA1405: Eine COM-Class-Factory darf keinen komponentenspezifischen Typ als Ereignisparameter ausgeben.")]
[ComVisible(false)]
public delegate void _IWindowHandlesEvents_OnWindowHandleAddedEventHandler([In, ComAliasName("MediaEngineLib.LONG_PTR")] long @WindowHandle);
}

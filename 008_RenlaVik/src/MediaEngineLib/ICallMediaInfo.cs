using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace MediaEngineLib
{
    /// <summary>
    /// The only member declared is DispId 6. Other engine members are unreachable through this
    /// interface.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("6F4E34AB-426D-4169-B985-18FEA1403094")]
    public interface ICallMediaInfo
    {
        /// <summary>
        /// No marshalling attribute is given, so the default marshalling for this return type
        /// applies.
        /// </summary>
        [DispId(6)]
        VideoDeviceStatus VideoCaptureDeviceStatus
        {
            get;
        }
    }
}

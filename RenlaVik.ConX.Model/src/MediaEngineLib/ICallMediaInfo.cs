using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace MediaEngineLib
{
    /// <summary>
    /// Media details of a call. Only the first member's DispId is known.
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

        // Read by the statistics view and lost from this copy; their DispIds are not known, so
        // they are bound by name.
        int VideoTransmitWidth { get; }
        int VideoTransmitHeight { get; }
        int VideoPlaybackWidth { get; }
        int VideoPlaybackHeight { get; }
        int PresentationVideoTransmitWidth { get; }
        int PresentationVideoTransmitHeight { get; }
        int PresentationVideoPlaybackWidth { get; }
        int PresentationVideoPlaybackHeight { get; }
        METxResolutionConstraint TransmitResolutionConstraint { get; }
        MERxResolutionConstraint ReceiveResolutionConstraint { get; }
    }
}

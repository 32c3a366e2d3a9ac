namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    // Interop types that the first commit uses and defines nowhere, shaped by their use. Where
    // the default interface is known (CallMediaInfo, CallRTPStreamInfo, Devices, DebugLogging)
    // the type carries its GUID; the engine's class ids of these are not known, so they name no
    // class. The other interface ids are not in the first commit: the GUIDs below were made for
    // them, so on Windows these few need the engine's own ids. All are dispatch interfaces, so a
    // member without a known DispId is bound by name.

    /// <summary>Default interface of a frame consumer target; its one member comes from IVideoTarget.</summary>
    [ComImport, Guid("29B53E68-FECE-4D83-B962-A55660A72302"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFrameConsumer
    {
    }

    /// <summary>Default interface of a video window target; its one member comes from IVideoTarget.</summary>
    [ComImport, Guid("E06AE578-6FBC-4197-A602-75C90577B716"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IVideoWindow
    {
    }

    /// <summary>A group of settings, as IEndpoint.GetSettings returns it.</summary>
    [ComImport, Guid("90F5C1AA-9028-4F4B-8877-3E7722493FEF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Settings
    {
    }

    /// <summary>One setting, as the settings events report it.</summary>
    [ComImport, Guid("89525903-D4B9-402B-B30B-F98B85685595"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Setting
    {
    }

    /// <summary>A conference service, as the conference service collection and events hand it out.</summary>
    [ComImport, Guid("2EA5B692-179E-4141-AF6D-BEA4BC896D7B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ConferenceService
    {
    }

    /// <summary>The summary of waiting messages of one type, as the mailbox reports it.</summary>
    [ComImport, Guid("A63CDE3E-D2F3-4CDE-8394-E67CED3E6C9F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface MessagesSummary
    {
    }

    /// <summary>The client certificate that OnSIPRegistrationState passes with a registration state.</summary>
    [ComImport, Guid("DD902D40-5DAC-4B1C-99E9-8FF3EC803A14"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICertificate
    {
    }

    /// <summary>The name under which _IEndpointEvents passes the certificate.</summary>
    [ComImport, Guid("DD902D40-5DAC-4B1C-99E9-8FF3EC803A14")]
    public interface certificate : ICertificate
    {
    }

    /// <summary>Signaling details of a call.</summary>
    [ComImport, Guid("F73D00D6-963F-4498-A4F6-38D359B0A409"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CallSignalingInfo
    {
        string RemoteSIPUserAgent
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>Media details of a call (see ICallMediaInfo).</summary>
    [ComImport, Guid("6F4E34AB-426D-4169-B985-18FEA1403094")]
    public interface CallMediaInfo : ICallMediaInfo
    {
    }

    /// <summary>The RTP details of one stream of a call (see ICallRTPStreamInfo).</summary>
    [ComImport, Guid("83DD8685-D387-43B7-842F-E9B60308B31D")]
    public interface CallRTPStreamInfo : ICallRTPStreamInfo
    {
    }

    /// <summary>A list of devices (see IDevices).</summary>
    [ComImport, Guid("8A47E5DC-B155-48F1-AE34-048FD4E6A669")]
    public interface Devices : IDevices
    {
    }

    /// <summary>The engine's debug log (see IDebugLogging).</summary>
    [ComImport, Guid("13DE6FF5-0005-46C0-8E28-C88C8B12C10C")]
    public interface DebugLogging : IDebugLogging
    {
    }

    /// <summary>The current figures of one direction of an RTP stream.</summary>
    [ComImport, Guid("65E225B1-E67B-4F5E-ABA3-81135D81D566"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CallRTPCurrentInfo
    {
        string Codec { [return: MarshalAs(UnmanagedType.BStr)] get; }
        double PayloadDataRate { get; }
        double PacketLossFraction { get; }
        double RestoredPacketsFraction { get; }
        double JitterBufferDelay { get; }
        double FrameRate { get; }
    }

    /// <summary>The running totals of one direction of an RTP stream.</summary>
    [ComImport, Guid("6A43F31D-28DC-4B97-BB6F-AD517D9B2F5F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CallRTPTotalInfo
    {
        int Packets { get; }
        int LostPackets { get; }
        int DroppedPackets { get; }
        int Frames { get; }
        int SkippedFrames { get; }
    }

    /// <summary>Where and whether the text manager saves the text history.</summary>
    [ComImport, Guid("E47EB00F-4349-4014-8FB9-921F97EB98A2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TextHistorySettings
    {
        bool IsAutosaveEnabled { get; [param: In] set; }
        string DefaultHistoryRoot { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string HistoryRoot { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}

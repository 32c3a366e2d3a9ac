namespace MediaEngineLib
{
    using System.Runtime.InteropServices;

    // The coclass interfaces: the names by which the project uses the engine's objects. Each
    // carries the GUID of its default interface and names its class; only MediaEngine is ever
    // created with new.

    [ComImport, Guid("14AA6F38-4806-4B63-83C0-6F6DF70FF864"), CoClass(typeof(CSTASessionClass))]
    public interface CSTASession : ICSTASession, _ICSTASessionEvents_Event
    {
    }

    [ComImport, Guid("A294FDB2-7F86-4A6D-B203-0689D81A0235"), CoClass(typeof(CSTASessionsClass))]
    public interface CSTASessions : ICSTASessions, _ICSTASessionsEvents_Event
    {
    }

    [ComImport, Guid("8310421E-9CAB-4AB5-9723-F918FCA29F9D"), CoClass(typeof(CallClass))]
    public interface Call : ICall, _ICallEvents_Event
    {
    }

    [ComImport, Guid("F7903073-F75A-4076-A6DB-7D37C41E31EC"), CoClass(typeof(CallInfoClass))]
    public interface CallInfo : ICallInfo
    {
    }

    [ComImport, Guid("12F87B88-19CD-491F-82E7-0628E68C2443"), CoClass(typeof(CallInfosClass))]
    public interface CallInfos : ICallInfos
    {
    }

    [ComImport, Guid("621F63EA-3CC7-4229-9E71-B5E4015587BA"), CoClass(typeof(CallLogClass))]
    public interface CallLog : ICallLog
    {
    }

    [ComImport, Guid("2AC14009-823B-4D40-9359-5C99DED4001F"), CoClass(typeof(CallRTPInfoClass))]
    public interface CallRTPInfo : ICallRTPInfo
    {
    }

    [ComImport, Guid("C1E68B21-0F1C-4781-A32C-800DCB4D23E6"), CoClass(typeof(CallsClass))]
    public interface Calls : ICalls, _ICallsEvents_Event
    {
    }

    [ComImport, Guid("A2C2F636-5216-4992-A9AB-DA5E67550589"), CoClass(typeof(CertificateProviderClass))]
    public interface CertificateProvider : ICertificateProvider
    {
    }

    [ComImport, Guid("FAE6E2F0-C164-4DB7-9E86-CF2098F4F957"), CoClass(typeof(CodecSettingsClass))]
    public interface CodecSettings : ICodecSettings
    {
    }

    [ComImport, Guid("6A5EA39E-991A-43C0-9549-4D775B4AD81E"), CoClass(typeof(ConferenceClass))]
    public interface Conference : IConference, _IConferenceEvents_Event
    {
    }

    [ComImport, Guid("A3440EDA-B098-4166-BF36-516035D2E78D"), CoClass(typeof(ConferenceServicesClass))]
    public interface ConferenceServices : IConferenceServices, _IConferenceServicesEvents_Event
    {
    }

    [ComImport, Guid("B73C945E-FDA0-4803-867C-A376DC13680E"), CoClass(typeof(ConferencesClass))]
    public interface Conferences : IConferences, _IConferencesEvents_Event
    {
    }

    [ComImport, Guid("AA068675-ADE6-4229-BE8C-E645A36E0A57"), CoClass(typeof(CustomVideoLayoutClass))]
    public interface CustomVideoLayout : ICustomVideoLayout
    {
    }

    [ComImport, Guid("1AD3549B-5508-482D-94D4-1F07F6849F80"), CoClass(typeof(D3DTextureClass))]
    public interface D3DTexture : ID3DTexture
    {
    }

    [ComImport, Guid("5B3BD4E8-9DAE-455F-89C9-51CD88833C61"), CoClass(typeof(DeviceClass))]
    public interface Device : IDevice
    {
    }

    [ComImport, Guid("07A6F7E9-3463-4BBC-95D6-15FC09ED45CA"), CoClass(typeof(EndpointClass))]
    public interface Endpoint : IEndpoint, _IEndpointEvents_Event
    {
    }

    [ComImport, Guid("E4A01B9A-100C-4F92-923F-020B08023825"), CoClass(typeof(FECCManagerClass))]
    public interface FECCManager : IFECCManager
    {
    }

    [ComImport, Guid("29B53E68-FECE-4D83-B962-A55660A72302"), CoClass(typeof(FrameConsumerClass))]
    public interface FrameConsumer : IFrameConsumer
    {
    }

    [ComImport, Guid("DFFF611C-1CB5-4A02-9875-0F6748071BE6"), CoClass(typeof(H323RegistrationClass))]
    public interface H323Registration : IH323Registration
    {
    }

    [ComImport, Guid("F9C10CB8-03AC-4A4D-8446-60FE3949A7CC"), CoClass(typeof(HardwareCapsClass))]
    public interface HardwareCaps : IHardwareCaps
    {
    }

    [ComImport, Guid("CB3D3161-1B4B-4A35-AB2F-6EB29E285FFD"), CoClass(typeof(IceFirewallTraversalClass))]
    public interface IceFirewallTraversal : IIceFirewallTraversal
    {
    }

    [ComImport, Guid("DE00D4AD-FCDF-4CA2-964C-EA102312239B"), CoClass(typeof(IncomingPresentationClass))]
    public interface IncomingPresentation : IIncomingPresentation
    {
    }

    [ComImport, Guid("08733BC9-2E6E-4B8B-BD47-678A07675B9A"), CoClass(typeof(LicensingClass))]
    public interface Licensing : ILicensing
    {
    }

    [ComImport, Guid("1509F345-CA7B-4C23-9B67-882EC9A37650"), CoClass(typeof(MWIMailboxClass))]
    public interface MWIMailbox : IMWIMailbox
    {
    }

    [ComImport, Guid("9387A44C-8E9C-4803-AF90-778C04FC3E5E"), CoClass(typeof(MediaControlsClass))]
    public interface MediaControls : IMediaControls
    {
    }

    // Off Windows there is no COM engine to create: the interop project then compiles the
    // managed stand-in of stubs/MediaEngine and new MediaEngine() creates it instead.
#if MEDIA_ENGINE_STAND_IN
    [ComImport, Guid("8DCCE080-E942-4B82-8FF0-6C7DAE8E7EC4"), CoClass(typeof(MediaEngineStandIn.StandInMediaEngine))]
#else
    [ComImport, Guid("8DCCE080-E942-4B82-8FF0-6C7DAE8E7EC4"), CoClass(typeof(MediaEngineClass))]
#endif
    public interface MediaEngine : IMediaEngine
    {
    }

    [ComImport, Guid("BD7A6751-CF6B-4A31-A4FC-38644BB7DA92"), CoClass(typeof(MicrosoftUCExtensionsClass))]
    public interface MicrosoftUCExtensions : IMicrosoftUCExtensions
    {
    }

    [ComImport, Guid("4B70D791-D9E0-43BC-9873-988261FC0C1A"), CoClass(typeof(NetworkInterfacesClass))]
    public interface NetworkInterfaces : INetworkInterfaces
    {
    }

    [ComImport, Guid("2FD69D94-CA3C-4181-9B1F-4AE48B0EB191"), CoClass(typeof(NetworkingClass))]
    public interface Networking : INetworking
    {
    }

    [ComImport, Guid("BD95921B-6A1C-4CDC-9550-3CE6617B6886"), CoClass(typeof(OutgoingPresentationClass))]
    public interface OutgoingPresentation : IOutgoingPresentation
    {
    }

    [ComImport, Guid("80F0A90B-4A57-4CA1-9F5F-3688FF8CBFCF"), CoClass(typeof(ParticipantClass))]
    public interface Participant : IParticipant
    {
    }

    [ComImport, Guid("AD0FE6FF-5629-4751-82EE-6C48D125CF74"), CoClass(typeof(ParticipantsClass))]
    public interface Participants : IParticipants, _IParticipantsEvents_Event
    {
    }

    [ComImport, Guid("E4D3E3F5-369D-49AA-93FE-EDED26FEA139"), CoClass(typeof(RecordingManagerClass))]
    public interface RecordingManager : IRecordingManager
    {
    }

    [ComImport, Guid("AACE3F89-DD02-41EA-897A-8064C58FE7D6"), CoClass(typeof(RecordingNotificationServiceClass))]
    public interface RecordingNotificationService : IRecordingNotificationService, _IRecordingNotificationServiceEvents_Event
    {
    }

    [ComImport, Guid("958BB5CB-47F9-4294-8ABC-50F5B0E3169D"), CoClass(typeof(RecordingSessionClass))]
    public interface RecordingSession : IRecordingSession, _IRecordingSessionEvents_Event
    {
    }

    [ComImport, Guid("648165F0-B85B-428C-8C3D-CA94F6E3D26B"), CoClass(typeof(RecordingSessionsClass))]
    public interface RecordingSessions : IRecordingSessions
    {
    }

    [ComImport, Guid("007EF2F7-0D1C-4AB6-BBC9-D436A09D7F2F"), CoClass(typeof(SIPRegistrationClass))]
    public interface SIPRegistration : ISIPRegistration
    {
    }

    [ComImport, Guid("BACCDC88-FC3F-4145-9351-EA5A7F49BD01"), CoClass(typeof(TextHistoryClass))]
    public interface TextHistory : ITextHistory
    {
    }

    [ComImport, Guid("9CDBBE9F-20CF-4EFD-B685-D6451BC94D54"), CoClass(typeof(TextManagerClass))]
    public interface TextManager : ITextManager, _ITextManagerEvents_Event
    {
    }

    [ComImport, Guid("1A52C5DA-DE86-4BEE-B513-A5315CAEFB8C"), CoClass(typeof(ValidationErrorsClass))]
    public interface ValidationErrors : IValidationErrors
    {
    }

    [ComImport, Guid("295DBB30-0808-420A-A9B5-6BFC7B86D6AD"), CoClass(typeof(VideoLayoutsClass))]
    public interface VideoLayouts : IVideoLayouts
    {
    }

    [ComImport, Guid("E931D6CA-B7A2-485B-B278-CE20B5FD57F1"), CoClass(typeof(VideoTargetFactoryClass))]
    public interface VideoTargetFactory : IVideoTargetFactory
    {
    }

    [ComImport, Guid("693AAFD1-B4CC-41F2-9E13-3EC3633F9FE7"), CoClass(typeof(WindowHandlesClass))]
    public interface WindowHandles : IWindowHandles, _IWindowHandlesEvents_Event
    {
    }

    [ComImport, Guid("E06AE578-6FBC-4197-A602-75C90577B716"), CoClass(typeof(VideoWindowClass))]
    public interface VideoWindow : IVideoWindow
    {
    }
}

namespace MediaEngineLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of the text manager: the engine calls these when a message arrives, when
    /// a received message is edited and when the text history has been saved. The IID is the one
    /// the event provider connects to; the methods follow the sink helper.
    /// </summary>
    [ComImport, Guid("6A7D6403-6618-47EB-9772-A1CC4FD6C4B7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ITextManagerEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnIncomingMsg([In, MarshalAs(UnmanagedType.BStr)] string sender, [In] int messageID, [In, MarshalAs(UnmanagedType.BStr)] string message);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnIncomingMsgEdited([In] int messageID, [In, MarshalAs(UnmanagedType.BStr)] string message);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnHistorySave([In] DVTextHistoryError historyError, [In, MarshalAs(UnmanagedType.Interface)] TextHistory textManager);
    }
}

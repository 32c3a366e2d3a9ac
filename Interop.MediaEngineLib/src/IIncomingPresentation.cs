namespace MediaEngineLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("DE00D4AD-FCDF-4CA2-964C-EA102312239B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible), ComImport]
    public interface IIncomingPresentation {
        /// <summary>
        /// Ends the presentation being received from the far end.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void StopPresentation();
        // Where the received presentation is drawn, as ICall.VideoTarget for the call's video; its
        // DispId is not known, so it is bound by name.
        IVideoTarget VideoTarget { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}

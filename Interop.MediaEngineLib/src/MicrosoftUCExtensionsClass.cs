/*
 * Declares a COM-creatable class for telephony and audio/video checks and for normalizing dial
 * strings, with each method carried out through COM under dispatch IDs 1 to 4.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace MediaEngineLib
{
    [ComImport]
    [Guid("6610A167-6F7C-4DF4-A231-ECED3FE7B0B4")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MicrosoftUCExtensionsClass : IMicrosoftUCExtensions, MicrosoftUCExtensions
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern bool TelephonyEnabled();

        /// <summary>
        /// Both the dial string and the returned normalized string cross the COM boundary as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string NormalizeDialString([In, MarshalAs(UnmanagedType.BStr)] string dialString);

        /// <summary>
        /// The dial string passes into COM as a BSTR, and the answer comes back as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern bool IsEmergencyDialString([In, MarshalAs(UnmanagedType.BStr)] string dialString);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern bool IsAudioVideoEnabled();
    }
}

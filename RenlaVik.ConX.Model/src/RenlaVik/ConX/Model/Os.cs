using System;
using System.Runtime.InteropServices;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// What the operating system is.
    /// </summary>
    public static class Os
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public ushort wServicePackMajor;
            public ushort wServicePackMinor;
            public ushort wSuiteMask;
            public ProductType wProductType;
            public byte wReserved;
        }

        [DllImport("ntdll.dll")]
        private static extern int RtlGetVersion(ref OSVERSIONINFOEX versionInfo);

        /// <summary>
        /// Asks the system itself, since Environment.OSVersion reports Windows 8 to a program
        /// without a manifest naming Windows 10. False on any other system.
        /// </summary>
        public static bool IsWindows10OrGreater()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }

            var info = new OSVERSIONINFOEX { dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX)) };
            return RtlGetVersion(ref info) == 0 && info.dwMajorVersion >= 10;
        }
    }
}

// Stand-in for the maker's Windows API declarations: the WM_COPYDATA message and its structure.
using System;
using System.Runtime.InteropServices;

namespace Zenvitor.WinAPI
{
    public static class Win32
    {
        public const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// COPYDATASTRUCT.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }
    }
}

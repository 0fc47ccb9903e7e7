/*
 * Declares the Windows GetDiskFreeSpaceEx call, which reports the caller's available bytes, total
 * bytes and total free bytes for a folder's volume.
 */
using System.Runtime.InteropServices;

namespace AnotherEAC3toGUI
{
    /// <summary>
    /// Windows API imports.
    /// </summary>
    internal static class Win32
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable,
            out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);
    }
}

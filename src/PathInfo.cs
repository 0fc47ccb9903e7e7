/*
 * Fills a path's free and total disk byte counts through Win32.GetDiskFreeSpaceEx on construction,
 * and throws Win32Exception when that call returns false.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace AnotherEAC3toGUI
{
    public class PathInfo
    {
        public ulong FreeBytesAvailable;
        public ulong TotalNumberOfBytes;
        public ulong TotalNumberOfFreeBytes;

        public PathInfo(string path)
        {
            if (!Win32.GetDiskFreeSpaceEx(path, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes))
                throw (new System.ComponentModel.Win32Exception());
        }
    }
}

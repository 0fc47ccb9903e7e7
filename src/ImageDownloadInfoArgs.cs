/*
 * Event data that passes a download count to handlers.
 */
using System;

namespace AnotherEAC3toGUI
{
    public class ImageDownloadInfoArgs : EventArgs
    {
        public int DownloadCount;

        public ImageDownloadInfoArgs(int downloadCount)
        {
            this.DownloadCount = downloadCount;
        }
    }
}

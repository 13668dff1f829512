using System;
using System.IO;

namespace UtilityTool
{
    /// <summary>
    /// Portable forms of the few system calls the device code uses.
    /// </summary>
    public static class WindowsApi
    {
        /// <summary>
        /// Free bytes of the volume that holds the given folder (the mount with the longest matching root).
        /// </summary>
        public static bool GetDiskFreeSpaceEx(string directoryName, out long freeBytesAvailable, out long totalNumberOfBytes, out long totalNumberOfFreeBytes)
        {
            freeBytesAvailable = totalNumberOfBytes = totalNumberOfFreeBytes = 0;
            string full = Path.GetFullPath(directoryName);
            DriveInfo best = null;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                string root = drive.RootDirectory.FullName;
                if (full.StartsWith(root, StringComparison.OrdinalIgnoreCase) && (best == null || root.Length > best.RootDirectory.FullName.Length))
                    best = drive;
            }
            if (best == null || !best.IsReady)
                return false;
            freeBytesAvailable = best.AvailableFreeSpace;
            totalNumberOfBytes = best.TotalSize;
            totalNumberOfFreeBytes = best.TotalFreeSpace;
            return true;
        }

        /// <summary>
        /// Milliseconds since 1970-01-01 UTC as local time.
        /// </summary>
        public static DateTime ConvertLongToDateTime(long milliseconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milliseconds).ToLocalTime();
        }
    }
}

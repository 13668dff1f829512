/*
 * One video frame as the SDK hands it over: its size and chroma, and a pointer to data that is
 * valid only while the frame callback runs.
 */
using System;
using SmartDevice.DataUtility;

namespace Seltedex.SmartDevice.Declarations
{
    public class FrameData
    {
        public BitmapFormat Format { get; set; }
        public IntPtr Data { get; set; }
        public int DataSize { get; set; }
    }
}

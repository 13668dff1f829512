/*
 * Pixel chroma formats, numbered implicitly from RV15 = 0 up to J422 = 11.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace SmartDevice.DataUtility
{
    public enum ChromaType
    {
        RV15 = 0,
        RV16,
        RV24,
        RV32,
        RGBA,
        YV12,
        I420,
        NV12,
        YUY2,
        UYVY,
        J420,
        J422,
    }

}

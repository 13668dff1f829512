/*
 * Numbers the three video kinds from 1: capture, MJPEG, H264.
 */
namespace DBAccess
{
    public enum VideoType
    {
        CAPTURE = 1,
        MJPEG = 2,
        H264 = 3
    }
}

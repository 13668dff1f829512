namespace SmartDevice.DataUtility
{
    /// <summary>
    /// Size and pixel layout of a video frame.
    /// </summary>
    public class BitmapFormat
    {
        public BitmapFormat(int width, int height, ChromaType chroma)
        {
            Width = width;
            Height = height;
            Chroma = chroma;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public ChromaType Chroma { get; private set; }
    }
}

using Seltedex.SmartDevice;
using System.Drawing;
using System.Data.SQLite;

namespace TestWinform
{
    public class BmpResult : NotifyPropertyChanged
    {
        private Bitmap bmpData = null;
        public Bitmap BmpData
        {
            get { return bmpData; }
            set
            {
                // The holder owns each assigned image and disposes the previous one first;
                // assigning null releases it but raises no notification, and assigning the held
                // image again changes nothing.
                if (bmpData != null && bmpData != value)
                {
                    bmpData.Dispose();
                    bmpData = null;
                }
                if (bmpData != value)
                {
                    bmpData = value;
                    // The event name is the prefix plus "BmpEvent", so "Cam1" gives
                    // "Cam1BmpEvent".
                    NotifyPropertyChang(NotifyName + "BmpEvent", false);
                }
            }
        }
        public string NotifyName = "";

        public BmpResult(string notifyName)
        {
            NotifyName = notifyName;
            bmpData = null;
        }

    }
}

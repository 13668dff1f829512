/*
 * Holds one log record in public fields. The constructor stamps the local current time to the
 * millisecond and fills default values. FromString returns false for any input and leaves the
 * fields unchanged.
 */
using System;
using Seltedex.DeviceSDK;
using System.Windows.Forms;
using UtilityTool;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UtilityTool
{
    public class LoggerEntry
    {
        public string datetime;
        public string level;
        public string file;
        public int line;
        public int errorCode;
        public string msg;
        public LoggerEntry()
        {
            datetime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff");
            level = string.Empty;
            file = "fileName";
            line = 0;
            errorCode = 0;
            msg = string.Empty;
        }
        public bool FromString(string log)
        {
            return false;
        }
    }
}

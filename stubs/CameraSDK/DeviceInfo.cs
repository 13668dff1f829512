/*
 * Camera SDK stand-in (see ISDKDevice.cs): the search record SearchDeviceEx returns for each camera
 * found, in place of the real SDK's search result.
 */
namespace Seltedex.DeviceSDK
{
    public class DeviceInfo
    {
        /// <summary>The address as a number, first octet most significant (as SeltedexDevice.IPNum).</summary>
        public uint IP { get; set; }
        public string IPAddr { get; set; }
        public string MACAddr { get; set; }
        /// <summary>Serial number.</summary>
        public string ProductNo { get; set; }
        /// <summary>Model name.</summary>
        public string DeviceType { get; set; }
        /// <summary>"正常模式" or "生产模式".</summary>
        public string Mode { get; set; }
        public string WorkMode { get; set; }
        public string DeviceName { get; set; }
        public bool AutoConnect { get; set; } = true;
    }
}

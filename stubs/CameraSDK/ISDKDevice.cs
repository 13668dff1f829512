/*
 * Camera SDK stand-in. It replaces the camera SDK (the native camera access library behind
 * ISDKDevice) and the network licence-plate cameras it drives, which this suite cannot have.
 * The cameras are simulated from cameras.xml beside the program (identity, address, users, white
 * list, plates, parameter XML) and kept in memory: setters change a camera, getters read it back,
 * the search lists the cameras at their current addresses. A setting with a key in the parameter XML
 * lives there (so GetXMLParamEx shows it); others are kept by name. OpenEx gives a handle to the
 * camera at an address; registered callbacks fire as a camera would: SoftTriggerCapture sends the
 * IO change, a plate result (images drawn with System.Drawing), traffic statistics and a TFD text;
 * while the MJPEG callback is registered a JPEG frame arrives once a second. No network traffic.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using UtilityTool;

namespace Seltedex.DeviceSDK
{
    public static class ISDKDevice
    {
        private const string LOGFILE = "CameraSDK";
        private const int SmallW = 120, SmallH = 32, BigW = 960, BigH = 540, FrameW = 640, FrameH = 360;

        private class Camera
        {
            public XElement Source;
            public Dictionary<string, string> Info;   // identity and address: the attributes in cameras.xml
            public XmlDocument Param;
            public Dictionary<string, string> Values; // settings without a key in Param
            public List<string[]> Users;              // name, password, level
            public List<string> White;
            public List<XElement> Plates;
            public int NextPlate;
            public uint CarID;
            public long ClockOffset;
            public DateTime Start;
            public SortedDictionary<string, int> LaneCount = new SortedDictionary<string, int>();
        }

        private class Handle
        {
            public Camera Cam;
            public Dictionary<CALLBACKTYPE, Tuple<Delegate, IntPtr>> Calls = new Dictionary<CALLBACKTYPE, Tuple<Delegate, IntPtr>>();
            public Timer Mjpeg;
            public IntPtr Frame;
            public int FrameSize;
            public bool Closed;
        }

        private static readonly Dictionary<CALLBACKTYPE, Type> Kinds = new Dictionary<CALLBACKTYPE, Type>
        {
            { CALLBACKTYPE.TYPE_RECORD_EX, typeof(HVAPI_CALLBACK_RESULT) },
            { CALLBACKTYPE.TYPE_JPEG_VIDEO_EX, typeof(HVAPI_CALLBACK_JPEG_EX) },
            { CALLBACKTYPE.TYPE_H264_VIDEO_EX, typeof(HVAPI_CALLBACK_H264_EX) },
            { CALLBACKTYPE.TYPE_H264_HISTORY_VIDEO_EX, typeof(HVAPI_CALLBACK_H264_EX) },
            { CALLBACKTYPE.TYPE_ILLEGAL_VIDEO, typeof(HVAPI_CALLBACK_RECORD_ILLEGALVideo) },
            { CALLBACKTYPE.TYPE_EVENT, typeof(HVAPI_CALLBACK_STRING) },
            { CALLBACKTYPE.TYPE_TFD_EVENT, typeof(HVAPI_CALLBACK_TFD_STRING) },
            { CALLBACKTYPE.TYPE_IO_STATUS_CHANGE_EX, typeof(HVAPI_CALLBACK_IO_STATUS_CHANGE_EVENT) },
        };
        private static readonly Dictionary<string, Color> PlateColors = new Dictionary<string, Color>
        {
            { "蓝", Color.RoyalBlue }, { "黄", Color.Gold }, { "绿", Color.LimeGreen }, { "白", Color.White }, { "黑", Color.Black },
        };
        private static readonly string[] OsdStreams = { "Overlay//H264//", "Overlay//JPEG//", "Overlay//H264Second//" };
        private static readonly object Sync = new object();
        private static readonly List<Camera> Cams = new List<Camera>();
        private static readonly Dictionary<IntPtr, Handle> Handles = new Dictionary<IntPtr, Handle>();
        private static string Template;
        private static int LastHandle;

        static ISDKDevice()
        {
            try
            {
                XElement root = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cameras.xml"));
                Template = root.Element("ParamDoc").ToString(SaveOptions.DisableFormatting);
                foreach (XElement e in root.Elements("Camera"))
                {
                    Camera c = new Camera { Source = e };
                    Factory(c);
                    Cams.Add(c);
                }
            }
            catch (Exception ex)
            {
                LogToolsEx.Error2File(LOGFILE, "cameras.xml not loaded: {0}", ex);
            }
        }

        #region camera state
        private static void Factory(Camera c)
        {
            c.Info = c.Source.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value);
            c.Users = c.Source.Elements("User").Select(u => new[] { (string)u.Attribute("name"), (string)u.Attribute("password") ?? "", (string)u.Attribute("level") }).ToList();
            c.White = c.Source.Elements("White").Select(w => w.Value.Trim()).ToList();
            c.Plates = c.Source.Elements("Plate").ToList();
            Defaults(c);
        }

        private static void Defaults(Camera c)
        {
            c.Param = new XmlDocument { XmlResolver = null };
            c.Param.LoadXml(Template);
            c.Values = new Dictionary<string, string>();
        }

        private static string I(Camera c, string name)
        {
            string v;
            return c.Info.TryGetValue(name, out v) ? v : "";
        }

        /// <summary>The VALUE node of a parameter path such as "CamApp//AGCZone//AGC1", null when Param has no such key.</summary>
        private static XmlNode Key(Camera c, string path)
        {
            string[] p = path.Split(new[] { "//" }, StringSplitOptions.None);
            if (p.Length < 2 || c.Param.DocumentElement == null) return null;
            string x = "*/" + string.Join("/", p.Take(p.Length - 1).Select(s => "SECTION[@name='" + s + "']")) + "/KEY[@name='" + p.Last() + "']/VALUE";
            return c.Param.DocumentElement.SelectSingleNode(x);
        }

        private static string Get(Camera c, string path)
        {
            XmlNode k = Key(c, path);
            string v;
            return k != null ? k.InnerText.Trim() : c.Values.TryGetValue(path, out v) ? v : "0";
        }

        private static int Int(string s)
        {
            int v;
            int.TryParse(s, out v);
            return v;
        }

        /// <summary>Runs f on the handle's camera under the lock; fail when the handle is not open.</summary>
        private static T On<T>(IntPtr handle, Func<Camera, T> f, T fail)
        {
            lock (Sync)
            {
                Handle h;
                return Handles.TryGetValue(handle, out h) ? f(h.Cam) : fail;
            }
        }

        /// <summary>Sets path/value pairs on the handle's camera (a bool is kept as "1"/"0").</summary>
        private static bool Set(IntPtr handle, params object[] pairs)
        {
            return On(handle, c =>
            {
                for (int i = 0; i < pairs.Length; i += 2)
                {
                    string v = pairs[i + 1] is bool ? ((bool)pairs[i + 1] ? "1" : "0") : Convert.ToString(pairs[i + 1]);
                    XmlNode k = Key(c, (string)pairs[i]);
                    if (k != null) k.InnerText = v; else c.Values[(string)pairs[i]] = v;
                }
                return true;
            }, false);
        }

        private static bool Get(IntPtr handle, string path, ref int v)
        {
            int? r = On<int?>(handle, c => Int(Get(c, path)), null);
            if (r.HasValue) v = r.Value;
            return r.HasValue;
        }

        /// <summary>A struct filled from the camera: map lists field=path pairs (paths after prefix).</summary>
        private static T? Fill<T>(IntPtr handle, string map, string prefix = "") where T : struct
        {
            return On<T?>(handle, c =>
            {
                object o = new T();
                foreach (string[] fp in map.Split(',').Select(s => s.Split('=')))
                {
                    FieldInfo f = typeof(T).GetField(fp[0]);
                    string v = Get(c, prefix + fp[1]);
                    f.SetValue(o, f.FieldType == typeof(string) ? (object)v : Int(v));
                }
                return (T)o;
            }, null);
        }

        private static bool SetOsd(IntPtr handle, int stream, params object[] pairs)
        {
            if (stream < 0 || stream >= OsdStreams.Length) return false;
            for (int i = 0; i < pairs.Length; i += 2) pairs[i] = OsdStreams[stream] + pairs[i];
            return Set(handle, pairs);
        }

        private static DateTime Now(Camera c)
        {
            return DateTime.Now.AddTicks(c.ClockOffset);
        }

        private static ulong Ms(DateTime t)
        {
            return (ulong)(t.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        private static bool IsIp(params string[] a)
        {
            IPAddress ip;
            return a.All(s => s != null && s.Split('.').Length == 4 && IPAddress.TryParse(s, out ip));
        }

        private static bool Move(Camera c, string ip, string mask, string gateway, string dns)
        {
            c.Info["IP"] = ip;
            c.Info["Mask"] = mask;
            c.Info["Gateway"] = gateway;
            if (dns != null) c.Info["DNS"] = dns;
            return true;
        }
        #endregion

        #region search, address, connection
        public static List<DeviceInfo> SearchDeviceEx()
        {
            lock (Sync)
            {
                return Cams.Select(c => new DeviceInfo
                {
                    IP = I(c, "IP").Split('.').Aggregate(0u, (n, s) => n << 8 | uint.Parse(s)),
                    IPAddr = I(c, "IP"),
                    MACAddr = I(c, "Mac"),
                    ProductNo = I(c, "SN"),
                    DeviceType = I(c, "DevType"),
                    Mode = I(c, "Mode") == "0" ? "正常模式" : "生产模式",
                    WorkMode = I(c, "WorkMode"),
                    DeviceName = I(c, "Name"),
                }).ToList();
            }
        }

        public static bool SetIPByMac(string mac, string ip, string mask, string gateway)
        {
            if (!IsIp(ip, mask, gateway)) return false;
            lock (Sync)
            {
                Camera c = Cams.FirstOrDefault(x => string.Equals(I(x, "Mac"), mac, StringComparison.OrdinalIgnoreCase));
                return c != null && Move(c, ip, mask, gateway, null);
            }
        }

        public static bool SetIPInfo(IntPtr handle, string ip, string mask, string gateway, string dns)
        {
            return IsIp(ip, mask, gateway) && On(handle, c => Move(c, ip, mask, gateway, dns), false);
        }

        public static bool GetIPInfo(IntPtr handle, ref string ip, ref string mask, ref string gateway, ref string dns)
        {
            string[] a = On(handle, c => new[] { I(c, "IP"), I(c, "Mask"), I(c, "Gateway"), I(c, "DNS") }, null);
            if (a == null) return false;
            ip = a[0];
            mask = a[1];
            gateway = a[2];
            dns = a[3];
            return true;
        }

        public static IntPtr OpenEx(string ip)
        {
            lock (Sync)
            {
                Camera c = Cams.FirstOrDefault(x => I(x, "IP") == ip);
                if (c == null) return IntPtr.Zero;
                IntPtr handle = new IntPtr(++LastHandle);
                Handles[handle] = new Handle { Cam = c };
                return handle;
            }
        }

        public static bool CloseEx(IntPtr handle)
        {
            Handle h;
            lock (Sync)
            {
                if (!Handles.TryGetValue(handle, out h)) return false;
                Handles.Remove(handle);
                h.Calls.Clear();
            }
            lock (h)
            {
                h.Closed = true;
                if (h.Mjpeg != null) h.Mjpeg.Dispose();
                if (h.Frame != IntPtr.Zero) Marshal.FreeHGlobal(h.Frame);
                h.Frame = IntPtr.Zero;
            }
            return true;
        }

        public static bool CheckLogin(IntPtr handle, string userName, string password)
        {
            return On(handle, c => c.Users.Any(u => u[0] == userName && u[1] == password), false);
        }

        public static bool AddUser(IntPtr handle, string name, string pwd, int level)
        {
            return !string.IsNullOrEmpty(name) && On(handle, c =>
            {
                if (c.Users.Any(u => u[0] == name)) return false;
                c.Users.Add(new[] { name, pwd ?? "", level.ToString() });
                return true;
            }, false);
        }

        public static bool ModifyUser(IntPtr handle, string name, string oldPwd, string newPwd)
        {
            return On(handle, c =>
            {
                string[] u = c.Users.FirstOrDefault(x => x[0] == name && x[1] == oldPwd);
                if (u != null) u[1] = newPwd ?? "";
                return u != null;
            }, false);
        }

        public static bool DelUser(IntPtr handle, string name)
        {
            return On(handle, c => c.Users.RemoveAll(u => u[0] == name) > 0, false);
        }
        #endregion

        #region white list: one entry a line, its first comma-separated field is the plate
        private static string PlateOf(string entry)
        {
            return entry.Split(',')[0].Trim();
        }

        public static bool UpLoadWhiteNameList(IntPtr handle, string list)
        {
            return list != null && On(handle, c =>
            {
                c.White = list.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
                return true;
            }, false);
        }

        public static bool DownLoadWhiteNameList(IntPtr handle, ref string list)
        {
            string s = On(handle, c => string.Join(Environment.NewLine, c.White), null);
            if (s != null) list = s;
            return s != null;
        }

        public static bool AddWhiteName(IntPtr handle, string entry)
        {
            return !string.IsNullOrWhiteSpace(entry) && PlateOf(entry).Length > 0 && On(handle, c =>
            {
                c.White.RemoveAll(w => PlateOf(w) == PlateOf(entry));
                c.White.Add(entry.Trim());
                return true;
            }, false);
        }

        public static bool DeleteWhiteName(IntPtr handle, string plate)
        {
            return On(handle, c => c.White.RemoveAll(w => PlateOf(w) == (plate ?? "").Trim()) > 0, false);
        }

        public static bool GetOneWhiteName(IntPtr handle, string plate, ref string entry)
        {
            string e = On(handle, c => c.White.FirstOrDefault(w => PlateOf(w) == (plate ?? "").Trim()), null);
            if (e != null) entry = e;
            return e != null;
        }
        #endregion

        #region parameters, reset
        public static string GetXMLParamEx(IntPtr handle)
        {
            return On(handle, c =>
            {
                foreach (string[] k in new[] { new[] { "CommIPAddr", "IP" }, new[] { "CommMask", "Mask" }, new[] { "CommGateway", "Gateway" } })
                {
                    XmlNode n = Key(c, "System//TcpipCfg//" + k[0]);
                    if (n != null) n.InnerText = I(c, k[1]);
                }
                return c.Param.OuterXml;
            }, null);
        }

        public static bool SetXMLParamEx(IntPtr handle, string xml)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            try
            {
                doc.LoadXml(xml);
            }
            catch (Exception)
            {
                return false;
            }
            return doc.DocumentElement.FirstChild != null && On(handle, c => { c.Param = doc; return true; }, false);
        }

        public static bool RestoreDefaultParam(IntPtr handle)
        {
            return On(handle, c => { Defaults(c); return true; }, false);
        }

        /// <summary>Everything back as in cameras.xml: address, name, users, white list and parameters.</summary>
        public static bool RestoreFactoryParam(IntPtr handle)
        {
            return On(handle, c => { Factory(c); return true; }, false);
        }

        public static bool ResetDevice(IntPtr handle, int delay)
        {
            return On(handle, c => true, false);
        }
        #endregion

        #region device information
        /// <summary>Every field szName is the camera's attribute Name in cameras.xml.</summary>
        public static CDevBasicInfo? GetDevBasicInfo(IntPtr handle)
        {
            return On<CDevBasicInfo?>(handle, c =>
            {
                object o = new CDevBasicInfo();
                foreach (FieldInfo f in typeof(CDevBasicInfo).GetFields()) f.SetValue(o, I(c, f.Name.Substring(2)));
                return (CDevBasicInfo)o;
            }, null);
        }

        public static CCameraBasicInfo? GetCameraBasicInfo(IntPtr handle)
        {
            return Fill<CCameraBasicInfo>(handle, "fAGCEnable=CamApp//AGCEnable,nAGCLightBaseLine=CamApp//AGCTh,nAGCShutterMin=CamApp//AGCShutterLOri,"
                + "nAGCShutterMax=CamApp//AGCShutterHOri,nAGCGainMin=CamApp//AGCGainLOri,nAGCGainMax=CamApp//AGCGainHOri,fAWBEnable=CamApp//AWBEnable,"
                + "nManualShutter=CamApp//Shutter,nManualGain=CamApp//Gain,nManualGainR=CamApp//GainR,nManualGainG=CamApp//GainG,nManualGainB=CamApp//GainB,"
                + "fImageEnhancementEnable=CamApp//ImageEnhancementEnable,nContrast=CamApp//Contrast,nSaturation=CamApp//Saturation,nEdgeEnhance=CamApp//EdgeEnhance,"
                + "fGammaEnable=CamApp//GammaEnable,nGammaStrength=CamApp//GammaStrength,fGrayImageEnable=CamApp//GrayImageEnable,nColor=CamApp//ColorGradation,"
                + "nWDRLevel=CamApp//WDRLevel,nDeNoiseMode=CamApp//DeNoiseMode,nDeNoiseLevel=CamApp//DeNoiseLevel");
        }

        public static CCameraState? GetCameraState(IntPtr handle)
        {
            return Fill<CCameraState>(handle, "fAGCEnable=AGCEnable,nShutter=Shutter,nGain=Gain,fAWBEnable=AWBEnable,nGainR=GainR,nGainG=GainG,nGainB=GainB", "CamApp//");
        }

        public static CVideoState? GetVideoState(IntPtr handle)
        {
            return Fill<CVideoState>(handle, "nCVBSDisplayMode=CamApp//CVBSMode,nH264BitRateControl=CamApp//H264BitRateControl,nH264BitRate=CamApp//TargetBitRate,"
                + "nJpegCompressRate=CamApp//JpegCompressRate,fAutoJpegCompressEnable=CamApp//JpegAutoCompressEnable,nJpegFileSize=CamApp//JpegExpectSize,"
                + "nJpegCompressMaxRate=CamApp//JpegCompressRateHigh,nJpegCompressMinRate=CamApp//JpegCompressRateLow");
        }

        /// <summary>channel: 0 H264, 1 JPEG, 2 second H264.</summary>
        public static COSDInfo? GetOSDInfo(IntPtr handle, int channel)
        {
            if (channel < 0 || channel >= OsdStreams.Length) return null;
            return Fill<COSDInfo>(handle, "fEnable=Enable,fPlateEnable=Plate,fTimeStampEnable=DateTime,nPosX=X,nPosY=Y,nFontSize=Size,"
                + "nFontColorR=R,nFontColorG=G,nFontColorB=B,szText=String", OsdStreams[channel]);
        }
        #endregion

        #region camera image
        public static int[] GetAGCZone(IntPtr handle)
        {
            return On(handle, c => Enumerable.Range(1, 16).Select(i => Int(Get(c, "CamApp//AGCZone//AGC" + i))).ToArray(), null);
        }

        public static bool SetAGCZone(IntPtr handle, int[] zone)
        {
            return zone != null && Set(handle, zone.SelectMany((z, i) => new object[] { "CamApp//AGCZone//AGC" + (i + 1), z }).ToArray());
        }

        public static bool GetAEScene(IntPtr handle, ref int scene) { return Get(handle, "CamApp//AGCScene", ref scene); }
        public static bool GetAWBWorkMode(IntPtr handle, ref int mode) { return Get(handle, "CamApp//AWBWorkMode", ref mode); }
        public static bool GetAutoControlCammeraEnable(IntPtr handle, ref int enable) { return Get(handle, "CamApp//AutoControlAll", ref enable); }
        public static bool SetAGCEnable(IntPtr handle, bool enable) { return Set(handle, "CamApp//AGCEnable", enable); }
        public static bool SetAWBEnable(IntPtr handle, bool enable) { return Set(handle, "CamApp//AWBEnable", enable); }
        public static bool SetImageEnhancementEnable(IntPtr handle, bool enable) { return Set(handle, "CamApp//ImageEnhancementEnable", enable); }
        public static bool SetGammaEnable(IntPtr handle, bool enable) { return Set(handle, "CamApp//GammaEnable", enable); }
        public static bool SetGrayImageEnable(IntPtr handle, bool enable) { return Set(handle, "CamApp//GrayImageEnable", enable); }
        public static bool SetAgcLightBaseLine(IntPtr handle, int value) { return Set(handle, "CamApp//AGCTh", value); }
        public static bool SetAEScene(IntPtr handle, int value) { return Set(handle, "CamApp//AGCScene", value); }
        public static bool SetManualShutter(IntPtr handle, int value) { return Set(handle, "CamApp//Shutter", value); }
        public static bool SetManualGain(IntPtr handle, int value) { return Set(handle, "CamApp//Gain", value); }
        public static bool SetContrast(IntPtr handle, int value) { return Set(handle, "CamApp//Contrast", value); }
        public static bool SetSaturation(IntPtr handle, int value) { return Set(handle, "CamApp//Saturation", value); }
        public static bool SetEdgeEnhance(IntPtr handle, int value) { return Set(handle, "CamApp//EdgeEnhance", value); }
        public static bool SetGammaStrength(IntPtr handle, int value) { return Set(handle, "CamApp//GammaStrength", value); }
        public static bool SetColorGradation(IntPtr handle, int value) { return Set(handle, "CamApp//ColorGradation", value); }
        public static bool SetWDRLevel(IntPtr handle, int value) { return Set(handle, "CamApp//WDRLevel", value); }
        public static bool SetDeNoiseMode(IntPtr handle, int value) { return Set(handle, "CamApp//DeNoiseMode", value); }
        public static bool SetDeNoiseLevel(IntPtr handle, int value) { return Set(handle, "CamApp//DeNoiseLevel", value); }
        public static bool SetAWBWorkMode(IntPtr handle, int value) { return Set(handle, "CamApp//AWBWorkMode", value); }
        public static bool SetAutoControlCammeraEnable(IntPtr handle, int value) { return Set(handle, "CamApp//AutoControlAll", value); }
        public static bool SetCaptureAutoParamEnable(IntPtr handle, int value) { return Set(handle, "CamApp//CaptureAutoParam", value); }
        public static bool SetManualCaptureShutter(IntPtr handle, int enable, int shutter) { return Set(handle, "CamApp//CaptureShutterEnable", enable, "CamApp//CaptureShutter", shutter); }
        public static bool SetManualCaptureGain(IntPtr handle, int enable, int gain) { return Set(handle, "CamApp//CaptureGainEnable", enable, "CamApp//CaptureGain", gain); }
        public static bool SetManualCaptureSharpen(IntPtr handle, int enable, int sharpen) { return Set(handle, "CamApp//CaptureSharpenEnable", enable, "CamApp//CaptureSharpen", sharpen); }
        public static bool StartCameraTest(IntPtr handle) { return Set(handle, "CameraTest", DateTime.Now); }

        /// <summary>Shutter min, shutter max, gain min, gain max.</summary>
        public static bool SetAGCParam(IntPtr handle, int shutterMin, int shutterMax, int gainMin, int gainMax)
        {
            return Set(handle, "CamApp//AGCShutterLOri", shutterMin, "CamApp//AGCShutterHOri", shutterMax, "CamApp//AGCGainLOri", gainMin, "CamApp//AGCGainHOri", gainMax);
        }

        public static bool SetManualRGB(IntPtr handle, int r, int g, int b)
        {
            return Set(handle, "CamApp//GainR", r, "CamApp//GainG", g, "CamApp//GainB", b);
        }
        #endregion

        #region OSD (stream 0 H264, 1 MJPEG, 2 second H264)
        public static bool SetOSDEnable(IntPtr handle, int stream, bool enable) { return SetOsd(handle, stream, "Enable", enable); }
        public static bool SetOSDTimeEnable(IntPtr handle, int stream, bool enable) { return SetOsd(handle, stream, "DateTime", enable); }
        public static bool SetOSDPlateEnable(IntPtr handle, int stream, bool enable) { return SetOsd(handle, stream, "Plate", enable); }
        public static bool SetOSDText(IntPtr handle, int stream, string text) { return SetOsd(handle, stream, "String", text); }
        public static bool SetOSDPos(IntPtr handle, int stream, int x, int y) { return SetOsd(handle, stream, "X", x, "Y", y); }

        public static bool SetOSDFont(IntPtr handle, int stream, int size, Color color)
        {
            return SetOsd(handle, stream, "Size", size, "R", color.R, "G", color.G, "B", color.B);
        }
        #endregion

        #region IO
        public static bool GetTGIO(IntPtr handle, ref int edge) { return Get(handle, "CamApp//CaptureEdge", ref edge); }

        public static bool GetF1IO(IntPtr handle, ref int normalStatus, ref int outputType)
        {
            return Get(handle, "HvDsp//Trigger//TriggerOutNormalStatus", ref normalStatus) && Get(handle, "CamApp//CaptureSynOutputType", ref outputType);
        }

        public static bool SetF1IO(IntPtr handle, int normalStatus, int outputType)
        {
            return Set(handle, "HvDsp//Trigger//TriggerOutNormalStatus", normalStatus, "CamApp//CaptureSynOutputType", outputType);
        }

        public static bool GetEXPIO(IntPtr handle, ref int polarity, ref int outputType)
        {
            return Get(handle, "CamApp//LEDPolarity", ref polarity) && Get(handle, "CamApp//LEDOutputType", ref outputType);
        }

        public static bool SetEXPIO(IntPtr handle, int polarity, int outputType)
        {
            return Set(handle, "CamApp//LEDPolarity", polarity, "CamApp//LEDOutputType", outputType);
        }

        public static bool GetALMIO(IntPtr handle, ref int polarity, ref int outputType)
        {
            return Get(handle, "CamApp//ALMPolarity", ref polarity) && Get(handle, "CamApp//ALMOutputType", ref outputType);
        }

        public static bool SyncPower(IntPtr handle, int mode, int delay) { return Set(handle, "CamApp//SyncPowerMode", mode, "CamApp//SyncPowerDelay", delay); }
        public static bool SetExpPluseWidth(IntPtr handle, int width) { return Set(handle, "CamApp//LEDPluseWidth", width); }
        public static bool StartCOMCheck(IntPtr handle, int port, bool enable) { return Set(handle, "COMCheck" + port, enable); }
        #endregion

        #region video
        /// <summary>Lines of the resolution kept as the CamApp//Resolution index: 0 1080, 1 720, 3 540.</summary>
        public static bool GetH264Resolution(IntPtr handle, ref int lines)
        {
            int index = -1;
            if (!Get(handle, "CamApp//Resolution", ref index)) return false;
            lines = new[] { 1080, 720, 0, 540 }.ElementAtOrDefault(index);
            return true;
        }

        public static bool GetH264SecondBitRate(IntPtr handle, ref int rate) { return Get(handle, "CamApp//TargetBitRateSecond", ref rate); }
        public static bool SetH264Resolution(IntPtr handle, int index) { return Set(handle, "CamApp//Resolution", index); }
        public static bool SetH264BitRateControl(IntPtr handle, int value) { return Set(handle, "CamApp//H264BitRateControl", value); }
        public static bool SetH264BitRate(IntPtr handle, int value) { return Set(handle, "CamApp//TargetBitRate", value); }
        public static bool SetH264SecondBitRate(IntPtr handle, int value) { return Set(handle, "CamApp//TargetBitRateSecond", value); }
        public static bool SetJpegCompressRate(IntPtr handle, int value) { return Set(handle, "CamApp//JpegCompressRate", value); }
        public static bool SetCVBDisPlayMode(IntPtr handle, int value) { return Set(handle, "CamApp//CVBSMode", value); }
        public static bool SetMJPEGOverlay(IntPtr handle, int value) { return Set(handle, "MJPEGOverlay", value); }
        public static bool SetAutoJpegCompressEnable(IntPtr handle, bool enable) { return Set(handle, "CamApp//JpegAutoCompressEnable", enable); }

        public static bool SetAutoJpegCompressParam(IntPtr handle, int maxRate, int minRate, int expectSize)
        {
            return Set(handle, "CamApp//JpegCompressRateHigh", maxRate, "CamApp//JpegCompressRateLow", minRate, "CamApp//JpegExpectSize", expectSize);
        }

        public static bool SetMJPEGRect(IntPtr handle, CHvPoint leftTop, CHvPoint rightBottom)
        {
            return Set(handle, "MJPEGRect", string.Format("{0},{1},{2},{3}", leftTop.nX, leftTop.nY, rightBottom.nX, rightBottom.nY));
        }
        #endregion

        #region time and system
        public static bool SetTime(IntPtr handle, int year, int month, int day, int hour, int min, int sec, int ms)
        {
            DateTime t;
            try
            {
                t = new DateTime(year, month, day, hour, min, sec, ms);
            }
            catch (ArgumentException)
            {
                return false;
            }
            return On(handle, c => { c.ClockOffset = t.Ticks - DateTime.Now.Ticks; return true; }, false);
        }

        public static bool SetNTPEnable(IntPtr handle, bool enable) { return Set(handle, "System//NTPEnable", enable); }
        public static bool SetNTPServer(IntPtr handle, string server) { return Set(handle, "System//NTPServer", server); }
        public static bool SetTimeZone(IntPtr handle, int zone) { return Set(handle, "System//TimeZone", zone); }
        public static bool SetTraceRank(IntPtr handle, int rank) { return Set(handle, "System//TraceRank", rank); }

        public static bool SetCustomizedDevName(IntPtr handle, string name)
        {
            return name != null && On(handle, c => { c.Info["Name"] = name; return true; }, false);
        }
        #endregion

        #region callbacks
        public static bool SetCallBackEx(IntPtr handle, Delegate callback, IntPtr pUserData, CALLBACKTYPE type)
        {
            Type kind;
            if (!Kinds.TryGetValue(type, out kind) || (callback != null && !kind.IsInstanceOfType(callback))) return false;
            Handle h;
            lock (Sync)
            {
                if (!Handles.TryGetValue(handle, out h)) return false;
                if (callback == null) h.Calls.Remove(type);
                else h.Calls[type] = Tuple.Create(callback, pUserData);
            }
            if (type == CALLBACKTYPE.TYPE_JPEG_VIDEO_EX)
            {
                lock (h)
                {
                    if (h.Mjpeg != null) h.Mjpeg.Dispose();
                    h.Mjpeg = callback == null || h.Closed ? null : new Timer(Frame, h, 1000, 1000);
                }
            }
            return true;
        }

        private static void Fire<T>(Handle h, CALLBACKTYPE type, Action<T, IntPtr> call) where T : class
        {
            Tuple<Delegate, IntPtr> r;
            lock (Sync)
            {
                if (!h.Calls.TryGetValue(type, out r)) return;
            }
            call(r.Item1 as T, r.Item2);
        }

        /// <summary>One MJPEG frame (timer thread); the buffer stays valid until the next frame or CloseEx.</summary>
        private static void Frame(object state)
        {
            Handle h = (Handle)state;
            try
            {
                lock (h)
                {
                    Camera c;
                    DateTime t;
                    string ext;
                    lock (Sync)
                    {
                        if (h.Closed) return;
                        c = h.Cam;
                        t = Now(c);
                        ext = string.Format("FrameTime:{0},Shutter:{1},Gain:{2},R:{3},G:{4},B:{5}", Ms(t), Get(c, "CamApp//Shutter"), Get(c, "CamApp//Gain"),
                            Get(c, "CamApp//GainR"), Get(c, "CamApp//GainG"), Get(c, "CamApp//GainB"));
                    }
                    Rectangle none;
                    byte[] jpg;
                    using (Bitmap b = Scene(FrameW, FrameH, new[] { I(c, "IP"), t.ToString("yyyy-MM-dd HH:mm:ss") }, null, null, 0, out none)) jpg = Jpeg(b);
                    if (h.FrameSize < jpg.Length)
                    {
                        if (h.Frame != IntPtr.Zero) Marshal.FreeHGlobal(h.Frame);
                        h.FrameSize = jpg.Length * 2;
                        h.Frame = Marshal.AllocHGlobal(h.FrameSize);
                    }
                    Marshal.Copy(jpg, 0, h.Frame, jpg.Length);
                    Fire<HVAPI_CALLBACK_JPEG_EX>(h, CALLBACKTYPE.TYPE_JPEG_VIDEO_EX,
                        (f, u) => f(u, 0, IMAGETYPE.TYPE_JPEG_NORMAL, FrameW, FrameH, Ms(t), h.Frame, (uint)jpg.Length, ext));
                }
            }
            catch (Exception ex)
            {
                LogToolsEx.Error2File(LOGFILE, "MJPEG frame: {0}", ex);
            }
        }

        /// <summary>
        /// As a trigger input would: the IO change of input 0, then the next plate of the camera as a
        /// result, the traffic statistics since its first vehicle and a TFD text.
        /// </summary>
        public static bool SoftTriggerCapture(IntPtr handle)
        {
            Handle h;
            Camera c;
            XElement plate;
            uint id;
            DateTime t;
            string stat;
            lock (Sync)
            {
                if (!Handles.TryGetValue(handle, out h) || h.Cam.Plates.Count == 0) return false;
                c = h.Cam;
                t = Now(c);
                id = ++c.CarID;
                plate = c.Plates[c.NextPlate++ % c.Plates.Count];
                string lane = (string)plate.Attribute("车道") ?? "1";
                int n;
                if (c.LaneCount.Count == 0) c.Start = t;
                c.LaneCount[lane] = (c.LaneCount.TryGetValue(lane, out n) ? n : 0) + 1;
                stat = string.Format("统计时间{0:yyyy-MM-dd HH:mm:ss}--{1:yyyy-MM-dd HH:mm:ss}", c.Start, t)
                    + string.Concat(c.LaneCount.Select(k => string.Format("\n车道{0}车流量:{1}", k.Key, k.Value)));
            }
            string text = plate.Value.Trim();
            ulong ms = Ms(t);
            Fire<HVAPI_CALLBACK_IO_STATUS_CHANGE_EVENT>(h, CALLBACKTYPE.TYPE_IO_STATUS_CHANGE_EX, (f, u) => f(u, 0, 1, 1));
            Fire<HVAPI_CALLBACK_RESULT>(h, CALLBACKTYPE.TYPE_RECORD_EX, (f, u) =>
            {
                XElement info = new XElement("PlateInfo", Item("车辆ID", id), Item("车牌号码", text), Item("识别时间", t.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                    plate.Attributes().Select(a => Item(a.Name.LocalName, a.Value)), Item("视频帧名", string.Format("{0:yyyyMMddHHmmssfff}_{1}.jpg", t, id)));
                string[] lines = { I(c, "IP"), t.ToString("yyyy-MM-dd HH:mm:ss.fff"), text };
                string color = (string)plate.Attribute("车牌颜色");
                byte[] best, last, small, bin;
                Rectangle pr;
                using (Bitmap b = Scene(BigW, BigH, lines, text, color, BigH / 4, out pr))
                {
                    best = Jpeg(b);
                    small = Small(b, pr, out bin);
                }
                using (Bitmap b = Scene(BigW, BigH, lines, text, color, BigH / 2, out pr)) last = Jpeg(b);
                List<IntPtr> mem = new List<IntPtr>();
                try
                {
                    f(u, 0, 0, id, text, info.ToString(SaveOptions.DisableFormatting), ms, Img(small, SmallW, SmallH, 0, ms, mem), Img(bin, SmallW, SmallH, 0, ms, mem),
                        Img(best, BigW, BigH, 1, ms, mem), Img(last, BigW, BigH, 1, ms, mem), new CImageInfo(), new CImageInfo(), new CImageInfo());
                }
                finally
                {
                    mem.ForEach(Marshal.FreeHGlobal);
                }
            });
            Fire<HVAPI_CALLBACK_STRING>(h, CALLBACKTYPE.TYPE_EVENT, (f, u) => f(u, stat, (uint)stat.Length));
            string tfd = new XElement("TFD", new XAttribute("时间", t.ToString("yyyy-MM-dd HH:mm:ss")), new XAttribute("车牌号码", text), plate.Attributes()).ToString(SaveOptions.DisableFormatting);
            Fire<HVAPI_CALLBACK_TFD_STRING>(h, CALLBACKTYPE.TYPE_TFD_EVENT, (f, u) => f(u, tfd, (uint)tfd.Length, 0));
            return true;
        }
        #endregion

        #region result data
        private static XElement Item(string name, object value)
        {
            return new XElement("Item", new XAttribute("chnname", name), new XAttribute("value", value));
        }

        /// <summary>The detail lines "name:value" of a result's append-info XML; none when it is not such XML.</summary>
        public static string[] ParsePlateXmlStringEx(string appendInfo)
        {
            try
            {
                return XElement.Parse(appendInfo).Elements("Item").Select(e => (string)e.Attribute("chnname") + ":" + (string)e.Attribute("value")).ToArray();
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        /// <summary>A small plate image (rows of width 24-bit BGR pixels, top row first) as BMP file bytes.</summary>
        public static bool SmallImageToBitmapEx(IntPtr image, uint width, uint height, out byte[] bmp, ref int len)
        {
            bmp = null;
            if (image == IntPtr.Zero || width == 0 || height == 0) return false;
            byte[] row = new byte[width * 3];
            using (Bitmap b = new Bitmap((int)width, (int)height, PixelFormat.Format24bppRgb))
            {
                BitmapData d = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(image + y * row.Length, row, 0, row.Length);
                    Marshal.Copy(row, 0, d.Scan0 + y * d.Stride, row.Length);
                }
                b.UnlockBits(d);
                using (MemoryStream ms = new MemoryStream())
                {
                    b.Save(ms, ImageFormat.Bmp);
                    bmp = ms.ToArray();
                }
            }
            len = bmp.Length;
            return true;
        }

        /// <summary>A road scene; with a plate, a car carrying it at carY (pr: the plate's rectangle).</summary>
        private static Bitmap Scene(int w, int h, string[] lines, string plate, string color, int carY, out Rectangle pr)
        {
            Bitmap b = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            pr = Rectangle.Empty;
            using (Graphics g = Graphics.FromImage(b))
            using (Font font = new Font(FontFamily.GenericSansSerif, h / 24f, GraphicsUnit.Pixel))
            {
                g.Clear(Color.DarkOliveGreen);
                g.FillRectangle(Brushes.DimGray, w / 4, 0, w / 2, h);
                if (plate != null)
                {
                    Rectangle car = new Rectangle(w * 3 / 8, carY, w / 4, h / 3);
                    g.FillRectangle(Brushes.SteelBlue, car);
                    pr = new Rectangle(car.X + car.Width / 5, car.Bottom - car.Height / 4, car.Width * 3 / 5, car.Height / 6);
                    Color back;
                    if (!PlateColors.TryGetValue(color ?? "", out back)) back = Color.RoyalBlue;
                    using (SolidBrush brush = new SolidBrush(back)) g.FillRectangle(brush, pr);
                    g.DrawString(plate, font, color == "黄" || color == "白" ? Brushes.Black : Brushes.White, pr);
                }
                for (int i = 0; i < lines.Length; i++) g.DrawString(lines[i], font, Brushes.White, 8, 8 + i * font.Height);
            }
            return b;
        }

        private static byte[] Jpeg(Bitmap b)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                b.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        /// <summary>The plate cut from the scene as the small image (24-bit BGR rows) and its binary image (one bit a pixel, set where bright).</summary>
        private static byte[] Small(Bitmap scene, Rectangle pr, out byte[] bin)
        {
            byte[] rgb = new byte[SmallW * SmallH * 3];
            using (Bitmap s = new Bitmap(SmallW, SmallH, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(s)) g.DrawImage(scene, new Rectangle(0, 0, SmallW, SmallH), pr, GraphicsUnit.Pixel);
                BitmapData d = s.LockBits(new Rectangle(0, 0, SmallW, SmallH), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                for (int y = 0; y < SmallH; y++) Marshal.Copy(d.Scan0 + y * d.Stride, rgb, y * SmallW * 3, SmallW * 3);
                s.UnlockBits(d);
            }
            bin = new byte[SmallW * SmallH / 8];
            for (int i = 0; i < SmallW * SmallH; i++)
                if (rgb[i * 3] + rgb[i * 3 + 1] + rgb[i * 3 + 2] > 384) bin[i / 8] |= (byte)(0x80 >> (i % 8));
            return rgb;
        }

        private static CImageInfo Img(byte[] data, int w, int h, uint type, ulong ms, List<IntPtr> mem)
        {
            CImageInfo i = new CImageInfo { wSize = (uint)Marshal.SizeOf(typeof(CImageInfo)), wImgType = type, wWidth = (uint)w, wHeight = (uint)h, dw64TimeMS = ms };
            i.pbData = Marshal.AllocHGlobal(data.Length);
            mem.Add(i.pbData);
            Marshal.Copy(data, 0, i.pbData, data.Length);
            i.dwDataLen = (uint)data.Length;
            i.fHasData = 1;
            return i;
        }
        #endregion
    }
}

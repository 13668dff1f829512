using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using System.Threading;
using System.Collections.Concurrent;

using Seltedex.DeviceSDK;
using Seltedex.ProtocolTool;
using DBAccess;
using UtilityTool;
using System.Data.SQLite;
using Newtonsoft.Json;

namespace Seltedex.SmartDevice
{
    /// <summary>
    /// Subclasses supply the device protocol by implementing the abstract members and overriding
    /// the worker hooks; Dispose() forwards to the abstract Dispose(Boolean), so all cleanup
    /// happens in the subclass override.
    /// </summary>
    public abstract class SeltedexDevice : NotifyPropertyChanged, IDisposable
    {
        #region 事件定义
        /// <summary>
        /// Handler signature for command completion; DeviceWorker passes the device as sender and
        /// the command's IsSuccess as isSuccess, after it has stored the same value in the command.
        /// </summary>
        public delegate void NotifyCMDExcute(object sender, DeviceCommand cmd, bool isSuccess);
        /// <summary>
        /// Raised only through FireCMDExcuteEvent, which queues each invocation to the thread pool,
        /// so handlers run on a pool thread concurrently with the worker and with each other, and
        /// two completions may arrive in either order.
        /// </summary>
        public event NotifyCMDExcute NotifyCMDExcuted;
        #endregion

        /// <summary>
        /// Null until an ID is assigned; the setter raises change notification on every assignment,
        /// even when the value is unchanged.
        /// </summary>
        protected Int32? IDValue = null;
        /// <summary>
        /// 设备ID
        /// </summary>
        public Int32? ID
        {
            get { return IDValue; }
            set
            {
                IDValue = value;
                this.NotifyPropertyChang("ID");
            }
        }

        /// <summary>
        /// 设备名称
        /// </summary>
        protected String DeviceNameValue = "";
        /// <summary>
        /// The name and version properties notify on every assignment, while the Support*,
        /// AutoConnect and Comment setters compare first and stay silent when the value is
        /// unchanged.
        /// </summary>
        public String DeviceName
        {
            get { return DeviceNameValue; }
            set
            {
                DeviceNameValue = value;
                this.NotifyPropertyChang("DeviceName");
            }
        }

        /// <summary>
        /// 设备是否支持H264
        /// </summary>
        protected Boolean SupportH264Value = false;
        public Boolean SupportH264
        {
            get { return SupportH264Value; }
            set
            {
                if (value != SupportH264Value)
                {
                    SupportH264Value = value;
                    this.NotifyPropertyChang("SupportH264");
                }
            }
        }

        /// <summary>
        /// 设备是否是识别仪
        /// </summary>
        protected Boolean SupportPlateValue = false;
        public Boolean SupportPlate
        {
            get { return SupportPlateValue; }
            set
            {
                if (value != SupportPlateValue)
                {
                    SupportPlateValue = value;
                    this.NotifyPropertyChang("SupportPlate");
                }
            }
        }

        /// <summary>
        /// 设备是否支持事件触发
        /// </summary>
        protected Boolean SupportEventValue = false;
        public Boolean SupportEvent
        {
            get { return SupportEventValue; }
            set
            {
                if (value != SupportEventValue)
                {
                    SupportEventValue = value;
                    this.NotifyPropertyChang("SupportEvent");
                }
            }
        }

        /// <summary>
        /// H264流FPS
        /// </summary>
        protected Int32 H264StreamFPSValue = 15;
        /// <summary>
        /// Default frame rates are 15 for H264 and 10 for MJPEG; the setters store any integer,
        /// including zero or negative values, without range checks.
        /// </summary>
        public Int32 H264StreamFPS
        {
            get { return H264StreamFPSValue; }
            set
            {
                H264StreamFPSValue = value;
                this.NotifyPropertyChang("H264StreamFPS");
            }
        }

        /// <summary>
        /// MJPEG流FPS
        /// </summary>
        protected Int32 MJPEGStreamFPSValue = 10;
        public Int32 MJPEGStreamFPS
        {
            get { return MJPEGStreamFPSValue; }
            set
            {
                MJPEGStreamFPSValue = value;
                this.NotifyPropertyChang("MJPEGStreamFPS");
            }
        }

        /// <summary>
        /// MJpeg图像的宽
        /// </summary>
        protected Int32 MJPEGImageWidthValue = 800;
        /// <summary>
        /// Default picture size is 800 by 600 for both streams; width and height are separate
        /// properties, so a new resolution raises two notifications and observers may briefly see
        /// one new and one old dimension.
        /// </summary>
        public Int32 MJPEGImageWidth
        {
            get { return MJPEGImageWidthValue; }
            set
            {
                MJPEGImageWidthValue = value;
                this.NotifyPropertyChang("MJPEGImageWidth");
            }
        }
        /// <summary>
        /// MJPEG图像的高
        /// </summary>
        protected Int32 MJPEGImageHeightValue = 600;
        public Int32 MJPEGImageHeight
        {
            get { return MJPEGImageHeightValue; }
            set
            {
                MJPEGImageHeightValue = value;
                this.NotifyPropertyChang("MJPEGImageHeight");
            }
        }
        /// <summary>
        /// H264图像的宽
        /// </summary>
        protected Int32 H264ImageWidthValue = 800;
        public Int32 H264ImageWidth
        {
            get { return H264ImageWidthValue; }
            set
            {
                H264ImageWidthValue = value;
                this.NotifyPropertyChang("H264ImageWidth");
            }
        }
        /// <summary>
        /// H264图像的高
        /// </summary>
        protected Int32 H264ImageHeightValue = 600;
        public Int32 H264ImageHeight
        {
            get { return H264ImageHeightValue; }
            set
            {
                H264ImageHeightValue = value;
                this.NotifyPropertyChang("H264ImageHeight");
            }
        }

        /// <summary>
        /// 视频存储路径
        /// </summary>
        protected String SavePathValue = String.Empty;
        /// <summary>
        /// Root folder for everything the device stores. Assigning a new value creates the folder
        /// when it does not exist and derives five subfolders from it: "D:\Data" gives H264SavePath
        /// "D:\Data\H264", MJPEGSavePath "D:\Data\MJPEG", ResultSavePath "D:\Data\Record",
        /// CaptureImagePath "D:\Data\CaptureImage" and ComposeImagePath "D:\Data\Compose". Only the
        /// Record folder is created by its own setter; the other four are stored as paths.
        /// </summary>
        public String SavePath
        {
            get { return SavePathValue; }
            set
            {
                if (value != SavePathValue)
                {
                    try
                    {
                        if (!Directory.Exists(value)) Directory.CreateDirectory(value);
                        SavePathValue = value;
                        this.H264SavePath = Path.Combine(value, "H264");
                        this.MJPEGSavePath = Path.Combine(value, "MJPEG");
                        this.ResultSavePath = Path.Combine(value, "Record");
                        this.CaptureImagePath = Path.Combine(value, "CaptureImage");
                        this.ComposeImagePath = Path.Combine(value, "Compose");
                    }
                    catch
                    {
                        // If creating the root folder throws, the root, the Record path and the
                        // capture path are reset to empty, while the H264, MJPEG and Compose paths
                        // keep whatever was last assigned to them; the SavePath notification is
                        // raised in both outcomes.
                        SavePathValue = String.Empty;
                        ResultSavePathValue = String.Empty;
                        CaptureImagePath = String.Empty;
                    }
                    NotifyPropertyChang("SavePath");
                }
            }
        }

        /// <summary>
        /// The H264, MJPEG, capture and compose path setters only store the value: Directory.Exists
        /// is called but its result is not used and no folder is created. H264SavePath and
        /// MJPEGSavePath also raise no change notification.
        /// </summary>
        protected String H264SavePathValue = String.Empty;
        public String H264SavePath
        {
            get { return H264SavePathValue; }
            set
            {
                if (value != H264SavePathValue)
                {
                    try
                    {
                        Directory.Exists(value);
                        H264SavePathValue = value;
                    }
                    catch
                    {
                        H264SavePathValue = String.Empty;
                    }
                }
            }
        }

        protected String MJPEGSavePathValue = String.Empty;
        public String MJPEGSavePath
        {
            get { return MJPEGSavePathValue; }
            set
            {
                if (value != MJPEGSavePathValue)
                {
                    try
                    {
                        Directory.Exists(value);
                        MJPEGSavePathValue = value;
                    }
                    catch
                    {
                        MJPEGSavePathValue = String.Empty;
                    }
                }
            }
        }

        protected String ResultSavePathValue = String.Empty;
        /// <summary>
        /// This is the one sub-path setter that creates its folder; QueryPlateResult opens the
        /// result database from the value stored here.
        /// </summary>
        public String ResultSavePath
        {
            get { return ResultSavePathValue; }
            set
            {
                if (value != ResultSavePathValue)
                {
                    try
                    {
                        if (!Directory.Exists(value)) Directory.CreateDirectory(value);
                        ResultSavePathValue = value;
                    }
                    catch
                    {
                        ResultSavePathValue = String.Empty;
                    }
                    NotifyPropertyChang("ResultSavePath");
                }
            }
        }

        protected String CaptureImagePathValue = String.Empty;
        public String CaptureImagePath
        {
            get { return CaptureImagePathValue; }
            set
            {
                if (value != CaptureImagePathValue)
                {
                    try
                    {
                        Directory.Exists(value);
                        CaptureImagePathValue = value;
                    }
                    catch
                    {
                        CaptureImagePathValue = String.Empty;
                    }
                    NotifyPropertyChang("CaptureImagePath");
                }
            }
        }

        protected String ComposeImagePathValue = String.Empty;
        public String ComposeImagePath
        {
            get { return ComposeImagePathValue; }
            set
            {
                if (value != ComposeImagePathValue)
                {
                    try
                    {
                        Directory.Exists(value);
                        ComposeImagePathValue = value;
                    }
                    catch
                    {
                        ComposeImagePathValue = String.Empty;
                    }
                    NotifyPropertyChang("ComposeImagePath");
                }
            }
        }

        /// <summary>
        /// Default 1. The value is copied into PlateDataFile.Interval when that object exists;
        /// while PlateDataFile is null it is only kept here, and a PlateDataFile assigned later
        /// does not receive it from this setter.
        /// </summary>
        protected Int32 ResultLengthValue = 1;
        public Int32 ResultLength
        {
            get { return ResultLengthValue; }
            set
            {
                if (value != ResultLengthValue)
                {
                    ResultLengthValue = value;
                    if (PlateDataFile != null) PlateDataFile.Interval = value;
                    NotifyPropertyChang("ResultLength");
                }
            }
        }

        /// <summary>
        /// File name templates made of ${...} tokens; the big image default adds ${ImageNo} to the
        /// timestamp-and-plate pattern of the others. Each setter notifies and forwards the
        /// template unchanged to the matching PlateDataFile property when PlateDataFile exists.
        /// </summary>
        protected String BigImgFileValue = "${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}_${ImageNo}";
        public String BigImgFile
        {
            get { return BigImgFileValue; }
            set
            {
                BigImgFileValue = value;
                if (PlateDataFile != null) PlateDataFile.BigImgFile = value;
                NotifyPropertyChang("BigImgFile");
            }
        }

        protected String SmallImgFileValue = "${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
        public String SmallImgFile
        {
            get { return SmallImgFileValue; }
            set
            {
                SmallImgFileValue = value;
                if (PlateDataFile != null) PlateDataFile.SmallImgFile = value;
                NotifyPropertyChang("SmallImgFile");
            }
        }

        protected String BinImgFileValue = "${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
        public String BinImgFile
        {
            get { return BinImgFileValue; }
            set
            {
                BinImgFileValue = value;
                if (PlateDataFile != null) PlateDataFile.BinImgFile = value;
                NotifyPropertyChang("BinImgFile");
            }
        }

        protected String AttachFileValue = "${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
        public String AttachFile
        {
            get { return AttachFileValue; }
            set
            {
                AttachFileValue = value;
                if (PlateDataFile != null) PlateDataFile.AttachFile = value;
                NotifyPropertyChang("AttachFile");
            }
        }

        protected String PlateFileValue = "${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
        public String PlateFile
        {
            get { return PlateFileValue; }
            set
            {
                PlateFileValue = value;
                if (PlateDataFile != null) PlateDataFile.PlateFileName = value;
                NotifyPropertyChang("PlateFile");
            }
        }

        /// <summary>
        /// Default is the literal "PlateNO" rather than a ${...} template; like the templates above
        /// it is forwarded to PlateDataFile.RecodeFile.
        /// </summary>
        protected String RecodeFileValue = "PlateNO";
        public String RecodeFile
        {
            get { return RecodeFileValue; }
            set
            {
                RecodeFileValue = value;
                if (PlateDataFile != null) PlateDataFile.RecodeFile = value;
                NotifyPropertyChang("RecodeFile");
            }
        }
        /// <summary>
        /// 是否自动重新连接设备
        /// </summary>
        protected Boolean AutoConnectValue = true;
        public Boolean AutoConnect
        {
            get { return AutoConnectValue; }
            set
            {
                if (value != AutoConnectValue)
                {
                    AutoConnectValue = value;
                    this.NotifyPropertyChang("AutoConnect");
                }
            }
        }

        /// <summary>
        /// 注释
        /// </summary>
        protected String CommentValue = String.Empty;
        public String Comment
        {
            get { return CommentValue; }
            set
            {
                if (value != CommentValue)
                {
                    CommentValue = value;
                    this.NotifyPropertyChang("Comment");
                }
            }
        }

        /// <summary>
        /// 设备IP
        /// </summary>
        private String IPValue = String.Empty;
        public String IP
        {
            get { return IPValue; }
            set
            {
                if (value != IPValue)
                {
                    IPValue = value;
                    String[] arrayIP = IP.Split(new char[] { '.' });
                    // With fewer than four parts, or a part longer than three characters, the
                    // setter returns after IPValue has changed but leaves IPNum as it was and
                    // raises no IP notification. Extra parts are ignored: "1.2.3.4.5" uses only
                    // 1.2.3.4.
                    if (arrayIP.Length < 4) return;
                    byte[] ipBytes = new byte[4];
                    for (int i = 0; i < 4; i++)
                    {
                        // Convert.ToByte throws FormatException for non-digit text and
                        // OverflowException for values above 255 such as "300"; the exception
                        // reaches the caller with IPValue already updated and IPNum unchanged.
                        if (arrayIP[3 - i].Length <= 3) ipBytes[i] = System.Convert.ToByte(arrayIP[3 - i], 10);
                        else return;
                    }
                    IPNum = BitConverter.ToUInt32(ipBytes, 0);
                    NotifyPropertyChang("IP");
                }
            }
        }

        private uint IPNumValue = 0;
        /// <summary>
        /// Normally set by the IP setter; a direct assignment is not converted back into IP, so the
        /// two can disagree afterwards.
        /// </summary>
        public uint IPNum
        {
            get { return IPNumValue; }
            set
            {
                if (IPNumValue != value)
                {
                    IPNumValue = value;
                    NotifyPropertyChang("IPNum");
                }
            }
        }

        private Int32 ChannelNumValue = 0;
        public Int32 ChannelNum
        {
            get { return ChannelNumValue; }
            set
            {
                if (ChannelNumValue != value)
                {
                    ChannelNumValue = value;
                    NotifyPropertyChang("ChannelNum");
                }
            }
        }

        /// <summary>
        /// 设备MAC地址
        /// </summary>
        protected String MACValue = String.Empty;
        public String MAC
        {
            get { return MACValue; }
            set
            {
                MACValue = value;
                this.NotifyPropertyChang("MAC");
            }
        }

        /// <summary>
        /// The getter returns the same list instance each time, so callers add to or clear the
        /// device's own log list directly, with no locking around it.
        /// </summary>
        protected List<SysLog> deviceLogs = new List<SysLog>();
        public List<SysLog> DeviceLogs { get { return deviceLogs; } }

        /// <summary>
        /// 设备序列号
        /// </summary>
        protected String DeviceSNValue = "";
        public String DeviceSN
        {
            get { return DeviceSNValue; }
            set
            {
                DeviceSNValue = value;
                this.NotifyPropertyChang("DeviceSN");
            }
        }

        /// <summary>
        /// 设备型号
        /// </summary>
        protected String ProductNameValue = "";
        public String ProductName
        {
            get { return ProductNameValue; }
            set
            {
                ProductNameValue = value;
                this.NotifyPropertyChang("ProductName");
            }
        }

        /// <summary>
        ///设备版本
        /// </summary>
        protected String ModelVersionValue = "";
        public String ModelVersion
        {
            get { return ModelVersionValue; }
            set
            {
                ModelVersionValue = value;
                this.NotifyPropertyChang("ModelVersion");
            }
        }

        /// <summary>
        /// 硬件版本
        /// </summary>
        protected String DevVersionValue = "";
        public String DevVersion
        {
            get { return DevVersionValue; }
            set
            {
                DevVersionValue = value;
                this.NotifyPropertyChang("DevVersion");
            }
        }

        /// <summary>
        /// 工作模式 触发识别、定时识别、实时识别
        /// </summary>
        protected String WorkModeValue = String.Empty;
        public String WorkMode
        {
            get { return WorkModeValue; }
            set
            {
                WorkModeValue = value;
                this.NotifyPropertyChang("WorkMode");
            }
        }

        /// <summary>
        /// 运行模式
        /// </summary>
        private String RunModeValue = String.Empty;
        public String RunMode
        {
            get { return RunModeValue; }
            set
            {
                RunModeValue = value;
                this.NotifyPropertyChang("RunMode");
            }
        }

        /// <summary>
        /// FPGA版本
        /// </summary>
        protected String FPGAVersionValue = String.Empty;
        public String FPGAVersion
        {
            get { return FPGAVersionValue; }
            set
            {
                FPGAVersionValue = value;
                this.NotifyPropertyChang("FPGAVersion");
            }
        }

        /// <summary>
        /// 内核版本
        /// </summary>
        protected String KernelVersionValue = String.Empty;
        public String KernelVersion
        {
            get { return KernelVersionValue; }
            set
            {
                KernelVersionValue = value;
                this.NotifyPropertyChang("KernelVersion");
            }
        }

        /// <summary>
        /// UBoot 版本
        /// </summary>
        protected String UbootVersionValue = String.Empty;
        public String UbootVersion
        {
            get { return UbootVersionValue; }
            set
            {
                UbootVersionValue = value;
                this.NotifyPropertyChang("UbootVersion");
            }
        }

        /// <summary>
        /// 安全模块 版本
        /// </summary>
        protected String BackupVersionValue = String.Empty;
        public String BackupVersion
        {
            get { return BackupVersionValue; }
            set
            {
                BackupVersionValue = value;
                this.NotifyPropertyChang("BackupVersion");
            }
        }

        /// <summary>
        /// 固件版本
        /// </summary>
        protected String FirwareVersionValue = String.Empty;
        public String FirwareVersion
        {
            get { return FirwareVersionValue; }
            set
            {
                FirwareVersionValue = value;
                this.NotifyPropertyChang("FirwareVersion");
            }
        }

        /// <summary>
        /// SDK 版本
        /// </summary>
        protected String DotNetVersionValue = String.Empty;
        public String DotNetVersion
        {
            get { return DotNetVersionValue; }
            set
            {
                DotNetVersionValue = value;
                this.NotifyPropertyChang("DotNetVersion");
            }
        }

        /// <summary>
        /// Parameter tree exposed by reference: Sections holds every ParameterSection and Keys
        /// every ParameterKey. UpLoadIniFile resolves INI headers against entries of Sections whose
        /// ParentSectionID is 0 and then walks each entry's own Sections list, so nested sections
        /// must also be attached to their parents.
        /// </summary>
        protected List<ParameterSection> ParameterGroups = new List<ParameterSection>();
        public List<ParameterSection> Sections { get { return ParameterGroups; } }
        protected List<ParameterKey> Parameters = new List<ParameterKey>();
        public List<ParameterKey> Keys { get { return Parameters; } }

        private String CaptureImageFileValue = String.Empty;
        public String CaptureImageFile
        {
            get { return CaptureImageFileValue; }
            set
            {
                // Null or empty values are ignored, so the last non-empty capture file name stays
                // visible; an identical value raises no notification.
                if (value != CaptureImageFileValue && !string.IsNullOrEmpty(value))
                {
                    CaptureImageFileValue = value;
                    NotifyPropertyChang("CaptureImageFile");
                }
            }
        }

        private Boolean selected = false;
        public Boolean IsSelected
        {
            get { return selected; }
            set
            {
                selected = value;
                this.NotifyPropertyChang("IsSelected");
            }
        }

        /// <summary>
        /// RecvHistoryData together with HistoryDataFrom, HistoryDataEnd, HistoryDataIndex and
        /// HistoryDataPeccancy hold a history request; the four nullable values have the same types
        /// as the parameters of StartRecvRecordResult.
        /// </summary>
        private Boolean recvHistoryData = false;
        public Boolean RecvHistoryData
        {
            get { return recvHistoryData; }
            set
            {
                recvHistoryData = value;
                this.NotifyPropertyChang("RecvHistoryData");
            }
        }

        public DateTime? HistoryDataFrom { get; set; }
        public DateTime? HistoryDataEnd { get; set; }
        public Int32? HistoryDataIndex { get; set; }
        public Boolean? HistoryDataPeccancy { get; set; }

        /// <summary>
        /// The video request follows the same pattern, with HistoryVideoFrom and HistoryVideoEnd
        /// matching the parameter types of StartSaveH264Video.
        /// </summary>
        private Boolean recvHistoryVideo = false;
        public Boolean RecvHistoryVideo
        {
            get { return recvHistoryVideo; }
            set
            {
                recvHistoryVideo = value;
                this.NotifyPropertyChang("RecvHistoryVideo");
            }
        }

        public DateTime? HistoryVideoFrom { get; set; }
        public DateTime? HistoryVideoEnd { get; set; }

        /// <summary>
        /// Buffering values for the two RTSP streams, 500 for H264 and 100 for MJPEG by default;
        /// this class stores and reports them but does not apply them itself.
        /// </summary>
        protected Int32 H264RtspBufferTimeValue = 500;
        public Int32 H264RtspBufferTime
        {
            get { return H264RtspBufferTimeValue; }
            set
            {
                if (H264RtspBufferTimeValue != value)
                {
                    H264RtspBufferTimeValue = value;
                    this.NotifyPropertyChang("H264RtspBufferTime");
                }
            }
        }

        protected Int32 MJPEGRtspBufferTimeValue = 100;
        public Int32 MJPEGRtspBufferTime
        {
            get { return MJPEGRtspBufferTimeValue; }
            set
            {
                if (MJPEGRtspBufferTimeValue != value)
                {
                    MJPEGRtspBufferTimeValue = value;
                    // The notification name is the constant CMD_MJPEGRTSPBUFFERTIME, whose value
                    // equals the property name, so bindings on "MJPEGRtspBufferTime" update;
                    // changing that constant's value would stop them.
                    this.NotifyPropertyChang(SeltedexDevice.CMD_MJPEGRTSPBUFFERTIME);
                }
            }
        }

        protected Boolean DecodeH264HardwareValue = true;
        public Boolean DecodeH264Hardware
        {
            get { return DecodeH264HardwareValue; }
            set
            {
                if (DecodeH264HardwareValue != value)
                {
                    DecodeH264HardwareValue = value;
                    NotifyPropertyChang("DecodeH264Hardware");
                }
            }
        }

        protected Boolean m_isConfig = true;
        public Boolean IsConfig
        {
            get { return m_isConfig; }
            set
            {
                if (value != m_isConfig)
                {
                    m_isConfig = value;
                    this.NotifyPropertyChang("IsConfig");
                }
            }
        }

        private Boolean isManualStoped = false;
        public Boolean IsManualStoped
        {
            get { return isManualStoped; }
            set
            {
                isManualStoped = value;
                this.NotifyPropertyChang("IsManualStoped");
            }
        }

        private Boolean DrawPlatRectInImageValue = false;
        public Boolean DrawPlatRectInImage
        {
            get { return DrawPlatRectInImageValue; }
            set
            {
                DrawPlatRectInImageValue = value;
                NotifyPropertyChang("DrawPlatRectInImage");
            }
        }

        protected Boolean? m_ShowH264UseVLC = true;
        public Boolean? ShowH264UseVLC
        {
            get { return m_ShowH264UseVLC; }
            set
            {
                m_ShowH264UseVLC = value;
                NotifyPropertyChang("ShowH264UseVLC");
            }
        }

        public Member CurrentMember { get; set; }

        /// <summary>
        /// SaveingH264 and SaveingMJPEG have no setters and raise no notification, so subclasses
        /// change the backing fields directly and observers see a new value only when they read it
        /// again.
        /// </summary>
        protected Boolean SaveH264Value = false;
        public Boolean SaveingH264 { get { return SaveH264Value; } }
        protected Boolean SaveMJPEGValue = false;
        public Boolean SaveingMJPEG { get { return SaveMJPEGValue; } }
        protected Boolean m_RecordResulting = false;
        public Boolean RecordResulting
        {
            get { return m_RecordResulting; }
            set
            {
                m_RecordResulting = value;
                NotifyPropertyChang("RecordResulting");
            }
        }
        /// <summary>
        /// The IsShow* flags are public read-write and notify on every assignment, even when the
        /// value is unchanged.
        /// </summary>
        protected Boolean m_H264Videoing = false;
        public Boolean IsShowH264Video
        {
            get { return m_H264Videoing; }
            set
            {
                m_H264Videoing = value;
                NotifyPropertyChang("IsShowH264Video");
            }
        }
        protected Boolean m_MJPEGVideoing = false;
        public Boolean IsShowMJPEGVideo
        {
            get { return m_MJPEGVideoing; }
            set
            {
                m_MJPEGVideoing = value;
                NotifyPropertyChang("IsShowMJPEGVideo");
            }
        }

        protected String LinkReportValue = String.Empty;
        public String LinkReport
        {
            get { return LinkReportValue; }
            set
            {
                if (value != LinkReportValue)
                {
                    LinkReportValue = value;
                    this.NotifyPropertyChang("LinkReport");
                }
            }
        }

        /// <summary>
        /// DeviceTime, CPUTemperature, CPUUsage, ResetCount, ResetReport and HDDCheckreport can be
        /// set only from subclasses and notify only when the value changes.
        /// </summary>
        protected DateTime DeviceTimeValue = DateTime.MinValue;
        public DateTime DeviceTime
        {
            get { return DeviceTimeValue; }
            protected set
            {
                if (value != DeviceTimeValue)
                {
                    DeviceTimeValue = value;
                    NotifyPropertyChang("DeviceTime");
                }
            }
        }

        protected Double CpuTemperatureValue = 0;
        public Double CPUTemperature
        {
            get { return CpuTemperatureValue; }
            protected set
            {
                if (value != CpuTemperatureValue)
                {
                    CpuTemperatureValue = value;
                    NotifyPropertyChang("CPUTemperature");
                }
            }
        }

        protected Double CpuUsageValue = 0;
        public Double CPUUsage
        {
            get { return CpuUsageValue; }
            protected set
            {
                if (value != CpuUsageValue)
                {
                    CpuUsageValue = value;
                    NotifyPropertyChang("CPUUsage");
                }
            }
        }

        protected double memUsageValue = 0;
        /// <summary>
        /// Unlike the CPU readings beside it, MEMUsage has a public setter.
        /// </summary>
        public double MEMUsage
        {
            get { return memUsageValue; }
            set
            {
                if (value != memUsageValue)
                {
                    memUsageValue = value;
                    NotifyPropertyChang("MEMUsage");
                }
            }
        }

        protected Int32 ResetCountValue = 0;
        public Int32 ResetCount
        {
            get { return ResetCountValue; }
            protected set
            {
                if (value != ResetCountValue)
                {
                    ResetCountValue = value;
                    NotifyPropertyChang("ResetCount");
                }
            }
        }

        protected String ResetReportValue = String.Empty;
        public String ResetReport
        {
            get { return ResetReportValue; }
            protected set
            {
                if (value != ResetReportValue)
                {
                    ResetReportValue = value;
                    NotifyPropertyChang("ResetReport");
                }
            }
        }


        protected String HDDCheckreportValue = String.Empty;
        public String HDDCheckreport
        {
            get { return HDDCheckreportValue; }
            protected set
            {
                if (value != HDDCheckreportValue)
                {
                    HDDCheckreportValue = value;
                    NotifyPropertyChang("HDDCheckreport");
                }
            }
        }

        protected String CameraStatusValue = String.Empty;
        public String CameraStatus
        {
            get { return CameraStatusValue; }
            set
            {
                if (value != CameraStatusValue)
                {
                    CameraStatusValue = value;
                    NotifyPropertyChang("CameraStatus");
                }
            }
        }

        /// <summary>
        /// Shutter, gain and R, G, B readings are public, default to 0 and notify on every
        /// assignment.
        /// </summary>
        protected Int32 CurrentShutterValue = 0;
        public Int32 CurrentShutter
        {
            get { return CurrentShutterValue; }
            set
            {
                CurrentShutterValue = value;
                NotifyPropertyChang("CurrentShutter");
            }
        }

        protected Int32 CurrentGrainValue = 0;
        public Int32 CurrentGrain
        {
            get { return CurrentGrainValue; }
            set
            {
                CurrentGrainValue = value;
                NotifyPropertyChang("CurrentGrain");
            }
        }

        protected Int32 CurrentRValue = 0;
        public Int32 CurrentR
        {
            get { return CurrentRValue; }
            set
            {
                CurrentRValue = value;
                NotifyPropertyChang("CurrentR");
            }
        }

        protected Int32 CurrentGValue = 0;
        public Int32 CurrentG
        {
            get { return CurrentGValue; }
            set
            {
                CurrentGValue = value;
                NotifyPropertyChang("CurrentG");
            }
        }

        protected Int32 CurrentBValue = 0;
        public Int32 CurrentB
        {
            get { return CurrentBValue; }
            set
            {
                CurrentBValue = value;
                NotifyPropertyChang("CurrentB");
            }
        }

        /// <summary>
        /// Overall state starts as DeviceStatus.断开, the same value the constructor writes again;
        /// ToString shows it in brackets.
        /// </summary>
        protected DeviceStatus StatusValue = DeviceStatus.断开;
        public DeviceStatus Status
        {
            get { return StatusValue; }
            protected set
            {
                if (value != StatusValue)
                {
                    StatusValue = value;
                    NotifyPropertyChang("Status");
                }
            }
        }

        /// <summary>
        /// Each array holds ten per-channel states and starts with every element at the enum's
        /// default value. The setter compares references, so writing into an element of the
        /// existing array raises no notification; only assigning a different array does.
        /// </summary>
        protected DeviceStatus[] ResultStatusValue = new DeviceStatus[10];
        public DeviceStatus[] ResultStatus
        {
            get { return ResultStatusValue; }
            protected set
            {
                if (value != ResultStatusValue)
                {
                    ResultStatusValue = value;
                    NotifyPropertyChang("ResultStatus");
                }
            }
        }

        protected DeviceStatus[] MJPEGStatusValue = new DeviceStatus[10];
        public DeviceStatus[] MJPEGStatus
        {
            get { return MJPEGStatusValue; }
            protected set
            {
                if (value != MJPEGStatusValue)
                {
                    MJPEGStatusValue = value;
                    NotifyPropertyChang("MJPEGStatus");
                }
            }
        }

        protected DeviceStatus[] H264StatusValue = new DeviceStatus[10];
        public DeviceStatus[] H264Status
        {
            get { return H264StatusValue; }
            protected set
            {
                if (value != H264StatusValue)
                {
                    H264StatusValue = value;
                    NotifyPropertyChang("H264Status");
                }
            }
        }

        /// <summary>
        /// ReconnectTime, Connected and the four CONNECTSTATUS link states are set only by
        /// subclasses; the command link starts as STATUS_DISCONN and the record, image and video
        /// links as STATUS_UNKNOWN.
        /// </summary>
        protected Int32 ReconnectTimeValue = 0;
        public Int32 ReconnectTime
        {
            get { return ReconnectTimeValue; }
            protected set
            {
                if (value != ReconnectTimeValue)
                {
                    ReconnectTimeValue = value;
                    NotifyPropertyChang("ReconnectTime");
                }
            }
        }

        protected Boolean connected = false;
        public Boolean Connected
        {
            get { return connected; }
            protected set
            {
                if (value != connected)
                {
                    connected = value;
                    NotifyPropertyChang("Connected");
                }
            }
        }

        private CONNECTSTATUS m_CommandLinkStatus = CONNECTSTATUS.STATUS_DISCONN;
        public CONNECTSTATUS CommandLinkStatus
        {
            get { return m_CommandLinkStatus; }
            protected set
            {
                if (value != m_CommandLinkStatus)
                {
                    m_CommandLinkStatus = value;
                    NotifyPropertyChang("CommandLinkStatus");
                }
            }
        }

        protected CONNECTSTATUS RecordStatusValue = CONNECTSTATUS.STATUS_UNKNOWN;
        public CONNECTSTATUS RecordStatus
        {
            get { return RecordStatusValue; }
            protected set
            {
                if (value != RecordStatusValue)
                {
                    RecordStatusValue = value;
                    NotifyPropertyChang("RecordStatus");
                }
            }
        }

        protected CONNECTSTATUS ImageStatusValue = CONNECTSTATUS.STATUS_UNKNOWN;
        public CONNECTSTATUS ImageStatus
        {
            get { return ImageStatusValue; }
            protected set
            {
                if (value != ImageStatusValue)
                {
                    ImageStatusValue = value;
                    NotifyPropertyChang("ImageStatus");
                }
            }
        }

        protected CONNECTSTATUS VideoStatusValue = CONNECTSTATUS.STATUS_UNKNOWN;
        public CONNECTSTATUS VideoStatus
        {
            get { return VideoStatusValue; }
            protected set
            {
                if (value != VideoStatusValue)
                {
                    VideoStatusValue = value;
                    NotifyPropertyChang("VideoStatus");
                }
            }
        }

        /// <summary>
        /// Seconds between TimerUpdateDeviceInfo calls in DeviceWorker; DeviceWorker also uses it
        /// to backdate its first update so that one happens on the first idle pass.
        /// </summary>
        protected int UpdateFrecuqte = 30;

        protected const int MaxCommandSize = 30;
        /// <summary>
        /// Created in the constructor and drained by DeviceWorker one command per loop pass;
        /// DeviceWorker treats a null from ReadCommand as an empty queue.
        /// </summary>
        protected CommandQueque m_CommandQueue;
        /// <summary>
        /// Each ThreadStatus field is the only signal between a Start/Stop pair and its loop:
        /// Running keeps the loop alive, Stop asks it to leave, and Exit is written by the loop
        /// itself after it has left.
        /// </summary>
        protected ThreadStatus m_isWork = ThreadStatus.Stop;     //指示命令工作线程的状态
        protected Thread m_CommandWorker = null;      //命令工作线程

        protected ThreadStatus m_isProcess = ThreadStatus.Stop;    //指示服务工作线程的状态
        protected Thread m_DataProcessWorker = null;    //服务工作线程
        protected ThreadStatus m_isSaveResult = ThreadStatus.Stop;
        protected Thread m_ResultProcessWorker = null;

        /// <summary>
        /// Target for the file name templates and ResultLength; while it is null those setters only
        /// store their values.
        /// </summary>
        protected PlateResultFile.PlateFile PlateDataFile;

        protected Boolean m_VCLIsSupport = false;

        protected IntPtr m_RtspRecvH264Handle = IntPtr.Zero;
        protected IntPtr Func_RtspRecvH264 = IntPtr.Zero;
        protected IntPtr m_RtspRecvMJPEGHandle = IntPtr.Zero;
        protected IntPtr Func_RtspRecvMJPEG = IntPtr.Zero;
        protected List<Delegate> m_callbacks;             //函数引用记录
        protected DateTime m_BeginRecvH264VideoTime = DateTime.MinValue;
        protected Bitmap BitmapJpegFrameValue = null;
        protected Declarations.FrameData MJPEGFrameDataValue = null;
        protected Int32 MJPEGFPSValue = 0;
        protected Int32 H264FPSValue = 0;
        protected Object lockH264FrameData = new Object();
        protected Object lockMJPEGFrameData = new Object();
        protected Object lockH264ImageData = new Object();
        protected Object lockMJPEGImageData = new Object();
        /// <summary>
        /// Loaded from BlankVideo.jpg in the application folder by the constructor; null when that
        /// file cannot be loaded, so any user must check for null.
        /// </summary>
        protected Bitmap EmptyVideoImage;

        private Boolean isOCGateEnable = false;
        protected ResultData newPlateResult = null;
        protected string TFDMessageInfoValue = null;
        /// <summary>
        /// Created without a capacity limit, so adding results never blocks, however many are
        /// waiting.
        /// </summary>
        protected BlockingCollection<ResultData> ResultDataQueque = new BlockingCollection<ResultData>();

        public Bitmap MJPEGFrame
        {
            get { return BitmapJpegFrameValue; }
            protected set { BitmapJpegFrameValue = value; NotifyPropertyChang("MJPEGFrame",false); }
        }
        public Declarations.FrameData MJPEGFrameData
        {
            get { return MJPEGFrameDataValue; }
            protected set { MJPEGFrameDataValue = value; NotifyPropertyChang("MJPEGFrameData", false); }
        }
        /// <summary>
        /// Measured frame rates; the protected setters notify only on change, unlike the configured
        /// MJPEGStreamFPS and H264StreamFPS.
        /// </summary>
        public Int32 MJPEGFPS
        {
            get { return MJPEGFPSValue; }
            protected set
            {
                if (value != MJPEGFPSValue)
                {
                    MJPEGFPSValue = value;
                    NotifyPropertyChang("MJPEGFPS");
                }
            }
        }
        public Int32 H264FPS
        {
            get { return H264FPSValue; }
            protected set
            {
                if (value != H264FPSValue)
                {
                    H264FPSValue = value;
                    NotifyPropertyChang("H264FPS");
                }
            }
        }

        protected Boolean VideoCaptureH264 = false;
        protected Boolean VideoCaptureMJPEG = false;

        private String NotifyResultValue = String.Empty;
        public String NotifyResult
        {
            get { return NotifyResultValue; }
            set
            {
                NotifyResultValue = value;
                NotifyPropertyChang("NotifyResult", false);
            }
        }

        public Boolean IsOCGateEnable
        {
            get
            {
                return isOCGateEnable;
            }
            set
            {
                if (value != isOCGateEnable)
                {
                    isOCGateEnable = value;
                    NotifyPropertyChang("IsOCGateEnable");
                }
            }
        }

        /// <summary>
        /// Notifies even when the same object is assigned again, so every assignment of a result is
        /// reported.
        /// </summary>
        public ResultData NewPlateResult
        {
            get { return newPlateResult; }
            set
            {
                if (newPlateResult != null) newPlateResult = null;
                newPlateResult = value;
                NotifyPropertyChang("NewPlateResult", false);
            }
        }

        protected String PlateResultNotifyValue = String.Empty;
        public String PlateResultNotify
        {
            get { return PlateResultNotifyValue; }
            set
            {
                if (PlateResultNotifyValue != value)
                {
                    PlateResultNotifyValue = value;
                    NotifyPropertyChang("PlateResultNotify");
                }
            }
        }

        protected String EventMessageInfoValue = String.Empty;
        public String EventMessageNotify
        {
            get { return EventMessageInfoValue; }
            set
            {
                if (EventMessageInfoValue != value)
                {
                    EventMessageInfoValue = value;
                    NotifyPropertyChang("EventMessageNotify", false);
                }
            }
        }

        /// <summary>
        /// Notifies on every assignment, including repeats of the same text, unlike
        /// EventMessageNotify, which compares first.
        /// </summary>
        public String TFDEventMessageNotify
        {
            get { return TFDMessageInfoValue; }
            set
            {
                TFDMessageInfoValue = value;
                NotifyPropertyChang("TFDEventMessageNotify", false);
            }
        }


        protected String IoStatusMessageValue = "";
        public String IoStatusMessage
        {
            get { return IoStatusMessageValue; }
            set
            {
                IoStatusMessageValue = value;
                this.NotifyPropertyChang("IoStatusMessage");
            }
        }

        protected Boolean m_disposed = false;
        protected IntPtr m_DeviceHandle = IntPtr.Zero;
        /// <summary>
        /// Only read in this class; every SDK helper here treats IntPtr.Zero as not connected.
        /// </summary>
        public IntPtr DeviceHandle { get { return m_DeviceHandle; } }

        #region 设备相关命令
        /// <summary>
        /// Command identifiers. The string value, not the constant name, identifies a command, and
        /// similar names carry distinct values: CMD_SETH264RESOLUTION is "H264Resolution" while
        /// CMD_SET_H264RESOLUTION is "SetH264Resolution".
        /// </summary>
        public const String CMD_ADDMEMBER = "AddUser";//添加用户
        public const String CMD_EDITMEMBER = "EditUser";//编辑用户
        public const String CMD_DELMEMBER = "DelUser";//删除用户
        public const String CMD_SETTIME = "SetTime";//设备时间
        public const String CMD_SETNAME = "SetName";//设备名称
        public const String CMD_RESETDEFAULT = "RestoreDefault";//恢复默认
        public const String CMD_RESETFACTORY = "RestoreFactory";//恢复出厂
        public const String CMD_SAVEPARAMETER = "SaveParameterEx";//保存参数
        public const String CMD_REFRESHPARAMETER = "RefreshParameter";//刷新参数
        public const String CMD_RESETDEVICE = "ResetDevice";//重启设备
        public const String CMD_UPLOADINIPARAMETER = "UploadINIParameter";//更新INI到设备
        public const String CMD_UPDATEPARAMETERFROMINI = "UpdateParameterFromINI";//更新设备参数

        public const String CMD_SETH264RESOLUTION = "H264Resolution";//设置H264主码流
        public const String CMD_SETH264FPS = "H264Fps";//设置H264主码流
        public const String CMD_SETH264IFRAMEINTERVAL = "H264IFrameInterval";//设置H264主码流关键帧间隔
        public const String CMD_SETH264BITRATECONTROL = "H264BitRateControlType";//设置H264主码流码量控制
        public const String CMD_SETH264BITRATE = "H264BitRate";//设置H264主码流码率

        public const String CMD_SETATTACHH264IFRAMEINTERVAL = "AttachH264IFrameInterval";//设置H264辅码流关键帧间隔
        public const String CMD_SETATTACHH264BITRATECONTROL = "AttachH264BitRateControlType";//设置H264辅码流码量控制
        public const String CMD_SETATTACHH264BITRATE = "AttachH264BitRate";//设置H264辅码流码率

        public const String CMD_JPEGCOMPRESSRATE = "JpegCompressRate";//设置Mjpeg压缩率
        public const String CMD_JPEGENABLEAUTORATE = "JpegEnableAutoRate";//是否设置Mjpeg自动压缩率
        public const String CMD_JPEGCOMPRESSPARAM = "JpegCompressParam";//设置Mjpeg压缩比参数

        public const String CMD_DEBUGSTREAM = "DebugStream";//调试流
        public const String CMD_TIMESTAMPENABLE = "TimeStampEnable";//启用H264流时间戳参数设置

        public const String CMD_OSDENABLE = "OSDEnable";//OSDH264叠加开关 0关闭 1开启
        public const String CMD_OSDTEXT = "OSDText";// osd文本内容,对应一路h264码流的第一个osd文本内容
        public const String CMD_OSDFONT = "OSDFont";//OSDH264叠加文本字体0 大 1 中 2小
        public const String CMD_OSDPOS = "OSDPos";//各通道OSD叠加位置 0左上 1右上
        public const String CMD_OSDMJPEGENABLE = "OSDMJPEGEnable";//OSDJPEG叠加文本开关
        public const String CMD_OSDMJPEGTIME = "OSDMJPEGTime";//OSDJPEG叠加文本时间
        public const String CMD_OSDMJPEGPLATE = "OSDMJPEGPlate";//OSDJPEG叠加文本车牌
        public const String CMD_OSDMJPEGTEXT = "OSDMJPEGText";//OSDJPEG叠加文本内容*代表当前系统时间叠加
        public const String CMD_OSDMJPEGFONT = "OSDMJPEGFont";//OSDJPEG叠加文本字体0 大 1 中 2小
        public const String CMD_OSDMJPEGPOS = "OSDMJPEGPos";//各通道OSD叠加位置 0左上 1右上

        public const String CMD_OSDH264ENABLE = "OSDH264Enable";//OSDH264叠加文本开关
        public const String CMD_OSDH264TIME = "OSDH264Time";//OSDH264叠加文本时间
        public const String CMD_OSDH264TEXT = "OSDH264Text";//OSDH264叠加文本内容
        public const String CMD_OSDH264FONT = "OSDH264Font";//OSDH264叠加文本字体0 大 1 中 2小
        public const String CMD_OSDH264POS = "OSDH264Pos";//各通道OSD叠加位置 0左上 1右上
        public const String CMD_OSDATTACHH264ENABLE = "OSDAttachH264Enable";//OSDH264叠加文本开关
        public const String CMD_OSDATTACHH264TIME = "OSDAttachH264Time";//OSDH264叠加文本时间
        public const String CMD_OSDATTACHH264TEXT = "OSDAttachH264Text";//OSDH264叠加文本内容
        public const String CMD_OSDATTACHH264FONT = "OSDAttachH264Font";//OSDH264叠加文本字体0 大 1 中 2小
        public const String CMD_OSDATTACHH264POS = "OSDAttachH264Pos";//各通道OSD叠加位置 0左上 1右上
        public const String CMD_CVBSDISPLAYMODE = "CVBSDisplayMode";//CVBS输出显示模式，0表示切换，1表示开窗
        public const String CMD_EXTERNSYNCMODE = "ExternSyncMode";//外部同步模式；0表示抓拍时立刻启动IO,1表示抓拍时同步脚启动IO

        public const String CMD_STOPMJPEGOSD = "StopMjpegOSD";//停止OSD叠加
        public const String CMD_TRIGERIO = "TrigerIO";//设置触发NO1影响那路IO
        public const String CMD_LIGHTIO = "LightIO";
        public const String CMD_LED_PLUSEWIDTH = "LEDPluseWidth";//补光IO的脉冲数
        public const String CMD_ALERTIO = "AlertIO";
        public const String CMD_CAPTUREIO = "CaptureIO";//抓图时输出的视频，0表示单帧，1表示3帧，2表示5帧
        public const String CMD_F1FLASHLIGHT = "F1FlashLight";
        public const String CMD_ALMFLASHLIGHT = "AlmFlashLight";

        public const String CMD_COLORMATRIXMODE = "ColorMatrixMode";//矩阵模式：0表示OFF，1表示标准，2表示明亮，3表示锐利，4表示自定义

        public const String CMD_BRIGHTNESS = "Brightness";//亮度：-128～128,0为原始值
        public const String CMD_CONTRAST = "Contrast";//对比度：-128～128,0为原始值
        public const String CMD_SATURATION = "Saturation";//饱和度：-128～128,0为原始值
        public const String CMD_EDGEENALBE = "EdgeEnalbe";//锐度开关：0,1
        public const String CMD_ENABLESHARPEN = "EnableSharpen";//锐度：0～128，0为不开启，需和锐度开关配合使用
        public const String CMD_SHARPNESS = "Sharpness";//锐度：0～128，0为不开启，需和锐度开关配合使用

        #region 新增设置图像增强参数command    2013-01-04
        public const String CMD_BLACKWHITEMODE = "BlackWhiteMode";//黑白模式：0为彩色，1为黑白
        public const String CMD_COLORGRADATION = "ColorGradation";//色阶：0：标准色阶 1：扩展色阶
        #endregion

        public const String CMD_AGCSCENE = "AGCScene";//AGC场景选择：0为室外，1为隧道
        public const String CMD_TEMTHRESHOLD = "Temthreshold";//隧道环境：0～255
        public const String CMD_FILTERMODE = "FilterMode";//红外滤镜：0为关闭，1为打开，2为自动

        public const String CMD_CTRLCPL = "CtrlCpl";//偏振控制：0关闭，2打开，1自动
        public const String CMD_DCIRISENABLE = "DCIRISEnable";//DC镜头开关：0为关闭，1为开启
        public const String CMD_DCIRISZOOM = "DCIRISZoom";//DC镜头增量，-128～128
        public const String CMD_DCIRISHRINK = "DCIRISShrink";//DC镜头减量，-128～128
        public const String CMD_AUTOTESTIMAGE = "AutoTestImage";//自动检测画面：0为关闭，1为开启
        public const String CMD_WDRENABLE = "WDREnable";//宽动态范围：0为关闭，1为开启
        public const String CMD_WDRLEVEL = "WDRLevel";//宽动态等级：0～128
        public const String CMD_AWBENABLE = "AWBEnable";//自动白平衡：0为关闭，1为开启
        public const String CMD_AGCENABLE = "AGCEnable";//自动增益：0为关闭，1为开启
        public const String CMD_AGCLIGHTBASELINE = "LightBaseLine";//AGC线
        public const String CMD_AGCPARAMETER = "AGCParameter";//AGC参数
        public const String CMD_MANUALSHUTTER = "ManualShutter";//手动快门速度：范围依具体设备而定，具体指设置快门参数以1/100秒为单位
        public const String CMD_GETCURRENTSHUTTER = "GetCurrentShutter";//获取当前快门
        public const String CMD_MANUALGAIN = "ManualGain";//手动增益：0～255
        public const String CMD_GETCURRENTGAIN = "GetCurrentGAIN";//获取当前增益
        public const String CMD_MANUALRGB = "ManualRGB";//自动白平衡关闭时，手动设置RGB值：0～255
        public const String CMD_GETCURRENTRGB = "GetCurrentRGB";//获取当前RGB值
        public const String CMD_DENOISETNFENABLE = "DeNoiseTNFEnable";//TNF降噪：0为关闭，1为开启
        public const String CMD_DENOISESNFENABLE = "DeNoiseSNFEnable";//SNF降噪：0为关闭，1为开启
        public const String CMD_DENOISEMODE = "DeNoiseMode";//TNF降噪算法模式，1为mctf算法，2为standtnf算法
        public const String CMD_DENOISELEVEL = "DeNoiseLevel";//TNF和SNF降噪的降噪强度：0～128
        public const String CMD_DENOISE2DENABLE = "DeNoise2DEnable";//2d降噪开启
        public const String CMD_DENOISE2DSTRENG = "DeNoise2DStreng";//2d降噪强度,0～128

        public const String CMD_GETLOG = "GetLog";//获取日志

        public const String CMD_ENABLENTP = "EnableNTP";//是否启动NTP时间同步
        public const String CMD_NTPSERVERADDR = "NTPServerAddr";//ntp时钟同步服务器地址
        public const String CMD_TIMEZONE = "TimeZone";//时区
        public const String CMD_TRACERANK = "TraceRank";//调试级别
        public const String CMD_SETIP = "SetIP";//设置设备IP地址

        public const String CMD_TRIGGERIMAGE = "TriggerImage";//立刻抓拍
        public const String CMD_SOFTTRIGGER = "SoftTrigger";//软件触发识别
        public const String CMD_SETLUT = "SetLUT";//视频查找表
        public const String CMD_SETAGCZONE = "AGCZone";//AGC自动增益控制测光区域
        public const String CMD_GAMMA = "gamma";//开启gamma校正
        public const String CMD_GAMMASTRENGTH = "GammaStrength";//gamma校正系数

        public const String CMD_STARTH264 = "StartH264";//启动H264主码流连接
        public const String CMD_STOPH264 = "StopH264";//关闭H264主码流连接
        public const String CMD_STARTATTACHH264 = "StartAttachH264";//启动H264辅码流连接
        public const String CMD_STOPATTACHH264 = "StopAttachH264";//关闭H264辅码流连接
        public const String CMD_STARTMJPEG = "StartMJPEG";//启动MJPEG连接
        public const String CMD_STOPMJPEG = "StopMJPEG";//关闭MJPEG连接
        public const String CMD_SHOWMJPEGRECT = "ShowMJPEGRect";//是否在MJPEG中显示ROI区域

        public const String CMD_STOPALLCONNECTED = "StopAllConnected";//关闭所有的图像相关的连接（）
        public const String CMD_H264VIDEOOPTION = "H264VideoOption";//显示H264视频的参数
        public const String CMD_MJPEGRTSPBUFFERTIME = "MJPEGRtspBufferTime";//RTSP图像流缓冲时间
        public const String CMD_STARTSAVEH264 = "StartSaveH264";//开始保存H264视频
        public const String CMD_STOPSAVEH264 = "StopSaveH264";//停止保存H264视频
        public const String CMD_STARTSAVEATTACHH264 = "StartSaveAttachH264";//开始保存H264辅码流视频
        public const String CMD_STOPSAVEATTACHH264 = "StopSaveAttachH264";//停止保存H264辅码流视频
        public const String CMD_STARTRECVDATA = "StartRecvData";//开始接收识别结果数据
        public const String CMD_STOPRECVDATA = "StopRecvData";//停止接收识别结果数据
        public const String CMD_STARTSAVEMJPEG = "EnableSaveMJPEG";//开始保存MJPEG图像
        public const String CMD_STOPSAVEMJPEG = "DisableSaveMJPEG";//停止保存MJPEG图像

        public const String CMD_RECVDATAFINISH = "RecvDataFinish";//接受历史数据结束
        public const String CMD_RECVVIDEOFINISH = "RecvVideoFinish";//接受历史视频结束
        public const String CMD_ENABLERECOGVIDEO = "EnableRecogVideo";//启用历史视频拉拍
        public const String CMD_OCGATE = "OCGate";//遮光板
        #endregion

        #region 内部处理的消息
        public const String CMD_DISCONNECT = "Disconnect";
        public const String CMD_RECONNECTED = "Reconnected";
        public const String CMD_RECONNECTING = "Reconnecting";
        public const String CMD_FORMATED = "Formated";
        #endregion

        #region 历史数据查询
        public const String CMD_QUERYPLATERESULT = "QueryPlateResult";//查询识别结果
        public const String CMD_QUERYCOMPOSEFILE = "QueryComposeFile";//查询合成文件
        #endregion

        #region 恩智浦摄像机参数
        public const String CMD_SET_CAPTURE_AUTO = "AutoCaptureParameter";
        public const String CMD_SET_CAPTURE_SHUTTER = "CapShutterText";
        public const String CMD_SET_CAPTURE_GAIN = "CapGainText";
        public const String CMD_SET_CAPTURE_RGBGAIN = "CapRGBText";
        public const String CMD_SET_CAPTURE_SHARPEN = "CapSharpenText";
        #endregion

        #region 平视项目
        public const String CMD_SET_AWBWORKMODE = "SetAWBWorkMode";
        public const String CMD_SET_H264RESOLUTION = "SetH264Resolution";
        public const String CMD_SET_AUTOCONTROL_CAMMERAENABLE = "SetAutoControlCammeraEnable";
        public const String CMD_UPGRAD_FACEDB = "upgrad_facedb";

        public const String CMD_ASSISTANTFOCUS = "AssistantFocus";
        public const String CMD_ISFINISHAUTOFOCUS = "IsFinishAutoFocus";
        public const String CMD_SETFOCUS = "SetFocus";
        public const String CMD_MANUSFOCUS = "ManusFocus";
        public const String CMD_SETZOOM = "SetZoom";
        public const String CMD_STOPZOOM = "StopZoom";
        #endregion

        #region 卸载升级
        public const String CMD_UPGRADE = "UpGrade";
        public const String CMD_GETUPGRADESTATUS = "GetUpGradeStatus";
        public const String CMD_UPGRADE_CHANNEL = "UpGradeChannel";
        public const String CMD_GETUPGRADESTATUS_CHANNEL = "GetUpGradeStatusChannel";
        #endregion

        #region 助手安装
        public const String CMD_ASSISTANTINSTALLATION = "AssistantInstallation";
        public const String CMD_GETASSISTANTINSTALLATIONSTATUS = "GetAssistantInstallationStatus";
        #endregion
        #region 保存车型配置信息
        //"SaveClassificationSeting“(2.13保存车型配置信息（4004）)
        public const String CMD_SAVECLASSIFICATIONSETING = "SaveClassificationSeting";

        #endregion

        #region
        /// <summary>
        /// 连接设备
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo ConnectDevice();
        /// <summary>
        /// 断开连接
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo DisconnectDevice(String reason);
        /// <summary>
        /// 以指定权限登陆设备
        /// </summary>
        /// <param name="name">登陆用户名</param>
        /// <param name="pwd">登陆密码</param>
        /// <returns></returns>
        public abstract ResultInfo Login(String name, string pwd);
        /// <summary>
        /// 开始接受历史数据
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo StartRecvRecordResult(DateTime? fromTime, Int32? fromNo, DateTime? endTime, Boolean? Peccancy);
        /// <summary>
        /// 结束接受历史数据
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo StopRecvRecordResult(string Reason);

        /// <summary>
        /// 开始显示MJPEG数据
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo StartShowMJPEGVideo();
        /// <summary>
        /// 结束显示MJPEG数据
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo StopShowMJPEGVideo(String Reason);
        /// <summary>
        /// 开始保存MJPEG
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo StartSaveMJPEGVideo();
        /// <summary>
        /// 结束保存MJPEG
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo StopSaveMJPEGVideo();
        /// <summary>
        /// 开始显示H264数据
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo StartShowH264Video();
        /// <summary>
        /// 结束显示H264数据
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo StopShowH264Video(String Reason);
        /// <summary>
        /// 开始保存H264数据
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo StartSaveH264Video(DateTime? fromTime, DateTime? endTime);
        /// <summary>
        /// 结束保存H264数据
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo StopSaveH264Video();

        /// <summary>
        /// 发送单条命令
        /// </summary>
        /// <param name="Command"></param>
        /// <returns></returns>
        public abstract ResultInfo SendCommand(params DeviceCommand[] Commands);

        /// <summary>
        /// 将XML文件解析为具体的参数
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public abstract ResultInfo ConvertXMLToParameter(String xml, Boolean IsUpdate = false);
        /// <summary>
        /// 将具体的参数转化为XMl文档
        /// </summary>
        /// <returns></returns>
        public abstract XmlDocument ConvertParameterToXML();
        /// <summary>
        /// 将具体的参数转化为XML上传到设备
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo UpdateParameterToDevice();
        /// <summary>
        /// 将XML参数上传至设备
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="showMessage"></param>
        /// <returns></returns>
        public abstract ResultInfo UploadParameterToDevice(String xml);
        /// <summary>
        ///  下载设备参数
        /// </summary>
        /// <returns></returns>
        public abstract String DownLoadDeviceXML();
        /// <summary>
        /// 软件下载ini参数到指定文件 保存的文件格式如下
        /// [Network] ;;网络参数;This is Comment
        /// IP=192.168.1.102  ;运行识别距离小值     ;This is Comment End
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public virtual ResultInfo DownLoadIniFile(String fileName, Int32 rank)
        {
            // Exports every parameter whose Rank is at least rank. It fetches the XML from the
            // device, parses it into fresh local lists with XMLToParameter, and writes a [path]
            // header for each section followed by its keys. The instance's own Sections and Keys
            // are not touched, and an existing file is overwritten.
            if (m_DeviceHandle == IntPtr.Zero)
                return new ResultInfo(false, "未连接设备,下载设备参数失败！");

            // A null from GetXMLParamEx counts as a download failure. Parse errors are logged and
            // returned as a failure, but errors from StreamWriter while writing the file are not
            // caught and reach the caller.
            String xml = ISDKDevice.GetXMLParamEx(m_DeviceHandle);
            if (xml == null)
                return new ResultInfo(false, "从设备下载XML配置失败！");

            XmlDocument doc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities named in the
            // document.
            doc.XmlResolver = null;
            List<ParameterSection> paramGroup;
            List<ParameterKey> paramKeys;
            try
            {
                doc.LoadXml(xml);
            }
            catch (Exception ex)
            {
                LogToolsEx.Error2File("SmartDevice", "DownLoadIniFile Exception={0}", ex);
                return new ResultInfo(false, String.Format("下载XML配置失败 异常:{0}", ex.Message));
            }

            // Top-level sections are expected as children of the root element's first child, and
            // each child node there is passed to XMLToParameter as a top-level section; a root
            // without children makes node null and the loop throws NullReferenceException.
            XmlNode node = doc.DocumentElement.FirstChild;
            paramGroup = new List<ParameterSection>();
            paramKeys = new List<ParameterKey>();
            foreach (XmlNode subNode in node.ChildNodes)
            {
                XMLToParameter(null, subNode, paramGroup, paramKeys);
            }

            using (StreamWriter writer = new StreamWriter(fileName, false))
            {
                foreach (ParameterSection group in paramGroup)
                {
                    // The list is flat, so a section with no qualifying keys is skipped on its own
                    // while its child sections are still visited and written when they have keys.
                    List<ParameterKey> keys = group.KeySet.Where(r => r.Rank >= rank).ToList();
                    if (keys.Count > 0)
                    {
                        String groupName = group.Name;
                        // Builds the full header by walking ParentSectionID up through paramGroup;
                        // for a section Video under Camera the name becomes Camera//Video and then
                        // Camera\Video, which UpLoadIniFile splits back into its parts.
                        ParameterSection parent = paramGroup.FirstOrDefault(r => r.SectionID == group.ParentSectionID);
                        while (parent != null)
                        {
                            groupName = String.Format("{0}//{1}", parent.Name, groupName);
                            parent = paramGroup.FirstOrDefault(r => r.SectionID == parent.ParentSectionID);
                        }
                        groupName = groupName.Replace("//", "\\");
                        writer.WriteLine("[" + groupName + "]");
                        foreach (ParameterKey key in keys)
                        {
                            // Each key is written as Name = TYPE:value padded to 80 characters,
                            // then ';' followed by CHName and Comment; a key Gain of type INT with
                            // value 8 starts "Gain = INT:8", then spaces up to column 80, then the
                            // semicolon and the texts.
                            String content = string.Format("{0} = {1}:{2}", key.Name, key.Type, key.Value).PadRight(80);
                            // Semicolons in CHName and Comment become spaces because UpLoadIniFile
                            // takes the value up to the last ';'; a ';' inside the value itself is
                            // therefore kept and still read back whole.
                            writer.WriteLine(String.Format("{0};{1} {2}", content, String.IsNullOrEmpty(key.CHName) ? "" : key.CHName.Replace(";", " "), String.IsNullOrEmpty(key.Comment) ? "" : key.Comment.Replace(";", " ")));
                        }
                        writer.WriteLine();
                    }
                }
                writer.Flush();
                writer.Close();
            }
            // Only the written file remains as the result; the temporary lists are emptied.
            paramGroup.Clear();
            paramKeys.Clear();

            return new ResultInfo(true, "下载设备参数完成！");
        }

        public virtual ResultInfo DownLoadIniFile2(String fileName, Int32 rank)
        {
            // Same export as DownLoadIniFile, except that it parses with XMLToParameter2: STR
            // values keep the {0D0A} marker instead of becoming line breaks, so every key stays on
            // a single line of the file.
            if (m_DeviceHandle == IntPtr.Zero)
                return new ResultInfo(false, "未连接设备,下载设备参数失败！");

            String xml = ISDKDevice.GetXMLParamEx(m_DeviceHandle);
            if (xml == null)
                return new ResultInfo(false, "从设备下载XML配置失败！");

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            List<ParameterSection> paramGroup;
            List<ParameterKey> paramKeys;
            try
            {
                doc.LoadXml(xml);
            }
            catch (Exception ex)
            {
                LogToolsEx.Error2File("SmartDevice", "DownLoadIniFile Exception={0}", ex);
                return new ResultInfo(false, String.Format("下载XML配置失败 异常:{0}", ex.Message));
            }

            XmlNode node = doc.DocumentElement.FirstChild;
            paramGroup = new List<ParameterSection>();
            paramKeys = new List<ParameterKey>();
            foreach (XmlNode subNode in node.ChildNodes)
            {
                XMLToParameter2(null, subNode, paramGroup, paramKeys);
            }

            using (StreamWriter writer = new StreamWriter(fileName, false))
            {
                foreach (ParameterSection group in paramGroup)
                {
                    List<ParameterKey> keys = group.KeySet.Where(r => r.Rank >= rank).ToList();
                    if (keys.Count > 0)
                    {
                        String groupName = group.Name;
                        ParameterSection parent = paramGroup.FirstOrDefault(r => r.SectionID == group.ParentSectionID);
                        while (parent != null)
                        {
                            groupName = String.Format("{0}//{1}", parent.Name, groupName);
                            parent = paramGroup.FirstOrDefault(r => r.SectionID == parent.ParentSectionID);
                        }
                        groupName = groupName.Replace("//", "\\");
                        writer.WriteLine("[" + groupName + "]");
                        foreach (ParameterKey key in keys)
                        {
                            // A multi-line text value appears here as one line containing {0D0A};
                            // uploading such a file stores that marker text in the key, and
                            // ParameterToXML passes it on unchanged.
                            String content = string.Format("{0} = {1}:{2}", key.Name, key.Type, key.Value).PadRight(80);
                            writer.WriteLine(String.Format("{0};{1} {2}", content, String.IsNullOrEmpty(key.CHName) ? "" : key.CHName.Replace(";", " "), String.IsNullOrEmpty(key.Comment) ? "" : key.Comment.Replace(";", " ")));
                        }
                        writer.WriteLine();
                    }
                }
                writer.Flush();
                writer.Close();
            }
            paramGroup.Clear();
            paramKeys.Clear();

            return new ResultInfo(true, "下载设备参数完成！");
        }
        /// <summary>
        /// 软件上传ini参数至设备
        /// 保存的文件格式如下
        /// [Network] ;;网络参数;This is Comment
        /// IP=192.168.1.102  ;运行识别距离小值     ;This is Comment End
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public virtual ResultInfo UpLoadIniFile(String fileName, Int32 rank)
        {
            // Reads a file in the DownLoadIniFile format and writes matching values into the
            // existing ParameterGroups tree in memory; nothing is sent to the device here,
            // although a handle is still required. Each skipped key is recorded in IgnoreKeys with
            // a reason.
            if (m_DeviceHandle == IntPtr.Zero)
                return new ResultInfo(false, "未连接设备,上传设备参数失败！");

            try
            {

                //上传的内容
                List<String> IgnoreKeys = new List<String>();
                Int32 KeyCount = 0, SuccessKeyCount = 0;

                // An exception while opening or reading the file is caught by the outer handler;
                // keys assigned before it stay changed in memory.
                using (StreamReader reader = new StreamReader(fileName))
                {
                    String content = null;
                    ParameterSection CurrentGroup = null;//当前正在操作的参数组
                    while ((content = reader.ReadLine()) != null)
                    {
                        content = content.Trim();
                        if (content == "")
                            continue;


                        //参数组名称
                        Int32 openIndex = content.IndexOf('[');
                        Int32 closeIndex = content.IndexOf(']');
                        // A header needs '[' as the first character and its first ']' as the last
                        // one, as in "[Camera\Video]"; any other text is handled as a key.
                        if (openIndex == 0 && closeIndex == (content.Length - 1))
                        {
                            // CurrentGroup is cleared first, so keys under a skipped or unresolved
                            // header are rejected as ungrouped instead of landing in the previous
                            // section. The Contains test is case-sensitive and matches anywhere in
                            // the header, so a header such as [Camera\SystemInfo] is skipped too.
                            CurrentGroup = null;
                            //网络设置项、基本信息、TCP设置不允许更新
                            if (content.Contains("NetWork") || content.Contains("BasicInfo") || content.Contains("TcpipCfg") || content.Contains("System"))
                                continue;

                            // Backslashes become // so both separators work, brackets are trimmed
                            // and empty parts dropped; "[Camera\Video]" yields Camera, then Video.
                            // The first part must name a top-level section and each later part a
                            // child of the previous one; once a step finds nothing, CurrentGroup
                            // stays null.
                            String[] sectionNames = content.Replace("\\", "//").Trim(new Char[] { '[', ']' }).Split(new String[] { "//" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int n = 0; n < sectionNames.Length; n++)
                            {
                                String sectionName = sectionNames[n];
                                if (n == 0)
                                {
                                    CurrentGroup = ParameterGroups.FirstOrDefault(r => r.Name == sectionName && r.ParentSectionID == 0);
                                }
                                else if (CurrentGroup != null)
                                {
                                    CurrentGroup = CurrentGroup.Sections.FirstOrDefault(r => r.Name == sectionName);
                                }
                            }

                            continue;
                        }

                        //后面添加的注释应该忽略
                        String nextLine = "";
                        // A key without ';' absorbs the following lines, joined with
                        // Environment.NewLine, until the text contains a ';' or the file ends;
                        // this reassembles multi-line STR values from DownLoadIniFile, whose ';'
                        // comes only after the value.
                        while (content.LastIndexOf(";") == -1)
                        {
                            if ((nextLine = reader.ReadLine()) == null) break;
                            content = content + Environment.NewLine + nextLine;
                        }

                        KeyCount++;
                        // Splits at the first '=', so later '=' characters stay in the value; text
                        // without any '=' is counted and rejected.
                        Int32 separatorIndex = content.IndexOf("=");
                        if (separatorIndex == -1)
                        {
                            IgnoreKeys.Add(content + "--无效Key");
                            continue;
                        }

                        String[] parts = new String[2];
                        parts[0] = content.Substring(0, separatorIndex);
                        parts[1] = content.Substring(separatorIndex + 1, content.Length - separatorIndex - 1);
                        // Drops everything up to the first ':', which is the type DownLoadIniFile
                        // writes: " STR:12:30   ;Time" becomes "12:30   ;Time". A value written
                        // without a type but containing ':' loses its first part the same way.
                        if (parts[1].IndexOf(":") != -1)//以防万一去掉tpye
                        {
                            parts[1] = parts[1].Substring(parts[1].IndexOf(":") + 1);
                        }
                        //忽略未分组的参数
                        if (CurrentGroup == null)
                        {
                            IgnoreKeys.Add(parts[0] + "--忽略Section");
                            continue;
                        }

                        String name = "";
                        String realvalue = "";
                        try
                        {
                            name = parts[0].Trim();
                            // Cuts at the last ';' to drop CHName and the comment, then trims
                            // spaces and tabs; "8     ;Gain " gives "8".
                            separatorIndex = parts[1].LastIndexOf(";");
                            if (separatorIndex != -1)
                            {
                                realvalue = parts[1].Substring(0, separatorIndex);
                            }
                            else
                            {
                                realvalue = parts[1];
                            }
                            realvalue = realvalue.Trim().Trim(new char[] { '\t' });
                            // If the trimmed value is empty, the text before the first space of
                            // the raw value is used instead. When the raw value starts with a
                            // space this is empty again, and when it has no space Substring throws
                            // and the key is recorded as invalid.
                            if (realvalue.Trim() == "")//以防万一
                            {
                                realvalue = parts[1].Substring(0, parts[1].IndexOf(' '));
                            }
                        }
                        catch
                        {
                            IgnoreKeys.Add(name + "--无效Key值");
                            continue;
                        }

                        // Keys are matched by exact, case-sensitive name within the current
                        // section only.
                        ParameterKey key = CurrentGroup.KeySet.FirstOrDefault(r => r.Name == name);
                        if (key == null)//忽略掉没有的参数
                        {
                            IgnoreKeys.Add(name + "--无效Key名称");
                            continue;
                        }

                        // Keys below the caller's rank or marked read-only are skipped, the same
                        // rank test DownLoadIniFile applies when writing.
                        if (key.Rank < rank || key.ReadOnly)//忽略只读参数
                        {
                            IgnoreKeys.Add(name + "--只读Key值");
                            continue;
                        }

                        try
                        {
                            // The value is trimmed again and assigned as text; an exception from
                            // the Value setter is recorded and the key skipped.
                            key.Value = realvalue.Trim();
                            SuccessKeyCount++;
                        }
                        catch
                        {
                            IgnoreKeys.Add(name + "--Key值无效");
                            continue;
                        }
                    }
                    reader.Close();
                }

                // Success needs at least one assigned key; ignored keys are then only logged with
                // the device IP, not returned. With none assigned the file is reported invalid,
                // even if keys were read and ignored.
                if (SuccessKeyCount > 0)
                {
                    String returnMsg = "上传设备参数完成!";
                    if (IgnoreKeys.Count > 0)
                    {
                        String ignoreStr = String.Join(" | ", IgnoreKeys.ToArray());
                        LogToolsEx.Info2File("SmartDevice", "UpLoadIniFile:IP={0} Ignore Param={1}", this.IPValue, ignoreStr);
                    }
                    return new ResultInfo(true, returnMsg);
                }
                else
                    return new ResultInfo(false, "设备参数文件无效");
            }
            catch (Exception ex)
            {
                return new ResultInfo(false, String.Format("异常:{0}", ex.Message));
            }
        }
        /// <summary>
        /// 重启设备
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public abstract ResultInfo RestartDevice(int mode);
        /// <summary>
        /// 恢复参数到默认值
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo RestoreToDefault();
        /// <summary>
        /// 恢复参数到出厂值
        /// </summary>
        /// <returns></returns>
        public abstract ResultInfo RestoreToFactory();
        /// <summary>
        /// 同步时间
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public abstract ResultInfo SyncLocalTime(DateTime time);
        /// <summary>
        /// 在设备连接上，或硬重启设备上，获取设备的状态
        /// 更新设备状态，镜头状态、摄像头状态等
        /// </summary>
        public abstract ResultInfo InitDeviceInfo(Boolean isUpdate = false);
        /// <summary>
        /// 查询识别结果
        /// </summary>
        /// <param name="plateNO"></param>
        /// <returns></returns>
        public virtual DeviceManageDataSet.PlateResultDataTable QueryPlateResult(String plateNo, String recorderType,String roadNo, String peccancy, String carType, String mark, DateTime? from, DateTime? end)
        {
            // Opens the result database under ResultSavePath for this one query and disposes it
            // afterwards; any exception is logged and null returned, so callers must treat null as
            // failure rather than as an empty table.
            try
            {
                using (DBAccess.DeviceResultDB resultDB = new DBAccess.DeviceResultDB(ResultSavePathValue, "", false, false))
                {
                   return resultDB.QueryPlateResult(plateNo, recorderType,roadNo, peccancy, carType, mark, from, end);
                }
            } 
            catch (Exception ex)
            {
                LogToolsEx.Error2File("SmartDevice", "QueryPlateResult Exception={0}", ex);
            }
            return null;
        }
        /// <summary>
        /// 启动串口检测
        /// </summary>
        /// <param name="port"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        public virtual ResultInfo StartCOMCheck(Int32 port, Boolean enable)
        {
            // Fails without a handle; otherwise the result of ISDKDevice.StartCOMCheck sets
            // Success and the message is replaced on failure.
            if (m_DeviceHandle == IntPtr.Zero)
            {
                return new ResultInfo(false, "未连接设备..");
            }
            ResultInfo info = new ResultInfo(true, "执行串口测试模式成功.");
            info.Success = ISDKDevice.StartCOMCheck(m_DeviceHandle, port, enable);
            if (!info.Success)
                info.Message = "执行串口测试模式失败.";
            return info;
        }
        /// <summary>
        ///上传白名单文件至设备
        /// 保存的文件格式如下
        /// 一行一个车辆进行保存。
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public abstract ResultInfo UpLoadWhiteNameList(String whiteNameList);
        /// <summary>
        ///下载白名单文件至设备
        /// 保存的文件格式如下
        /// 一行一个车辆进行保存。
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public abstract ResultInfo DownLoadWhiteNameList(ref String whiteList);
        /// <summary>
        /// 增加白名单文件
        /// </summary>
        /// <param name="whiteNameList"></param>
        /// <returns></returns>
        public abstract ResultInfo AddWhiteNameList(String whiteNameList);
        /// <summary>
        /// 删除白名单文件
        /// </summary>
        /// <param name="whiteNameList"></param>
        /// <returns></returns>
        public abstract ResultInfo DeleteWhiteNameList(String whiteNameList);
        /// <summary>
        ///查询白名单文件
        /// 保存的文件格式如下
        /// 一行一个车辆进行保存。
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public abstract ResultInfo GetOneWhiteNameList(String plate);
        #endregion

        #region XML参数解析
        /// <summary>
        /// 将XML中的SECTION节点解析为参数组和参数
        /// </summary>
        protected void XMLToParameter(ParameterSection ParentSection, XmlNode sectionNode, List<ParameterSection> paramGroup, List<ParameterKey> paramKeys)
        {
            // Converts one SECTION element, recursing into nested SECTION elements, into an entry
            // of the flat paramGroup list plus the parent's Sections and the section's KeySet;
            // kept keys are also appended to paramKeys. STR values turn the {0D0A} marker into
            // line breaks and the literal NULL into an empty string.
            ParameterSection section = new ParameterSection();
            paramGroup.Add(section);
            // SectionID is the list count after adding, a 1-based position unique within this
            // list; ParentSectionID 0 marks a top-level section, since no SectionID can be 0.
            // Lookups by SectionID here and in DownLoadIniFile depend on the list never being
            // reordered.
            section.SectionID = paramGroup.Count;
            // The name attribute is required on every section and key, and type on every VALUE; a
            // missing one throws NullReferenceException, which is not caught here.
            section.Name = sectionNode.Attributes["name"].Value.Trim();
            if (ParentSection != null)
            {
                section.Path = ParentSection.Path + "//" + section.Name;
                section.ParentSectionID = ParentSection.SectionID;
                ParentSection.Sections.Add(section);
            }
            else
            {
                section.Path = section.Name;
                section.ParentSectionID = 0;
            }
            if (sectionNode.Attributes["cname"] != null)
                section.CHName = sectionNode.Attributes["cname"].Value.Trim();

            Int32 number = 0;
            foreach (XmlNode keyNode in sectionNode.ChildNodes)
            {
                if (keyNode.Name == "KEY")
                {
                    ParameterKey key = new ParameterKey();
                    key.ReadOnly = false;
                    key.Name = keyNode.Attributes["name"].Value.Trim();
                    // The key path is built by walking ancestors through paramGroup; for key Gain
                    // in Video under Camera it is Camera//Video//Gain. First cannot fail here
                    // because parents are added to the list before their children.
                    String keyPath = String.Format("{0}//{1}", section.Name, key.Name);
                    ParameterSection parent = section;
                    while (parent.ParentSectionID != 0)
                    {
                        parent = paramGroup.First(r => r.SectionID == parent.ParentSectionID);
                        keyPath = String.Format("{0}//{1}", parent.Name, keyPath);
                    }
                    key.Path = keyPath;
                    foreach (XmlNode itemNode in keyNode.ChildNodes)
                    {
                        switch (itemNode.Name.ToUpper())
                        {
                            case "VALUE":
                                key.Type = itemNode.Attributes["type"].Value.Trim();
                                try
                                {
                                    // {0D0A} is the line-break marker ParameterToXML writes for
                                    // STR values, so multi-line text survives the trip through the
                                    // device XML.
                                    if (key.Type == "STR")
                                        key.Value = itemNode.InnerText.Trim().Replace("{0D0A}", Environment.NewLine);
                                    else
                                        key.Value = itemNode.InnerText.Trim();
                                }
                                catch
                                {
                                    // On failure the value falls back to key.Min, which has been
                                    // set only if a MIN element came before VALUE in the document.
                                    key.Value = key.Min;
                                }
                                // ParameterToXML writes an empty STR as NULL, so the literal NULL
                                // reads back as an empty string.
                                if (key.Type == "STR" && key.Value.Trim() == "NULL")
                                    key.Value = "";
                                break;
                            case "DEFAULT":
                                key.Default = itemNode.InnerText.Trim();
                                break;
                            case "MIN":
                                key.Min = itemNode.InnerText.Trim();
                                break;
                            case "MAX":
                                key.Max = itemNode.InnerText.Trim();
                                break;
                            case "CHNAME":
                                key.CHName = itemNode.InnerText.Trim();
                                break;
                            case "COMMENT":
                                key.Comment = itemNode.InnerText.Trim();
                                break;
                            case "ENUM":
                                // Items are number:name pairs separated by ';': "0:Off;1:On" adds
                                // (Off, 0) and (On, 1). Items whose number part is not an integer,
                                // such as the empty item after a trailing ';', are skipped; an
                                // item with a number but no ':' throws IndexOutOfRangeException.
                                String[] enumItems = itemNode.InnerText.Trim().Split(new char[] { ';' });
                                for (int n = 0; n < enumItems.Length; n++)
                                {
                                    String[] pair = enumItems[n].Split(new char[] { ':' });
                                    if (Int32.TryParse(pair[0].Trim(), out number))
                                        key.AddEnumItem(new EnumItem(pair[1].Trim(), number));
                                }
                                break;
                            // Only 1 means read-only; other integers clear the flag, and
                            // non-numeric text leaves the false set above.
                            case "ONLYREAD":
                                if (Int32.TryParse(itemNode.InnerText, out number))
                                    key.ReadOnly = number == 1;
                                break;
                            case "RANK":
                                if (Int32.TryParse(itemNode.InnerText, out number))
                                    key.Rank = number;
                                break;
                        }
                    }
                    // Keys whose Rank is not above 0 are parsed but added to neither list, so they
                    // are neither exported nor matched on upload.
                    if (key.Rank > 0)
                    {
                        paramKeys.Add(key);
                        section.KeySet.Add(key);
                    }
                }
                else if (keyNode.Name == "SECTION")
                {
                    // Nested sections recurse with this section as parent; other child nodes are
                    // ignored.
                    XMLToParameter(section, keyNode, paramGroup, paramKeys);
                }
            }
        }

        /// <summary>
        /// 将XML中的SECTION节点解析为参数组和参数，字符串值保持原样
        /// </summary>
        protected void XMLToParameter2(ParameterSection ParentSection, XmlNode sectionNode, List<ParameterSection> paramGroup, List<ParameterKey> paramKeys)
        {
            // Same conversion as XMLToParameter; the only difference is in VALUE, where STR text
            // keeps the {0D0A} marker.
            ParameterSection section = new ParameterSection();
            paramGroup.Add(section);
            section.SectionID = paramGroup.Count;
            section.Name = sectionNode.Attributes["name"].Value.Trim();
            if (ParentSection != null)
            {
                section.Path = ParentSection.Path + "//" + section.Name;
                section.ParentSectionID = ParentSection.SectionID;
                ParentSection.Sections.Add(section);
            }
            else
            {
                section.Path = section.Name;
                section.ParentSectionID = 0;
            }
            if (sectionNode.Attributes["cname"] != null)
                section.CHName = sectionNode.Attributes["cname"].Value.Trim();

            Int32 number = 0;
            foreach (XmlNode keyNode in sectionNode.ChildNodes)
            {
                if (keyNode.Name == "KEY")
                {
                    ParameterKey key = new ParameterKey();
                    key.ReadOnly = false;
                    key.Name = keyNode.Attributes["name"].Value.Trim();
                    String keyPath = String.Format("{0}//{1}", section.Name, key.Name);
                    ParameterSection parent = section;
                    while (parent.ParentSectionID != 0)
                    {
                        parent = paramGroup.First(r => r.SectionID == parent.ParentSectionID);
                        keyPath = String.Format("{0}//{1}", parent.Name, keyPath);
                    }
                    key.Path = keyPath;
                    foreach (XmlNode itemNode in keyNode.ChildNodes)
                    {
                        switch (itemNode.Name.ToUpper())
                        {
                            case "VALUE":
                                key.Type = itemNode.Attributes["type"].Value.Trim();
                                try
                                {
                                    // No marker replacement, so a multi-line value stays on one
                                    // line when DownLoadIniFile2 writes it.
                                    key.Value = itemNode.InnerText.Trim();
                                }
                                catch
                                {
                                    key.Value = key.Min;
                                }
                                if (key.Type == "STR" && key.Value.Trim() == "NULL")
                                    key.Value = "";
                                break;
                            case "DEFAULT":
                                key.Default = itemNode.InnerText.Trim();
                                break;
                            case "MIN":
                                key.Min = itemNode.InnerText.Trim();
                                break;
                            case "MAX":
                                key.Max = itemNode.InnerText.Trim();
                                break;
                            case "CHNAME":
                                key.CHName = itemNode.InnerText.Trim();
                                break;
                            case "COMMENT":
                                key.Comment = itemNode.InnerText.Trim();
                                break;
                            case "ENUM":
                                String[] enumItems = itemNode.InnerText.Trim().Split(new char[] { ';' });
                                for (int n = 0; n < enumItems.Length; n++)
                                {
                                    String[] pair = enumItems[n].Split(new char[] { ':' });
                                    if (Int32.TryParse(pair[0].Trim(), out number))
                                        key.AddEnumItem(new EnumItem(pair[1].Trim(), number));
                                }
                                break;
                            case "ONLYREAD":
                                if (Int32.TryParse(itemNode.InnerText, out number))
                                    key.ReadOnly = number == 1;
                                break;
                            case "RANK":
                                if (Int32.TryParse(itemNode.InnerText, out number))
                                    key.Rank = number;
                                break;
                        }
                    }
                    if (key.Rank > 0)
                    {
                        paramKeys.Add(key);
                        section.KeySet.Add(key);
                    }
                }
                else if (keyNode.Name == "SECTION")
                {
                    XMLToParameter2(section, keyNode, paramGroup, paramKeys);
                }
            }
        }

        /// <summary>
        /// 将参数组及其参数转化为XML节点
        /// </summary>
        protected void ParameterToXML(ParameterSection ParentSection, XmlElement root, XmlDocument xmlDoc)
        {
            // Writes one section as a SECTION element under root, then its keys as KEY elements,
            // then its child sections recursively, producing the structure XMLToParameter reads.
            // Despite its name, ParentSection is the section being written.
            XmlElement sectionElement = xmlDoc.CreateElement("SECTION");
            sectionElement.SetAttribute("name", ParentSection.Name);
            // cname is always written, as an empty string when CHName is missing.
            if (!String.IsNullOrEmpty(ParentSection.CHName))
                sectionElement.SetAttribute("cname", ParentSection.CHName);
            else
                sectionElement.SetAttribute("cname", "");
            root.AppendChild(sectionElement);

            foreach (ParameterKey key in ParentSection.KeySet)
            {
                XmlElement keyElement = xmlDoc.CreateElement("KEY");
                keyElement.SetAttribute("name", key.Name);
                XmlElement element = null;
                // A key with a null Value gets no VALUE element at all.
                if (key.Value != null)
                {
                    element = xmlDoc.CreateElement("VALUE");
                    element.IsEmpty = false;
                    element.SetAttribute("type", key.Type);
                    if (key.Type == "STR")
                    {
                        // STR values are normalized in place, changing the stored key.Value
                        // itself: it is trimmed, an empty value becomes "NULL", and '<', '>' and
                        // '&' become spaces, as do '[' and ']' for a key named STRING in any case.
                        // "a<b" is stored and written as "a b", and an empty value stays "NULL" in
                        // memory afterwards.
                        if (key.Value != null)
                            key.Value = key.Value.Trim();
                        if (String.IsNullOrEmpty(key.Value))
                            key.Value = "NULL";
                        key.Value = key.Value.Replace('<', ' ').Replace('>', ' ').Replace('&', ' ');
                        if (key.Name.ToUpper() == "STRING")
                            key.Value = key.Value.Replace('[', ' ').Replace(']', ' ');
                        // Line breaks become {0D0A} only in the XML text; key.Value keeps its real
                        // line breaks.
                        XmlText text = xmlDoc.CreateTextNode(key.Value.Replace(Environment.NewLine, "{0D0A}"));
                        element.AppendChild(text);
                    }
                    else
                    {
                        // Other types go through InnerText, which XmlDocument escapes when it
                        // serializes.
                        element.InnerText = key.Value;
                    }
                    keyElement.AppendChild(element);
                }
                if (key.CHName != null)
                {
                    element = xmlDoc.CreateElement("CHNAME");
                    element.IsEmpty = false;
                    element.SetAttribute("type", "STR");
                    element.InnerText = key.CHName;
                    keyElement.AppendChild(element);
                }
                if (key.Comment != null)
                {
                    element = xmlDoc.CreateElement("COMMENT");
                    element.IsEmpty = false;
                    element.SetAttribute("type", "STR");
                    // An empty comment produces a COMMENT element with no content.
                    if (String.IsNullOrEmpty(key.Comment))
                        element.InnerXml = key.Comment;
                    else
                        element.InnerText = key.Comment;
                    keyElement.AppendChild(element);
                }
                if (key.Default != null)
                {
                    element = xmlDoc.CreateElement("DEFAULT");
                    element.IsEmpty = false;
                    // DEFAULT, MIN and MAX report INT as their type when the key is ENUM, while
                    // VALUE keeps ENUM.
                    element.SetAttribute("type", key.Type == "ENUM" ? "INT" : key.Type);
                    element.InnerText = key.Default;
                    keyElement.AppendChild(element);
                }
                if (key.Min != null)
                {
                    element = xmlDoc.CreateElement("MIN");
                    element.IsEmpty = false;
                    element.SetAttribute("type", key.Type == "ENUM" ? "INT" : key.Type);
                    element.InnerText = key.Min;
                    keyElement.AppendChild(element);
                }
                if (key.Max != null)
                {
                    element = xmlDoc.CreateElement("MAX");
                    element.IsEmpty = false;
                    element.SetAttribute("type", key.Type == "ENUM" ? "INT" : key.Type);
                    element.InnerText = key.Max;
                    keyElement.AppendChild(element);
                }
                // RANK and ONLYREAD are always written, so a key read back keeps its rank and
                // read-only flag.
                element = xmlDoc.CreateElement("RANK");
                element.IsEmpty = false;
                element.SetAttribute("type", "INT");
                element.InnerText = key.Rank.ToString();
                keyElement.AppendChild(element);
                if (key.Type == "ENUM")
                {
                    element = xmlDoc.CreateElement("ENUM");
                    element.IsEmpty = false;
                    element.SetAttribute("type", "STR");
                    // Items are joined with ';' through EnumItem.ToString; XMLToParameter reads
                    // them back only if that string has the number:name form.
                    element.InnerText = String.Join<EnumItem>(";", key.Enum);
                    keyElement.AppendChild(element);
                }
                element = xmlDoc.CreateElement("ONLYREAD");
                element.IsEmpty = false;
                element.SetAttribute("type", "INT");
                element.InnerText = key.ReadOnly ? "1" : "0";
                keyElement.AppendChild(element);
                sectionElement.AppendChild(keyElement);
            }

            // Child sections are appended after all KEY elements of this section.
            foreach (ParameterSection subSection in ParentSection.Sections)
            {
                ParameterToXML(subSection, sectionElement, xmlDoc);
            }
        }
        #endregion

        ///<summary>
        /// 一般API函数
        /// </summary>
        protected SeltedexDevice()
        {
            // Turns off all four LogToolsEx display flags; they are static, so constructing any
            // device changes logging for the whole process.
            LogToolsEx.ShowDebug = false;
            LogToolsEx.ShowError = false;
            LogToolsEx.ShowInfo = false;
            LogToolsEx.ShowWarning = false;

            // Replaces the process-level Path variable with just the application's base directory;
            // the earlier entries are gone for this process and for anything it starts afterwards.
            Environment.SetEnvironmentVariable("Path", AppDomain.CurrentDomain.BaseDirectory, EnvironmentVariableTarget.Process);

            m_CommandQueue = new CommandQueque();

            StatusValue = DeviceStatus.断开;
            //初始化VLC
            try
            {
                m_VCLIsSupport = false;
            }
            catch (Exception ex)
            {
                LogToolsEx.Error2File("SeltedexDevice", "Init VLC Exception={0}", ex);
                m_VCLIsSupport = false;
            }
            m_callbacks = new List<Delegate>();
            try
            {
                // GDI+ keeps the image file open for the life of the Bitmap; a missing or
                // unreadable file leaves EmptyVideoImage null.
                EmptyVideoImage = new Bitmap(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BlankVideo.jpg"));
            }
            catch
            {
                EmptyVideoImage = null;
            }
        }


        public override string ToString()
        {
            // Two-line label, the name or else the IP, then the status in brackets, for example
            // "Gate A", a line break, then "【断开】".
            if (!String.IsNullOrEmpty(DeviceName))
                return DeviceName + Environment.NewLine + "【" + StatusValue + "】";
            else
                return IP + Environment.NewLine + "【" + StatusValue + "】";
        }

        public void Dispose()
        {
            // Leaves all cleanup to the subclass's Dispose(true) and then forces a full garbage
            // collection; this class declares no finalizer and does not call GC.SuppressFinalize.
            Dispose(true);//释放资源
            GC.Collect();
        }

        protected abstract void Dispose(Boolean disposing);

        #region 命令执行事件

        protected virtual Boolean FireCMDExcuteEvent(Object sender, DeviceCommand cmd, Boolean ExcuteResult)
        {
            // Returns false when nobody is subscribed, otherwise whether the work item was queued;
            // handlers run later on a pool thread, so true does not mean they have already run.
            if (NotifyCMDExcuted != null)
            {
                CommandEvent CmdEvent = new CommandEvent(sender, cmd, ExcuteResult);
                return ThreadPool.QueueUserWorkItem(new WaitCallback(FireEvent), CmdEvent);
            }
            return false;
        }

        private void FireEvent(Object parameter)
        {
            CommandEvent CmdEvent = (CommandEvent)parameter;
            // The event is checked again because handlers may have unsubscribed between queuing
            // and running; it is read once, so a last unsubscribe meanwhile cannot null it.
            NotifyCMDExcute handler = NotifyCMDExcuted;
            if (handler != null)
            {
                handler(CmdEvent.Sender, CmdEvent.Command, CmdEvent.Result);
            }
        }

        #endregion

        #region 设备管理节点
        /// <summary>
        /// 执行设备命令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        protected virtual Boolean ProcessCommand(SeltedexDevice Device, DeviceCommand dcCommand)
        {
            // The default treats every command as successful without doing anything; subclass
            // overrides supply the real handling.
            return true;
        }
        protected virtual Boolean TimerUpdateDeviceInfo(SeltedexDevice Device, out DeviceCommand dcCommand)
        {
            // The default reports no command; DeviceWorker raises an event only when dcCommand
            // comes back non-null.
            dcCommand = null;
            return true;
        }
        protected virtual Boolean RealTimeUpdates(SeltedexDevice Device, out DeviceCommand dcCommand)
        {
            // DeviceWorker ignores the return value; only a non-null dcCommand produces an event.
            dcCommand = null;
            return false;
        }
        protected void DeviceWorker(object parameter)
        {
            // The thread parameter must be a SeltedexDevice; it is passed to every hook and
            // receives the NotifyResult messages.
            SeltedexDevice Device = parameter as SeltedexDevice;
            // Backdated by UpdateFrecuqte + 1 seconds so the first idle pass already runs
            // TimerUpdateDeviceInfo: with the default 30, elapsed time starts at 31 seconds, which
            // is over 30.
            DateTime beginUpdate = DateTime.Now.AddSeconds(-UpdateFrecuqte - 1);
            DeviceCommand dcCommand = null;
            Boolean isWork = false;
            Boolean commandResult = false;
            // m_isWork is checked once per pass, so a stop request takes effect after the current
            // pass, including at most one 300 ms sleep.
            while (m_isWork == ThreadStatus.Running)
            {
                try
                {
                    isWork = false;
                    //更新实时状态
                    try
                    {
                        // Real-time polling runs on every pass while a handle exists; its
                        // exceptions are swallowed so a failed poll does not stop command
                        // handling.
                        if (m_DeviceHandle != IntPtr.Zero)
                        {
                            RealTimeUpdates(Device, out dcCommand);
                            if (dcCommand != null)
                            {
                                FireCMDExcuteEvent(Device, dcCommand, dcCommand.IsSuccess);
                                dcCommand = null;
                            }
                        }
                    }
                    catch { }

                    // At most one queued command is handled per pass, and a pass that handled one
                    // loops again without sleeping, so queued commands run back to back.
                    dcCommand = m_CommandQueue.ReadCommand();
                    if (dcCommand != null)
                    {
                        commandResult = ProcessCommand(Device, dcCommand);
                        // The chosen message is shown only when non-empty; IsSuccess is set before
                        // the event, so handlers can read either the flag or the argument.
                        String Message = commandResult ? dcCommand.SuccessMessage : dcCommand.FailMessage;
                        if (!String.IsNullOrEmpty(Message))
                            Device.NotifyResult = Message;//用于提示消息
                        dcCommand.IsSuccess = commandResult;
                        FireCMDExcuteEvent(Device, dcCommand, dcCommand.IsSuccess);//发送命令执行事件,通知界面更新设备状态
                        dcCommand = null;
                        isWork = true;
                    }

                    var timeSpan = DateTime.Now - beginUpdate;
                    // Timer updates run only on a pass that handled no command, after more than
                    // UpdateFrecuqte seconds, and while a handle exists; a steady stream of
                    // commands postpones them. Math.Abs makes a clock set back count too: 40
                    // seconds back gives 40, which exceeds 30.
                    if (!isWork && Math.Abs(timeSpan.TotalSeconds) > UpdateFrecuqte && m_DeviceHandle != IntPtr.Zero)
                    {
                        isWork = true;
                        beginUpdate = DateTime.Now;

                        //更新定时状态
                        try
                        {
                            TimerUpdateDeviceInfo(Device, out dcCommand);
                        }
                        catch { }
                        if (dcCommand != null)
                        {
                            FireCMDExcuteEvent(Device, dcCommand, dcCommand.IsSuccess);
                            dcCommand = null;
                        }
                    }

                    // Idle passes sleep 300 ms; a pass that did any work loops at once.
                    if (!isWork)
                        Thread.Sleep(300);
                }
                catch (Exception ex)
                {
                    // Exceptions are logged, shown through NotifyResult with the device IP, and if
                    // a command was in progress it is reported as failed with the error text as
                    // both messages; the loop then carries on.
                    String error = ex.Message;
                    if (ex.InnerException != null)
                    {
                        error = error + " " + ex.InnerException.Message;
                    }
                    LogToolsEx.Error2File("SmartDevice", "Thread CommandQueueWorker Exception={0}", ex);
                    Device.NotifyResult = String.Format("【{0}】异常:{1}", this.IPValue, error);
                    if (dcCommand != null)
                    {
                        dcCommand.IsSuccess = false;
                        dcCommand.SuccessMessage = dcCommand.FailMessage = String.Format("【{0}】异常:{1}", this.IPValue, error);
                        FireCMDExcuteEvent(Device, dcCommand, dcCommand.IsSuccess);
                    }
                }
            }
            // Written after the loop ends so that a waiting StopWorkerThread can return.
            m_isWork = ThreadStatus.Exit;
        }
        //启动线程
        protected void StartWorkerThread(object parameter)
        {
            // Calling again while the thread is alive and Running does nothing, so no second
            // worker is created in that case.
            if (m_CommandWorker != null && m_CommandWorker.IsAlive && m_isWork == ThreadStatus.Running)
            {
                m_isWork = ThreadStatus.Running;
                return;
            }

            m_isWork = ThreadStatus.Running;
            // A background thread with a 512 KB stack, so it does not keep the process alive when
            // the application exits.
            m_CommandWorker = new Thread(new ParameterizedThreadStart(DeviceWorker), 1024 * 512);
            m_CommandWorker.Name = "Work Thread";
            m_CommandWorker.IsBackground = true;
            m_CommandWorker.Start(parameter);
        }
        //关闭线程
        protected void StopWorkerThread(Boolean Waited)
        {
            // Without Waited the call only requests the stop and returns; the loop leaves on its
            // next check. With Waited it polls every 300 ms for Exit for up to 60 seconds and
            // aborts the thread if Exit has not appeared.
            m_isWork = ThreadStatus.Stop;
            if (Waited && m_CommandWorker != null)    //等到线程的正常关闭
            {
                DateTime begin = DateTime.Now;
                while (m_isWork != ThreadStatus.Exit && ((DateTime.Now - begin).TotalSeconds < 60))
                {
                    m_isWork = ThreadStatus.Stop;
                    Thread.Sleep(300);
                }
                if (m_isWork != ThreadStatus.Exit)
                {
                    m_CommandWorker.Abort();
                }
            }
            // The thread reference is cleared in both cases.
            m_CommandWorker = null;
        }
        #endregion

        #region  数据处理节点：将视频帧实时添加水印，裁剪，识别结果绘制在视频上
        /// <summary>
        /// Hook for the per-frame work of the data process thread; the default does nothing.
        /// </summary>
        protected virtual void ProcessData(SeltedexDevice Device)
        {

        }
        protected void ProcessWorker(object parameter)
        {
            // Calls ProcessData about every 100 ms while m_isProcess is Running. There is no
            // try/catch here, so ProcessData overrides must handle their own exceptions: one that
            // escapes ends the thread before Exit is written, and a waiting stop then runs to its
            // 60-second limit.
            SeltedexDevice Device = parameter as SeltedexDevice;
            while (m_isProcess == ThreadStatus.Running)
            {
                ProcessData(Device);
                Thread.Sleep(100);
            }
            m_isProcess = ThreadStatus.Exit;
        }
        //启动线程
        protected void StartDataProcessThread(object parameter)
        {
            // Same start rule as StartWorkerThread; the thread is named "Compose Image".
            if (m_DataProcessWorker != null && m_DataProcessWorker.IsAlive && m_isProcess == ThreadStatus.Running)
            {
                m_isProcess = ThreadStatus.Running;
                return;
            }

            m_isProcess = ThreadStatus.Running;
            m_DataProcessWorker = new Thread(new ParameterizedThreadStart(ProcessWorker), 1024 * 512);
            m_DataProcessWorker.Name = "Compose Image";
            m_DataProcessWorker.IsBackground = true;
            m_DataProcessWorker.Start(parameter);
        }
        //关闭线程
        protected void StopDataProcessThread(Boolean Waited)
        {
            // Same stop sequence as StopWorkerThread, applied to m_isProcess and
            // m_DataProcessWorker.
            m_isProcess = ThreadStatus.Stop;
            if (Waited && m_DataProcessWorker != null)    //等到线程的正常关闭
            {
                DateTime begin = DateTime.Now;
                while (m_isProcess != ThreadStatus.Exit && ((DateTime.Now - begin).TotalSeconds < 60))
                {
                    m_isProcess = ThreadStatus.Stop;
                    Thread.Sleep(300);
                }
                if (m_isProcess != ThreadStatus.Exit)
                {
                    m_DataProcessWorker.Abort();
                }
            }
            m_DataProcessWorker = null;
        }
        #endregion

        #region 数据入库节点，将识别结果入库
        /// <summary>
        /// Hook called repeatedly by ProcessResultWorker; the default does nothing.
        /// </summary>
        protected virtual void ProcessResultData(SeltedexDevice Device)
        {

        }
        protected void ProcessResultWorker(object parameter)
        {
            SeltedexDevice Device = parameter as SeltedexDevice;
            while (m_isSaveResult == ThreadStatus.Running)
            {
                // Unlike ProcessWorker, exceptions here are logged and the loop continues after a
                // 20 ms pause, so one failing pass does not stop later ones.
                try
                {
                    ProcessResultData(Device);
                }
                catch (Exception e)
                {
                    LogToolsEx.Error2File("SmartDevice", "ProcessResultWorker Exception={0}", e);
                }
                Thread.Sleep(20);
            }
            m_isSaveResult = ThreadStatus.Exit;
        }
        //启动线程
        protected void StartResultProcessThread(object parameter)
        {
            if (m_ResultProcessWorker != null && m_ResultProcessWorker.IsAlive && m_isSaveResult == ThreadStatus.Running)
            {
                m_isSaveResult = ThreadStatus.Running;
                return;
            }

            // Started like the other two workers, with its own m_isSaveResult flag.
            m_isSaveResult = ThreadStatus.Running;
            m_ResultProcessWorker = new Thread(new ParameterizedThreadStart(ProcessResultWorker), 1024 * 512);
            m_ResultProcessWorker.Name = "Result Data Save Thread";
            m_ResultProcessWorker.IsBackground = true;
            m_ResultProcessWorker.Start(parameter);
        }
        //关闭线程
        protected void StopResultProcessThread(Boolean Waited)
        {
            // Waits up to 60 seconds for the loop's Exit, then aborts; since each pass sleeps only
            // 20 ms, a loop not stuck inside ProcessResultData normally exits well within that
            // limit.
            m_isSaveResult = ThreadStatus.Stop;
            if (Waited && m_ResultProcessWorker != null)    //等到线程的正常关闭
            {
                DateTime begin = DateTime.Now;
                while (m_isSaveResult != ThreadStatus.Exit && ((DateTime.Now - begin).TotalSeconds < 60))
                {
                    m_isSaveResult = ThreadStatus.Stop;
                    Thread.Sleep(300);
                }
                if (m_isSaveResult != ThreadStatus.Exit)
                {
                    m_ResultProcessWorker.Abort();
                }
            }
            m_ResultProcessWorker = null;
        }
        #endregion
    }
}

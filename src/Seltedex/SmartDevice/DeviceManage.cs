/*
 * Keeps the list of managed network devices, their stored settings in the local device database,
 * and one background worker that carries out queued commands against them. Callers start the
 * worker with InitManageWorker and then post DeviceCommand objects through ExcuteCommand. The
 * worker dispatches each command by CommandKey. It runs quick work inline, hands slow connects,
 * removals, resets and uploads to the thread pool, and reports results through NotifyResultString
 * and the NotifyCMDExcuted event. Between commands it reconnects auto-connect devices and rescans
 * the network for devices whose address changed. The devices list, each device's lock and
 * objUpdateDeviceInfo are shared between the worker and the pool callbacks.
 */
using DBAccess;
using Seltedex.DeviceSDK;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityTool;
using System.Threading;
using System.Linq;
using System.Data;
using DBAccess.DeviceManageDataSetTableAdapters;


namespace Seltedex.SmartDevice
{

    /// <summary>
    /// Raises PropertyChanged for Devices, CurrentDevice, NotifyResultString, ResultString and
    /// AllDevicePath so a bound view can follow status. Dispose saves every device record before
    /// the devices are torn down.
    /// </summary>
    public class DeviceManage : NotifyPropertyChanged, IDisposable
    {
        #region Var
        /// <summary>
        /// Log file name used for every entry this class writes through LogToolsEx, except the
        /// warning in FireEvent.
        /// </summary>
        private  const string LOGFILE = "DeviceManage";
        /// <summary>
        /// Seconds between reconnect sweeps in ManageWorker; a sweep runs once more than 30 seconds
        /// have passed since the previous one.
        /// </summary>
        private const int UpdateFrecuqte = 30;
        /// <summary>
        /// Product-number prefixes accepted when a discovered device reports no type name. The part
        /// of ProductNo before the first '-' must occur inside one of these entries. So 'COPCM-01'
        /// passes, and so does 'PCM-01', because 'COPCM' contains 'PCM'.
        /// </summary>
        private string[] SearchDeviceBySN = new string[] { "YCOPCM", "COPCM"};
        /// <summary>
        /// Type names accepted by SearchOnlineDevice; the matching is exact and case-sensitive
        /// there. InitDeviceFromDB builds device objects only for these same two names.
        /// </summary>
        private string[] SearchDeviceByByTypeName = new string[] { "PCM500FSPTV14", "PCM500FSPUTV14", };
        private DEVICETYPE[] SupportDeviceKindsByType = new DEVICETYPE[] { DEVICETYPE.TYPE_HVEARTH, DEVICETYPE.TYPE_HVVENNUS, DEVICETYPE.TYPE_HVJUPITER, DEVICETYPE.TYPE_HVSATURN, DEVICETYPE.TYPE_HVVFR };
        
        /// <summary>
        /// Result of the latest network search, sorted by numeric IP. SearchOnlineDevice replaces
        /// the list object when it sorts, so a reference taken from OnlineDevices before a search
        /// keeps the old contents.
        /// </summary>
        private List<DeviceInfo> onlineDevices;
        /// <summary>
        /// Managed devices, loaded from the database and extended by AddNewDevice. The list is read
        /// and changed both from the worker thread and from thread-pool callbacks.
        /// </summary>
        private List<SeltedexDevice> devices;
        private SeltedexDevice currentdevice;
        
        /// <summary>
        /// Commands posted by ExcuteCommand; ManageWorker reads one per loop iteration.
        /// </summary>
        private CommandQueque m_CommandQueue;
        /// <summary>
        /// Running after InitManageWorker, Stop after Dispose, and Exit once the worker loop has
        /// ended. ExcuteCommand accepts commands only while it is Running.
        /// </summary>
        private ThreadStatus m_isWork;
        private Thread m_ManageWorker;

        private bool m_disposed;
        /// <summary>
        /// Set by CloseAllDevice, CMD_EXITAPP and Dispose. While it is set, the worker skips its
        /// timed reconnect and rescan work, and nothing in this class clears it again.
        /// </summary>
        private bool m_isCloseAll;
        
        /// <summary>
        /// Access to stored devices and options. Every thread that adds, removes or updates a
        /// device, or changes an option, goes through this one instance.
        /// </summary>
        private DeviceManageDB deviceDB = new DeviceManageDB();

        #endregion
        #region 属性

        /// <summary>
        /// Assigning the property replaces the list and notifies binders. Adding or removing
        /// devices elsewhere changes the list in place and raises no notification.
        /// </summary>
        public List<SeltedexDevice> Devices 
        {
            get { return devices; }
            set
            {
                devices = value;
                this.NotifyPropertyChang("Devices");
            }
        }

        public List<DeviceInfo> OnlineDevices
        {
            get { return onlineDevices; }
        }

        /// <summary>
        /// Device shown by the video player. PlayVideo reads it, and a null value makes PlayVideo
        /// return false.
        /// </summary>
        public SeltedexDevice CurrentDevice
        {
            get { return currentdevice; }
            set 
            {
                currentdevice = value;
                this.NotifyPropertyChang("CurrentDevice"); 
            }
        }

        #region 命令
        /// <summary>
        /// Keys matched by the switch in ManageWorker. Each command's Parameters must have the
        /// shape its case casts to; for most device cases that is a string[] whose first item is
        /// the device MAC.
        /// </summary>
        public  const string CMD_INITDEVICE = "InitDevice";
        public  const string CMD_SEARCHDEVICE = "SearchDevice";
   
        public  const string CMD_ADDDEVICE = "AddDevice";
        public  const string CMD_EDITIPBYMAC = "EditIPByMAC";
        public  const string CMD_REMOVEDEVICE = "RemoveDevice";


        public  const string CMD_CONNECTDEVICE = "ConnectDevice";
        public  const string CMD_UPDATEDEVICE = "UpdateDevice";
        public  const string CMD_DISCONNECTDEVICE = "DISConnectDevice";
        public  const string CMD_CLOSEALLDEVICE = "CloseAllDevice";
        public  const string CMD_EXITAPP = "ExitApp";
        public  const string CMD_RESETFACTORY = "Restore2Facotry";
        public  const string CMD_RESETDEFAULT = "Restore2Default";
        public  const string CMD_UPLOADINI = "UploadIniFile";
        public  const string CMD_DOWNLOADINI = "DownloadIniFile";
        public  const string CMD_UPLOADWHITELIST = "UploadWhiteList";
        public  const string CMD_SAVEPARAMETER = "SaveParameterEx";
        public  const string CMD_DOWNLOADWHITE = "DownloadWhiteNameList";
        public  const string CMD_ADDWHITENAMELIST = "AddWhiteNameList";
        public  const string CMD_DELETEWHITENAMELIST = "DelWhiteNameList";
        public const string CMD_GETONEWHITENAME = "GetOneWhiteNameList";
        public  const string CMD_RESTARTDEVICE = "RestartDevice";
        /// <summary>
        /// Posted back into the queue by the pool callbacks ConnectDevice and DisConnectDevice when
        /// they finish. ManageWorker has no case for these keys, so they go straight to result
        /// reporting, which sets NotifyResultString and raises NotifyCMDExcuted.
        /// </summary>
        public  const string CMD_CONNECTDEVICE_ED = "ConnectDevice_ed";
        public  const string CMD_DISCONNECTDEVICE_ED = "DISConnectDevice_ed";
        #endregion


        #endregion
        #region 事件
        /// <summary>
        /// Signature of the completion event: the command with IsSuccess and its messages filled
        /// in, plus the success flag. FireEvent invokes handlers from thread-pool threads.
        /// </summary>
        public delegate void NotifyCMDExcute(DeviceCommand cmd, bool result);
        public event NotifyCMDExcute NotifyCMDExcuted;
        #endregion

        #region Public Method

        /// <summary>
        /// 设备管理构造函数
        /// </summary>
        public DeviceManage()
        {
            // Both lists start empty; devices are loaded only when a CMD_INITDEVICE command runs
            // InitDeviceFromDB on the worker.
            devices = new List<SeltedexDevice>();
            onlineDevices = new List<DeviceInfo>();
           
            m_CommandQueue = new CommandQueque();
            m_isCloseAll = false;
            //初始化总目录
            string data = this.deviceDB.GetOption("AllDevicePath");
            // An empty stored path falls back to a ConfigToolData folder on D: when that drive
            // exists, otherwise on C:. The backing field is set directly, so nothing is written
            // back to the options and no device path is rebased here.
            if(string.IsNullOrEmpty(data))
            {
                if(System.IO.Directory.Exists("D:\\"))
                {
                    AllDevicePathValue = "D:\\ConfigToolData\\";
                }
                else
                {
                    AllDevicePathValue = "C:\\ConfigToolData\\";
                }
            }
            else
            {
                AllDevicePathValue = data;
            }
            
            // Caps the process-wide thread pool at 200 worker threads and 200 completion threads.
            // This class queues blocking work there, such as connects, retries with sleeps, and
            // file deletion.
            System.Threading.ThreadPool.SetMaxThreads(200, 200);

            //初始化绑定
            data = this.deviceDB.GetOption("AutoSaveResult");
            // Each option goes through its property setter, which writes it back at once. Any
            // stored value other than '1', a missing option included, becomes false and is saved
            // as '0'.
            AutoSaveRsult = data == "1" ? true : false;
            data = this.deviceDB.GetOption("AutoSaveProgramLog");
            AutoSaveProgramLog = data == "1" ? true : false;
            data = this.deviceDB.GetOption("FormMainDefaultMaximize");
            FormMainDefaultMaximize = data == "1" ? true : false;
            
        }



        /// <summary>
        /// 初始化设备管理工作线程
        /// </summary>
        public void InitManageWorker()
        {
            // Must run before ExcuteCommand, which rejects commands unless the status is Running.
            // The status is set before the thread starts, so commands posted right after this call
            // are accepted.
            m_isWork = ThreadStatus.Running;
            // Dedicated thread with a 512 KB stack (1024 * 512 bytes); it receives this instance
            // as its start argument.
            m_ManageWorker = new Thread(ManageWorker, 1024 * 512);
            m_ManageWorker.Name = "ManageWorker";
            m_ManageWorker.Start(this);
        }


        public ResultInfo ExcuteCommand(DeviceCommand Command)
        {
            // Commands are rejected once Dispose has switched the status to Stop. This includes
            // the _ED notices that pool callbacks post after they finish.
            if (m_isWork != ThreadStatus.Running)
            {
                NotifyResultString = "设备管理工作线程未启动";
                return new ResultInfo(false, NotifyResultString);
            }

            // The returned result only confirms that the command was queued. The command's own
            // outcome arrives later through NotifyResultString and NotifyCMDExcuted.
            ResultInfo res = new ResultInfo(true, "发送命令完成..");
            
            m_CommandQueue.AddCommand(Command, delegate(DeviceCommand cmd)
            {
                return false;
            });
            return res;

        }


        /// <summary>
        /// 销毁设备管理
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) does its work at most once because of m_disposed. If CMD_EXITAPP has
            // already disposed, this call only forces a garbage collection.
            Dispose(true);
            GC.Collect();
        }

        /// <summary>
        /// 检索数据库中的设备
        /// </summary>
        /// <returns></returns>
        public ResultInfo InitDeviceFromDB()
        {
            // Rows come from GetDBDevice with a null filter. Each row becomes a device appended to
            // the existing list, which is not cleared first, and the final message reports the
            // whole list's count.
            LogToolsEx.Info2File(LOGFILE, "InitDeviceFromDB..");
            ResultInfo res = null;
            try
            {

                // Any exception ends the scan; devices appended before the failing row stay in the
                // list, and the failure is logged and returned.
                List<DBAccess.DeviceManageDataSet.DeviceRow> devicerows = this.deviceDB.GetDBDevice(null);
                foreach (DBAccess.DeviceManageDataSet.DeviceRow row  in devicerows)
                {
                    SeltedexDevice indevice = null;
                    // The type is upper-cased before matching, so either known name in any letter
                    // case builds a device. Rows with any other type leave indevice null and are
                    // skipped.
                    switch(row.DeviceType.ToUpper())
                    { 
                        case "PCM500FSPTV14":
                        case "PCM500FSPUTV14":
                            indevice = new CorythosaurusDevice(row.IPAddress, row.DeviceID, false);
                            break;
                    }
                    if (indevice == null) continue;
                    indevice.MAC = row.IsMACAddressNull() ? "" : row.MACAddress;
                    indevice.DeviceName = row.IsDeviceNameNull() ? "" : row.DeviceName;
                    indevice.DeviceSN = row.IsDeviceSNNull() ? "" : row.DeviceSN;
                    indevice.ProductName = row.IsDeviceTypeNull() ? "" : row.DeviceType;
                    // Missing columns get defaults: empty text for MAC, name, serial and product
                    // name, and true for AutoConnect.
                    indevice.AutoConnect = row.IsAutoConnectNull() ? true : row.AutoConnect;
                    bool useOldPath = true;
                    // A null SavePath column leaves useOldPath true, so the device keeps whatever
                    // paths its constructor set.
                    if (!row.IsSavePathNull())
                    {
                        // The stored value holds five paths joined by '*' (see SaveDeviceRecord),
                        // and ';' also splits. Empty parts are dropped, so 'D:\a**D:\c*D:\d*D:\e'
                        // yields four parts. Then only the base path is rebuilt from the root, and
                        // none of the stored parts are used.
                        string[] spaths = row.SavePath.Split(new string[] { ";", "*" }, StringSplitOptions.RemoveEmptyEntries);
                        if (spaths.Length == 5)
                        {
                            indevice.SavePath = spaths[0];
                            indevice.ResultSavePath = spaths[1];
                            indevice.MJPEGSavePath = spaths[2];
                            indevice.H264SavePath = spaths[3];
                            indevice.ComposeImagePath = spaths[4];
                        }
                        else
                        {
                            useOldPath = false;
                        }
                        
                    }
                    if (useOldPath == false)
                    {
                        // With no root configured, the base path is D:\WinNaviData\ followed by
                        // the IP. Otherwise it is the root combined with a folder named after the
                        // IP, the same rule AddNewDevice and AllDevicePath use.
                        if (string.IsNullOrEmpty(this.AllDevicePathValue))
                        {
                            indevice.SavePath = "D:\\WinNaviData\\" + row.IPAddress;
                        }
                        else
                        {
                            indevice.SavePath = System.IO.Path.Combine(this.AllDevicePathValue , row.IPAddress);
                        }
                    }
                    // A null ResultLength falls back to 60, while AddNewDevice stores 1 for new
                    // rows.
                    indevice.ResultLength = row.IsResultLengthNull() ? 60 : row.ResultLength;
                    // Each null file-name template falls back to the same ${...} pattern that
                    // AddNewDevice writes for new rows.
                    if (row.IsBigImgFileNull())
                        indevice.BigImgFile = @"${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}_${ImageNo}";
                    else
                        indevice.BigImgFile = row.BigImgFile;
                    if (row.IsSmallImgFileNull())
                        indevice.SmallImgFile = @"${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
                    else
                        indevice.SmallImgFile = row.SmallImgFile;
                    if (row.IsBinImgFileNull())
                        indevice.BinImgFile = @"${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
                    else
                        indevice.BinImgFile = row.BinImgFile;
                    if (row.IsPlateFileNull())
                        indevice.PlateFile = @"${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
                    else
                        indevice.PlateFile = row.PlateFile;
                    if (row.IsAttachFileNull())
                        indevice.AttachFile = @"${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
                    else
                        indevice.AttachFile = row.AttachFile;
                    if (row.IsRecodeFileNull())
                        indevice.RecodeFile = @"PlateNO";
                    else
                        indevice.RecodeFile = row.RecodeFile;

                    // These subscriptions route device messages and command results into
                    // NotifyResultString and ResultString through Device_PropertyChanged and
                    // Device_NotifyCMDExcuted.
                    indevice.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Device_PropertyChanged);
                    indevice.NotifyCMDExcuted += new SeltedexDevice.NotifyCMDExcute(Device_NotifyCMDExcuted);
                    devices.Add(indevice);
                }

                res = new ResultInfo(true, string.Format("从数据库检索设备完成,共检索到{0}台设备。", devices.Count));
            
            }
            catch (System.Exception ex)
            {
                 // The message carries only ex.Message; the full exception goes to the log file.
                 res = new ResultInfo(false, string.Format("从数据库检索异常:{0}", ex.Message));
                LogToolsEx.Error2File(LOGFILE, string.Format("从数据库检索异常:{0}", ex));
                
               
            }

            return res;
        }

        /// <summary>
        /// Scans the network, keeps the matching devices in OnlineDevices, and offers each one to
        /// AddNewDevice, so a search also writes newly seen devices to the database. An empty or
        /// null kind accepts every supported type.
        /// </summary>
        public ResultInfo SearchOnlineDevice(string kind)
        {
            LogToolsEx.Info2File(LOGFILE, "SearchDeviceInClass...");
            ResultInfo res = null;
            // Shares objUpdateDeviceInfo with UpdateDeviceInfo, so a manual search and the
            // worker's periodic rescan do not run their scan-and-update at the same time.
            lock (objUpdateDeviceInfo)
            {
                try
                {

                    List<DeviceInfo> devs = ISDKDevice.SearchDeviceEx();
                    // Cleared only after SearchDeviceEx returns, so a scan that throws leaves the
                    // previous results in place.
                    onlineDevices.Clear();
                    foreach (DeviceInfo dev in devs)
                    {
                        //如果搜索出来的kind为空，则认为搜索所有有效的设备否则就按照搜索的类型区分。
                        if (!string.IsNullOrEmpty(kind) && dev.DeviceType != kind)
                        {
                            continue;
                        }

                        // A device that reports a type name must match SearchDeviceByByTypeName
                        // exactly. One without a type name is judged by its ProductNo prefix
                        // against SearchDeviceBySN, and a device with neither is skipped.
                        if (!string.IsNullOrEmpty(dev.DeviceType))
                        {
                            if (this.SearchDeviceByByTypeName.Any(r => r.Equals(dev.DeviceType)) == false)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(dev.ProductNo))
                            {
                                continue;
                            }
                            string[] pNames = dev.ProductNo.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                            if (pNames.Length == 0 || this.SearchDeviceBySN.Any(r => r.Contains(pNames[0])) == false)
                                continue;
                        }
                        // WorkMode is copied from Mode only for that one mode string; any other
                        // mode leaves WorkMode as SearchDeviceEx returned it.
                        if (dev.Mode == "生产模式")
                        {
                            dev.WorkMode = dev.Mode;
                        }
                        //通过SN 查找，并且修正IP地址。
                        SeltedexDevice snDevice = Devices.FirstOrDefault(r => r.DeviceSN == dev.ProductNo);
                        // A managed device with the same serial lends its name and AutoConnect
                        // flag to the search result and takes the newly seen IP. A device that
                        // changed address therefore keeps its identity and settings.
                        if (snDevice != null)
                        {
                            dev.DeviceName = snDevice.DeviceName;
                            dev.AutoConnect = snDevice.AutoConnect;
                            snDevice.IP = dev.IPAddr;
                        }

                        onlineDevices.Add(dev);


                        SeltedexDevice sdevice = null;
                        // Every accepted device is offered to AddNewDevice. A device already
                        // managed comes back with a duplicate message and a null sdevice, and only
                        // the status text changes.
                        ResultInfo result = AddNewDevice(dev, out sdevice);
                        if (!string.IsNullOrEmpty(result.Message))
                        {
                            NotifyResultString = result.Message;
                        }
                        if (sdevice != null)
                        {
                            // A newly added device is marked as not manually stopped, so the
                            // worker's reconnect sweep may connect it when AutoConnect is set.
                            sdevice.IsManualStoped = false;
                        }
                    }
                    //排序
                    onlineDevices =  onlineDevices.OrderBy<DeviceInfo, uint>(o => o.IP).ToList();
                    // Results are sorted by the numeric IP value, so addresses order numerically
                    // rather than as text. Success means at least one device was found; finding
                    // none is reported as a failure with the count message.
                    res = new ResultInfo(onlineDevices.Count > 0, string.Format("共搜索到{0}台在线设备", onlineDevices.Count));
                }
                catch (Exception ex)
                {
                    res = new ResultInfo(false, string.Format("搜索在线设备异常:{0}", ex.Message));
                    LogToolsEx.Error2File(LOGFILE, string.Format("搜索在线设备异常:{0}", ex));
                }
            }
               
            return res;
        }

        /// <summary>
        /// 添加新设备
        /// </summary>
        /// <param name="device"></param>
        /// <param name="sdevice"></param>
        /// <returns></returns>
        public ResultInfo AddNewDevice(DeviceInfo device ,out SeltedexDevice sdevice)
        {
            // sdevice stays null on every path except a successful insert, and callers use that to
            // tell a new device from a rejected one.
            sdevice = null;
            LogToolsEx.Info2File(LOGFILE, "AddNewDevice:IP={0} MAC={1}..", device.IPAddr, device.MACAddr);
            ResultInfo res = null;
            // A device matching on IP, MAC and serial is rejected before the try. The next test
            // rejects any match on IP and MAC alone, whatever its serial, with a different
            // message.
            if (this.Devices.FirstOrDefault(r => r.IP == device.IPAddr && r.MAC == device.MACAddr && r.DeviceSN == device.ProductNo) != null)
            {
                res = new ResultInfo(false, string.Format("IP:{0}设备已经在管理列表！", device.IPAddr));
                return res;
            }
            try
            {
                if (Devices.Any(r => r.IP == device.IPAddr && r.MAC == device.MACAddr))
                {
                    res = new ResultInfo(false, string.Format("IP:{0}的设备已经存在管理列表中...", device.IPAddr));
                    return res;
                }




                DeviceManageDataSet.DeviceDataTable table = new DeviceManageDataSet.DeviceDataTable();
                DeviceManageDataSet.DeviceRow row = table.NewDeviceRow();
                // The row is built in a detached typed table so it can be handed to the database
                // layer. The defaults are 5 for H264 length, 60 for MJPEG length and 1 for
                // ResultLength, plus fixed file-name templates.
                row.AutoConnect = device.AutoConnect;
                row.IPAddress = device.IPAddr ;
                // A null MAC is stored as empty text and an empty name as a fixed placeholder
                // name. Later MAC comparisons and the empty-MAC test in ConnectDevice then see
                // text rather than null.
                row.MACAddress = (device.MACAddr ==null ? "" : device.MACAddr);
                row.DeviceName = string.IsNullOrEmpty(device.DeviceName) ? "未命名" : device.DeviceName;
                // Save folder is the root plus a folder named after the IP, or D:\WinNaviData\
                // plus the IP when no root is set; this is the same rule InitDeviceFromDB uses.
                if (string.IsNullOrEmpty(this.AllDevicePathValue))
                {
                    row.SavePath = "D:\\WinNaviData\\" + device.IPAddr ;
                }
                else
                {
                    row.SavePath = System.IO.Path.Combine(this.AllDevicePathValue, device.IPAddr);
                }
                row.H264VideoLength = 5;
                row.MJPEGVideoLength = 60;
                row.ResultLength = 1;
                row.BigImgFile = @"${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}_${ImageNo}";
                row.SmallImgFile = @"${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
                row.BinImgFile = @"${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
                row.AttachFile = @"${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
                row.PlateFile = @"${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
                row.RecodeFile = @"PlateNO";
                row.DeviceSN = device.ProductNo;
                row.DeviceType = device.DeviceType;
                table.AddDeviceRow(row);
                string sqlerr = "";
                // The device object is created only after the database insert succeeds, and it is
                // filled from the row values, so memory and database start out alike. A failed
                // insert leaves Devices unchanged and returns the SQL error text.
                if(!this.deviceDB.AddNewDevice(row, ref sqlerr))
                {
                    res = new ResultInfo(false, string.Format("IP:{0}添加到管理数据库失败【{1}】...", device.IPAddr, sqlerr));
                    return res;
                }

                sdevice = new CorythosaurusDevice( row.IPAddress ,row.DeviceID,false);
                sdevice.MAC = row.MACAddress;
                sdevice.DeviceName = row.DeviceName;
                sdevice.AutoConnect = row.AutoConnect;
                sdevice.SavePath = row.SavePath;
                sdevice.ResultLength = row.ResultLength;
                sdevice.BigImgFile = row.BigImgFile;
                sdevice.SmallImgFile = row.SmallImgFile;
                sdevice.BinImgFile = row.BinImgFile;
                sdevice.PlateFile = row.PlateFile;
                sdevice.AttachFile = row.AttachFile;
                sdevice.RecodeFile = row.RecodeFile;
                sdevice.DeviceSN = row.IsDeviceSNNull() ? "" : row.DeviceSN;
                sdevice.ProductName = row.DeviceType;
                // Same subscriptions as InitDeviceFromDB, so added devices report their status the
                // same way.
                sdevice.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(Device_PropertyChanged);
                sdevice.NotifyCMDExcuted += new SeltedexDevice.NotifyCMDExcute(Device_NotifyCMDExcuted);
                this.Devices.Add(sdevice);
                res = new ResultInfo(true, string.Format("IP:{0}已添加到设备管理列表", device.IPAddr));
                
            }
            catch(Exception ex)
            {
                // Whatever res held, the catch replaces its message with the exception text and
                // marks it as failed.
                if (res == null) res = new ResultInfo(false, string.Empty);
                res.Success = false;
                res.Message = string.Format("IP:{0}添加到管理队列异常:{1}", device.IPAddr, ex.Message);
            LogToolsEx.Error2File(LOGFILE, "AddNewDevice:IP={0} MAC={1} Exception={2}", device.IPAddr, device.MACAddr, ex);
                
            }
            return res;
        }


        /// <summary>
        /// 移除设备
        /// </summary>
        /// <param name="device"></param>
        /// <param name="isDeleteFile"></param>
        /// <returns></returns>
        public ResultInfo RemoveDevice(SeltedexDevice device, bool isDeleteFile)
        {
            LogToolsEx.Info2File(LOGFILE, "RemoveDevice:IP={0} MAC={1}..", device.IP, device.MAC);
            ResultInfo res = null;
            // AutoConnect is cleared first, so the worker's reconnect sweep leaves the device
            // alone while it is being removed.
            device.AutoConnect = false;
            try
            {

                // Asks the device to stop all its connections through a device-level command, and
                // only then disconnects it.
                DeviceCommand cmd = new DeviceCommand();
                cmd.CommandKey = "StopAllConnected";
                cmd.Parameters = "移除设备";
                device.SendCommand(cmd);
                device.DisconnectDevice("设备从管理列表中移除.");
                string sqlerr = "";
                // device.ID must hold a value; an empty ID throws, and the outer catch turns that
                // into a failure result. A database failure returns before the device leaves
                // Devices.
                if(!this.deviceDB.RemoveDevice(device.ID.Value, ref sqlerr))
                {
                    res = new ResultInfo(false, string.Format("【{0}】从数据库中移除出错:【{1}】...", device.IP , sqlerr));
                    return res;
                }
                // The device leaves the list before its files are deleted, so a file error returns
                // failure even though the device is already unmanaged.
                Devices.Remove(device);
                res = new ResultInfo(true, string.Format("【{0}】从管理列表中移除完成。", device.IP));
                if(isDeleteFile)
                {
                    string filepath = device.SavePath;
                    if (System.IO.Directory.Exists(filepath))
                    {
                        
                        // Deletion is tried twice. Only a second failure is logged and returned,
                        // with a message asking the user to delete the folder by hand.
                        bool success = true;
                      
                        try
                        {
                            System.IO.Directory.Delete(filepath, true);
                        }
                        catch
                        {
                            success = false;
                        }
                      
                        if (!success)
                        {
                            try
                            {
                                //文件系统进行两次删除
                                System.IO.Directory.Delete(filepath, true);
                            }
                            catch (Exception ex)
                            {
                                LogToolsEx.Error2File(LOGFILE, "RemoveDeive,Delete File Path={0} Exception={1}", filepath, ex);
                                res = new ResultInfo(false, string.Format("IP:{0}移除视频及结果文件出错:【{1}】,请手动删除!", device.IP, ex.Message));
                                return res;
                            }
                        }
                       
                    }
                }

            }
            catch(Exception  exx)
            {
                res = new ResultInfo(false, string.Format("【{0}】从管理列表中移除异常:{1}。", device.IP, exx.Message));
                LogToolsEx.Error2File(LOGFILE, string.Format("【{0}】从管理列表中移除异常:{1}。", device.IP, exx));
               
            }
            
            return res;
        }

        /// <summary>  
        /// 连接设备
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public ResultInfo OpenDevice(SeltedexDevice device)
        {
            // After a successful connect, a device with plate support also starts receiving
            // results. The connect message is published first because res is then replaced by the
            // start result.
            LogToolsEx.Info2File(LOGFILE, "OpenDevice:IP={0} MAC={1}..", device.IP ,device.MAC);
            ResultInfo res = null;            
            try
            {
                res = device.ConnectDevice();
                if (res.Success && device.SupportPlate )
                {
                    this.NotifyResultString = res.Message;
                    res = device.StartRecvRecordResult(null, null, null, null);
                }
            }
            catch (Exception ex)
            {
                res = new ResultInfo(false, string.Format("连接设备{0}异常:{1}", device.IP, ex.Message));
                LogToolsEx.Error2File(LOGFILE, string.Format("连接设备{0}异常:{1}", device.IP, ex));
            }
            return res;
        }
        /// <summary>
        /// Writes the device's record with all five save paths joined by '*'.
        /// </summary>
        private void SaveDeviceRecord(SeltedexDevice device)
        {
            // Joins the five paths with '*', the separator InitDeviceFromDB splits on. An empty
            // path leaves two adjacent separators, and on reload the resulting fewer than five
            // parts make the loader rebuild only the base path.
            string savePath = device.SavePath + "*" +
                              device.ResultSavePath + "*" +
                              device.MJPEGSavePath + "*" +
                              device.H264SavePath + "*" +
                              device.ComposeImagePath;
            // device.ID must hold a value. Both video lengths are written as 0, while every other
            // column comes from the device object.
            UpdateDevice(device.ID.Value,
                         device.DeviceName,
                         device.IP,
                         device.MAC,
                         device.AutoConnect,
                         savePath,
                         0,
                         0,
                         device.ResultLength,
                         device.BigImgFile,
                         device.SmallImgFile,
                         device.BinImgFile,
                         device.PlateFile,
                         device.AttachFile,
                         device.RecodeFile,
                         device.DeviceSN,
                         device.ProductName);
        }

        /// <summary>
        /// 关闭设备，特殊的时候调用
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public ResultInfo CloseDevice(SeltedexDevice device)
        {
            LogToolsEx.Info2File(LOGFILE, "CloseDevice:IP={0} MAC={1}..", device.IP, device.MAC);
            ResultInfo res = null;

            try
            {

                // Disconnects first and then writes the record, so an IP or path changed just
                // before the call is stored. ModifyIP, UpdateDeviceInfo and the restart command
                // call it for that reason.
                res = device.DisconnectDevice(string.Format("【{0}】设备已关闭..", device.IP));
                SaveDeviceRecord(device);
            }
            catch (Exception ex)
            {
                res = new ResultInfo(false, string.Format("【{0}】设备关闭异常:{1}", device.IP, ex.Message));
                LogToolsEx.Error2File(LOGFILE, string.Format("【{0}】设备关闭异常:{1}", device.IP, ex));
            }
            return res;
        }

        /// <summary>
        /// 关闭所有(同步)
        /// </summary>
        public ResultInfo CloseAllDevice()
        {
            // Setting the flag first stops the worker's timed reconnect, so devices closed here
            // are not reopened by the sweep.
            m_isCloseAll = true;
            int count = 0;
            foreach (var row in devices)  
            {
                if(CloseDevice(row).Success)
                {
                    count ++;
                }
            }
            // Always returns success; only the message tells partial failures apart. For example,
            // 5 devices with 4 closed gives a message naming 4 closed and 1 in error.
            return new ResultInfo(true ,count == devices.Count ? "全部设备关闭完成。" 
                                                            : string.Format("成功关闭{0}台设备,{1}设备关闭出错！", count, (devices.Count - count)));
        }

        /// <summary>
        /// update设备管理表
        /// </summary>
        public ResultInfo UpdateDevice(int DeviceID, string DeviceName, string IPAddress, string MACAddress, bool AutoConnect, string SavePath, int H264VideoLength, int MJPEGVideoLength, int ResultLength, string BigImgFile, string SmallImgFile, string BinImgFile, string PlateFile, string AttachFile, string RecodeFile,string DeviceSN,string DeviceType)
        {
            ResultInfo ret = null;
            try
            {
                string sqlerr = "";
                // The list joined here is created empty, so composeimage is the empty string and
                // the ComposeImage column is cleared on every update.
                List<string> composeImags = new List<string>();
                string composeimage = string.Join(",", composeImags.ToArray());

                DeviceManageDataSet.DeviceDataTable table = new DeviceManageDataSet.DeviceDataTable();
                // A fresh row carrying DeviceID together with every other column; all columns are
                // taken from the arguments, with nothing read back from the database first.
                DeviceManageDataSet.DeviceRow row = table.NewDeviceRow();
                row.DeviceSN = DeviceSN;
                row.DeviceType = DeviceType;
                row.DeviceID = DeviceID;
                row.DeviceName = DeviceName;
                row.IPAddress = IPAddress;
                row.MACAddress = MACAddress;
                row.AutoConnect = AutoConnect;
                row.SavePath = SavePath;
                row.H264VideoLength = H264VideoLength;
                row.MJPEGVideoLength = MJPEGVideoLength;
                row.ResultLength = ResultLength;
                row.BigImgFile = BigImgFile;
                row.SmallImgFile = SmallImgFile;
                row.BinImgFile = BinImgFile;
                row.PlateFile = PlateFile;
                row.AttachFile = AttachFile;
                row.RecodeFile = RecodeFile;
                row.ComposeImage = composeimage;

                if (!this.deviceDB.UpdateDevice(row, ref sqlerr))
                {
                    ret = new ResultInfo(false, string.Format("更新设备数据库管理记录失败:{0}", sqlerr));
                }
                else
                {
                    ret = new ResultInfo(true, "更新设备本地存储设置完成。");
                }
            }
            catch (Exception x)
            {
                ret = new ResultInfo(false, string.Format("更新设备:{0}异常:{1}。",IPAddress, x.Message));
                LogToolsEx.Error2File(LOGFILE, string.Format("更新设备:{0}异常:{1}。", IPAddress, x));
            }
           
            return ret;
        }
        #endregion


        #region 后台播放

        /// <summary>
        /// Player for the current device's video; null whenever nothing is playing.
        /// </summary>
        private HvDeviceDemo.HvPlayer _play = null;
        public HvDeviceDemo.HvPlayer Player
        {
            get
            {
                return this._play;
            }
        }


        public  bool PlayVideo(IntPtr hwnd)
        {
            // Any running player is stopped first, so at most one player exists. With no current
            // device, the method returns false after that stop.
            this.CloseVideo();
            if (currentdevice == null)
            {
                return false;
            }
            // Plays into the given window handle using the current device's IP, and returns the
            // result of Play.
            _play = new HvDeviceDemo.HvPlayer(hwnd, currentdevice.IP);
            return _play.Play();
        }

        public void CloseVideo()
        {
            if (_play != null)
            {
                _play.Stop();
            }
            _play = null;
            
        }
        #endregion

        #region Private Method
        #region 绑定
       
        /// <summary>
        /// Backing field of the status line. It is written from the worker thread and from pool
        /// callbacks, and the latest write wins.
        /// </summary>
        private string NotifyResultStringValue = string.Empty;
        /// <summary>
        /// 软件运行结果
        /// </summary>
        public string NotifyResultString
        {
            get
            {
                return NotifyResultStringValue;
            }
            set
            {
                NotifyResultStringValue = value;
                this.NotifyPropertyChang("NotifyResultString");
            }
        }


        private string resultString = string.Empty;
        /// <summary>
        /// msgLock is static, so ResultString writes are serialized across every DeviceManage
        /// instance; the getter takes no lock.
        /// </summary>
        private static object msgLock = new object();
        /// <summary>
        /// 控件运行结果
        /// </summary>
        public string ResultString
        {
            get
            {
                return resultString;
            }
            set
            {
                lock (msgLock)
                {
                    resultString = value;
                    this.NotifyPropertyChang("ResultString", false);
                }
            }
        }

        /// <summary>
        /// Root folder for per-device save paths; it is loaded in the constructor and changed
        /// through AllDevicePath.
        /// </summary>
        private string AllDevicePathValue = string.Empty;
        public string AllDevicePath
        {
            get
            {
                return AllDevicePathValue;
            }
            set
            {
                // Empty or unchanged values are ignored. A new root rebases every device to the
                // root plus its IP, so a root E:\Data gives E:\Data\ followed by each IP,
                // replacing any custom path. Only the option is saved here, not the device
                // records.
                if(!string.IsNullOrEmpty(value) && value !=AllDevicePathValue)
                {
                    AllDevicePathValue = value;
                    foreach (SeltedexDevice dv in devices)
                    {
                        dv.SavePath = System.IO.Path.Combine(AllDevicePathValue,  dv.IP);
                    }
                    string sqlerr = "";
                    deviceDB.UpdateOption("AllDevicePath", AllDevicePathValue, ref sqlerr);
                    this.NotifyPropertyChang("AllDevicePath");
                }
            }
        }

        /// <summary>
        /// Stored as '1' or '0' on every assignment. ConnectDevice reads it to decide whether to
        /// start receiving results after login.
        /// </summary>
        private bool AutoSaveRsultValue = true;
        public bool AutoSaveRsult
        {
            get
            {
                return AutoSaveRsultValue;
            }
            set
            {
                AutoSaveRsultValue = value;
                string sqlerr = "";
                deviceDB.UpdateOption("AutoSaveResult", AutoSaveRsultValue ? "1" : "0", ref sqlerr);
            }
        }

        /// <summary>
        /// Saved to the options on each assignment in the same '1'/'0' form; this class only stores
        /// it and reads it back.
        /// </summary>
        private bool AutoSaveProgramLogValue = false;
        public bool AutoSaveProgramLog
        {
            get
            {
                return AutoSaveProgramLogValue;
            }
            set
            {
                AutoSaveProgramLogValue = value;
                string sqlerr = "";
                deviceDB.UpdateOption("AutoSaveProgramLog", AutoSaveProgramLogValue ? "1" : "0", ref sqlerr);
            }
        }

        private bool FormMainDefaultMaximizeValue = false;
        /// <summary>
        /// 主窗口默认全屏
        /// </summary>
        public bool FormMainDefaultMaximize
        {
            get
            {
                return FormMainDefaultMaximizeValue;
            }
            set
            {
                FormMainDefaultMaximizeValue = value;
                string sqlerr = "";
                deviceDB.UpdateOption("FormMainDefaultMaximize", FormMainDefaultMaximizeValue ? "1" : "0", ref sqlerr);
            }
        }
        /// <summary>
        /// Credentials that ConnectDevice passes to Login; this class does not store them in the
        /// database.
        /// </summary>
        public string UserName
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 管理线程
        /// </summary>
        /// <param name="parameter"></param>
        private void ManageWorker(Object parameter)
        {
            DeviceManage manager = (DeviceManage)parameter;
            DateTime lastUpdatetime = DateTime.Now;
            DateTime updateRtimeTime = DateTime.Now;
            DeviceCommand cmdhandle = null;
            // hasupdatetime marks an iteration that did work, either a command or a reconnect
            // sweep. Such iterations skip the timed tasks and the one-second sleep, so queued
            // commands are handled back to back.
            bool hasupdatetime = false;
            ResultInfo res = null;
            // After Dispose sets Stop, the loop keeps going until the queue is empty, so commands
            // already posted still run; the status then becomes Exit.
            while (m_isWork == ThreadStatus.Running || m_CommandQueue.CommandSize() > 0)
            {
                res = null ;
                try
                {
                    hasupdatetime = false;
                    // A null read means nothing is queued, which leaves this iteration to the
                    // timed tasks.
                    cmdhandle = m_CommandQueue.ReadCommand();
                    if (cmdhandle != null)
                    {
                        hasupdatetime = true;
                        string cmd = cmdhandle.CommandKey;
                      
                        switch (cmd)
                        {
                            case CMD_INITDEVICE:
                                res = InitDeviceFromDB();
                                // Both messages get the same text, so the report reads the same
                                // whichever flag results.
                                cmdhandle.SuccessMessage = cmdhandle.FailMessage = res.Message;
                                cmdhandle.IsSuccess = res.Success;
                                // Moving the last sweep time far into the past makes the elapsed
                                // time exceed 30 seconds. The reconnect sweep then runs on the
                                // next idle iteration instead of waiting.
                                lastUpdatetime = new DateTime(1970, 1, 1);
                                break;
                            case CMD_SEARCHDEVICE:
                                // Parameters carries the kind filter. A null or non-string value
                                // becomes null through 'as' and means every supported type.
                                res = SearchOnlineDevice(cmdhandle.Parameters as string);
                                if (res.Success)
                                {
                                    cmdhandle.SuccessMessage = res.Message;
                                }
                                else
                                {
                                    cmdhandle.FailMessage = res.Message;
                                }
                                
                                cmdhandle.IsSuccess = res.Success;
                                break;
                            case CMD_ADDDEVICE:
                                // Reported as success whatever happens to individual devices; each
                                // device's own message goes to NotifyResultString instead.
                                cmdhandle.IsSuccess = true;
                                //添加设备
                                DeviceInfo[] addDevices = cmdhandle.Parameters as DeviceInfo[];
                                // Parameters must be a DeviceInfo[]. Each entry goes through the
                                // same AddNewDevice path a search uses.
                                for (int index = 0; index < addDevices.Length; index ++ )
                                {
                                    DeviceInfo d = addDevices[index];
                                    SeltedexDevice sdevice = null;
                                    res = AddNewDevice(d, out sdevice);

                                    if (!string.IsNullOrEmpty(res.Message))
                                    {
                                        this.NotifyResultString = res.Message;
                                    }
                                    
                                    if (sdevice != null)
                                    {
                                        sdevice.IsManualStoped = false;
                                    }
                                }
                                 
                                lastUpdatetime = new DateTime(1970, 1, 1);
                                break;
                            case CMD_EDITIPBYMAC:
                                // Cases that hand work to the pool clear cmdhandle, so nothing is
                                // reported here; the callback reports the result when it is done.
                                ThreadPool.QueueUserWorkItem(new WaitCallback(ModifyIP), cmdhandle);
                                cmdhandle = null;
                                break;
                            
                            
                            
                            case CMD_REMOVEDEVICE:

                                // Parameters is an object[] holding the device MAC and a bool that
                                // says whether to delete its files.
                                object[] objs = (object[])cmdhandle.Parameters;

                                string mac = objs[0] as string;
                                SeltedexDevice target = devices.FirstOrDefault(r => r.MAC == mac);
                                bool isdelete = (bool)objs[1];
                                // The MAC must match a managed device. Marking it as manually
                                // stopped keeps the reconnect sweep from reopening it while
                                // removal is pending.
                                target.IsManualStoped = true;//手动断开.
                                RemoveDeviceParame p = new RemoveDeviceParame(); 
                                p.device = target;
                                p.isDeleteFile= isdelete;
                                ThreadPool.QueueUserWorkItem(new WaitCallback(RemoveDevice), p);
                                
                                // The command is reported as success right away. The removal's
                                // real outcome comes from the pool callback as a separate
                                // REMOVEDEVICE event that carries the device.
                                cmdhandle.Parameters = null;
                                cmdhandle.IsSuccess = true;
                                break;
                            case CMD_CONNECTDEVICE:
                                SeltedexDevice cdevice = (SeltedexDevice)cmdhandle.Parameters;
                                // Clearing the manual stop also lets later sweeps reconnect the
                                // device. The connect result is reported through a
                                // CMD_CONNECTDEVICE_ED notice.
                                cdevice.IsManualStoped = false;
                                ThreadPool.QueueUserWorkItem(new WaitCallback(ConnectDevice), cdevice);
                                cmdhandle = null;
                                break;
                            case CMD_UPDATEDEVICE:
                                SeltedexDevice ucdevice = (SeltedexDevice)cmdhandle.Parameters;

                                // The refresh reports only through NotifyResultString; no
                                // completion event is raised for this command.
                                ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateDevice), ucdevice);
                                cmdhandle = null;
                            
                                break;
                            case CMD_DISCONNECTDEVICE:
                                SeltedexDevice ddcdevice = (SeltedexDevice)cmdhandle.Parameters;

                                // Marking the device as manually stopped keeps the sweep from
                                // reconnecting it right after this disconnect.
                                if(ddcdevice.IsManualStoped == false)
                                {
                                    ddcdevice.IsManualStoped = true;
                                }
                                
                                ThreadPool.QueueUserWorkItem(new WaitCallback(DisConnectDevice), ddcdevice);
                                cmdhandle = null;
                                break;

                            // Runs inline on the worker, so later queued commands wait until every
                            // device has been closed.
                            case CMD_CLOSEALLDEVICE:
                                //关闭设备
                                res = CloseAllDevice();

                                if (res.Success)
                                {
                                    cmdhandle.SuccessMessage = res.Message;
                                }
                                else
                                {
                                    cmdhandle.FailMessage = res.Message;
                                }
                                cmdhandle.IsSuccess = res.Success;
                                break;
                            case CMD_EXITAPP:
                                m_isCloseAll = true;
                                // Disposing on the worker thread sets the status to Stop. The loop
                                // then ends once the remaining queued commands are done, and this
                                // command is still reported.
                                Dispose(true);
                                res = new ResultInfo(true, string.Format("退出程序完成."));
                                cmdhandle.SuccessMessage = res.Message;
                                cmdhandle.IsSuccess = res.Success;
                                break;
                            case CMD_RESETDEFAULT:
                                // Parameters is the MAC and the IP to use after the reset. A
                                // disconnected device is connected first, and the restore runs
                                // only if that worked; otherwise the failure from the connect
                                // attempt is reported.
                                string[] resetParam = cmdhandle.Parameters as string[];
                                res = new ResultInfo(false, "恢复默认参数失败!");
                       
                                SeltedexDevice resetDevice = devices.FirstOrDefault(r => r.MAC == resetParam[0]);
                                if (resetDevice.Connected == false)
                                {
                                    res = resetDevice.ConnectDevice();
                                }
                               

                                if (resetDevice.Connected == true)
                                {
                                    res = resetDevice.RestoreToDefault();
                                    if (res.Success && resetDevice != null)
                                    {
                                        // After a successful restore, the device is disconnected,
                                        // given the new IP, and has its manual stop cleared, so
                                        // the reconnect sweep can find it at that address.
                                        resetDevice.DisconnectDevice("恢复默认参数");
                                        resetDevice.IP = resetParam[1];
                                        resetDevice.IsManualStoped = false;
                                        // Clearing SavePath lets the device object rebuild it;
                                        // after the reset the device is disconnected and
                                        // rediscovered at resetParam[1].
                                        resetDevice.SavePath = null;
                                    }
                                }


                                cmdhandle.IsSuccess = res.Success;

                                break;
                            case CMD_RESETFACTORY:
                                
                                // Retries and a ten-second wait can keep this busy for a while, so
                                // it runs on the pool and reports its own result.
                                ThreadPool.QueueUserWorkItem(new WaitCallback(RestoreToFactory),cmdhandle);
                                cmdhandle = null;
                                break;
                            case CMD_UPLOADINI:
                            {
                                // Parameters is the MAC and a local INI path. A successful upload
                                // is followed by RestartDevice(0), and the result reported is that
                                // of the restart.
                                string[] param = cmdhandle.Parameters as string[];
                                res = new ResultInfo(false, "上传INI失败!");

                                SeltedexDevice device = devices.FirstOrDefault(r => r.MAC == param[0]);
                                if(!device.Connected)
                                {
                                    res = device.ConnectDevice();
                                    device.InitDeviceInfo(false);
                                }
                                //设备失去联系/
                                if (device.Status != DeviceStatus.连接)
                                {
                                    // This break ends only this case, which is reported as
                                    // failed; the same holds for each of the inline cases below
                                    // when the device is not connected.
                                    break;
                                }
                                res = device.UpLoadIniFile(param[1], 5);
                                if (res.Success)
                                {
                                    res = device.RestartDevice(0);
                                }
                                cmdhandle.IsSuccess = res.Success;
                            }
                                break;
                            case CMD_DOWNLOADINI:
                                {
                                    // Parameters is the MAC and a target folder. The file name
                                    // joins the device IP and a yyyyMMddHHmmss local timestamp,
                                    // and its full path becomes the success message.
                                    string[] param = cmdhandle.Parameters as string[];
                                    res = new ResultInfo(false, "下载INI失败!");

                                    SeltedexDevice device = devices.FirstOrDefault(r => r.MAC == param[0]);
                                    if (!device.Connected)
                                    {
                                        res = device.ConnectDevice();
                                        device.InitDeviceInfo(false);
                                    }
                                    // This case tests Connected rather than Status. When the
                                    // device is still disconnected, res keeps the connect result
                                    // and the download is skipped.
                                    if (device.Connected)
                                    {
                                        string fileName = System.IO.Path.Combine(param[1], device.IP + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".ini");
                                         res = device.DownLoadIniFile2( fileName, 3);
                                         cmdhandle.SuccessMessage = "INI文件地址：" + fileName;
                                    }
                                    cmdhandle.IsSuccess = res.Success;
                                }
                                break;

                            case CMD_UPLOADWHITELIST:
                                ThreadPool.QueueUserWorkItem(new WaitCallback(UpLoadWhiteNameList), cmdhandle);
                                cmdhandle = null;
                                break;

                            case CMD_DOWNLOADWHITE:
                                {
                                    string[] param = cmdhandle.Parameters as string[];
                                    res = new ResultInfo(false, "下载白名单失败!");

                                    SeltedexDevice device = devices.FirstOrDefault(r => r.MAC == param[0]);
                                    if (!device.Connected)
                                    {
                                        res = device.ConnectDevice();
                                        device.InitDeviceInfo(false);
                                    }
                                    //设备失去联系/
                                    if (device.Status != DeviceStatus.连接)
                                    {
                                        break;
                                    }
                                    string onelineWhiteNameList = string.Empty;
                                    res = device.DownLoadWhiteNameList(ref onelineWhiteNameList);
                                    // The downloaded list, one entry per line, is the success message.
                                    cmdhandle.SuccessMessage = onelineWhiteNameList;
                                    cmdhandle.IsSuccess = res.Success;
                                }
                                break;

                            case CMD_ADDWHITENAMELIST:
                                {
                                    // Parameters is the MAC and the entry text, which is passed to
                                    // the device unchanged; the delete case below takes the same
                                    // shape.
                                    string[] param = cmdhandle.Parameters as string[];
                                    res = new ResultInfo(false, "添加白名单失败!");

                                    SeltedexDevice device = devices.FirstOrDefault(r => r.MAC == param[0]);
                                    if (!device.Connected)
                                    {
                                        res = device.ConnectDevice();
                                        device.InitDeviceInfo(false);
                                    }
                                    //设备失去联系/
                                    if (device.Status != DeviceStatus.连接)
                                    {
                                        break;
                                    }
                                    res = device.AddWhiteNameList(param[1]);
                                    cmdhandle.IsSuccess = res.Success;
                                }
                                break;

                            case CMD_DELETEWHITENAMELIST:
                                {
                                    string[] param = cmdhandle.Parameters as string[];
                                    res = new ResultInfo(false, "删除白名单失败!");

                                    SeltedexDevice device = devices.FirstOrDefault(r => r.MAC == param[0]);
                                    if (!device.Connected)
                                    {
                                        res = device.ConnectDevice();
                                        device.InitDeviceInfo(false);
                                    }
                                    //设备失去联系/
                                    if (device.Status != DeviceStatus.连接)
                                    {
                                        break;
                                    }
                                    res = device.DeleteWhiteNameList(param[1]);
                                    cmdhandle.IsSuccess = res.Success;
                                }
                                break;
                            case CMD_GETONEWHITENAME:
                                {
                                    // Parameters is the MAC and the value to look up, which is
                                    // passed unchanged to GetOneWhiteNameList.
                                    string[] param = cmdhandle.Parameters as string[];
                                    res = new ResultInfo(false, "查询白名单有效期失败!");

                                    SeltedexDevice device = devices.FirstOrDefault(r => r.MAC == param[0]);
                                    if (!device.Connected)
                                    {
                                        res = device.ConnectDevice();
                                        device.InitDeviceInfo(false);
                                    }
                                    //设备失去联系/
                                    if (device.Status != DeviceStatus.连接)
                                    {
                                        break;
                                    }
                                    res = device.GetOneWhiteNameList(param[1]);
                                    // The entry found for the plate is the success message.
                                    cmdhandle.SuccessMessage = res.Message;
                                    cmdhandle.IsSuccess = res.Success;
                                }
                                break;

                            case CMD_SAVEPARAMETER:
                                {
                                    string[] param = cmdhandle.Parameters as string[];
                                    res = new ResultInfo(false, "保存参数失败!");

                                    SeltedexDevice device = devices.FirstOrDefault(r => r.MAC == param[0]);
                                    if (device != null && !device.Connected)
                                    {
                                        res = device.ConnectDevice();
                                        device.InitDeviceInfo(false);
                                    }
                                    //设备失去联系/
                                    if (device.Status != DeviceStatus.连接)
                                    {
                                        break;
                                    }

                                    // The device receives its own command with the same key and
                                    // Parameters 0, carrying the messages it should report. The
                                    // worker waits for SendCommand's result before going on.
                                    DeviceCommand cmdSave = new DeviceCommand();
                                    cmdSave.CommandKey = CMD_SAVEPARAMETER;
                                    cmdSave.Parameters = 0;
                                    cmdSave.SuccessMessage = "保存参数成功。";
                                    cmdSave.FailMessage = "保存参数失败!";

                                    res = device.SendCommand(cmdSave);
                                    cmdhandle.IsSuccess = res.Success;
                                }
                                break;

                            case CMD_RESTARTDEVICE:
                                {
                                    string[] param = cmdhandle.Parameters as string[];
                                    res = new ResultInfo(false, "重启设备失败!");

                                    SeltedexDevice device = devices.FirstOrDefault(r => r.MAC == param[0]);
                                    if (device != null && !device.Connected)
                                    {
                                        res = device.ConnectDevice();
                                        device.InitDeviceInfo(false);
                                    }
                                    //设备失去联系/
                                    if (device.Status != DeviceStatus.连接)
                                    {
                                        break;
                                    }
                                    DeviceCommand cmdSave = new DeviceCommand();
                                    // The restart is sent as the device command 'ResetDevice' with
                                    // Parameters 2.
                                    cmdSave.CommandKey = "ResetDevice";
                                    cmdSave.Parameters = 2;
                                    cmdSave.SuccessMessage = "重启设备成功。";
                                    cmdSave.FailMessage = "重启设备失败!";
                                    res = device.SendCommand(cmdSave);
                                    cmdhandle.IsSuccess = res.Success;

                                    // Waits two seconds, then CloseDevice drops the link and saves
                                    // the record. If AutoConnect is set and the device is not
                                    // manually stopped, the sweep reconnects it later.
                                    System.Threading.Thread.Sleep(2000);
                                    CloseDevice(device);
                                }
                                break;
                        }

                        // 结果显示
                        if (cmdhandle != null)
                        {
                            // A 100 ms pause comes before the report. The event is raised on the
                            // pool through FireEvent, so slow handlers do not hold up the worker.
                            Thread.Sleep(100);
                            NotifyResultString = cmdhandle.IsSuccess ? cmdhandle.SuccessMessage : cmdhandle.FailMessage;

                            if (NotifyCMDExcuted != null)
                            {
                                CommandEvent cmdEvent = new CommandEvent(this, cmdhandle, cmdhandle.IsSuccess);
                                ThreadPool.QueueUserWorkItem(new WaitCallback(FireEvent), cmdEvent);
                            }

                        }
                        // Cleared so the catch below does not report a command that has already
                        // been reported.
                        cmdhandle = null;
                    }



                    //定时处理
                    TimeSpan tspan = DateTime.Now - lastUpdatetime;
                    // Timed work runs only on idle iterations and stops for good after a
                    // close-all.
                    if (!hasupdatetime && !m_isCloseAll)
                    {
                        // Math.Abs also triggers a sweep when the clock moved back by more than 30
                        // seconds. A sweep queues a pool connect for each device that has
                        // AutoConnect set, is not connected and is not manually stopped.
                        if (Math.Abs(tspan.TotalSeconds) > UpdateFrecuqte)//30秒更新一次连接
                        {
                            hasupdatetime = true;

                            for (int index = 0; index < devices.Count; index++)
                            {
                                SeltedexDevice device = devices[index];
                                //没有手动关闭、自动连接、没有连接。
                                if(device.AutoConnect && !device.Connected && !device.IsManualStoped)
                                {
                                    ThreadPool.QueueUserWorkItem(new WaitCallback(ConnectDevice), device);
                                }
                            }
                            lastUpdatetime = DateTime.Now;
                        }
                        // With no managed devices, every idle iteration, about once a second,
                        // raises a REMOVEDEVICE event with null Parameters and an empty message.
                        if (devices.Count == 0)
                        {
                            cmdhandle = new DeviceCommand();
                            cmdhandle.CommandKey = CMD_REMOVEDEVICE;
                            cmdhandle.Parameters = null;
                            cmdhandle.SuccessMessage = "";
                            CommandEvent cmdEvent = new CommandEvent(this, cmdhandle, true);
                            ThreadPool.QueueUserWorkItem(new WaitCallback(FireEvent), cmdEvent);
                        }
                        else
                        {
                            //定时处理Recvtime
                            tspan = DateTime.Now - updateRtimeTime;
                            // After more than 45 seconds, a rescan is queued if some device is
                            // offline and not manually stopped. The timer restarts only when a
                            // rescan is queued, so the check repeats each idle iteration until one
                            // is.
                            if (Math.Abs(tspan.TotalSeconds) > 45)
                            {
                                //存在没有连接的离线设备查找是否有可以在线
                                if (devices.Any(r => !r.Connected && !r.IsManualStoped))
                                {
                                    updateRtimeTime = DateTime.Now;
                                    ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateDeviceInfo));
                                }
                            }
                        }
                    }
                    if (!hasupdatetime)
                    {
                        Thread.Sleep(1000);
                    }

                }
                catch (Exception ex)
                {
                   
                    // Any exception in a command or a timed step lands here, and the loop
                    // continues with the next iteration. A pending command is reported as failed,
                    // with the exception message in both message fields.
                    NotifyResultString = string.Format( "设备管理线程 异常:{0}", ex.Message);
                    LogToolsEx.Info2File(LOGFILE, "设备管理线程 异常:{0}", ex);
                    if (cmdhandle != null && NotifyCMDExcuted != null)
                    {
                        cmdhandle.IsSuccess = false;
                        cmdhandle.SuccessMessage = cmdhandle.FailMessage = string.Format("设备管理线程 异常:{0}", ex.Message); ;
                        CommandEvent cmdEvent = new CommandEvent(this, cmdhandle, false);
                        ThreadPool.QueueUserWorkItem(new WaitCallback(FireEvent), cmdEvent);
                    }


                }
            }

            m_isWork = ThreadStatus.Exit;
        }

        /// <summary>
        /// 连接设备
        /// </summary>
        /// <param name="Param"></param>
        private void ConnectDevice(Object Param)
        {
            SeltedexDevice device = (SeltedexDevice)Param;
            // If a search saw this IP with a different MAC, another device holds the address. The
            // connect is abandoned after a message box, which blocks this pool thread until the
            // user closes it. A device with no MAC yet skips the check.
            DeviceInfo deviceInfo = this.onlineDevices.FirstOrDefault(r => r.IPAddr == device.IP);
            if(deviceInfo != null && device.MAC != string.Empty && device.MAC != deviceInfo.MACAddr)
            {
                MessageBox.Show(device.IP + "存在IP冲突，无法连接。");
                return;
            }
            ResultInfo res = new ResultInfo(true, string.Format("【{0}】建立连接完成。", device.IP));
            // The per-device lock serializes connect, refresh, disconnect and removal of the same
            // device across pool threads. A device that is already connected is left as it is and
            // reported as connected.
            lock (device)
            {
                if (!device.Connected)
                {
                    try
                    {
                        // The steps run in order: connect, read device info, log in with UserName
                        // and Password, then start receiving results if the device supports plates
                        // and AutoSaveRsult is on. A failed info read or login disconnects the
                        // device again.
                        res = device.ConnectDevice();
                        if (res.Success)
                        {
                            res = device.InitDeviceInfo(false);
                            if (!res.Success)
                            {
                                device.DisconnectDevice("");
                            }
                            else
                            {
                                res = device.Login(this.UserName, this.Password);
                                if (!res.Success)
                                {
                                    device.DisconnectDevice("");
                                }
                                else if (device.SupportPlate && this.AutoSaveRsult)
                                {
                                    device.StartRecvRecordResult(null, null, null, null);
                                }
                            }
                        }


                        DeviceCommand cmdEvent = new DeviceCommand();
                        cmdEvent.CommandKey = CMD_CONNECTDEVICE_ED;
                        cmdEvent.Parameters = device;
                        cmdEvent.SuccessMessage = string.Format("【{0}】连接设备连接完成.", device.IP);
                        cmdEvent.FailMessage = string.Format("【{0}】连接设备连接失败.", device.IP);
                        cmdEvent.IsSuccess = res.Success;
                        // The outcome goes back through the queue as a CMD_CONNECTDEVICE_ED
                        // command, so the worker reports it. Once the worker has stopped, the post
                        // is refused.
                        ExcuteCommand(cmdEvent);

                    }
                    catch (Exception ex)
                    {
                        res = new ResultInfo(false, string.Format("连接设备{0}异常:{1}", device.IP, ex.Message));
                        LogToolsEx.Error2File(LOGFILE, string.Format("连接设备{0}异常:{1}", device.IP, ex));
                    }
                }
            }
            NotifyResultString = res.Message;

        }
        /// <summary>
        /// 更改IP
        /// </summary>
        /// <param name="Param"></param>
        private void ModifyIP(Object Param)
        {
            // Parameters is four strings, the first the MAC and the second the new IP; all four
            // are passed to SetIPByMac in order.
            DeviceCommand cmdhandle = (DeviceCommand)Param;

            string[] param = cmdhandle.Parameters as string[];
            ResultInfo res = new ResultInfo(false, "设置IP失败!");
            // Up to 15 attempts with a two-second pause after each failure, so a device that never
            // answers keeps this thread for about 30 seconds.
            int retryTime = 15;
            do
            {
                res.Success = ISDKDevice.SetIPByMac(param[0], param[1], param[2], param[3]);
                if (res.Success) break;
                retryTime--;
                Thread.Sleep(2000);
            }
            while (retryTime > 0);
            if (res.Success)
            {
                // On success, the managed device with that MAC is disconnected, moved to the new
                // IP, has its manual stop and SavePath cleared, and CloseDevice saves the new IP.
                // The sweep may then reconnect it.
                SeltedexDevice device = devices.FirstOrDefault(r => r.MAC == param[0]);
                if (device != null)
                {
                    device.DisconnectDevice("修改IP");
                    device.IP = param[1];
                    device.IsManualStoped = false;
                    device.SavePath = null;
                    CloseDevice(device);
                }
            }
            cmdhandle.IsSuccess = res.Success;
            NotifyResultString = cmdhandle.IsSuccess ? cmdhandle.SuccessMessage : cmdhandle.FailMessage;
            // Reports its own result because the worker dropped this command after queuing it
            // here.
            if (NotifyCMDExcuted != null)
            {
                CommandEvent cmdEvent = new CommandEvent(this, cmdhandle, cmdhandle.IsSuccess);
                ThreadPool.QueueUserWorkItem(new WaitCallback(FireEvent), cmdEvent);
            }
        }

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        /// <param name="Param"></param>
        private void RestoreToFactory(object Param)
        {
            DeviceCommand cmdhandle  = (DeviceCommand)Param;
            // Parameters is the MAC and the IP to use after the reset; the MAC must match a
            // managed device.
            string[] param = cmdhandle.Parameters as string[];
            ResultInfo res = new ResultInfo(false, "恢复出厂失败!");

            SeltedexDevice device = devices.FirstOrDefault(r => r.MAC == param[0]);
            if (device.Connected == false)
            {
                res = device.ConnectDevice();
            }

            if (device.Connected == true)
            {
               // Up to 10 attempts, one second apart after each failure.
               int retryTime = 10;
               do
               {
                   res = device.RestoreToFactory();
                   if (res.Success) break;
                   retryTime--;
                   Thread.Sleep(1000);
                }
               while (retryTime > 0);


               if (res.Success)
               {
                   if (device != null)
                   {
                       device.DisconnectDevice("恢复出厂");
                       device.IP = param[1];
                       device.IsManualStoped = false;
                       device.SavePath = null;
                   }
               }
               else
               {
                   //很难区分是恢复出厂后IP改变还是真正的失败,所以在这等10秒
                   Thread.Sleep(10 * 1000);
                   string retip = string.Empty;
                   // The cast requires a CorythosaurusDevice, the only device type this class
                   // creates. If the device no longer answers this query after the wait, the reset
                   // is taken as done and the device is moved to the new IP, as on success.
                   if (!((CorythosaurusDevice)device).GetDNSIP(ref retip).Success)
                   {
                       device.DisconnectDevice("恢复出厂");
                       device.IP = param[1];
                       device.IsManualStoped = false;
                       device.SavePath = null;
                       res.Success = true;
                   }
               }
            }


            cmdhandle.IsSuccess = res.Success;
            NotifyResultString = cmdhandle.IsSuccess ? cmdhandle.SuccessMessage : cmdhandle.FailMessage;

            if (NotifyCMDExcuted != null)
            {
                CommandEvent cmdEvent = new CommandEvent(this, cmdhandle, cmdhandle.IsSuccess);
                ThreadPool.QueueUserWorkItem(new WaitCallback(FireEvent), cmdEvent);
            }

        }

        /// <summary>
        /// 上传白名单
        /// </summary>
        /// <param name="Param"></param>
        private void UpLoadWhiteNameList(object Param)
        {
            DeviceCommand cmdhandle  = (DeviceCommand)Param;
            // Parameters is the MAC and the list data, which is passed unchanged to the device's
            // UpLoadWhiteNameList.
            string[] param = cmdhandle.Parameters as string[];
            ResultInfo res = new ResultInfo(false, "上传白名单失败!");

            SeltedexDevice device = devices.FirstOrDefault(r => r.MAC == param[0]);
            if (!device.Connected)
            {
                res = device.ConnectDevice();
                device.InitDeviceInfo(false);
            }
            //设备失去联系/
            if (device.Status != DeviceStatus.连接)
            {
                // When the device is not connected, the callback returns without setting
                // IsSuccess, updating the status line or raising the event.
                return;
            }

            res = device.UpLoadWhiteNameList(param[1]);

            cmdhandle.IsSuccess = res.Success;
            NotifyResultString = cmdhandle.IsSuccess ? cmdhandle.SuccessMessage : cmdhandle.FailMessage;

            if (NotifyCMDExcuted != null)
            {
                CommandEvent cmdEvent = new CommandEvent(this, cmdhandle, cmdhandle.IsSuccess);
                ThreadPool.QueueUserWorkItem(new WaitCallback(FireEvent), cmdEvent);
            }

        }



        /// <summary>
        /// 刷新已连接设备的资料
        /// </summary>
        /// <param name="Param"></param>
        private void UpdateDevice(object Param)
        {
            SeltedexDevice device = (SeltedexDevice)Param;
            ResultInfo res = new ResultInfo(true, string.Format("【{0}】刷新设备资料完成。", device.IP));
            // Refreshes device info only when the device is connected, under the device lock. A
            // disconnected device still gets the default completion message.
            lock (device)
            {
                if (device.Connected)
                {
                    try
                    {
                        res = device.InitDeviceInfo(true);
                    }
                    catch (Exception ex)
                    {
                        res = new ResultInfo(true, string.Format("更新设备{0}异常:{1}", device.IP, ex.Message));
                        LogToolsEx.Error2File(LOGFILE, string.Format("更新设备{0}异常:{1}", device.IP, ex));
                    }
                }
            }

            NotifyResultString = res.Message;

        }

        /// <summary>
        /// 断开设备连接
        /// </summary>
        /// <param name="Param"></param>
        private void DisConnectDevice(Object Param)
        {
            SeltedexDevice device = (SeltedexDevice)Param;
            ResultInfo res = new ResultInfo(true, string.Format("【{0}】断开连接完成。", device.IP));
            Console.WriteLine(string.Format("{0} 开始断开..", device.IP));
            lock (device)
            {
                if (device.Connected)
                {
                    try
                    {
                        // Stops receiving results before disconnecting. The outcome reported is
                        // the disconnect's, posted back as CMD_DISCONNECTDEVICE_ED.
                        res = device.StopRecvRecordResult("");
                        res = device.DisconnectDevice("");
                        DeviceCommand cmdEvent = new DeviceCommand();
                        cmdEvent.CommandKey = CMD_DISCONNECTDEVICE_ED;
                        cmdEvent.SuccessMessage = string.Format("【{0}】关闭设备连接完成.", device.IP);
                        cmdEvent.FailMessage = string.Format("【{0}】关闭设备连接失败.", device.IP);
                        cmdEvent.IsSuccess = res.Success;
                        cmdEvent.Parameters = device;
                        ExcuteCommand(cmdEvent);
                    }
                    catch (Exception ex)
                    {
                        res = new ResultInfo(true, string.Format("断开连接{0}异常:{1}", device.IP, ex.Message));
                        LogToolsEx.Error2File(LOGFILE, string.Format("断开连接{0}异常:{1}", device.IP, ex));
                    }
                }
            }
            Console.WriteLine(string.Format("{0} 断开完成..", device.IP));
            NotifyResultString = res.Message;
        }

        /// <summary>
        /// Bundles the device and the delete-files flag into the single argument that a
        /// WaitCallback can take.
        /// </summary>
        class RemoveDeviceParame
        {
            public bool isDeleteFile
            {
                get;
                set;
            }
            public SeltedexDevice device
            {
                get;
                set;
            }
        }
        private void RemoveDevice(Object Param)
        {
            RemoveDeviceParame p = (RemoveDeviceParame)Param;
            SeltedexDevice device = p.device;
            ResultInfo res = new ResultInfo(true, string.Format("【{0}】从管理列表中移除完成。", device.IP));
            lock (device)
            {
                try
                {
                    // Skips all work if no managed device has this MAC any more, for example when
                    // an earlier removal of the same device has finished; the event below is still
                    // raised.
                    if (devices.Any(r => r.MAC == device.MAC))
                    {
                        if (device.Connected)
                        {
                            device.DisconnectDevice("设备从管理列表中移除.");
                        }
                        string sqlerr = "";
                        // A database failure publishes the error and returns without raising the
                        // removal event.
                        if(!this.deviceDB.RemoveDevice(device.ID.Value, ref sqlerr))
                        {
                           res = new ResultInfo(false, string.Format("【{0}】从数据库中移除出错:【{1}】...", device.IP, sqlerr));
                           NotifyResultString = res.Message;
                           LogToolsEx.Error2File(LOGFILE, "RemoveDeive,Remove From MDB Exception={0}",sqlerr);
                           return;
                        }
                        devices.Remove(device);

                        if (p.isDeleteFile)
                        {

                            string filepath = device.SavePath;
                           //文件系统存在同步问题，多次删除
                           int count = 10;
                           // Deletion loops while the folder exists, at most 10 attempts with a
                           // one-second pause after each failure; res ends up describing the last
                           // attempt.
                           while (System.IO.Directory.Exists(filepath))
                           {
                                try
                                {
                                    System.IO.Directory.Delete(filepath, true);
                                    res = new ResultInfo(true, string.Format("【{0}】从管理列表中移除完成。", device.IP));

                                }
                                catch (Exception ex)
                                {
                                    System.Threading.Thread.Sleep(1000);
                                    LogToolsEx.Error2File(LOGFILE, "RemoveDeive,Delete File Path={0} Exception={1}", filepath, ex.Message);
                                    res = new ResultInfo(false, string.Format("设备:{0}移除文件失败,请手动删除!",device.DeviceName));
                                }
                                count --;
                                if(count <= 0)
                                {
                                    break;
                                }
                           }
                        }
                    }
                }
                catch (Exception ex)
                {
                    res = new ResultInfo(true, string.Format("【{0}】从管理列表中移除异常:{1}。", device.IP, ex.Message));
                    LogToolsEx.Error2File(LOGFILE, string.Format("【{0}】从管理列表中移除异常:{1}。", device.IP, ex.Message));

                }
            }

            // The event flag is true in every case; the outcome is carried only in the messages,
            // and both are set to the same text.
            DeviceCommand cmd = new DeviceCommand();
            cmd.CommandKey = CMD_REMOVEDEVICE;
            cmd.Parameters = device;
            cmd.SuccessMessage = cmd.FailMessage = res.Message;

            // 执行结果显示
            CommandEvent cmdEvent = new CommandEvent(this, cmd, true);
            ThreadPool.QueueUserWorkItem(new WaitCallback(FireEvent), cmdEvent);
            NotifyResultString = res.Message;


        }

        

        /// <summary>
        /// 销毁设备
        /// </summary>
        private void DisposeDevice(Object Param)
        {
            // Pool callback that Dispose queues, so each device is torn down without blocking the
            // caller.
            SeltedexDevice device = (SeltedexDevice)Param;
            device.Dispose();
        }


        /// <summary>
        /// Lock shared by SearchOnlineDevice and UpdateDeviceInfo.
        /// </summary>
        private object objUpdateDeviceInfo = new Object();
        /// <summary>
        /// 更新设备状态
        /// </summary>
        /// <param name="Param"></param>
        private void UpdateDeviceInfo(Object Param)
        {
            lock (objUpdateDeviceInfo)
            {
                // Unlike SearchOnlineDevice, this judges every result by its ProductNo prefix only
                // and adds nothing to management.
                List<DeviceInfo> devs = ISDKDevice.SearchDeviceEx();
            
                foreach (DeviceInfo dev in devs)
                {
                    if (string.IsNullOrEmpty(dev.ProductNo)) continue;
                    string[] pNames = dev.ProductNo.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                    if (pNames.Length == 0 || this.SearchDeviceBySN.Any(r => r.Contains(pNames[0])) == false)
                        continue;
                    //IP地址变之后导致搜索不到
                    //通过SN 查找，并且修正IP地址。
                    SeltedexDevice snDevice = Devices.FirstOrDefault(r => r.DeviceSN == dev.ProductNo);
                    if (snDevice != null)
                    {
                        // A device matched by serial takes the current name. If its IP changed, it
                        // is moved, its SavePath is cleared, and CloseDevice runs, which saves the
                        // new IP and disconnects so a sweep can reconnect at the new address.
                        snDevice.DeviceName = dev.DeviceName;
                        if (snDevice.IP != dev.IPAddr)
                        {
                            snDevice.IP = dev.IPAddr;
                            snDevice.SavePath = null;
                            CloseDevice(snDevice);
                        }

                    }
                    else
                    {
                        //不存在按照SN关系、记录资料并保存以便接下去去验证设备的唯一性
                        SeltedexDevice ipDevice = Devices.FirstOrDefault(r => r.IP == dev.IPAddr);
                        // A device matched only by IP, with no serial or MAC yet, is filled in
                        // from the scan so that later scans can match it by serial.
                        if (ipDevice != null && ipDevice.DeviceSN.Length == 0 && ipDevice.MAC.Length == 0)
                        {
                            ipDevice.DeviceName = dev.DeviceName;
                            ipDevice.DeviceSN = dev.ProductNo;
                            ipDevice.MAC = dev.MACAddr;
                            ipDevice.RunMode = dev.Mode;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 触发事件
        /// </summary>
        /// <param name="parameter"></param>
        private void FireEvent(Object parameter)
        {
            try
            {
                // Handler exceptions are caught and logged as warnings, so they do not escape the
                // pool thread.
                CommandEvent evt = (CommandEvent)parameter;

                if (NotifyCMDExcuted != null)
                {
                    NotifyCMDExcuted(evt.Command, evt.Result);
                }
            }
            catch (Exception ex)
            {
                LogToolsEx.Warning2File("WinNavi", "InitAppRequest Exception:{0}", ex.Message);
            }
        }
        #endregion
        #region 内部事件
        /// <summary>
        /// Forwards device messages prefixed with the IP in braces. Event and plate messages go to
        /// ResultString, IO status goes to NotifyResultString, and other properties are ignored.
        /// </summary>
        void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            SeltedexDevice device = (sender as SeltedexDevice);
            if (e.PropertyName == "EventMessageNotify")
            {
                this.ResultString = "{" + device.IP + "}" + device.EventMessageNotify;
            }
            else if (e.PropertyName == "PlateResultNotify")
            {
                this.ResultString = "{" + device.IP + "}" + device.PlateResultNotify;
            }
            else if (e.PropertyName == "IoStatusMessage")
            {
                this.NotifyResultString = "{" + device.IP + "}" + device.IoStatusMessage;
            }
        }

        /// <summary>
        /// Turns three device command keys into status lines; for SetName, the device's own success
        /// or failure message is shown.
        /// </summary>
        void Device_NotifyCMDExcuted(object sender, DeviceCommand cmd, bool result)
        {

            SeltedexDevice device = (sender as SeltedexDevice);

            if (cmd.CommandKey == "RecvDataFinish")
            {
                NotifyResultString = string.Format("【{0}】接收历史数据完成...", device.IP );
            }
            else if (cmd.CommandKey == "RecvVideoFinish")
            {
                NotifyResultString = string.Format("【{0}】接收历史录像完成...", device.IP);
            }
            else if (cmd.CommandKey == "SetName")
            {
                NotifyResultString = string.Format("【{0}】{1}", device.IP, cmd.IsSuccess ? cmd.SuccessMessage : cmd.FailMessage);
            }
        }


        #endregion
        #region 销毁资源
        /// <summary>
        /// Runs once. It sets the close-all flag so no new reconnects start, saves each device's
        /// record, disposes each device on the pool, and finally sets Stop so the worker exits
        /// after draining its queue.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    LogToolsEx.Info2File(LOGFILE, "Dispose:DeviceManage..");
                    m_disposed = true;
                    m_isCloseAll = true;

                    DeviceManageDataSet.DeviceDataTable db = new DeviceManageDataSet.DeviceDataTable();

                    // Each record is saved on the calling thread before that device's disposal is
                    // queued.
                    foreach (SeltedexDevice device in devices)
                    {
                        SaveDeviceRecord(device);

                        ThreadPool.QueueUserWorkItem(new WaitCallback(DisposeDevice), device);
                    }

                    db.Dispose();
                    m_isWork = ThreadStatus.Stop;
                }
            }

        }
        #endregion
    }
}

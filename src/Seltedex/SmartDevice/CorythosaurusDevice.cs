using Seltedex.DeviceSDK;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UtilityTool;

namespace Seltedex.SmartDevice
{
    /// <summary>
    /// The camera's state and the overrides of SeltedexDevice: the SDK handle, login, the result,
    /// MJPEG and H264 callbacks, the parameter XML and the white list. Commands sent with
    /// SendCommand are queued and run by the base's command thread, which ConnectDevice starts.
    /// </summary>
    public partial class CorythosaurusDevice : SeltedexDevice
    {
        public const string LOGFILE = "CorythosaurusDevice";

        private uint nPrevWidth = 0;
        private uint nPrevHeight = 0;
        private bool WriteRecordToMDB = false;
        private DBAccess.DeviceResultDB m_PlateDB = null;
        private uint m_RecordIndex = 0;
        private Declarations.FrameData m_MJPEGFrameData = new Declarations.FrameData();
        private bool IsLinkReseted = false;
        private int m_MJPEGframecount = 0;
        private bool m_fCanRecvCapImage = false;
        private long m_lLastJPEGTick = 0;
        private System.Timers.Timer m_MJPEGFPSTimer;

        // The SDK holds only these delegates, so they are kept here for the device's lifetime.
        private HVAPI_CALLBACK_RESULT m_ResultCallback;
        private HVAPI_CALLBACK_JPEG_EX m_JpegCallback;
        private HVAPI_CALLBACK_H264_EX m_H264Callback;
        private HVAPI_CALLBACK_RECORD_ILLEGALVideo m_IllegalVideoCallback;
        private HVAPI_CALLBACK_STRING m_StringCallback;
        private HVAPI_CALLBACK_TFD_STRING m_TFDStringCallback;
        private HVAPI_CALLBACK_IO_STATUS_CHANGE_EVENT m_IoStatusCallback;

        // The filter rules travel as "$A$B$" and are edited one rule per line.
        private static readonly string[] FilterRulePaths = { "HvDsp//FilterRule//Compaty", "HvDsp//FilterRule//Replace", "HvDsp//FilterRule//Leach" };

        public CorythosaurusDevice(string ip, long deviceId, bool isConfig)
        {
            IP = ip;
            ID = (int)deviceId;
            IsConfig = isConfig;
            // Cameras of this class recognise plates, so DeviceManage starts their result reception.
            SupportPlate = true;
            PlateDataFile = new PlateResultFile.PlateFile();
            m_ResultCallback = FUNCTION_CALLBACK_RESULT;
            m_JpegCallback = FUNCTION_CALLBACK_JPEG_EX;
            m_H264Callback = FUNCTION_CALLBACK_H264_EX;
            m_IllegalVideoCallback = CALLBACK_RECORD_ILLEGALVideo;
            m_StringCallback = CALLBACK_STRING;
            m_TFDStringCallback = CALLBACK_TFD_STRING;
            m_IoStatusCallback = CALLBACK_IO_STATUS_CHANGE_EVENT;
            m_MJPEGFPSTimer = new System.Timers.Timer(1000);
            m_MJPEGFPSTimer.Elapsed += MJPEGFPS_Timer_Elapsed;
        }

        private bool SetCallBack(Delegate callback, CALLBACKTYPE type)
        {
            return ISDKDevice.SetCallBackEx(m_DeviceHandle, callback, IntPtr.Zero, type);
        }

        /// <summary>
        /// Runs one command of ProcessCommand at once, on the caller's thread.
        /// </summary>
        private ResultInfo RunCommand(string key, object parameters, string successMessage, string failMessage)
        {
            DeviceCommand cmd = new DeviceCommand();
            cmd.CommandKey = key;
            cmd.Parameters = parameters;
            cmd.SuccessMessage = successMessage;
            cmd.FailMessage = failMessage;
            bool success = ProcessCommand(this, cmd);
            return new ResultInfo(success, success ? cmd.SuccessMessage : cmd.FailMessage);
        }

        public override ResultInfo ConnectDevice()
        {
            Status = DeviceStatus.连接中;
            m_DeviceHandle = ISDKDevice.OpenEx(IP);
            if (m_DeviceHandle == IntPtr.Zero)
            {
                Status = DeviceStatus.断开;
                return new ResultInfo(false, string.Format("【{0}】连接设备失败。", IP));
            }
            // IO changes are reported for as long as the camera is connected.
            SetCallBack(m_IoStatusCallback, CALLBACKTYPE.TYPE_IO_STATUS_CHANGE_EX);
            StartWorkerThread(this);
            Connected = true;
            Status = DeviceStatus.连接;
            return new ResultInfo(true, string.Format("【{0}】连接设备完成。", IP));
        }

        /// <summary>
        /// The Disconnect command run at once; then the command thread is waited for. A camera
        /// without a handle counts as disconnected.
        /// </summary>
        public override ResultInfo DisconnectDevice(string reason)
        {
            ResultInfo res = RunCommand(CMD_DISCONNECT, reason, null, null);
            StopWorkerThread(true);
            Connected = false;
            return new ResultInfo(m_DeviceHandle == IntPtr.Zero, res.Message);
        }

        public override ResultInfo Login(string name, string pwd)
        {
            if (!ISDKDevice.CheckLogin(m_DeviceHandle, name, pwd))
                return new ResultInfo(false, string.Format("【{0}】用户名或密码错误,登录失败。", IP));
            Member member = new Member();
            member.MemberName = name;
            member.Password = pwd;
            CurrentMember = member;
            return new ResultInfo(true, string.Format("【{0}】登录完成。", IP));
        }

        public ResultInfo GetDNSIP(ref string ip)
        {
            string mask = "", gateway = "", dns = "";
            bool success = ISDKDevice.GetIPInfo(m_DeviceHandle, ref ip, ref mask, ref gateway, ref dns);
            ip = dns;
            return new ResultInfo(success, success ? dns : string.Format("【{0}】获取DNS失败。", IP));
        }

        /// <summary>
        /// Registers the result-side callbacks (results, illegal video, traffic statistics and TFD
        /// text) and starts the thread that saves the queued results.
        /// </summary>
        public override ResultInfo StartRecvRecordResult(DateTime? fromTime, int? fromNo, DateTime? endTime, bool? Peccancy)
        {
            HistoryDataFrom = fromTime;
            HistoryDataIndex = fromNo;
            HistoryDataEnd = endTime;
            HistoryDataPeccancy = Peccancy;
            if (!string.IsNullOrEmpty(ResultSavePath))
                PlateDataFile.FilePath = ResultSavePath;
            if (!SetCallBack(m_ResultCallback, CALLBACKTYPE.TYPE_RECORD_EX))
                return new ResultInfo(false, string.Format("【{0}】开始接收识别结果失败。", IP));
            SetCallBack(m_IllegalVideoCallback, CALLBACKTYPE.TYPE_ILLEGAL_VIDEO);
            SetCallBack(m_StringCallback, CALLBACKTYPE.TYPE_EVENT);
            SetCallBack(m_TFDStringCallback, CALLBACKTYPE.TYPE_TFD_EVENT);
            StartResultProcessThread(this);
            RecordResulting = true;
            return new ResultInfo(true, string.Format("【{0}】开始接收识别结果。", IP));
        }

        public override ResultInfo StopRecvRecordResult(string Reason)
        {
            SetCallBack(null, CALLBACKTYPE.TYPE_RECORD_EX);
            SetCallBack(null, CALLBACKTYPE.TYPE_ILLEGAL_VIDEO);
            SetCallBack(null, CALLBACKTYPE.TYPE_EVENT);
            SetCallBack(null, CALLBACKTYPE.TYPE_TFD_EVENT);
            StopResultProcessThread(true);
            RecordResulting = false;
            return new ResultInfo(true, string.Format("【{0}】停止接收识别结果:{1}", IP, Reason));
        }

        public override ResultInfo StartShowMJPEGVideo()
        {
            // The first frame is measured again, and capture frames are ignored for 3 s.
            MJPEGImageWidthValue = MJPEGImageHeightValue = 0;
            m_MJPEGframecount = 0;
            m_lLastJPEGTick = DateTime.Now.Ticks;
            m_fCanRecvCapImage = false;
            if (!SetCallBack(m_JpegCallback, CALLBACKTYPE.TYPE_JPEG_VIDEO_EX))
                return new ResultInfo(false, string.Format("【{0}】打开MJPEG视频失败。", IP));
            IsShowMJPEGVideo = true;
            m_MJPEGFPSTimer.Start();
            return new ResultInfo(true, string.Format("【{0}】打开MJPEG视频完成。", IP));
        }

        public override ResultInfo StopShowMJPEGVideo(string Reason)
        {
            SetCallBack(null, CALLBACKTYPE.TYPE_JPEG_VIDEO_EX);
            IsShowMJPEGVideo = false;
            m_MJPEGFPSTimer.Stop();
            MJPEGFPS = 0;
            return new ResultInfo(true, string.Format("【{0}】关闭MJPEG视频:{1}", IP, Reason));
        }

        public override ResultInfo StartSaveMJPEGVideo()
        {
            SaveMJPEGValue = true;
            return new ResultInfo(true, string.Format("【{0}】开始保存MJPEG。", IP));
        }

        public override ResultInfo StopSaveMJPEGVideo()
        {
            SaveMJPEGValue = false;
            return new ResultInfo(true, string.Format("【{0}】停止保存MJPEG。", IP));
        }

        public override ResultInfo StartShowH264Video()
        {
            IsShowH264Video = SetCallBack(m_H264Callback, CALLBACKTYPE.TYPE_H264_VIDEO_EX);
            return new ResultInfo(IsShowH264Video, string.Format("【{0}】打开H264视频{1}。", IP, IsShowH264Video ? "完成" : "失败"));
        }

        public override ResultInfo StopShowH264Video(string Reason)
        {
            SetCallBack(null, CALLBACKTYPE.TYPE_H264_VIDEO_EX);
            IsShowH264Video = false;
            return new ResultInfo(true, string.Format("【{0}】关闭H264视频:{1}", IP, Reason));
        }

        /// <summary>
        /// With a start time the camera's history video is received, otherwise the live stream.
        /// </summary>
        public override ResultInfo StartSaveH264Video(DateTime? fromTime, DateTime? endTime)
        {
            HistoryVideoFrom = fromTime;
            HistoryVideoEnd = endTime;
            RecvHistoryVideo = fromTime.HasValue;
            SaveH264Value = SetCallBack(m_H264Callback, RecvHistoryVideo ? CALLBACKTYPE.TYPE_H264_HISTORY_VIDEO_EX : CALLBACKTYPE.TYPE_H264_VIDEO_EX);
            return new ResultInfo(SaveH264Value, string.Format("【{0}】开始保存H264{1}。", IP, SaveH264Value ? "完成" : "失败"));
        }

        public override ResultInfo StopSaveH264Video()
        {
            SetCallBack(null, RecvHistoryVideo ? CALLBACKTYPE.TYPE_H264_HISTORY_VIDEO_EX : CALLBACKTYPE.TYPE_H264_VIDEO_EX);
            SaveH264Value = false;
            RecvHistoryVideo = false;
            return new ResultInfo(true, string.Format("【{0}】停止保存H264。", IP));
        }

        /// <summary>
        /// The attached H264 stream is never started by this class, so there is nothing to stop.
        /// </summary>
        public ResultInfo StopShowAttachH264Video(string reason)
        {
            return new ResultInfo(true, string.Format("【{0}】关闭H264辅码流视频:{1}", IP, reason));
        }

        public ResultInfo StopSaveAttachH264Video()
        {
            return new ResultInfo(true, string.Format("【{0}】停止保存H264辅码流。", IP));
        }

        /// <summary>
        /// Queues the commands for the command thread; each result comes back through
        /// NotifyCMDExcuted. Commands of the same key already queued are replaced.
        /// </summary>
        public override ResultInfo SendCommand(params DeviceCommand[] Commands)
        {
            if (m_CommandQueue.CommandSize() + Commands.Length > MaxCommandSize)
                return new ResultInfo(false, string.Format("【{0}】命令队列已满。", IP));
            foreach (DeviceCommand cmd in Commands)
                m_CommandQueue.AddCommand(cmd);
            return new ResultInfo(true, string.Format("【{0}】发送命令完成。", IP));
        }

        /// <summary>
        /// Parses the camera's parameter XML. With IsUpdate the values of the keys already loaded
        /// are replaced by path; otherwise the section and key lists are rebuilt.
        /// </summary>
        public override ResultInfo ConvertXMLToParameter(string xml, bool IsUpdate = false)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                List<ParameterSection> groups = new List<ParameterSection>();
                List<ParameterKey> keys = new List<ParameterKey>();
                foreach (XmlNode subNode in doc.DocumentElement.FirstChild.ChildNodes)
                {
                    XMLToParameter(null, subNode, groups, keys);
                }
                foreach (ParameterKey rule in keys.Where(r => FilterRulePaths.Contains(r.Path) && !string.IsNullOrWhiteSpace(r.Value)))
                {
                    rule.Value = string.Join(Environment.NewLine, rule.Value.Trim().Split(new string[] { "$" }, StringSplitOptions.RemoveEmptyEntries));
                    rule.OldValue = rule.Value;
                    rule.SaveParameterKey();
                }
                if (IsUpdate && Parameters.Count > 0)
                {
                    foreach (ParameterKey key in keys)
                    {
                        ParameterKey old = Parameters.FirstOrDefault(r => r.Path == key.Path);
                        if (old == null)
                            continue;
                        old.Value = key.Value;
                        old.OldValue = key.Value;
                        old.SaveParameterKey();
                    }
                }
                else
                {
                    ParameterGroups.Clear();
                    ParameterGroups.AddRange(groups);
                    Parameters.Clear();
                    Parameters.AddRange(keys);
                }
                return new ResultInfo(true, "解析设备参数完成。");
            }
            catch (Exception ex)
            {
                LogToolsEx.Error2File(LOGFILE, "ConvertXMLToParameter Exception={0}", ex);
                return new ResultInfo(false, string.Format("【{0}】解析设备参数异常:{1}", IP, ex.Message));
            }
        }

        public override XmlDocument ConvertParameterToXML()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("ParamDoc");
            XmlElement setting = doc.CreateElement("Param");
            doc.AppendChild(root);
            root.AppendChild(setting);
            foreach (ParameterSection section in ParameterGroups.Where(r => r.ParentSectionID == 0))
            {
                ParameterToXML(section, setting, doc);
            }
            return doc;
        }

        public override ResultInfo UpdateParameterToDevice()
        {
            return UploadParameterToDevice(ConvertParameterToXML().OuterXml);
        }

        public override ResultInfo UploadParameterToDevice(string xml)
        {
            bool success = ISDKDevice.SetXMLParamEx(m_DeviceHandle, xml);
            return new ResultInfo(success, string.Format("【{0}】上传设备参数{1}", IP, success ? "完成。" : "失败!"));
        }

        public override string DownLoadDeviceXML()
        {
            return ISDKDevice.GetXMLParamEx(m_DeviceHandle);
        }

        /// <summary>
        /// Applies the INI file to the keys, as the base does, then sends the parameters to the
        /// camera; a failure undoes every key.
        /// </summary>
        public override ResultInfo UpLoadIniFile(string fileName, int rank)
        {
            ResultInfo res = base.UpLoadIniFile(fileName, rank);
            if (res.Success)
            {
                ResultInfo upload = UpdateParameterToDevice();
                if (!upload.Success)
                    res = upload;
            }
            foreach (ParameterKey p in this.Parameters)
            {
                if (res.Success)
                    p.SaveParameterKey();
                else
                    p.UndoToOld();
            }
            return res;
        }

        public override ResultInfo RestartDevice(int mode)
        {
            return RunCommand(CMD_RESETDEVICE, mode, string.Format("【{0}】重启设备完成。", IP), string.Format("【{0}】重启设备失败!", IP));
        }

        public override ResultInfo RestoreToDefault()
        {
            return RunCommand(CMD_RESETDEFAULT, null, string.Format("【{0}】恢复默认参数完成。", IP), string.Format("【{0}】恢复默认参数失败!", IP));
        }

        public override ResultInfo RestoreToFactory()
        {
            return RunCommand(CMD_RESETFACTORY, null, string.Format("【{0}】恢复出厂设置完成。", IP), string.Format("【{0}】恢复出厂设置失败!", IP));
        }

        public override ResultInfo SyncLocalTime(DateTime time)
        {
            return RunCommand(CMD_SETTIME, time, string.Format("【{0}】同步时间完成。", IP), string.Format("【{0}】同步时间失败!", IP));
        }

        /// <summary>
        /// Downloads the parameter XML into the parameter tree, then reads the device information.
        /// </summary>
        public override ResultInfo InitDeviceInfo(bool isUpdate = false)
        {
            string xml = DownLoadDeviceXML();
            if (xml == null)
                return new ResultInfo(false, string.Format("【{0}】从设备下载XML配置失败！", IP));
            ResultInfo res = ConvertXMLToParameter(xml, isUpdate);
            if (!res.Success)
                return res;
            return RefreshDeviceInfo();
        }

        public override ResultInfo UpLoadWhiteNameList(string whiteNameList)
        {
            bool success = ISDKDevice.UpLoadWhiteNameList(m_DeviceHandle, whiteNameList);
            return new ResultInfo(success, success ? "上传白名单完成。" : "上传白名单失败!");
        }

        public override ResultInfo DownLoadWhiteNameList(ref string whiteList)
        {
            bool success = ISDKDevice.DownLoadWhiteNameList(m_DeviceHandle, ref whiteList);
            return new ResultInfo(success, success ? "下载白名单完成。" : "下载白名单失败!");
        }

        public override ResultInfo AddWhiteNameList(string whiteNameList)
        {
            bool success = ISDKDevice.AddWhiteName(m_DeviceHandle, whiteNameList);
            return new ResultInfo(success, success ? "添加白名单完成。" : "添加白名单失败!");
        }

        /// <summary>
        /// Takes a plate or a whole entry line, whose first field is the plate.
        /// </summary>
        public override ResultInfo DeleteWhiteNameList(string whiteNameList)
        {
            bool success = ISDKDevice.DeleteWhiteName(m_DeviceHandle, whiteNameList.Split(',')[0].Trim());
            return new ResultInfo(success, success ? "删除白名单完成。" : "删除白名单失败!");
        }

        /// <summary>
        /// On success the message is the entry of that plate.
        /// </summary>
        public override ResultInfo GetOneWhiteNameList(string plate)
        {
            string entry = "";
            bool success = ISDKDevice.GetOneWhiteName(m_DeviceHandle, plate, ref entry);
            return new ResultInfo(success, success ? entry : "查询白名单失败!");
        }

        /// <summary>
        /// Saves each queued result: the big, small and binary images and the info files through
        /// PlateDataFile, then, while writing is on, a PlateResult row with the saved file names
        /// (a repeat of the last row's card and time overwrites it). Then the result is notified.
        /// </summary>
        protected override void ProcessResultData(SeltedexDevice Device)
        {
            ResultData result;
            while (ResultDataQueque.TryTake(out result))
            {
                DateTime time = WindowsApi.ConvertLongToDateTime((long)result.dw64TimeMS);
                bool isHistory = result.dwResultFlag == 0xffff0602;
                string resultType = ((RESULTTYPE)result.dwResultType).ToString();
                DBAccess.DeviceManageDataSet.PlateResultDataTable table = new DBAccess.DeviceManageDataSet.PlateResultDataTable();
                DBAccess.DeviceManageDataSet.PlateResultRow row = table.NewPlateResultRow();
                row.DeviceResultID = 0;
                row.DeviceID = ID.Value;
                row.AddDate = time;
                row.CardID = result.CardNo;
                row.ResultType = resultType;
                row.PlateName = result.pcPlateNo;
                row.Attach = result.pcAppendInfo;
                // The info files go first: SavePlateInfo is what moves to a new folder when the
                // interval ends, so the images of this record follow it there.
                PlateDataFile.SavePlateInfo(result.CardNo, result.pcPlateNo, result.pcAppendInfo, time, "", 0, IP, DeviceName, "", resultType, "", isHistory);
                // The big images come in the order of BIGIMAGEKIND, each with a file and a time column.
                ResultImage[] bigImages = { result.pBestSnapshot, result.pLastSnapshot, result.pBeginCapture, result.pBestCapture, result.pLastCapture };
                string[] bigColumns = { "BestSnapshot", "LastSnapshot", "BeginCapture", "BestCapture", "LastCapture" };
                for (int i = 0; i < bigImages.Length; i++)
                {
                    if (bigImages[i] == null)
                        continue;
                    row[bigColumns[i]] = (object)PlateDataFile.SaveBigImage(result.CardNo, bigImages[i].pbData, (int)bigImages[i].dwDataLen, time, (BIGIMAGEKIND)(i + 1), "", result.pcPlateNo, 0, IP, DeviceName, "", "", isHistory) ?? DBNull.Value;
                    row[bigColumns[i] + "Time"] = WindowsApi.ConvertLongToDateTime((long)bigImages[i].dw64TimeMS);
                }
                if (result.pPlate != null)
                {
                    row.SmallBitmap = PlateDataFile.SaveSmallImage(result.CardNo, result.pPlate.pbData, (int)result.pPlate.dwDataLen, time, result.pPlate.wWidth, result.pPlate.wHeight, "", result.pcPlateNo, 0, IP, DeviceName, "", "", isHistory);
                    row.SmallBitmapTime = WindowsApi.ConvertLongToDateTime((long)result.pPlate.dw64TimeMS);
                }
                if (result.pPlateBin != null)
                {
                    row.BinImage = PlateDataFile.SaveBinImage(result.CardNo, result.pPlateBin.pbData, (int)result.pPlateBin.dwDataLen, time, "", result.pcPlateNo, 0, IP, DeviceName, "", "", isHistory);
                    row.BinImageTime = WindowsApi.ConvertLongToDateTime((long)result.pPlateBin.dw64TimeMS);
                }
                table.AddPlateResultRow(row);
                if (WriteRecordToMDB && m_PlateDB != null)
                {
                    // The database follows the result folder when the save path moves.
                    m_PlateDB.MDBFilePath = PlateDataFile.FilePath;
                    m_PlateDB.CommitPlate(ref row);
                }
                NewPlateResult = result;
                PlateResultNotify = string.Format("{0} 序号:{1} 车牌:{2}", time.ToString("yyyy-MM-dd HH:mm:ss.fff"), result.CardNo, result.pcPlateNo);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (m_disposed)
                return;
            m_disposed = true;
            if (disposing)
            {
                if (m_DeviceHandle != IntPtr.Zero)
                    DisconnectDevice("释放设备");
                m_MJPEGFPSTimer.Dispose();
                if (m_PlateDB != null)
                    m_PlateDB.Dispose();
                PlateDataFile.Dispose();
                if (EmptyVideoImage != null)
                    EmptyVideoImage.Dispose();
            }
        }
    }
}

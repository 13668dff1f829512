/*
 * Handles the camera SDK's callbacks for one device and turns them into shared device state.
 * Recognition results are copied out of native buffers into ResultData objects and queued on
 * ResultDataQueque, with queue length and process memory deciding how the database handle is used.
 * JPEG frames update the live MJPEG frame, frame size, exposure and white-balance readings, and
 * can be saved as snapshot files; capture frames are saved under CaptureImagePath.
 * Traffic-statistics strings are written to text or XML files under ResultSavePath when enough
 * disk space is left, and IO-input changes become a status message, while a timer turns the frame
 * counter into MJPEGFPS.
 */
using Seltedex.DeviceSDK;
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using UtilityTool;

namespace Seltedex.SmartDevice
{
    public partial class CorythosaurusDevice : SeltedexDevice
    {
        /// <summary>
        /// Reports the frame size to use for MJPEG sizing. The incoming width and height are first
        /// kept as the previous size; only when the ProtocolType parameter is "1" is the JPEG
        /// decoded so the image's real dimensions replace the reported ones.
        /// </summary>
        private void CheckMJPEGSize(IntPtr pbImageData, uint dwImageDataLen, ref uint width, ref uint height)
        {
            nPrevWidth = width;
            nPrevHeight = height;
            var para = Parameters.FirstOrDefault(r => r.Path == "HvDsp//Camera//Ctrl//ProtocolType");
            if (para != null && para.Value == "1")
            {
                // The native buffer is copied into a managed array so it can be read through a
                // MemoryStream; the image is opened only to read Width and Height and is disposed
                // right after.
                byte[] imageBytes = new byte[dwImageDataLen];
                Marshal.Copy(pbImageData, imageBytes, 0, (int)dwImageDataLen);
                using (MemoryStream mms = new MemoryStream(imageBytes, 0, (int)dwImageDataLen))
                {
                    using (System.Drawing.Image jpgImage = System.Drawing.Image.FromStream(mms))
                    {
                        width = (uint)jpgImage.Width;
                        height = (uint)jpgImage.Height;
                    }
                }
                imageBytes = null;
            }
        }

        /// <summary>
        /// Receives one recognition result and queues it for the processing thread. Before queuing
        /// it decides on database writing: writing resumes when fewer than 50 results wait and is
        /// switched off at 100 waiting results or when the process working set passes 800 MiB.
        /// Returns 0 on every path.
        /// </summary>
        private int FUNCTION_CALLBACK_RESULT(IntPtr pUserData, uint dwResultFlag, uint dwResultType, uint dwCarID, string pcPlateNo, string pcAppendInfo, ulong dw64TimeMS, CImageInfo pPlate, CImageInfo pPlateBin, CImageInfo pBestSnapshot, CImageInfo pLastSnapshot, CImageInfo pBeginCapture, CImageInfo pBestCapture, CImageInfo pLastCapture)
        {
            UtilityTool.LogToolsEx.Info2File(LOGFILE, "FUNCTION_CALLBACK_RESULT:ResultFlag={0} ResultType={1} CarID={2} PlateNo={3}  TimeMS={4} dwResultFlag={5}  ip={6} AppendInfo={7} ",
                dwResultFlag, dwResultType, dwCarID, pcPlateNo, dw64TimeMS, dwResultFlag == 0xffff0600, IP, pcAppendInfo);
            if (dwResultFlag == 0xffff0600)
            {
                //接收到非结果数据
                NotifyResult = string.Format("【{0}】接收到无效识别数据！", IP);
                return 0;
            }
            if (RecvHistoryData && dwResultFlag == 0xffff0602)
            {
                //不接收历史结果数据
                return 0;
            }
            // Together with the check below this forms a band: writing stops at 100 queued results
            // and only restarts once the queue has drained below 50, so it does not toggle on
            // every result near one threshold.
            if (ResultDataQueque.Count < 50 && !WriteRecordToMDB)
            {
                WriteRecordToMDB = true;
                UtilityTool.LogToolsEx.Error2File(LOGFILE, "结果数据队列数量<50,恢复写数据库！");
            }
            // The check is for exactly 100 waiting results. The processing thread is stopped, the
            // database handle disposed and cleared, and the thread started again; after a 300 ms
            // pause writing is switched off, so the handle reopened below is created with its last
            // argument true.
            if (ResultDataQueque.Count == 100)
            {
                StopResultProcessThread(true);              
                try
                {
                    // Failures while disposing are swallowed so the thread restart still happens.
                    if (m_PlateDB != null)
                    {                       
                        m_PlateDB.Dispose();
                        m_PlateDB = null;
                    }
                }
                catch { }
                StartResultProcessThread(this);              

                Thread.Sleep(300);
                WriteRecordToMDB = false;
                UtilityTool.LogToolsEx.Error2File(LOGFILE, "结果数据队列数量>100,停止写数据库，重新启动数据处理线程,复制新Access MDB文件！");
            }
            // 800 * 1024 * 1024 is 838,860,800 bytes; above that only database writing stops, and
            // the result is still queued.
            if(System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 > 800 * 1024 * 1024)
            {
                WriteRecordToMDB = false;
                UtilityTool.LogToolsEx.Error2File(LOGFILE, "【{0}】进程内存使用>800M,停止写数据库,CarID={1} 队列长度={2}",IP,dwCarID,ResultDataQueque.Count);
            }
            // A null handle, after the restart above or a failed open, is reopened here; its last
            // argument is the negation of WriteRecordToMDB, so it follows the state chosen above.
            // If the constructor throws, the handle stays null and the next result tries again.
            if (m_PlateDB == null)
            {
                try
                {
                    m_PlateDB = new DBAccess.DeviceResultDB(PlateDataFile.FilePath,IP, false, !WriteRecordToMDB);
                }
                catch { m_PlateDB = null; }
            }
            // Each queued result gets the next counter value as its CardNo; results dropped by the
            // early returns do not advance it.
            m_RecordIndex++;
            ResultData result = new ResultData();
            result.dwResultFlag = dwResultFlag;
            result.dwResultType = dwResultType;
            result.dwCarID = dwCarID;
            result.CardNo = m_RecordIndex;
            result.pcPlateNo = pcPlateNo;
            result.pcAppendInfo = pcAppendInfo;
            result.dw64TimeMS = dw64TimeMS;
            // Each of the seven image slots is copied only when fHasData is 1, and a slot without
            // data stays null. The bytes are copied from the SDK pointer into a new managed array
            // of dwDataLen bytes, so the queued result holds its own data rather than the native
            // pointer.
            if (pPlate.fHasData == 1)
            {
                result.pPlate = new ResultImage();
                var m_img = pPlate;
                result.pPlate.dw64TimeMS = m_img.dw64TimeMS;
                result.pPlate.dwDataLen = m_img.dwDataLen;
                result.pPlate.wHeight = m_img.wHeight;
                result.pPlate.wWidth = m_img.wWidth;
                result.pPlate.wImgType = m_img.wImgType;
                result.pPlate.pbData = new byte[m_img.dwDataLen];
                Marshal.Copy(m_img.pbData, result.pPlate.pbData, 0, result.pPlate.pbData.Length);
            }
            // Same copy as the plate image, for the binary plate image.
            if (pPlateBin.fHasData == 1)
            {
                result.pPlateBin = new ResultImage();
                var m_img = pPlateBin;
                result.pPlateBin.dw64TimeMS = m_img.dw64TimeMS;
                result.pPlateBin.dwDataLen = m_img.dwDataLen;
                result.pPlateBin.wHeight = m_img.wHeight;
                result.pPlateBin.wWidth = m_img.wWidth;
                result.pPlateBin.wImgType = m_img.wImgType;
                result.pPlateBin.pbData = new byte[m_img.dwDataLen];
                Marshal.Copy(m_img.pbData, result.pPlateBin.pbData, 0, result.pPlateBin.pbData.Length);
            }
            if (pBestSnapshot.fHasData == 1)
            {
                result.pBestSnapshot = new ResultImage();
                var m_img = pBestSnapshot;
                result.pBestSnapshot.dw64TimeMS = m_img.dw64TimeMS;
                result.pBestSnapshot.dwDataLen = m_img.dwDataLen;
                result.pBestSnapshot.wHeight = m_img.wHeight;
                result.pBestSnapshot.wWidth = m_img.wWidth;
                result.pBestSnapshot.wImgType = m_img.wImgType;
                result.pBestSnapshot.pbData = new byte[m_img.dwDataLen];
                Marshal.Copy(m_img.pbData, result.pBestSnapshot.pbData, 0, result.pBestSnapshot.pbData.Length);
            }
            if (pLastSnapshot.fHasData == 1)
            {
                result.pLastSnapshot = new ResultImage();
                var m_img = pLastSnapshot;
                result.pLastSnapshot.dw64TimeMS = m_img.dw64TimeMS;
                result.pLastSnapshot.dwDataLen = m_img.dwDataLen;
                result.pLastSnapshot.wHeight = m_img.wHeight;
                result.pLastSnapshot.wWidth = m_img.wWidth;
                result.pLastSnapshot.wImgType = m_img.wImgType;
                result.pLastSnapshot.pbData = new byte[m_img.dwDataLen];
                Marshal.Copy(m_img.pbData, result.pLastSnapshot.pbData, 0, result.pLastSnapshot.pbData.Length);
            }
            if (pBeginCapture.fHasData == 1)
            {
                result.pBeginCapture = new ResultImage();
                var m_img = pBeginCapture;
                result.pBeginCapture.dw64TimeMS = m_img.dw64TimeMS;
                result.pBeginCapture.dwDataLen = m_img.dwDataLen;
                result.pBeginCapture.wHeight = m_img.wHeight;
                result.pBeginCapture.wWidth = m_img.wWidth;
                result.pBeginCapture.wImgType = m_img.wImgType;
                result.pBeginCapture.pbData = new byte[m_img.dwDataLen];
                Marshal.Copy(m_img.pbData, result.pBeginCapture.pbData, 0, result.pBeginCapture.pbData.Length);
            }
            if (pBestCapture.fHasData == 1)
            {
                result.pBestCapture = new ResultImage();
                var m_img = pBestCapture;
                result.pBestCapture.dw64TimeMS = m_img.dw64TimeMS;
                result.pBestCapture.dwDataLen = m_img.dwDataLen;
                result.pBestCapture.wHeight = m_img.wHeight;
                result.pBestCapture.wWidth = m_img.wWidth;
                result.pBestCapture.wImgType = m_img.wImgType;
                result.pBestCapture.pbData = new byte[m_img.dwDataLen];
                Marshal.Copy(m_img.pbData, result.pBestCapture.pbData, 0, result.pBestCapture.pbData.Length);
            }
            if (pLastCapture.fHasData == 1)
            {
                result.pLastCapture = new ResultImage();
                var m_img = pLastCapture;
                result.pLastCapture.dw64TimeMS = m_img.dw64TimeMS;
                result.pLastCapture.dwDataLen = m_img.dwDataLen;
                result.pLastCapture.wHeight = m_img.wHeight;
                result.pLastCapture.wWidth = m_img.wWidth;
                result.pLastCapture.wImgType = m_img.wImgType;
                result.pLastCapture.pbData = new byte[m_img.dwDataLen];
                Marshal.Copy(m_img.pbData, result.pLastCapture.pbData, 0, result.pLastCapture.pbData.Length);
            }
            // Queued whatever the value of WriteRecordToMDB; in this method that flag only shapes
            // how the database handle is opened.
            ResultDataQueque.Add(result);
            return 0;
        }

        /// <summary>
        /// Only logs each H.264 frame's metadata; the video data is not used and 0 is returned.
        /// </summary>
        private int FUNCTION_CALLBACK_H264_EX(IntPtr pUserData, uint dwVideoFlag, VIDEOTYPE dwVideoType, uint dwWidth, uint dwHeight, ulong dw64TimeMS, IntPtr pbVideoData, uint dwVideoDataLen, string szVideoExtInfo)
        {
            UtilityTool.LogToolsEx.Info2File(LOGFILE, "FUNCTION_CALLBACK_H264_EX:VideoFlag={0} VideoType={1} Width={2} Height={3} TimeMS={4} ImageDataLen={5} ImageExtInfo={6} frameTime={7}",
                dwVideoFlag, dwVideoType, dwWidth, dwHeight, dw64TimeMS, dwVideoDataLen, szVideoExtInfo, dw64TimeMS);
            return 0;
        }
        /// <summary>
        /// Logs metadata for each video frame tied to a car ID and does nothing else with the data.
        /// </summary>
        private int CALLBACK_RECORD_ILLEGALVideo(IntPtr pUserData, uint dwCarID, VIDEOTYPE dwVideoType, uint dwWidth, uint dwHeight, ulong dw64TimeMS, IntPtr pbVideoData, uint dwVideoDataLen, string szVideoExtInfo)
        {
            UtilityTool.LogToolsEx.Info2File(LOGFILE, "CALLBACK_RECORD_ILLEGALVideo:dwCarID={0} VideoType={1} Width={2} Height={3} TimeMS={4} ImageDataLen={5} ImageExtInfo={6} frameTime={7}",
                dwCarID, dwVideoType, dwWidth, dwHeight, dw64TimeMS, dwVideoDataLen, szVideoExtInfo, dw64TimeMS);
            return 0;
        }
        /// <summary>
        /// Handles each JPEG frame. The frame time comes from dw64TimeMS unless the extra-info text
        /// carries a FrameTime field; non-capture frames update exposure and white-balance
        /// readings, normal and LPR frames become the live MJPEG frame, capture frames are saved as
        /// files, and a pending snapshot is written only from a frame stored in this call.
        /// </summary>
        private int FUNCTION_CALLBACK_JPEG_EX(IntPtr pUserData, uint dwVideoFlag, IMAGETYPE dwImageType, uint dwWidth, uint dwHeight, ulong dw64TimeMS, IntPtr pbImageData, uint dwImageDataLen, string szImageExtInfo)
        {
            var frameTime = UtilityTool.WindowsApi.ConvertLongToDateTime((long)dw64TimeMS);
            UtilityTool.LogToolsEx.Info2File(LOGFILE, "FUNCTION_CALLBACK_JPEG_EX  VideoFlag={0} ImageType={1} Width={2} Height={3} TimeMS={4} ImageDataLen={5} ImageExtInfo={6} frameTime={7}",
                dwVideoFlag, dwImageType, dwWidth, dwHeight, dw64TimeMS, dwImageDataLen, szImageExtInfo, frameTime);
            // Frames with this flag value or a null data pointer are ignored before any state
            // changes.
            if (dwVideoFlag == 0xffff0a00)
            {
                return 0;
            }
            if (pbImageData == IntPtr.Zero)
            {
                return 0;
            }

            // On the first usable frame, or after either stored size is reset to 0, the size comes
            // from CheckMJPEGSize; dwWidth and dwHeight are passed by reference, so the format
            // check further down also uses a decoded size.
            if (MJPEGImageWidthValue == 0 || MJPEGImageHeightValue == 0)
            {
                CheckMJPEGSize(pbImageData, dwImageDataLen, ref dwWidth, ref dwHeight);

                MJPEGImageWidthValue = (int)dwWidth;
                MJPEGImageHeightValue = (int)dwHeight;
            }

            // szImageExtInfo is read as comma-separated fields; the first field containing the
            // wanted name is used, and its value is the text after the first colon, trimmed, so
            // "Shutter: 2000" gives 2000.
            string[] fields = szImageExtInfo.Split(',');
            var field = fields.FirstOrDefault(r => r.Contains("FrameTime"));
            if (!string.IsNullOrEmpty(field))
            {
                var frameTimeText = field.Split(':')[1].Trim();
                long ltime = 0;
                // If the value does not parse as a long, the time from dw64TimeMS is kept.
                if (long.TryParse(frameTimeText, out ltime))
                {
                    frameTime = UtilityTool.WindowsApi.ConvertLongToDateTime(ltime);
                }
            }

            // Capture frames skip this block. Parameters.First throws when a path is missing, and
            // the empty catch then ends the block, so readings after the failing lookup are not
            // updated for this frame.
            if (dwImageType != IMAGETYPE.TYPE_JPEG_CAPTURE)
            {
                try
                {
                    int reading = 0;
                    //曝光类型

                    var exType = Parameters.First(r => r.Path == "CamApp//AGCEnable");

                    field = fields.FirstOrDefault(r => r.Contains("Shutter:"));
                    if (!string.IsNullOrEmpty(field))
                    {
                        if (int.TryParse(field.Split(':')[1].Trim(), out reading))
                        {
                            CurrentShutter = reading;
                            // The live reading is written back into the parameter list only while
                            // AGCEnable is "1"; otherwise only CurrentShutter changes.
                            if (exType.Value == "1")
                            {
                                Parameters.First(r => r.Path == "CamApp//Shutter").Value = reading.ToString();
                            }
                        }
                    }
                    field = fields.FirstOrDefault(r => r.Contains("Gain:"));
                    if (!string.IsNullOrEmpty(field))
                    {
                        if (int.TryParse(field.Split(':')[1].Trim(), out reading))
                        {
                            CurrentGrain = reading;
                            if (exType.Value == "1")
                            {
                                Parameters.First(r => r.Path == "CamApp//Gain").Value = reading.ToString();
                            }
                        }
                    }
                    //白平衡类型
                    exType = Parameters.First(r => r.Path == "CamApp//AWBEnable");
                    // With AWBEnable "1", the R, G and B readings are written to GainR, GainG and
                    // GainB the same way; otherwise only the Current fields change.
                    field = fields.FirstOrDefault(r => r.Contains("R:"));
                    if (!string.IsNullOrEmpty(field))
                    {
                        if (int.TryParse(field.Split(':')[1].Trim(), out reading))
                        {
                            CurrentR = reading;
                            if (exType.Value == "1")
                            {
                                Parameters.First(r => r.Path == "CamApp//GainR").Value = reading.ToString();
                            }
                        }
                    }
                    field = fields.FirstOrDefault(r => r.Contains("G:"));
                    if (!string.IsNullOrEmpty(field))
                    {
                        if (int.TryParse(field.Split(':')[1].Trim(), out reading))
                        {
                            CurrentG = reading;
                            if (exType.Value == "1")
                            {
                                Parameters.First(r => r.Path == "CamApp//GainG").Value = reading.ToString();
                            }
                        }
                    }
                    field = fields.FirstOrDefault(r => r.Contains("B:"));
                    if (!string.IsNullOrEmpty(field))
                    {
                        if (int.TryParse(field.Split(':')[1].Trim(), out reading))
                        {
                            CurrentB = reading;
                            if (exType.Value == "1")
                            {
                                Parameters.First(r => r.Path == "CamApp//GainB").Value = reading.ToString();
                            }
                        }
                    }

                }
                catch { }
            }
            // The frame format is rebuilt whenever the reported size differs from the current one.
            // Both stored MJPEG values are replaced when either dimension is larger: stored
            // 1280x720 and a 1920x1080 frame become 1920x1080, while a later 640x480 frame changes
            // the format but not the stored values.
            if (m_MJPEGFrameData.Format == null || m_MJPEGFrameData.Format.Width != dwWidth || m_MJPEGFrameData.Format.Height != dwHeight)
            {
                if (MJPEGImageWidthValue < dwWidth || MJPEGImageHeightValue < dwHeight)
                {
                    MJPEGImageWidthValue = (int)dwWidth;
                    MJPEGImageHeightValue = (int)dwHeight;
                }
                m_MJPEGFrameData.Format = new global::SmartDevice.DataUtility.BitmapFormat((int)dwWidth, (int)dwHeight, global::SmartDevice.DataUtility.ChromaType.J420);
            }
            // Set once this callback's frame is stored, the only frame a snapshot may copy.
            bool blFrameStored = false;
            if (dwImageType == IMAGETYPE.TYPE_JPEG_NORMAL || dwImageType == IMAGETYPE.TYPE_JPEG_LPR)
            {
                // Only normal and LPR frames feed the live view, and only while IsShowMJPEGVideo
                // is set.
                if (IsShowMJPEGVideo)
                {
                    if (IsLinkReseted)
                    {
                        // After a link reset the counter is cleared and EmptyVideoImage, when
                        // present, is shown instead of the frame.
                        m_MJPEGframecount = 0;
                        if (EmptyVideoImage != null)
                        {
                            MJPEGFrame = EmptyVideoImage;
                        }
                    }
                    else
                    {
                        // The stored frame holds the SDK's data pointer, not a copy of the bytes;
                        // the counter is read and reset by MJPEGFPS_Timer_Elapsed.
                        m_MJPEGFrameData.Data = pbImageData;
                        m_MJPEGFrameData.DataSize = (int)dwImageDataLen;
                        MJPEGFrameData = m_MJPEGFrameData;
                        m_MJPEGframecount++;
                        blFrameStored = true;
                    }
                }
            }
            else if (dwImageType == IMAGETYPE.TYPE_JPEG_CAPTURE)
            {
                if (!m_fCanRecvCapImage)
                {
                    // Capture frames are accepted again once at least 3000 ms have passed since
                    // m_lLastJPEGTick: ticks are 100 ns, so dividing by 10000 gives milliseconds,
                    // e.g. 35,000,000 ticks is 3500 ms.
                    if ((DateTime.Now.Ticks - m_lLastJPEGTick) / 10000 >= 3000)
                        m_fCanRecvCapImage = true;
                }
                if (m_fCanRecvCapImage)
                {
                    //抓拍数据
                    try
                    {
                        if (!Directory.Exists(CaptureImagePath)) Directory.CreateDirectory(CaptureImagePath);
                        // File names are built from the local time down to milliseconds with a
                        // .jpg extension.
                        string fileName = Path.Combine(CaptureImagePath, DateTime.Now.ToString("yyyy_MMdd_HHmmss_fff") + ".jpg");

                        // The bytes are copied, decoded into a Bitmap and re-saved as JPEG;
                        // CaptureImageFile is set only after the save succeeds, and a failure is
                        // logged without stopping the callback.
                        byte[] imageBytes = new byte[dwImageDataLen];
                        Marshal.Copy(pbImageData, imageBytes, 0, (int)dwImageDataLen);
                        using (MemoryStream mms = new MemoryStream(imageBytes, 0, imageBytes.Length))
                        using (System.Drawing.Bitmap captureImage = new System.Drawing.Bitmap(mms))
                        {
                            captureImage.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                            CaptureImageFile = fileName;
                        }
                    }
                    catch (Exception ex)
                    {
                        UtilityTool.LogToolsEx.Error2File(LOGFILE, "Save capture image Exception:{0}", ex);
                    }
                }
            }
            // This is a one-shot snapshot of the MJPEG frame stored by this callback. The flag is
            // cleared only after a successful save, so a failure is logged and retried on the next
            // stored frame.
            if (VideoCaptureMJPEG && blFrameStored)
            {
                try
                {
                    if (!Directory.Exists(CaptureImagePath)) Directory.CreateDirectory(CaptureImagePath);
                    string fileName = Path.Combine(CaptureImagePath, DateTime.Now.ToString("yyyy_MMdd_HHmmss_fff") + ".jpg");
                    byte[] imageBytes = new byte[m_MJPEGFrameData.DataSize];
                    Marshal.Copy(m_MJPEGFrameData.Data, imageBytes, 0, m_MJPEGFrameData.DataSize);
                    using (MemoryStream mms = new MemoryStream(imageBytes, 0, imageBytes.Length))
                    using (System.Drawing.Bitmap captureImage = new System.Drawing.Bitmap(mms))
                    {
                        captureImage.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                        CaptureImageFile = fileName;
                    }
                    VideoCaptureMJPEG = false;
                }
                catch (Exception ex)
                {
                    UtilityTool.LogToolsEx.Error2File(LOGFILE, "Save MJPEG snapshot Exception:{0}", ex);
                }
            }
            return 0;
        }

        /// <summary>
        /// Receives traffic-statistics text, keeps it in EventMessageNotify and saves it as a text
        /// file named after the device IP and the statistics times. Returns 0 on every path, and
        /// exceptions are logged.
        /// </summary>
        protected int CALLBACK_STRING(IntPtr pUserData, string pString, uint dwStrLen)
        {
            UtilityTool.LogToolsEx.Info2File(LOGFILE, "CALLBACK_STRING:String={0}",pString);
            try
            {
                long lpFreeBytesAvailableToCaller = 0;
                long lpTotalNumberOfBytes = 0;
                long lpTotalNumberOfFreeBytes = 0;
                // Free space is checked on the volume of the save folder. With no save folder, the
                // free space stays 0, the 200 MB check below fails, and nothing is saved.
                if (!string.IsNullOrEmpty(base.ResultSavePath))
                    UtilityTool.WindowsApi.GetDiskFreeSpaceEx(base.ResultSavePath, out lpFreeBytesAvailableToCaller, out lpTotalNumberOfBytes, out lpTotalNumberOfFreeBytes);
                // Sizes are in bytes, so two divisions by 1024 give MiB; at 200 MiB or less
                // (209,715,200 bytes) saving stops with a notice.
                if ((lpFreeBytesAvailableToCaller / 1024 / 1024) <= 200)
                {
                    NotifyResult = string.Format("【{0}】交通信息存储空间不足,停止存储交通信息!", IP);
                    return 0;
                }
                EventMessageNotify = pString;
                // Only the first line is parsed: the "统计时间" label is removed and the rest split on
                // "--" into time pieces.
                var psArr = pString.Split('\n')[0].Replace("统计时间", "").Split(new string[] { "--" }, StringSplitOptions.RemoveEmptyEntries);
                string fileName = string.Format("TrafficInfo_{0}", IP);
                DateTime time = DateTime.Now;
                for (int i = 0; i < psArr.Length; i++)
                {
                    string psItem = psArr[i].Trim();
                    // Each piece is cut at its last colon and parsed as a date-time, and a parsed
                    // piece adds a _yyyy_MMdd_HHmm suffix, so a start--end range yields two
                    // suffixes. A piece without a colon makes Substring throw, which the outer
                    // catch logs. A failed parse sets time to DateTime.MinValue, so
                    // SaveTrafficInfo gets the last piece's result, or the current time when there
                    // are no pieces.
                    if (DateTime.TryParse(psItem.Substring(0, psItem.LastIndexOf(":")), out time))
                    {
                        fileName += time.ToString("_yyyy_MMdd_HHmm");
                    }
                }
                fileName += ".txt";
                // PlateDataFile.FilePath is also read by the result callback when it opens its
                // database, and is set to the save folder here before each save.
                PlateDataFile.FilePath = ResultSavePath;
                PlateDataFile.SaveTrafficInfo(time, fileName, pString);
            }
            catch (Exception ex)
            {
                UtilityTool.LogToolsEx.Error2File(LOGFILE, "CALLBACK_STRING Exception:{0}", ex);
            }
            return 0;
        }
        /// <summary>
        /// Same disk check as CALLBACK_STRING, but the text is kept in TFDEventMessageNotify and
        /// saved as an .xml file named by IP and the current time to the second, e.g.
        /// TFDTrafficInfo_&lt;IP&gt;_&lt;yyyyMMddHHmmss&gt;.xml.
        /// </summary>
        protected int CALLBACK_TFD_STRING(IntPtr pUserData, string pString, uint dwStrLen, uint dwType)
        {
            UtilityTool.LogToolsEx.Info2File(LOGFILE, "CALLBACK_STRING:String={0}", pString);
            try
            {
                long lpFreeBytesAvailableToCaller = 0;
                long lpTotalNumberOfBytes = 0;
                long lpTotalNumberOfFreeBytes = 0;
                if (!string.IsNullOrEmpty(ResultSavePath))
                    UtilityTool.WindowsApi.GetDiskFreeSpaceEx(ResultSavePath, out lpFreeBytesAvailableToCaller, out lpTotalNumberOfBytes, out lpTotalNumberOfFreeBytes);
                if ((lpFreeBytesAvailableToCaller / 1024 / 1024) <= 200)
                {
                    NotifyResult = string.Format("【{0}】TFD交通信息存储空间不足,停止存储交通信息!", IP);
                    return 0;
                }
                TFDEventMessageNotify = pString;
                string fileName = "";
                DateTime time = DateTime.Now;
                fileName = string.Format("TFDTrafficInfo_{0}_{1}", IP,time.ToString("yyyyMMddHHmmss"));
                fileName += ".xml";
                PlateDataFile.FilePath = ResultSavePath;
                PlateDataFile.SaveTrafficInfo(time, fileName, pString);
            }
            catch (Exception ex)
            {
                UtilityTool.LogToolsEx.Error2File(LOGFILE, "CALLBACK_STRING Exception:{0}", ex);
            }
            return 0;
        }

        /// <summary>
        /// Turns an input-port change into IoStatusMessage: status 1 reads as high level and any
        /// other value as low, and the port number is shown 1-based, so nIoNum 0 appears as IN1.
        /// Returns 0 on every path.
        /// </summary>
        protected int CALLBACK_IO_STATUS_CHANGE_EVENT(IntPtr pUserData, uint nIoNum, uint dwStatus, uint nEventType)
        {
            try
            {
                string statusDesc = dwStatus == 1 ? "高电平" : "低电平";
                string message = $"[{DateTime.Now:HH:mm:ss}] 输入口IN{nIoNum + 1} 状态改变为：{statusDesc}";

                UtilityTool.LogToolsEx.Info2File(LOGFILE, $"CALLBACK_IO_STATUS_CHANGE_EVENT: IP={IP}, IoNum={nIoNum}, Status={dwStatus}, EventType={nEventType}");

                IoStatusMessage = message;

            }
            catch (Exception ex)
            {
                UtilityTool.LogToolsEx.Error2File(LOGFILE, "CALLBACK_IO_STATUS_CHANGE_EVENT Exception: {0}", ex);
            }
            return 0;
        }

        /// <summary>
        /// Publishes the number of frames stored since the previous tick as MJPEGFPS and restarts
        /// the count; while live video is off the counter is left as it is.
        /// </summary>
        private void MJPEGFPS_Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (IsShowMJPEGVideo)
            {
                MJPEGFPS = m_MJPEGframecount;
                m_MJPEGframecount = 0;
            }
        }
    }
}

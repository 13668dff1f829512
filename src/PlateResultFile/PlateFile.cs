/*
 * Writes the images and text results of captured records to files under a base folder, grouped
 * into hour-named subfolders, with a separate History tree and optional per-channel subfolders.
 * All save methods share one cached folder, m_currentDir, and keep writing into it until it is
 * cleared or no longer fits. It is cleared by EndPlateRecord, which SavePlateInfo calls when the
 * Interval runs out, or by a change of FilePath. A new folder is then named from the timestamp
 * passed with the next record. File names come from per-kind templates that BuildFileName expands
 * from ${...} placeholders. Save methods log write and folder failures through LogToolsEx and
 * return null or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Seltedex.DeviceSDK;
using System.Drawing;
using System.Drawing.Imaging;
using UtilityTool;

namespace PlateResultFile
{
    /// <summary>
    /// Set FilePath before saving: while the base path is empty, every Save method except
    /// SaveTrafficInfo returns null or false without touching the disk. Templates, ChannelID and
    /// Interval are optional and are read on each call.
    /// </summary>
    public class PlateFile : IDisposable
    {
        private const string PlateFileLog = "PlateFileLog";
        private bool disposed = false;
        private string m_baseFilePath = string.Empty;
        /// <summary>
        /// Length in whole hours of one folder period, compared by EndPlateRecord against the
        /// rounded-up time since m_firststamp.
        /// </summary>
        private int m_interval = 1;
        /// <summary>
        /// Timestamp that started the current folder period; DateTime.MinValue means no record has
        /// been seen yet, and the first EndPlateRecord call takes its timestamp.
        /// </summary>
        private DateTime m_firststamp = DateTime.MinValue;
        private DateTime m_laststame;
        /// <summary>
        /// Cached target folder shared by all Save methods. Null forces the next save to build a
        /// new folder from that call's timestamp. A non-null value is reused even when later
        /// timestamps fall in another hour.
        /// </summary>
        private string m_currentDir = null;

        #region 图像，BIN文件，属性文件的文件名编码格式,见使用帮助
        /// <summary>
        /// Each field is a BuildFileName template for one output kind. When it is null or empty,
        /// that kind gets the default name: timestamp to the second plus an eight-digit CardID.
        /// </summary>
        private string m_BigImgFile;
        private string m_SmallImgFile;
        private string m_BinImgFile;
        private string m_PlateFile;
        private string m_AttachFile;
        private string m_RecodeFile;
        #endregion
        /// <summary>
        /// Timestamp whose hour names the SaveDoc subfolder used by SaveTrafficInfo; it is kept
        /// apart from the record folder logic.
        /// </summary>
        private DateTime m_prestrTime = DateTime.MinValue;
        /// <summary>
        /// -1 puts files straight into the hour folder. Any other value adds a per-channel
        /// subfolder through GetITTSFilePath.
        /// </summary>
        private int m_ChannelID = -1;

        #region 构造函数
        public PlateFile()
        {
        }
        #endregion

        #region 属性操作

        /// <summary>
        /// Setting a new path creates the directory if needed, and creation errors reach the
        /// caller. It also clears m_currentDir, so the next save builds its hour folder under the
        /// new base. Assigning the current value does nothing, and the directory is not created
        /// again.
        /// </summary>
        public string FilePath
        {
            set
            {
                if (value != m_baseFilePath)
                {
                    string sPath = value;
                    if (!Directory.Exists(sPath))
                    {
                        Directory.CreateDirectory(sPath);
                    }
                    m_baseFilePath = sPath;
                    m_currentDir = null;
                }
            }
            get
            {
                return m_baseFilePath;
            }
        }

        /// <summary>
        /// Read only by EndPlateRecord. A value of 0 or less makes every call there start a new
        /// folder period.
        /// </summary>
        public int Interval
        {
            set
            {
                if (value != m_interval)
                {
                    m_interval = value;
                }
            }
            get
            {
                return m_interval;
            }
        }

        public string BigImgFile
        {
            set
            {
                if (value != m_BigImgFile)
                {
                    m_BigImgFile = value;
                }
            }
            get
            {
                return m_BigImgFile;
            }
        }

        public string SmallImgFile
        {
            set
            {
                if (value != m_SmallImgFile)
                {
                    m_SmallImgFile = value;
                }
            }
            get
            {
                return m_SmallImgFile;
            }
        }

        public string BinImgFile
        {
            set
            {
                if (value != m_BinImgFile)
                {
                    m_BinImgFile = value;
                }
            }
            get
            {
                return m_BinImgFile;
            }
        }

        public string PlateFileName
        {
            set
            {
                if (value != m_PlateFile)
                {
                    m_PlateFile = value;
                }
            }
            get
            {
                return m_PlateFile;
            }
        }
        public string AttachFile
        {
            set
            {
                if (value != m_AttachFile)
                {
                    m_AttachFile = value;
                }
            }
            get
            {
                return m_AttachFile;
            }
        }

        public string RecodeFile
        {
            set
            {
                if (value != m_RecodeFile)
                {
                    m_RecodeFile = value;
                }
            }
            get
            {
                return m_RecodeFile;
            }
        }

        /// <summary>
        /// -1, the initial value, means no channel subfolder; see GetITTSFilePath for other values.
        /// </summary>
        public int ChannelID
        {
            set
            {
                if (value != m_ChannelID)
                {
                    m_ChannelID = value;
                }
            }
            get
            {
                return m_ChannelID;
            }
        }

        #endregion

        #region 函数操作

        /// <summary>
        /// Writes the whole byte array unchanged as a .jpg and returns its full path, or null when
        /// there is no base path, the folder can't be created or the write fails.
        /// </summary>
        public string SaveBigImage(uint CardID, byte[] lpImageData, int cbImageDataSize, DateTime TimeStamp, BIGIMAGEKIND ImgType, string PlateColor, string PleteName, int Speed,  
            string ip, string device, string way,string Peccancy, bool isHistory = false)
        {
            if (string.IsNullOrEmpty(m_baseFilePath)) return null;
            // 每个小时单独存储
            if (m_currentDir == null || !Directory.Exists(m_currentDir) || (!isHistory && m_currentDir.Contains("History")) || (isHistory && !m_currentDir.Contains("History")))
            {
                // Reached only when the cached folder is unset, has been deleted, or is on the
                // wrong side of the History split. The History test is a substring match on the
                // whole cached path. The folder key is the timestamp formatted as yyyyMMddHH, ten
                // digits.
                string strTempPath = Path.Combine(m_baseFilePath, TimeStamp.ToString("yyyyMMddHH"));
                //历史过车数据存储在History目录中
                if (isHistory)
                {
                    strTempPath = Path.Combine(m_baseFilePath, "History");
                    strTempPath = Path.Combine(strTempPath, TimeStamp.ToString("yyyyMMddHH"));
                }

                // The folder may already exist from an earlier run or period. In that case it is
                // reused, and files with equal names are overwritten.
                if (!Directory.Exists(strTempPath))
                {
                    ///建立文件存储目录
                    try
                    {
                        Directory.CreateDirectory(strTempPath);
                    }
                    catch (Exception ex)
                    {
                        LogToolsEx.Error2File(PlateFileLog, "Create New Dir Fail:New Dir={0} Error={1}", strTempPath, ex);
                        return null;
                    }
                }
                // Cached so later calls, including other image kinds, land in the same folder
                // until EndPlateRecord or FilePath clears it.
                m_currentDir = strTempPath;
            }
            // ImageNo is the enum value minus one. An ImgType of 1 gives ImageNo 0, and an ImgType
            // of 0 gives -1, which BuildFileName turns into an empty string.
            string fileName = BuildFileName(m_BigImgFile, CardID, TimeStamp, PlateColor, PleteName, (int)ImgType - 1, Speed, ip, device, way, Peccancy) + ".jpg";
            if (m_ChannelID == -1)
            {
                fileName = Path.Combine(m_currentDir, fileName);
            }
            else
            {
                // Channel files go one level deeper, into a subfolder that GetITTSFilePath creates
                // on demand.
                fileName = Path.Combine(GetITTSFilePath(m_currentDir,m_ChannelID), fileName);
            }

            try
            {
                // FileMode.Create replaces any file with the same name, so two records that expand
                // to the same name keep only the last image.
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        bw.Write(lpImageData);
                    }
                }
            }
            catch (Exception ex)
            {
                LogToolsEx.Error2File(PlateFileLog, "Save BigImage To File Fail:FileName={0} ImageTime={1} Error={2}", fileName, TimeStamp, ex);
                return null;
            }
       
            return fileName;
        }

        /// <summary>
        /// Converts raw small-image data to a bitmap through ISDKDevice and saves it as a .bmp.
        /// iDex separates several small images of one record. Returns the path, or null on any
        /// failure.
        /// </summary>
        public string SaveSmallImage(uint CardID, byte[] lpImageData, int cbImageDataSize, DateTime TimeStamp, uint Width, uint Height,
            string PlateColor, string PleteName, int Speed,  string ip, string device, string way, string Peccancy, bool isHistory = false,int iDex = 0)
        {
            LogToolsEx.Info2File(PlateFileLog, "SaveSmallImage:CardID={0} lpImageData={1} cbImageDataSize={2} ip={3} Width={4} Height={5}", CardID, lpImageData, cbImageDataSize,ip,Width,Height);

            if (string.IsNullOrEmpty(m_baseFilePath)) return null;

            // 每个小时单独存储
            if (m_currentDir == null || !Directory.Exists(m_currentDir) || (!isHistory && m_currentDir.Contains("History")) || (isHistory && !m_currentDir.Contains("History")))
            {
                string strTempPath = Path.Combine(m_baseFilePath, TimeStamp.ToString("yyyyMMddHH"));
                //历史过车数据存储在History目录中
                if (isHistory)
                {
                    strTempPath = Path.Combine(m_baseFilePath, "History");
                    strTempPath = Path.Combine(strTempPath, TimeStamp.ToString("yyyyMMddHH"));
                }

                if (!Directory.Exists(strTempPath))
                {
                    ///建立文件存储目录
                    try
                    {
                        Directory.CreateDirectory(strTempPath);
                    }
                    catch (Exception ex)
                    {
                        LogToolsEx.Error2File(PlateFileLog, "Create New Dir Fail:New Dir={0} Error={1}", strTempPath, ex);
                        return null;
                    }
                }
                m_currentDir = strTempPath;
            }

            // The template is expanded with ImageNo -1, so an ${ImageNo} placeholder adds nothing
            // here. iDex is appended after an underscore instead, so iDex 2 gives "<name>_2.bmp".
            string fileName = BuildFileName(m_SmallImgFile, CardID, TimeStamp, PlateColor, PleteName, -1, Speed, ip, device, way, Peccancy) +"_"+ iDex.ToString() +".bmp";
            if (m_ChannelID == -1)
            {
                fileName = Path.Combine(m_currentDir, fileName);
            }
            else
            {
                fileName = Path.Combine(GetITTSFilePath(m_currentDir,m_ChannelID), fileName);
            }

            byte[] bitmap_data = null;
            int len = 0;

            try
            {
                bool result = false;
                // The SDK call takes a native pointer, so the first cbImageDataSize bytes are
                // staged in unmanaged memory.
                IntPtr unmanagedImage = Marshal.AllocHGlobal(cbImageDataSize);

                try
                {
                    // If lpImageData is shorter than cbImageDataSize, Marshal.Copy throws. The
                    // finally block still frees the buffer, and the outer catch logs the error and
                    // returns null.
                    Marshal.Copy(lpImageData, 0, unmanagedImage, cbImageDataSize);

                    // On success, bitmap_data holds the converted image and len the number of
                    // valid bytes in it.
                    result = ISDKDevice.SmallImageToBitmapEx(unmanagedImage, Width, Height, out bitmap_data, ref len);
                    LogToolsEx.Info2File(PlateFileLog, "SmallImageToBitmapEx:isOk={0}.", result);
                }
                finally
                {
                    // Freed before the file is written, so the native buffer never outlives the
                    // conversion, whether it succeeds or throws.
                    Marshal.FreeHGlobal(unmanagedImage);
                }

                if (result)
                {
                    using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        using (BinaryWriter bw = new BinaryWriter(fs))
                        {
                            // Only the first len bytes are written, so any spare capacity in
                            // bitmap_data stays out of the file.
                            bw.Write(bitmap_data, 0, len);
                        }
                    }
                    return fileName;
                }
                // A failed conversion writes no file; the name is logged only so the failed record
                // can be traced.
                bitmap_data = null;
                LogToolsEx.Error2File(PlateFileLog, "Convert Small Image Fail:FileName={0} ImageTime={1}", fileName, TimeStamp);
                return null;
            }
            catch (Exception ex)
            {
                LogToolsEx.Error2File(PlateFileLog, "Save Small Iamge To File Fail:FileName={0} ImageTime={1} Error={2}", fileName, TimeStamp, ex);
                return null;
            }
        }

        /// <summary>
        /// Same folder and naming path as SaveBigImage, but the raw bytes go to a .bin file.
        /// Returns the path, or null on failure.
        /// </summary>
        public string SaveBinImage(uint CardID, byte[] lpImageData, int cbImageDataSize, DateTime TimeStamp, string PlateColor, string PleteName,
            int Speed, string ip, string device, string way, string Peccancy, bool isHistory = false)
        {
            if (string.IsNullOrEmpty(m_baseFilePath)) return null;

            // 每个小时单独存储
            if (m_currentDir == null || !Directory.Exists(m_currentDir) || (!isHistory && m_currentDir.Contains("History")) || (isHistory && !m_currentDir.Contains("History")))
            {
                string strTempPath = Path.Combine(m_baseFilePath, TimeStamp.ToString("yyyyMMddHH"));
                //历史过车数据存储在History目录中
                if (isHistory)
                {
                    strTempPath = Path.Combine(m_baseFilePath, "History");
                    strTempPath = Path.Combine(strTempPath, TimeStamp.ToString("yyyyMMddHH"));
                }

                if (!Directory.Exists(strTempPath))
                {
                    ///建立文件存储目录
                    try
                    {
                        Directory.CreateDirectory(strTempPath);
                    }
                    catch (Exception ex)
                    {
                        LogToolsEx.Error2File(PlateFileLog, "Create New Dir Fail:New Dir={0} Error={1}", strTempPath, ex);
                        return null;
                    }
                }
                m_currentDir = strTempPath;
            }
      
            string fileName = BuildFileName(m_BinImgFile, CardID, TimeStamp, PlateColor, PleteName, -1, Speed, ip, device, way, Peccancy) + ".bin";
            if (m_ChannelID == -1)
            {
                fileName = Path.Combine(m_currentDir, fileName);
            }
            else
            {
                fileName = Path.Combine(GetITTSFilePath(m_currentDir,m_ChannelID), fileName);
            }
        
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        bw.Write(lpImageData);
                    }
                }
               return fileName;
            }
            catch (Exception ex)
            {
                LogToolsEx.Error2File(PlateFileLog, "Save binary image To File Fail:FileName={0} ImageTime={1} Error={2}", fileName, TimeStamp, ex);
                return null;
            }
        }


        /// <summary>
        /// Writes three text outputs for one record: an .inf file with the parsed extra info, a
        /// .txt holding only the plate number, and a line in a record list file. Returns false as
        /// soon as one step fails. Files written before the failure stay on disk.
        /// </summary>
        public bool SavePlateInfo(uint CardID, string PlateNo, string AppendInfo, DateTime TimeStamp, string PlateColor, 
            int Speed, string ip, string device, string way, string ResultType, string Peccancy, bool isHistory = false)
        {
             if (string.IsNullOrEmpty(m_baseFilePath)) return false;
            // Runs before the folder check, so a record that ends the Interval clears m_currentDir
            // and is itself stored in a new folder named from its own timestamp.
            EndPlateRecord(TimeStamp);

            // 每个小时单独存储
            if (m_currentDir == null || !Directory.Exists(m_currentDir) || (!isHistory && m_currentDir.Contains("History")) || (isHistory && !m_currentDir.Contains("History")))
            {
                string strTempPath = Path.Combine(m_baseFilePath, TimeStamp.ToString("yyyyMMddHH"));
                //历史过车数据存储在History目录中
                if (isHistory)
                {
                    strTempPath = Path.Combine(m_baseFilePath, "History");
                    strTempPath = Path.Combine(strTempPath, TimeStamp.ToString("yyyyMMddHH"));
                }

                if (!Directory.Exists(strTempPath))
                {
                    ///建立文件存储目录
                    try
                    {
                        Directory.CreateDirectory(strTempPath);
                    }
                    catch (Exception ex)
                    {
                        LogToolsEx.Error2File(PlateFileLog, "Create New Dir Fail:New Dir={0} Error={1}", strTempPath, ex);
                        return false;
                    }
                }
                m_currentDir = strTempPath;
            }

            string strFileName = "";
            try
            {
                // 1.先处理附加信息
                #region 保存附加信息
                strFileName = BuildFileName(m_AttachFile, CardID, TimeStamp, PlateColor, PlateNo, -1 , Speed, ip, device, way,Peccancy) + ".inf";
                if (m_ChannelID == -1)
                {
                    strFileName = Path.Combine(m_currentDir, strFileName);
                }
                else
                {
                    strFileName = Path.Combine(GetITTSFilePath(m_currentDir, m_ChannelID), strFileName);
                }

                // The lines produced here feed both the .inf file and the video-name lookup below.
                string[] infoLines = ISDKDevice.ParsePlateXmlStringEx(AppendInfo);

                using (StreamWriter sw = new StreamWriter(strFileName, false, Encoding.UTF8))
                {
                    foreach (string item in infoLines)
                    {
                        // Each line is stripped of whitespace and then of trailing or leading NUL
                        // characters, so native padding doesn't reach the file.
                        sw.WriteLine(item.Trim().Trim('\0'));
                    }
                    // Appended as the last line so ResultType is kept next to the parsed fields.
                    string strtype = string.Format("{0}{1}", "结果类型:", ResultType);
                    sw.WriteLine(strtype);
                }

                #endregion

                #region 保存一个号牌文件
                // 第二个文件保存目的是：方便从搜索引擎中快速查看结果
                strFileName = BuildFileName(m_PlateFile, CardID, TimeStamp, PlateColor, PlateNo, -1, Speed, ip, device, way, Peccancy) + ".txt";

                bool isExist = false;
                if (m_ChannelID == -1)
                {
                    strFileName = Path.Combine(m_currentDir, strFileName);
                }
                else
                {
                    strFileName = Path.Combine(GetITTSFilePath(m_currentDir, m_ChannelID), strFileName);
                }
               

                // Must be read before the StreamWriter below creates the file. The result tells
                // whether this name was already used by an earlier record, and that decides
                // between appending to or rewriting the record list.
                isExist = File.Exists(strFileName);
                using (StreamWriter sw = new StreamWriter(strFileName, false, Encoding.UTF8))
                {
                    // The plate file is always overwritten and holds just the trimmed plate
                    // number.
                    sw.WriteLine(PlateNo.Trim().Trim('\0'));
                }
                #endregion

                #region 记录所有的号牌记录
                // 保存在此节点下的号牌记录信息，方便统计
                strFileName = BuildFileName(m_RecodeFile, CardID, TimeStamp, PlateColor, PlateNo, -1, Speed, ip, device, way, Peccancy) +".txt";
                if (m_ChannelID == -1)
                {
                    strFileName = Path.Combine(m_currentDir, strFileName);
                }
                else
                {
                    strFileName = Path.Combine(GetITTSFilePath(m_currentDir, m_ChannelID), strFileName);
                }

                // Picks the first info line that contains the marker text. If there is none,
                // vedioName stays null and the list line ends after the tab.
                string vedioName = infoLines.FirstOrDefault((r) => r.Contains("视频帧名") );
                if(!string.IsNullOrEmpty(vedioName))
                {
                  var names =  vedioName.Split(':');
                  // Only a line with exactly one colon is reduced to the part after it, so "x:abc"
                  // gives "abc". A line with no colon or with several colons is kept whole.
                  if(names.Length == 2)
                  {
                      vedioName = names[1];
                  }
                  // Any value containing "NULL" means no video frame and becomes an empty field.
                  if(vedioName.Contains("NULL"))
                  {
                      vedioName = "";
                  }
                }

                // List line format: trimmed plate number, a tab, then the video frame name, which
                // may be empty.
                string strInfo = string.Format("{0}\t{1}", PlateNo.Trim().Trim('\0'),vedioName);

                // A name seen for the first time adds a new line to the list, creating the file if
                // needed.
                if (!isExist)
                {
                    using (StreamWriter sw = new StreamWriter(strFileName, true, Encoding.UTF8))
                    {
                        sw.WriteLine(strInfo);
                    }
                }
                else
                {
                    List<string> strlines = new List<string>();
                    // The whole list is read and split on Environment.NewLine, and blank lines are
                    // dropped.
                    using (StreamReader sr = new StreamReader(strFileName, Encoding.UTF8))
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(sr.ReadToEnd());

                        strlines = sb.ToString().Split(new string[]{Environment.NewLine},StringSplitOptions.RemoveEmptyEntries).ToList();
                        // For a repeated record, the last line of the list is replaced instead of
                        // a new one being added; an empty list gets it as its only line.
                        if (strlines.Count == 0)
                            strlines.Add(strInfo);
                        strlines[strlines.Count - 1]= strInfo;                        
                    }
                    
                    if (strlines.Count > 0)
                    {
                        using(StreamWriter sw = new StreamWriter(strFileName, false, Encoding.UTF8))
                        {
                            // The list is written back whole. WriteLine leaves one trailing
                            // newline, which the next read discards again.
                            sw.WriteLine(string.Join(Environment.NewLine,strlines.ToArray()));
                        }
                    }

                  
                }

                #endregion
                return true;
            }
            catch (Exception ex)
            {
                // strFileName holds the last path assigned before the failure, which points to the
                // step that was running.
                LogToolsEx.Error2File(PlateFileLog, "Save txt Info Fail:fileName={0} Error={1}", strFileName, ex);
                return false;
            }
        }

        /// <summary>
        /// Starts a new folder period by clearing m_currentDir once the record's timestamp is far
        /// enough from m_firststamp. Always returns true. Within this class only SavePlateInfo
        /// calls it, so image-only saves never roll the folder over by themselves.
        /// </summary>
        public bool EndPlateRecord(DateTime TimeStamp)
        {
            if (m_firststamp == DateTime.MinValue)
            {
                m_firststamp = TimeStamp;
            }
            // The gap is rounded up to whole hours. With Interval 1, any gap above zero resets, so
            // a record 30 minutes later gives ceil(0.5)=1 and moves to a new folder. With Interval
            // 2, a gap of 50 minutes gives 1 and keeps the folder, while 70 minutes gives 2 and
            // resets. Math.Abs makes a backward jump count the same as a forward one.
            if ((int)Math.Ceiling(Math.Abs((TimeStamp - m_firststamp).TotalHours)) >= m_interval)
            {
                m_currentDir = null;
                m_firststamp = TimeStamp;
            }

            m_laststame = TimeStamp;
            return true;
        }

        /// <summary>
        /// Expands a template in which each ${Name} is replaced by a record value,
        /// case-insensitively. For example, "${CardID}_${ImageNo}" with CardID 42 and ImageNo 0
        /// gives "00000042_0", and with ImageNo -1 gives "00000042_".
        /// </summary>
        public string BuildFileName(string filename, uint CardID, DateTime TimeStamp, string PlateColor, string PlateName, int ImageNo, int Speed, string IP, string Device, string Way, string Peccancy)
        {
            if (filename == null || string.IsNullOrEmpty(filename))
            {
                // Default name: timestamp to the second, an underscore, and CardID padded to eight
                // digits, so CardID 42 becomes "00000042".
                return TimeStamp.ToString("yyyyMMddHHmmss_") + CardID.ToString("D8");
            }
            // Splitting on "${" leaves the literal prefix in results[0]. Every later piece starts
            // with a placeholder name up to '}' followed by literal text. A template without "${"
            // is returned unchanged.
            string[] results = filename.Split(new string[] { "${" }, StringSplitOptions.None);
            if (results.Length >= 2)
            {
                string filestr = results[0];	// 第一个ID是不变的，直接拷贝
                for (int i = 1; i < results.Length; ++i)
                {
                    string m = results[i];
                    // Each piece needs a '}'. Without one, idx is -1 and Substring throws out of
                    // this method.
                    int idx = m.IndexOf('}');
                    string placeholder = m.Substring(0, idx).Trim();
                    // There is no default branch, so an unrecognised name drops both the
                    // placeholder and the literal text after it.
                    switch (placeholder.ToUpper())
                    {
                        case "YEAR":
                            {
                                // When text follows the '}', it is copied after the value. This
                                // same two-way pattern repeats in every case below.
                                if (m.Length != idx + 1)
                                {
                                    filestr += TimeStamp.ToString("yyyy") + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += TimeStamp.ToString("yyyy");
                                }
                            }
                            break;
                        case "MONTH":
                            {
                                if (m.Length != idx + 1)
                                {
                                    filestr += TimeStamp.ToString("MM") + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += TimeStamp.ToString("MM");
                                }
                            }
                            break;
                        case "DAY":
                            {
                                if (m.Length != idx + 1)
                                {
                                    filestr += TimeStamp.ToString("dd") + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += TimeStamp.ToString("dd");
                                }
                            }
                            break;
                        case "HOUR":
                            {
                                if (m.Length != idx + 1)
                                {
                                    filestr += TimeStamp.ToString("HH") + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += TimeStamp.ToString("HH");
                                }
                            }
                            break;
                        case "MINUTE":
                            {
                                if (m.Length != idx + 1)
                                {
                                    filestr += TimeStamp.ToString("mm") + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += TimeStamp.ToString("mm");
                                }
                            }
                            break;
                        case "SECOND":
                            {
                                if (m.Length != idx + 1)
                                {
                                    filestr += TimeStamp.ToString("ss") + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += TimeStamp.ToString("ss");
                                }
                            }
                            break;
                        case "MILLISECOND":
                            {
                                if (m.Length != idx + 1)
                                {
                                    filestr += TimeStamp.ToString("fff") + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += TimeStamp.ToString("fff");
                                }
                            }
                            break;
                        case "CARDID":
                            {
                                if (m.Length != idx + 1)
                                {
                                    // D8 pads to eight digits; a larger CardID prints in full.
                                    filestr += CardID.ToString("D8") + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += CardID.ToString("D8");
                                }
                            }
                            break;
                        case "PLATECOLOR":
                            {
                                if (m.Length != idx + 1)
                                {
                                    // Text values such as plate color, plate name, IP, device and
                                    // way are inserted as given. A null adds nothing, and
                                    // characters that are invalid in file names are not replaced.
                                    filestr += PlateColor + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += PlateColor;
                                }
                            }
                            break;
                        case "PLATENAME":
                            {
                                if (m.Length != idx + 1)
                                {
                                    filestr += PlateName + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += PlateName;
                                }
                            }
                            break;
                        case "PECCANCY":
                            {
                                if (m.Length != idx + 1)
                                {
                                    filestr += Peccancy + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += Peccancy;
                                }
                            }
                            break;
                        case "IMAGENO":
                            {
                                if (m.Length != idx + 1)
                                {
                                    // When ImageNo is -1, only the number is left out; the literal
                                    // text after the placeholder stays.
                                    filestr += (ImageNo == -1 ? "" : ImageNo.ToString()) + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += ImageNo == -1 ? "" : ImageNo.ToString();
                                }
                            }
                            break;
                        case "SPEED":
                            {
                                if (m.Length != idx + 1)
                                {
                                    // Speed is written in plain decimal form, so a negative value
                                    // keeps its minus sign.
                                    filestr += Speed.ToString() + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += Speed.ToString();
                                }
                            }
                            break;
                        case "IP":
                            {
                                if (m.Length != idx + 1)
                                {
                                    filestr += IP + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += IP;
                                }
                            }
                            break;
                        case "DEVICE":
                            {
                                if (m.Length != idx + 1)
                                {
                                    filestr += Device + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += Device;
                                }
                            }
                            break;
                        case "WAY":
                            {
                                if (m.Length != idx + 1)
                                {
                                    filestr += Way + m.Substring(idx + 1, m.Length - idx - 1);
                                }
                                else
                                {
                                    filestr += Way;
                                }
                            }
                            break;

                    }
                }
                return filestr;
            }
            else
            {
                return results[0];
            }
        }
        /// <summary>
        /// 释放通用文件资源
        /// </summary>
        public void Dispose()
        {
            // Marks the object disposed, then forces a full garbage collection on every call.
            Dispose(true);
            GC.Collect();
        }
        /// <summary>
        /// Only sets the disposed flag, and only when disposing is true; no file or handle is held
        /// between calls.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    disposed = true;
                }
            }
        }

        #region 保存平台信息

        /// <summary>
        /// The folder hour is updated only when dt falls in another hour, of any day, than the
        /// stored one.
        /// </summary>
        public bool SaveTrafficInfo(DateTime dt,string filename, string pString)
        {
            // Either way, the folder name below equals dt's hour, and the first call always takes
            // dt.
            if(m_prestrTime == DateTime.MinValue || m_prestrTime.ToString("yyyyMMddHH")!=dt.ToString("yyyyMMddHH"))
            {
                m_prestrTime = dt;
            }
            try
            {
                // Target is <base>\SaveDoc\<yyyyMMddHH>\<filename>. With an empty base path this
                // becomes a path relative to the working directory, since no base-path check is
                // made here.
                filename = Path.Combine(m_baseFilePath, "SaveDoc\\" + m_prestrTime.ToString("yyyyMMddHH")+"\\"+filename);
                // filename may contain subfolders, so the file's own parent directory is created,
                // not just the hour folder.
                if (!Directory.Exists(Path.GetDirectoryName(filename)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filename));
                }
                // Opening without an append flag replaces any earlier file of the same name.
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    // Each '\n'-separated piece becomes one line. A '\r' before a '\n' stays at
                    // the end of its piece.
                    foreach (string item in pString.Split('\n'))
                    {
                        sw.WriteLine(item);
                    }
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // The logged name is the full combined path if combining succeeded, otherwise the
                // name as passed in.
                LogToolsEx.Error2File(PlateFileLog, "SaveTrafficInfo:fileName={0} Error={1}", filename, ex);
                return false;
            }
            
            return true;
        }
        #endregion

        /// <summary>
        /// Builds the channel subfolder as the given folder plus a backslash, the literal "通道" and
        /// the channel number, creating it when missing.
        /// </summary>
        private string GetITTSFilePath(string strCurrFilePath,int iChannelID)
        {
            string strFilePath = "";
            strFilePath = strCurrFilePath + "\\通道" + iChannelID.ToString();
            if (!Directory.Exists(strFilePath))
            {
                try
                {
                    // A creation failure is ignored here. The path is still returned, so the later
                    // file write fails and is logged by the calling Save method.
                    Directory.CreateDirectory(strFilePath);
                }
                catch
                {
                }
            }
            return strFilePath;
        }
        #endregion
    }
}

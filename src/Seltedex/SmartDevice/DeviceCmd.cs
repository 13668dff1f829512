/*
 * Defines the data objects passed between callers and a device SDK layer. A DeviceCommand carries
 * a command key and string, a loosely typed Parameters object and outcome fields, and CommandEvent
 * bundles one command with its result for event handlers. ResultData holds a result copied from
 * the SDK, with up to seven ResultImage slots and an optional queue of VideoFrameData. Disposing a
 * ResultData disposes each image slot that is set. IllegalJPDataResult and IllegalVideoResult
 * stamp their creation time once, when they are built for queued storage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Seltedex.SmartDevice
{
    /// <summary>
    /// 命令对象,由命令管理器统调
    /// </summary>
    public class DeviceCommand
    {

        /// <summary>
        /// 命令名称
        /// </summary>
        public string CommandKey { get; set; }

        /// <summary>
        /// 传入的参数,该参数值要跟SDK说明指定,对应的命令字要在DeviceCommandManager中,
        /// 跟均SDK说明中的命令字对应,可扩展
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// 是否为关键参数
        /// </summary>
        /// <remarks>关键参数意味着需要上传到DriverData对象来修改设备默认配置;
        /// 而非关键参数配置一般对硬件连接管理无影响,只用于调试属性</remarks>
        public bool isKeyParameter { get; set; } 

        /// <summary>
        /// 传入对象(1)  可以是 Byte[] ;
        /// (2)可以是Struct;(3)可以是 int/string/float等常用类型
        /// (4) 更可以是 CommandComposerParameter;
        /// (5)可以是 KeyValuePair对象,里面存了1-4类型的对象
        /// System.Collections.Generic.KeyValuePair:这个对象的Key为IntPtr,用来保存内存地址;Value可以存上面5种类型的对象
        /// </summary>
        public object Parameters { get; set; } 

        /// <summary>
        /// 成功识别,会被赋值,失败默认与成功一样,可被调用者更改.该值将
        /// 在命令被调用后返回,用于日志
        /// </summary>
        public string SuccessMessage { get; set; } 

        /// <summary>
        /// 失败识别,该值将
        /// 在命令被调用后返回,用于日志
        /// </summary>
        public string FailMessage { get; set; } 

        /// <summary>
        /// 执行异常标识,当捕捉不到异常时,该值为True,否则为False
        /// </summary>
        public bool IsSuccess { get; set; } 

        /// <summary>
        /// The empty constructor leaves every property at its default: the strings and Parameters
        /// are null and both flags are false, so IsSuccess reads as failure until someone sets it.
        /// </summary>
        public DeviceCommand()
        {
        }

    }

    /// <summary>
    /// 命令事件对象
    /// </summary>
    public class CommandEvent : EventArgs
    {
        /// <summary>
        /// Stored as well as the standard event sender argument, so a handler can reach the
        /// originator from the args object alone.
        /// </summary>
        public object Sender;

        public DeviceCommand Command;

        public bool Result;

        /// <summary>
        /// The constructor stores the references it is given, so the DeviceCommand is shared with
        /// the caller, not copied, and later changes to it show through the event.
        /// </summary>
        public CommandEvent(object sender , DeviceCommand cmd , bool bResult)
        {
            Sender = sender;
            Command = cmd;
            Result = bResult;
        }
    }


    /// <summary>
    /// 返回值对象—类型
    /// </summary>
    /// <remarks>
    /// ResultData对象是从SDK中复制出来的结果
    /// </remarks>
    public class ResultData 
        : IDisposable
    {

        public uint dwResultFlag { get; set; }
        public UInt32 dwResultType { get; set; }
        public UInt32 dwCarID { get; set; }
        //初始化时用到，默认为0
        public UInt32 nColor { get; set; }     
        public String pcPlateNo { get; set; }
        public String pcAppendInfo { get; set; }
        //dw64时间戳
        public UInt64 dw64TimeMS { get; set; }

        //初始化时用到，默认为null
        public ResultImage pPlate { get; set; }
        //初始化时用到，默认为null
        public ResultImage pPlateBin { get; set; }
        //初始化时用到，默认为null
        public ResultImage pBestSnapshot { get; set; }
        //初始化时用到，默认为null
        public ResultImage pLastSnapshot { get; set; }
        //初始化时用到，默认为null
        public ResultImage pBeginCapture { get; set; }
        //初始化时用到，默认为null
        public ResultImage pBestCapture { get; set; }
        //初始化时用到，默认为null
        public ResultImage pLastCapture { get; set; }
        public uint CardNo { get; set; }

        //违法视频存储队列
        public Queue<VideoFrameData> IllegalVideoQueue { get; set; }
        /// <summary>
        /// Sets the same values the runtime would give by default; with all image slots null,
        /// Dispose skips each one until it is assigned.
        /// </summary>
        public ResultData()
        {
            this.pPlate = null;
            this.pPlateBin = null;
            this.pBestSnapshot = null;
            this.pLastSnapshot = null;
            this.pBeginCapture =null;
            this.pBestCapture = null;
            this.pLastCapture = null;
            this.IllegalVideoQueue = null;
            this.nColor = 0;

        }
        /// <summary>
        /// Disposes only the seven ResultImage properties that are not null; IllegalVideoQueue and
        /// its frames are left as they are. A second call disposes the same images again, which
        /// ResultImage tolerates because its own Dispose checks for null.
        /// </summary>
        public void Dispose()
        {
            if(pPlate!=null)
            {
                pPlate.Dispose();
            }
            if (pPlateBin != null)
            {
                pPlateBin.Dispose();
            }
            if (pBestSnapshot != null)
            {
                pBestSnapshot.Dispose();
            }
            if (pLastSnapshot != null)
            {
                pLastSnapshot.Dispose();
            }
            if (pBeginCapture != null)
            {
                pBeginCapture.Dispose();
            }
            if (pBestCapture != null)
            {
                pBestCapture.Dispose();
            }
            if (pLastCapture != null)
            {
                pLastCapture.Dispose();
            }
            // Forces a full, blocking garbage collection on every Dispose, so the image arrays
            // just released can be reclaimed at once rather than at the next natural collection.
            GC.Collect();
        }
    }

    public class VideoFrameData
    {
        public byte[] DataBuffer;
        public UInt32 dwVideoDataLen;
        public Seltedex.DeviceSDK.VIDEOTYPE dwVideoType;
        public UInt32 dwWidth;
        public UInt32 dwHeight;
        public UInt64 dw64TimeMS;
        public Int32 nChannelID;
        /// <summary>
        /// A new frame starts with no buffer and a length of zero; the width, height, time and
        /// channel fields keep their zero defaults.
        /// </summary>
        public VideoFrameData()
        {
            DataBuffer = null;
            dwVideoDataLen = 0;
        }

     }

    public class ResultImage
        :IDisposable
    {
        //图片类型wImgType，值:0 - 小图；1 - 大图		
        public uint wImgType;
        //图片宽度
        public uint wWidth;
        //图片高度
        public uint wHeight;
        //数据缓冲区
        public Byte[] pbData;
        //数据长度
        public uint dwDataLen;
        //时间
        public UInt64 dw64TimeMS;
        //自己加上，初始为null,当必要调用时创建，减少内存使用，资源释放前判断是否存在
        public Bitmap bmpData;

        /// <summary>
        /// Releases the two buffers in different ways: pbData is only dropped for the garbage
        /// collector, while bmpData holds a GDI+ handle and so must be disposed explicitly.
        /// </summary>
        public void Dispose()
        {
            
            if (pbData != null)
            {
                pbData = null;
            }
            if( bmpData != null)
            {
                bmpData.Dispose();
                // Nulling the bitmap after disposing it makes a repeated Dispose skip it, rather
                // than touching an already disposed Bitmap.
                bmpData = null;
            }
        }
    }
    /// <summary>
    /// 闯红灯返回结果存储对象，用于队列存储
    /// </summary>
     public class IllegalJPDataResult
    {
        public Int32 ResultID { get; set; }
        public Int32 CarID { get; set; }
        public Int32 ChannelID { get; set; }
        public string PlateName { get; set; }
        public string path { get; set; }
        public string FileName { get; set; }
        public string FileNameGeneratingRule { get; set; }

        private DateTime m_CreateTime;
        public DateTime CreateTime { get { return this.m_CreateTime; } }
        
        public IllegalJPDataResult()
        {
           // DateTime.Now gives local time at construction, so CreateTime records when this object
           // was built, not when the device event happened.
           this.m_CreateTime = DateTime.Now;
        }

     }

    /// <summary>
    /// 违法视频返回结果存储对象，用于队列存储
    /// </summary>
    public class IllegalVideoResult
    {
        public int CarID { get; set; }
        public string sVideoStorePath { get; set; }
        public Queue<VideoFrameData> IllegalVideoQueue { get; set; }

        private DateTime m_CreateTime;
        public DateTime CreateTime { get { return this.m_CreateTime; } }

        /// <summary>
        /// CarID starts at -1 and the path starts empty rather than null, so string operations on
        /// sVideoStorePath do not throw; IllegalVideoQueue stays null until the caller assigns one.
        /// </summary>
        public IllegalVideoResult()
        {
            this.sVideoStorePath = "";
            this.CarID = -1;
            this.m_CreateTime = DateTime.Now;
        }
      
    }
    
}

/*
 * Declares the data shapes shared with the native camera access library: result codes, image and
 * enhancement kinds, connection status and type codes, callback codes, device type codes, callback
 * delegates, and structs for video, overlay, camera, device, image and user data. Every struct
 * uses sequential layout with ANSI strings, so field order, field types and each SizeConst fix the
 * native byte layout. Reordering, inserting or resizing a field shifts every later field. Callback
 * delegates use Cdecl, and an instance handed to native code must stay referenced while native
 * code may call it, or the garbage collector can reclaim it.
 */
using System;
using System.Runtime.InteropServices;     

namespace Seltedex.DeviceSDK
{
    #region Base Types

    /// <summary>
    /// 接口调用返回值结构
    /// </summary>
    public enum HRESULT
    {
        /// <summary>
        /// S_OK is 0, and E_FAIL, derived as S_OK + 1, is 1.
        /// </summary>
        S_OK = 0,
        /// <summary>
        /// E_FAIL is positive, so success is tested by comparing with S_OK rather than by checking
        /// the sign.
        /// </summary>
        E_FAIL = S_OK + 1
    }

    /// <summary>
    /// Backed by uint and counted up from 1: BEST_SNAPSHOT 1, LAST_SNAPSHOT 2, BEGIN_CAPTURE 3,
    /// BEST_CAPTURE 4, LAST_CAPTURE 5; 0 matches no member.
    /// </summary>
    public enum BIGIMAGEKIND : uint
    {
        /// <summary>
        /// 最佳抓拍点大图
        /// </summary>
        BIGIMG_BEST_SNAPSHOT = 1,
        /// <summary>
        /// 最后抓拍点大图
        /// </summary>
        BIGIMG_LAST_SNAPSHOT,
        /// <summary>
        /// 开始抓拍点大图
        /// </summary>
        BIGIMG_BEGIN_CAPTURE,
        /// <summary>
        /// 最佳抓拍点大图
        /// </summary>
        BIGIMG_BEST_CAPTURE,
        /// <summary>
        /// 结束抓拍点大图
        /// </summary>
        BIGIMG_LAST_CAPTURE
    } ;

    /// <summary>
    /// 抓拍图增强模式
    /// </summary>
    public enum ENHANCESTYLE : uint
    {
        /// <summary>
        /// 未增强
        /// </summary>
        STYLE_NONE = 0,
        /// <summary>
        /// 抓拍图采取单图增强:最佳抓拍点增强图
        /// </summary>
        STYLE_PECCANCY,
        /// <summary>
        /// 抓拍图采取单图增强:最佳抓拍点/开始抓拍点/结束抓拍点增强图
        /// </summary>
        STYLE_ALL,
        /// <summary>
        /// 抓拍图采取历史帧增强模式:最佳抓拍点原图/最佳抓拍点增强图/开始抓拍点增强图/结束抓拍点增强图
        /// </summary>
        STYLE_SNAPP
    }

    /// <summary>
    /// 视频状态
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CVideoState
    {
        /// <summary>
        /// 叠加是否开启（CVBS）
        /// </summary>
        public int nCVBSDisplayMode;
        /// <summary>
        /// h264视频帧率
        /// </summary>
        public int nH264FPS;
        /// <summary>
        /// h264码流控制方式
        /// </summary>
        public int nH264BitRateControl;
        /// <summary>
        /// 回溯后码流大小
        /// </summary>
        public int nH264BitRate;
        /// <summary>
        /// JPEG视频帧率
        /// </summary>
        public int nJpegFPS;
        /// <summary>
        /// JPEG视频编码压缩率
        /// </summary>
        public int nJpegCompressRate;
        /// <summary>
        /// JPEG视频编码压缩质量
        /// </summary>
        public int fAutoJpegCompressEnable;
        /// <summary>
        /// JPEG自动降质情况下的文件大小
        /// </summary>
        public int nJpegFileSize;
        /// <summary>
        /// Jpeg压缩质量上限
        /// </summary>
        public int nJpegCompressMaxRate;
        /// <summary>
        /// Jpeg压缩质量下限
        /// </summary>
        public int nJpegCompressMinRate;
        /// <summary>
        /// 调试命令（获取跟踪的JPEG图片信息状态）
        /// </summary>
        public int nDebugJpegStatus;
    }

    /// <summary>
    /// 叠加信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct COSDInfo
    {
        /// <summary>
        /// 叠加是否开启
        /// </summary>
        public int fEnable;
        /// <summary>
        /// 是否叠加车牌信息
        /// </summary>
        public int fPlateEnable;
        /// <summary>
        /// 是否叠加时间戳
        /// </summary>
        public int fTimeStampEnable;
        /// <summary>
        /// 叠加坐标X
        /// </summary>
        public int nPosX;
        /// <summary>
        /// 叠加坐标y
        /// </summary>
        public int nPosY;
        /// <summary>
        /// 字号大小
        /// </summary>
        public int nFontSize;
        /// <summary>
        /// 字体颜色R
        /// </summary>
        public int nFontColorR;
        /// <summary>
        /// 字体颜色G
        /// </summary>
        public int nFontColorG;
        /// <summary>
        /// 字体颜色B
        /// </summary>
        public int nFontColorB;
        /// <summary>
        /// 自定义字符串
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szText;
    }

    /// <summary>
    /// 摄像机参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CCameraBasicInfo
    {
        /// <summary>
        /// 亮度
        /// </summary>
        public int nBrightness;
        /// <summary>
        /// 图像增强功能总开关
        /// </summary>
        public int fImageEnhancementEnable;
        /// <summary>
        /// 对比度
        /// </summary>
        public int nContrast;
        /// <summary>
        /// 饱和度
        /// </summary>
        public int nSaturation;
        /// <summary>
        /// 是否提升图像锐度
        /// </summary>
        public int fSharpnessEnable;
        /// <summary>
        /// 图像锐度增强系数
        /// </summary>
        public int nSharpness;
        /// <summary>
        /// 宽动态开关
        /// </summary>
        public int fWDREnable;
        /// <summary>
        /// 宽动态强度
        /// </summary>
        public int nWDRLevel;
        /// <summary>
        /// 时域降噪开关
        /// </summary>
        public int fDeNoiseTNFEnable;
        /// <summary>
        /// 空域降噪开关
        /// </summary>
        public int fDeNoiseSNFEnable;
        /// <summary>
        /// 降噪模式
        /// </summary>
        public int nDeNoiseMode;
        /// <summary>
        /// 降噪强度
        /// </summary>
        public int nDeNoiseLevel;
        /// <summary>
        /// 噪声平滑开关
        /// </summary>
        public int f2DDeNoiseEnable;
        /// <summary>
        /// 2D降噪强度
        /// </summary>
        public int n2DeNoiseStrength;
        /// <summary>
        /// Gamma矫正开关
        /// </summary>
        public int fGammaEnable;
        /// <summary>
        /// Gamma矫正系数
        /// </summary>
        public int nGammaStrength;
        /// <summary>
        /// 彩增量
        /// </summary>
        public int nColor;
        /// <summary>
        /// 手动曝光时间
        /// </summary>
        public int nManualShutter;
        /// <summary>
        /// 手动增益
        /// </summary>
        public int nManualGain;
        /// <summary>
        /// 手动R增益（手动模式下曝光时间和增益值，普通设置不关心）
        /// </summary>
        public int nManualGainR;
        /// <summary>
        /// 手动G增益
        /// </summary>
        public int nManualGainG;
        /// <summary>
        /// 手动B增益
        /// </summary>
        public int nManualGainB;
        /// <summary>
        /// 白平衡开关
        /// </summary>
        public int fAWBEnable;
        /// <summary>
        /// AGC开关
        /// </summary>
        public int fAGCEnable;
        /// <summary>
        /// AGC平衡亮度
        /// </summary>
        public int nAGCLightBaseLine;
        /// <summary>
        /// AGC最小曝光时间
        /// </summary>
        public int nAGCShutterMin;
        /// <summary>
        /// AGC最大曝光时间
        /// </summary>
        public int nAGCShutterMax;
        /// <summary>
        /// AGC最小增益
        /// </summary>
        public int nAGCGainMin;
        /// <summary>
        /// AGC最大增益
        /// </summary>
        public int nAGCGainMax;
        /// <summary>
        /// 工频补偿开关
        /// </summary>
        public int fACSyncEnable;
        /// <summary>
        /// 工频补偿延时
        /// </summary>
        public int nACSyncDelay;
        /// <summary>
        /// 滤光片模式：IR_ONLY_MODE=0 自动模式，IR_AUTO_MODE=1 强制IR模式
        /// </summary>
        public int nFilterMode;
        /// <summary>
        /// 强光抑制模式开关
        /// </summary>
        public int fDCEnable;
        /// <summary>
        /// 灰度图输出开关
        /// </summary>
        public int fGrayImageEnable;
        /// <summary>
        /// 强光抑制等级
        /// </summary>
        public int nEnRedLightThreshold;
        /// <summary>
        /// 边缘增强系数，用于增强车牌的边缘
        /// </summary>
        public int nEdgeEnhance;
    }

    /// <summary>
    /// 相机状态
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CCameraState
    {
        /// <summary>
        /// AGC开关
        /// </summary>
        public int fAGCEnable;
        /// <summary>
        /// 曝光时间
        /// </summary>
        public int nShutter;
        /// <summary>
        /// 模拟增益
        /// </summary>
        public int nGain;
        /// <summary>
        /// 白平衡开关
        /// </summary>
        public int fAWBEnable;
        /// <summary>
        /// R色通道数字增益
        /// </summary>
        public int nGainR;
        /// <summary>
        /// G色通道数字增益
        /// </summary>
        public int nGainG;
        /// <summary>
        /// B色通道数字增益
        /// </summary>
        public int nGainB;
    }

    /// <summary>
    /// performace status
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CDevState
    {
        /// <summary>
        /// 温度(仅SATURN，SATURN2有效)
        /// </summary>
        public int nTemperature;
        /// <summary>
        /// CPU占有率
        /// </summary>
        public int nCpuUsage;
        /// <summary>
        /// 内存占有率
        /// </summary>
        public int nMemUsage;
        /// <summary>
        /// 磁盘空间占有率
        /// </summary>
        public int nHddState;
        /// <summary>
        /// 数据强制网关开启模式
        /// </summary>
        public int fOCGateEnable;
        /// <summary>
        /// RTSP多播开关
        /// </summary>
        public int fRTSPMulticastEnable;
        /// <summary>
        /// 获取视频数据占服务器带宽最低比例
        /// </summary>
        public int nTraceRank;
        /// <summary>
        /// 记录输出IP - 预留
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string szRecordLinkIP;
        /// <summary>
        /// 视频视频输出IP - 预留
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string szVideoLinkIP;
        /// <summary>
        /// 图片输出IP - 预留
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string szImageLinkIP;
        /// <summary>
        /// NTP校验开关	
        /// </summary>
        public int fNTPEnable;
        /// <summary>
        /// NTP服务器地址
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szNTPServerIP;
        /// <summary>
        /// 时区
        /// </summary>
        public int nTimeZone;
        /// <summary>
        /// 校验间隔
        /// </summary>
        public int nNTPUpdateInternet;
        /// <summary>
        /// 年
        /// </summary>
        public int nYear;
        /// <summary>
        /// 月
        /// </summary>
        public int nMon;
        /// <summary>
        /// 日
        /// </summary>
        public int nDay;
        /// <summary>
        /// 时
        /// </summary>
        public int nHour;
        /// <summary>
        /// 分
        /// </summary>
        public int nMin;
        /// <summary>
        /// 秒
        /// </summary>
        public int nSec;
        /// <summary>
        /// 毫秒
        /// </summary>
        public int nMSec;
    }

    #endregion

    /// <summary>
    /// 连接状态
    /// </summary>
    public enum CONNECTSTATUS : uint
    {
        /// <summary>
        /// 未知
        /// </summary>
        STATUS_UNKNOWN = 0xFFFF0200,
        /// <summary>
        /// 正常状态
        /// </summary>
        STATUS_NORMAL                   = CONNECTSTATUS.STATUS_UNKNOWN+1,
        /// <summary>
        /// 断线
        /// </summary>
        STATUS_DISCONN                  = CONNECTSTATUS.STATUS_UNKNOWN+2,
        /// <summary>
        /// 服务端会主动重连 
        /// </summary>
        STATUS_RECONN                   = CONNECTSTATUS.STATUS_UNKNOWN+3,
        /// <summary>
        /// 数据传输完毕
        /// </summary>
        STATUS_RECVDONE                 = CONNECTSTATUS.STATUS_UNKNOWN+4,
        /// <summary>
        /// 第一次连接
        /// </summary>
        STATUS_CONNFIRST                = CONNECTSTATUS.STATUS_UNKNOWN +5
    }

    /// <summary>
    /// 连接数据类型
    /// </summary>
    public enum CONNECTTYPE : uint
    {
        /// <summary>
        /// 未知
        /// </summary>
        TYPE_UNKNOWN = 0xFFFF0000,
        /// <summary>
        /// JPEG视频流
        /// </summary>
        TYPE_JPEGSTREAM = CONNECTTYPE.TYPE_UNKNOWN+1,
        /// <summary>
        /// H264视频流
        /// </summary>
        TYPE_H264VIDEO  = CONNECTTYPE.TYPE_UNKNOWN+2,
        /// <summary>
        /// 连接返回的原始数据
        /// </summary>
        TYPE_RESULTDATA = CONNECTTYPE.TYPE_UNKNOWN+3
    }

    /// <summary>
    /// 回调类型
    /// </summary>
    public enum CALLBACKTYPE : uint
    {
        /// <summary>
        /// Base of all callback codes, 0xFFFF0001; every other member adds a decimal offset to it,
        /// so changing it moves them all. It equals CONNECTTYPE.TYPE_JPEGSTREAM, so a bare uint
        /// doesn't show which of the two enums it came from.
        /// </summary>
        TYPE_PLATE              = 0xFFFF0001,                           //JPEGVDO匹配的回调
        /// <summary>
        /// Offsets 1 to 8 on this and the following members up to TYPE_H264_VIDEO give consecutive
        /// codes 0xFFFF0002 to 0xFFFF0009; this one is 0xFFFF0002.
        /// </summary>
        TYPE_BIGIMAGE           = CALLBACKTYPE.TYPE_PLATE+1,            //车牌视频匹配的大图回调
        /// <summary>
        /// Evaluates to 0xFFFF0003.
        /// </summary>
        TYPE_SMALLIMAGE         = CALLBACKTYPE.TYPE_PLATE+2,            //车牌视频匹配的小图回调
        /// <summary>
        /// Evaluates to 0xFFFF0004.
        /// </summary>
        TYPE_BINARYIMAGE        = CALLBACKTYPE.TYPE_PLATE+3,            //车牌视频匹配的黑白二值化图回调
        /// <summary>
        /// Evaluates to 0xFFFF0005.
        /// </summary>
        TYPE_INFOBEGIN          = CALLBACKTYPE.TYPE_PLATE+4,            //连接结果回调开始
        /// <summary>
        /// Evaluates to 0xFFFF0006.
        /// </summary>
        TYPE_INFOEND            = CALLBACKTYPE.TYPE_PLATE+5,            //连接结果回调结束
        /// <summary>
        /// Evaluates to 0xFFFF0007.
        /// </summary>
        TYPE_EVENT              = CALLBACKTYPE.TYPE_PLATE+6,            //车牌触发
        /// <summary>
        /// Offset 16 gives 0xFFFF0011; it is declared beside TYPE_EVENT, but its number comes after
        /// TYPE_STORE_VIDEO's 0xFFFF0010.
        /// </summary>
        TYPE_TFD_EVENT          = CALLBACKTYPE.TYPE_PLATE+16,           //车牌TFD触发
        /// <summary>
        /// Offset 7 gives 0xFFFF0008.
        /// </summary>
        TYPE_JPEG_VIDEO         = CALLBACKTYPE.TYPE_PLATE+7,            //JPEG视频  pAppendData 有值时附加结果指针 AppendDataLen=sizeof(HITTSResult)
        /// <summary>
        /// Offset 8 gives 0xFFFF0009.
        /// </summary>
        TYPE_H264_VIDEO         = CALLBACKTYPE.TYPE_PLATE+8,             //H264视频
        /// <summary>
        /// Offset 15 gives 0xFFFF0010, not 0xFFFF0015, because the offsets are written in decimal.
        /// </summary>
        TYPE_STORE_VIDEO        = CALLBACKTYPE.TYPE_PLATE+15,            //存储视频流回调，pAppendData 存储文件全路径字符串，以字符串结尾，AppendDataLen为0 车牌触发启用
        /// <summary>
        /// Offset 23 gives 0xFFFF0018.
        /// </summary>
        TYPE_ILLEGAL_VIDEO      = CALLBACKTYPE.TYPE_PLATE+23,            //存储闯红灯视频流回调，pAppendData 存储文件全路径字符串，以字符串结尾，AppendDataLen为0 车牌触发启用
        /// <summary>
        /// Offset 20 gives 0xFFFF0015.
        /// </summary>
        TYPE_RECORD_EX          = CALLBACKTYPE.TYPE_PLATE + 20,            //录像扩展接口回调
        /// <summary>
        /// Offset 19 gives 0xFFFF0014; members are declared out of numeric order, so read the
        /// offsets rather than the position.
        /// </summary>
        TYPE_JPEG_VIDEO_EX      = CALLBACKTYPE.TYPE_PLATE + 19,            //JPEG视频
        /// <summary>
        /// Offset 17 gives 0xFFFF0012; it is one of the two codes whose handler has the
        /// HVAPI_CALLBACK_H264_EX signature.
        /// </summary>
        TYPE_H264_VIDEO_EX      = CALLBACKTYPE.TYPE_PLATE + 17,            //H264视频
        /// <summary>
        /// Offset 18 gives 0xFFFF0013 and uses the same HVAPI_CALLBACK_H264_EX signature.
        /// </summary>
        TYPE_H264_HISTORY_VIDEO_EX = CALLBACKTYPE.TYPE_PLATE + 18,         // H264历史回溯视频
        /// <summary>
        /// Offset 55 gives 0xFFFF0038; its handler has the HVAPI_CALLBACK_IO_STATUS_CHANGE_EVENT
        /// signature.
        /// </summary>
        TYPE_IO_STATUS_CHANGE_EX   = CALLBACKTYPE.TYPE_PLATE + 55 // IO口状态改变回调
    }

  
    /// <summary>
    /// JPEG图片包结构
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CImageInfo
    {
        /// <summary>
        /// 结构体包大小
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint wSize;
        /// <summary>
        /// 图片类型：0=RGB图象，1=JPEG图象
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint wImgType;
        /// <summary>
        /// 图片宽度
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint wWidth;
        /// <summary>
        /// 图片高度
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint wHeight;
        /// <summary>
        /// 图片数据存放指针
        /// </summary>
        public IntPtr pbData;
        /// <summary>
        /// 图片数据大小
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint dwDataLen;
        /// <summary>
        /// 图片所在视频时间戳
        /// </summary>
        [MarshalAs(UnmanagedType.U8)]
        public ulong dw64TimeMS;
        /// <summary>
        /// 该字段无论数据包是否有数据均为1
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public uint fHasData;
    }

    /// <summary>
    /// 摄像机基本信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CDevBasicInfo
    {
        /// <summary>
        /// IP地址
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szIP;
        /// <summary>
        /// 掩码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szMask ;
        /// <summary>
        /// 网关
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szGateway;
        /// <summary>
        /// MAC地址
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szMac         ;
        /// <summary>
        /// 型号
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szModelVersion;
        /// <summary>
        /// 序列号
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szSN;
        /// <summary>
        /// 工作模式
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szWorkMode    ;
        /// <summary>
        /// 模块电子器件型号
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szDevType ;
        /// <summary>
        /// 设备型号
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szDevVersion  ;
        /// <summary>
        /// 设备型号
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szMode;
        /// <summary>
        /// 设备备注
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szRemark;
        /// <summary>
        /// 备用分区版本号
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szBackupVersion;
        /// <summary>
        /// FPGA版本
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szFPGAVersion;
        /// <summary>
        /// Linux内核版本 
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szKernelVersion;
        /// <summary>
        /// UBoot版本 
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szUbootVersion;
        /// <summary>
        /// UBL版本 
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szUBLVersion;
        /// <summary>
        /// 固件包版本信息(格式：日期_流水号)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szFirmwareVersion;
        /// <summary>
        /// 网络包版本信息
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szNetPackageVersion;
    };

    /// <summary>
    /// 设备类型：目前可以确定在 SATURN2中存在宏强的设备类型，特征值在最高的一个byte里
    /// </summary>
    public enum DEVICETYPE : uint
    {
        /// <summary>
        /// Zero, so ANDing any value with it gives 0, and it can't be detected with a bit test.
        /// </summary>
        TYPE_UNKNOWN        = 0x00000000,       // 未知 
        /// <summary>
        /// Bit 0. The enum has no [Flags] attribute, so ToString prints a combined value as a plain
        /// number unless it equals a member.
        /// </summary>
        TYPE_HVCAM_200W     = 0x00000001,       // 200W摄像机
        /// <summary>
        /// Bit 1.
        /// </summary>
        TYPE_HVCAM_500W     = 0x00000002,       // 500W摄像机
        /// <summary>
        /// Bit 2; a different number from TYPE_HVCAM_SINGLE despite the shared note.
        /// </summary>
        TYPE_HVSIGLE        = 0x00000004,       // SIGLE高清单板
        /// <summary>
        /// Bit 3.
        /// </summary>
        TYPE_HVCAM_SINGLE   = 0x00000008,       // SIGLE高清单板
        /// <summary>
        /// Bit 4.
        /// </summary>
        TYPE_HVCAMERA       = 0x00000010,       // CAMERA高清单板
        /// <summary>
        /// Bit 5.
        /// </summary>
        TYPE_HVMERCURY      = 0x00000020,       // 水星设备
        /// <summary>
        /// Bit 6.
        /// </summary>
        TYPE_HVEARTH        = 0x00000040,       // 地球设备
        /// <summary>
        /// Bit 7.
        /// </summary>
        TYPE_HVVENNUS       = 0x00000080,       // 金星设备
        /// <summary>
        /// Bit 8.
        /// </summary>
        TYPE_HVJUPITER      = 0x00000100,       // 木星设备
        /// <summary>
        /// Bit 9.
        /// </summary>
        TYPE_HVITTS         = 0x00000200,       // ITTS设备
        /// <summary>
        /// Bit 10.
        /// </summary>
        TYPE_HVSATURN       = 0x00000400,       // 土星设备
        /// <summary>
        /// Bit 11.
        /// </summary>
        TYPE_HVVFR          = 0x00000800,       // 车脸识别设备
        /// <summary>
        /// Bits 11 and 0, equal to TYPE_HVVFR | TYPE_HVCAM_200W, so (x &amp; TYPE_HVVFR) != 0 also
        /// matches this member; use == to tell the two apart.
        /// </summary>
        TYPE_HVVFRV7        = 0x00000801,       // 车脸识别设备V7
        /// <summary>
        /// Bit 12.
        /// </summary>
        TYPE_HVSATURN2      = 0x00001000,       // 土卫-2模块
        /// <summary>
        /// Bits 12 and 0, so it also passes bit tests for TYPE_HVSATURN2 and TYPE_HVCAM_200W.
        /// </summary>
        TYPE_PTR            = 0x00001001,       // 土卫-2模块
        /// <summary>
        /// Bits 12 and 1, so it also passes bit tests for TYPE_HVSATURN2 and TYPE_HVCAM_500W.
        /// </summary>
        TYPE_PTRV2          = 0x00001002,       // 土卫-2模块
        /// <summary>
        /// Bits 12, 1 and 0, equal to TYPE_PTR | TYPE_PTRV2.
        /// </summary>
        TYPE_PCM500FSPTV14  = 0x00001003,       // 土卫-2模块
        /// <summary>
        /// Same number as TYPE_PCM500FSPTV14, so the two names compare equal, and Enum.ToString on
        /// that value may return either name.
        /// </summary>
        TYPE_PCM500FSPUTV14 = 0x00001003,       // 土卫-2模块
        /// <summary>
        /// All 16 low bits are set, so (x &amp; TYPE_ALL) is nonzero for every member except
        /// TYPE_UNKNOWN.
        /// </summary>
        TYPE_ALL            = 0x0000FFFF        // 查找所有类型设备
    };

    /// <summary>
    /// Two 32-bit signed integers in order, 8 bytes in total with no padding between them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CHvPoint
    {
        /// <summary>
        /// I4 restates int's default marshaling: 4 bytes, signed.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int nX;
        /// <summary>
        /// Follows nX directly at byte offset 4.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int nY;
    };

    /*----------------------------------回调函数类型-------------------------------------------*/
    /// <summary>
    /// H264回调 回调类型：TYPE_H264_VIDEO_EX，TYPE_H264_HISTORY_VIDEO_EX
    /// </summary>
    /// <param name="pUserData">用户自定义数据</param>
    /// <param name="dwVideoFlag">表示视频的标识符,VIDEOFLAG_INFO_FRAME视频信息帧,VIDEOFLAG_KEY_FRAME视频关
    /// 键帧,VIDEOFLAG_COMMON_FRAME视频普通帧</param>
    /// <param name="dwVideoType">视频编码类型,VIDEOTYPE_H264:H264编码格式,VIDEOTYPE_YV12:YV12解码格式</param>
    /// <param name="dwWidth">表示视频宽度</param>
    /// <param name="dwHeight">表示视频高度</param>
    /// <param name="dw64TimeMS">表示视频当前帧的时间戳，相对于视频起点的毫秒时间</param>
    /// <param name="pbVideoData">视频数据指针</param>
    /// <param name="dwVideoDataLen">视频数据大小</param>
    /// <param name="szVideoExtInfo">视频附加信息</param>
    /// <returns></returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_H264_EX(IntPtr pUserData, uint dwVideoFlag, VIDEOTYPE dwVideoType, uint dwWidth, uint dwHeight,
                                                   ulong dw64TimeMS, IntPtr pbVideoData, uint dwVideoDataLen, string szVideoExtInfo);

    /// <summary>
    /// IO口状态改变回调 回调类型：TYPE_IO_STATUS_CHANGE_EX
    /// </summary>
    /// <param name="pUserData">用户自定义数据</param>
    /// <param name="nIoNum">IO口编号</param>
    /// <param name="dwStatus">IO输入，0：低电平，1：高电平</param>
    /// <param name="nEventType">IO口事件类型：1：状态改变，0：未改变 </param>
    /// <returns></returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_IO_STATUS_CHANGE_EVENT(IntPtr pUserData, uint nIoNum, uint dwStatus, uint nEventType);

    /// <summary>
    /// 用户信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CUserInfo
    {
        /// <summary>
        /// 用户名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szUserName; 
        /// <summary>
        /// 权限
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int nAuthority; 
    }

    
}

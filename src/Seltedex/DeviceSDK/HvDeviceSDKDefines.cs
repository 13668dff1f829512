/*
 * Declares the enums and the Cdecl callback delegate signatures used to receive data from a native
 * device SDK: video frames, JPEG images, plate recognition records with their images, and serial,
 * radar and binary pass-through data. Native code calls each delegate with the user-data pointer
 * first, and passes raw payloads as an IntPtr plus a length. Several callbacks tag their payload
 * with IMAGETYPE, VIDEOTYPE or RESULTTYPE, whose values start at 0xFFFF0100, 0xFFFF0200 and
 * 0xFFFF0300, so the three sets of values never overlap. Parameters marked LPStr arrive as
 * null-terminated ANSI strings and are converted to managed strings by the marshaller. A delegate
 * instance handed to native code has to stay referenced for as long as the SDK may call it, or the
 * garbage collector can reclaim it.
 */
using System;
using System.Runtime.InteropServices;

namespace Seltedex.DeviceSDK
{
    /// <summary>
    /// Int-backed, so it crosses to native code as a 32-bit integer; members are numbered in
    /// declaration order, giving VERSION_EARTH the value 3.
    /// </summary>
    public enum PROTOCOLVERSION : int
    {
        /// <summary>
        /// The explicit 0 anchors the sequence, so inserting or reordering members renumbers every
        /// member after the change.
        /// </summary>
        VERSION_1 = 0,
        VERSION_2,
        VERSION_MERCURY,
        VERSION_EARTH,
    }

    /// <summary>
    /// Implicitly numbered, giving TYPE_LINE 0 and TYPE_DIV 1.
    /// </summary>
    public enum VIDEOSHOWDATETYPE : int
    {
        TYPE_LINE,
        TYPE_DIV
    }

    /// <summary>
    /// Backed by uint because its base value 0xFFFF0100 is larger than int.MaxValue and would not
    /// fit in an int.
    /// </summary>
    public enum IMAGETYPE : uint
    {
        TYPE_UNKNOWN = 0xFFFF0100,
        /// <summary>
        /// Implicit increments from the base give TYPE_JPEG_NORMAL 0xFFFF0101, TYPE_JPEG_CAPTURE
        /// 0xFFFF0102 and TYPE_JPEG_LPR 0xFFFF0103.
        /// </summary>
        TYPE_JPEG_NORMAL,
        TYPE_JPEG_CAPTURE,
        TYPE_JPEG_LPR
    }

    /// <summary>
    /// 视频类型
    /// </summary>
    public enum VIDEOTYPE : uint
    {
        /// <summary>
        /// The following members count up from here, so TYPE_H264_NORMAL_I is 0xFFFF0201 and
        /// TYPE_H264_HISTORY_P is 0xFFFF0205.
        /// </summary>
        TYPE_UNKNOWN = 0xFFFF0200,
        TYPE_H264_NORMAL_I,
        TYPE_H264_NORMAL_P,
        TYPE_H264_HISTORY_I,
        /// <summary>
        /// Declared between the two H264 history members, so it takes 0xFFFF0204 and pushes
        /// TYPE_H264_HISTORY_P to 0xFFFF0205; moving it would change both values.
        /// </summary>
        TYPE_JPEG_HISTORY,
        TYPE_H264_HISTORY_P,
    }

    public enum RESULTTYPE : uint
    {
        /// <summary>
        /// The members after this one count up from here, from TYPE_NORMAL_PLATE at 0xFFFF0301 to
        /// TYPE_INLEFT at 0xFFFF0304.
        /// </summary>
        TYPE_UNKNOWN = 0xFFFF0300,
        TYPE_NORMAL_PLATE,
        TYPE_HISTORY_PLATE,
        TYPE_EVENT,
        TYPE_INLEFT,
    }

    /// <summary>
    /// Numbered from zero, so BI_COLOR through BI_YUV take 0 to 7.
    /// </summary>
    public enum BIGIMAGEFORMAT : uint
    {
        BI_COLOR = 0,
        BI_YCbCr42a,
        BI_YCbCr42b,
        BI_YCbCr42c,
        BI_YCbCr42d,
        BI_YCbCr44,
        BI_Y8,
        BI_YUV,
        /// <summary>
        /// Pinned to 0xFF, which leaves 8 through 0xFE free; a format appended after BI_YUV takes 8
        /// without moving this value.
        /// </summary>
        BI_UNKNOWN = 0xFF,
    }

    /// <summary>
    /// 视频回调函数
    /// </summary>
    /// <param name="pUserData">用户参数</param>
    /// <param name="pbVideoData">视频数据存储地址</param>
    /// <param name="dwVideoDataLen">视频数据长度</param>
    /// <param name="dwVideoType">视频类型</param>
    /// <param name="szVideoExtInfo">视频帧信息</param>
    /// <returns>0代表成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_VIDEO(IntPtr pUserData, IntPtr pbVideoData, int dwVideoDataLen,
        VIDEOTYPE dwVideoType, [MarshalAs(UnmanagedType.LPStr)] string szVideoExtInfo);

    /// <summary>
    /// The image bytes are not copied into a managed array: pbImageData points at them and
    /// dwImageDataLen gives their byte count, so reading them means something like Marshal.Copy
    /// with that length. dwWidth and dwHeight give the image size, and dw64TimeMS is a 64-bit
    /// millisecond timestamp.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_JPEG_EX(IntPtr pUserData, uint dwImageFlag, IMAGETYPE dwImageType,
        uint dwWidth, uint dwHeight, ulong dw64TimeMS, IntPtr pbImageData, uint dwImageDataLen,
        string szImageExtInfo);

    /// <summary>
    /// 视频回调函数
    /// </summary>
    /// <param name="pUserData">用户参数</param>
    /// <param name="pbImageData">视频数据存储地址</param>
    /// <param name="dwImageDataLen">视频数据长度</param>
    /// <param name="dwImageType">图片类型</param>
    /// <param name="szImageExtInfo">附加信息(详见报告中附加字段)</param>
    /// <returns>0代表成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_MJPEG(IntPtr pUserData, IntPtr pbImageData, int dwImageDataLen,
        IMAGETYPE dwImageType, [MarshalAs(UnmanagedType.LPStr)] string szImageExtInfo);

    /// <summary>
    /// 车牌识别后回调函数
    /// </summary>
    /// <param name="pUserData">用户参数</param>
    /// <param name="dwCarID">该次识别车辆ID，每次识别递增</param>
    /// <param name="pcPlateNo">识别到的车牌号码</param>
    /// <param name="pcAppendInfo">车牌附加信息</param>
    /// <param name="dwRecordType">车牌类型</param>
    /// <param name="dw64TimeMS">事件触发时间，毫秒</param>
    /// <returns>0代表成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_RECORD_PLATE(IntPtr pUserData, uint dwCarID,
        [MarshalAs(UnmanagedType.LPStr)] string pcPlateNo, [MarshalAs(UnmanagedType.LPStr)] string pcAppendInfo,
        RESULTTYPE dwRecordType, ulong dw64TimeMS);

    /// <summary>
    /// 车牌识别后回调函数
    /// </summary>
    /// <param name="pUserData">用户参数</param>
    /// <param name="dwCarID">该次识别车辆ID，每次识别递增</param>
    /// <param name="dwRecordType">车牌类型</param>
    /// <param name="dw64TimeMS">事件触发时间，毫秒</param>
    /// <returns>0代表成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_RECORD_BINARYIMAGE(IntPtr pUserData, uint dwCarID, uint wWidth, uint wHeight,
        IntPtr pbPicData, uint dwImgDataLen, RESULTTYPE dwRecordType, long dw64TimeMS);

    /// <summary>
    /// 车牌识别后回调函数
    /// </summary>
    /// <param name="pUserData">用户参数</param>
    /// <param name="dwCarID">该次识别车辆ID，每次识别递增</param>
    /// <param name="dwRecordType">车牌类型</param>
    /// <param name="dw64TimeMS">事件触发时间，毫秒</param>
    /// <returns>0代表成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_RECORD_BIGIMAGE(IntPtr pUserData, uint dwCarID, BIGIMAGEFORMAT wImgType,
        uint wWidth, uint wHeight, IntPtr pbPicData, uint dwImgDataLen, RESULTTYPE dwRecordType, long dw64TimeMS);

    /// <summary>
    /// 车牌识别后回调函数
    /// </summary>
    /// <param name="pUserData">用户参数</param>
    /// <param name="dwCarID">该次识别车辆ID，每次识别递增</param>
    /// <param name="dwRecordType">车牌类型</param>
    /// <param name="dw64TimeMS">事件触发时间，毫秒</param>
    /// <returns>0代表成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_RECORD_SMALLIMAGE(IntPtr pUserData, uint dwCarID, uint wWidth, uint wHeight,
        IntPtr pbPicData, uint dwImgDataLen, RESULTTYPE dwRecordType, long dw64TimeMS);

    /// <summary>
    /// 车牌识别后回调函数
    /// </summary>
    /// <param name="pUserData">用户参数</param>
    /// <param name="dwCarID">该次识别车辆ID，每次识别递增</param>
    /// <param name="dw64TimeMS">事件触发时间，毫秒</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_RECORD_ILLEGALVideo(IntPtr pUserData, uint dwCarID, VIDEOTYPE dwVideoType,
        uint dwWidth, uint dwHeight, ulong dw64TimeMS, IntPtr pbVideoData, uint dwVideoDataLen,
        [MarshalAs(UnmanagedType.LPStr)] string szVideoExtInfo);

    /// <summary>
    /// 车牌识别后回调函数
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_RECORD_INFOBEGIN(IntPtr pUserData, uint dwCarID);

    /// <summary>
    /// 车牌识别后回调函数
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_RECORD_INFOEND(IntPtr pUserData, uint dwCarID);

    /// <summary>
    /// 透传串口数据回调
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_STRING(IntPtr pUserData, [MarshalAs(UnmanagedType.LPStr)] string pString,
        uint dwStrLen);

    /// <summary>
    /// 雷达数据回调
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_RADAR(IntPtr pUserData, IntPtr pRadarData, uint dwRadarDataLen);

    /// <summary>
    /// 二进制透传数据回调
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_TFD_STRING(IntPtr pUserData, string pString, uint dwStrLen, uint dwType);

    /// <summary>
    /// 车牌识别后回调函数
    /// </summary>
    /// <param name="pUserData">用户参数</param>
    /// <param name="dwResultFlag">车牌识别标志，ert参照TGL存储回溯中记录项，0x1.第一张照片2.序列中最佳照片 3.连续事件检测下最后一张 对于红灯检测，电警抓拍等特殊检测无意义</param>
    /// <param name="dwResultType">识别结果类型，暂时定义为0：普通触发结果，目前使用该字段为0;1：连续事件检测触发结果</param>
    /// <param name="dwCarID">该次识别车辆ID，每次识别递增</param>
    /// <param name="pcPlateNo">识别到的车牌号码</param>
    /// <param name="pcAppendInfo">车牌附加信息</param>
    /// <param name="dw64TimeMS">事件触发时间，毫秒</param>
    /// <param name="pPlate">车牌原始切片图片</param>
    /// <param name="pPlateBin">车牌二值化图片</param>
    /// <param name="pBestSnapshot">最佳抓拍原图</param>
    /// <param name="pLastSnapshot">最后抓拍原图图片</param>
    /// <param name="pBeginCapture">抓拍序列开始</param>
    /// <param name="pBestCapture">抓拍序列中识别最佳的原始图片</param>
    /// <param name="pLastCapture">抓拍序列中的结束图片</param>
    /// <returns>0代表成功</returns>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HVAPI_CALLBACK_RESULT(IntPtr pUserData, uint dwResultFlag, uint dwResultType, uint dwCarID,
        [MarshalAs(UnmanagedType.LPStr)] string pcPlateNo, [MarshalAs(UnmanagedType.LPStr)] string pcAppendInfo,
        ulong dw64TimeMS, CImageInfo pPlate, CImageInfo pPlateBin, CImageInfo pBestSnapshot, CImageInfo pLastSnapshot,
        CImageInfo pBeginCapture, CImageInfo pBestCapture, CImageInfo pLastCapture);
}

/*
 * Plays a device's H.264 RTSP stream inside a window through a native video library. The
 * constructor builds the stream URL from the IP on port 554 and asks the library for a player
 * handle. Play binds that handle to the window handle, and Stop closes it. HvDeviceVideoSDK
 * declares the cdecl exports with ANSI string marshaling.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace HvDeviceDemo
{
    public class HvPlayer
    {
        private Uri _url;
        private IntPtr _handle = IntPtr.Zero;
        private IntPtr _hwnd = IntPtr.Zero;
        private string _ip = String.Empty;

        /// <summary>
        /// Both failure paths throw: a zero window handle, or a zero handle from open_player. Any
        /// instance that is constructed therefore starts with a live player handle.
        /// </summary>
        public HvPlayer(IntPtr hwnd, String ip)
        {
            if (hwnd == IntPtr.Zero)
            {
                throw new Exception("参数异常,视频库初始化失败.");
            }
           var rtsp =   $"rtsp://{ip}:554/h264ESVideoTest";
            _ip = ip;
            _url = new Uri(rtsp);
            _hwnd = hwnd;
            // The URL reaches the native side through Uri.ToString, so it gets the Uri's
            // normalized text, not the raw interpolated string.
            _handle = HvDeviceVideoSDK.open_player(_url.ToString());
            if (_handle == IntPtr.Zero)
            {
                throw new Exception("播放器创建失败.");
            }
        }

        public bool Play()
        {
            if (_handle == IntPtr.Zero)
            {
                return false;
            }
            // Only a native return of 1 counts as success, and any other value becomes false.
            // After Stop the handle is zero, so this returns false without calling native code.
            return HvDeviceVideoSDK.play_player(_handle, _hwnd) == 1;
        }

        public void Stop()
        {
            if (_handle != IntPtr.Zero)
            {
                HvDeviceVideoSDK.close_player(_handle);
                // Zeroing the handle lets Stop run more than once and closes the native player at
                // most once. The instance cannot play again, so a new HvPlayer is needed.
                _handle = IntPtr.Zero;
            }
        }
    }

    public class HvDeviceVideoSDK
    {
        [DllImport("HvDeviceVideo.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr open_player([MarshalAs(UnmanagedType.LPStr)] String url);     

        [DllImport("HvDeviceVideo.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int play_player(IntPtr handle, IntPtr hwnd);

        [DllImport("HvDeviceVideo.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int close_player(IntPtr handle);
    }
}

/*
 * Stand-in for HardwareHelperLib, the Windows device-manager helper of DeviceConfig (SetupAPI port
 * list, device registry keys, RegisterDeviceNotification). It keeps the virtual COM ports in
 * Driver/ports.txt under the current folder, the folder the form runs devcon.exe in, one port a
 * line: "id enabled starts address port name", where starts counts the times the port was started.
 * While a window is hooked the file is polled on the window's thread; each port that went away or
 * was switched off sends it WM_DEVICECHANGE/DBT_DEVICEREMOVECOMPLETE, each port that is new or was
 * started again DBT_DEVICEARRIVAL, with LParam pointing to a DEV_BROADCAST_HDR of type 3 (port).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HardwareHelperLib
{
    public class DEVICE_CONFIG
    {
        public string FriendlyName;
        public string IPAddress;
        public int IPPort;
        public string COMName;
    }

    public class HH_Lib
    {
        private static readonly string PortsFile = Path.Combine("Driver", "ports.txt");
        private Timer poll;
        private List<string[]> seen;

        public DEVICE_CONFIG[] GetAll()
        {
            return Load(PortsFile).Select(f => new DEVICE_CONFIG { FriendlyName = Name(f[0]), IPAddress = f[3], IPPort = int.Parse(f[4]), COMName = f[5] }).ToArray();
        }

        /// <summary>Returns the instance id under ROOT\PORTS of the named port, or "" when there is none.</summary>
        public string GetPortID(string friendlyName)
        {
            string[] port = Load(PortsFile).Find(f => Name(f[0]) == friendlyName);
            return port == null ? "" : port[0];
        }

        /// <summary>Writes address, port and name to the port named by c.FriendlyName and returns its id.</summary>
        public string UpdateDevice(DEVICE_CONFIG c)
        {
            List<string[]> ports = Load(PortsFile);
            string[] port = ports.Find(f => Name(f[0]) == c.FriendlyName);
            if (port == null)
                return "";
            port[3] = c.IPAddress;
            port[4] = c.IPPort.ToString();
            port[5] = c.COMName;
            Save(PortsFile, ports);
            return port[0];
        }

        /// <summary>Switches the port off, or on again, which starts it once more.</summary>
        public void SetDeviceState(string id, bool enable)
        {
            List<string[]> ports = Load(PortsFile);
            foreach (string[] f in ports.Where(f => f[0] == id))
            {
                if (enable && f[1] == "0")
                    f[2] = (int.Parse(f[2]) + 1).ToString();
                f[1] = enable ? "1" : "0";
            }
            Save(PortsFile, ports);
        }

        public void HookHardwareNotifications(IntPtr hwnd, bool useWindowHandle)
        {
            CutLooseHardwareNotifications(hwnd);
            Control window = Control.FromHandle(hwnd);
            seen = Load(PortsFile);
            poll = new Timer { Interval = 100 };
            poll.Tick += (s, e) => Notify(window);
            poll.Start();
        }

        public void CutLooseHardwareNotifications(IntPtr hwnd)
        {
            if (poll != null)
                poll.Dispose();
            poll = null;
        }

        private void Notify(Control window)
        {
            List<string[]> now = Load(PortsFile);
            int removed = seen.Count(o => o[1] == "1" && !now.Any(n => n[0] == o[0] && n[1] == "1"));
            int arrived = now.Count(n => n[1] == "1" && !seen.Any(o => o[0] == n[0] && o[1] == "1" && o[2] == n[2]));
            seen = now;
            for (int i = 0; i < removed; i++)
                Send(window, 0x8004);
            for (int i = 0; i < arrived; i++)
                Send(window, 0x8000);
        }

        /// <summary>Runs the window procedure with WM_DEVICECHANGE, as SendMessage would.</summary>
        private static void Send(Control window, int evt)
        {
            // DEV_BROADCAST_HDR: size, device type 3 (port), reserved
            GCHandle hdr = GCHandle.Alloc(new int[] { 12, 3, 0 }, GCHandleType.Pinned);
            try
            {
                MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                wndProc.Invoke(window, new object[] { Message.Create(window.Handle, 0x219, (IntPtr)evt, hdr.AddrOfPinnedObject()) });
            }
            finally
            {
                hdr.Free();
            }
        }

        private static string Name(string id)
        {
            return "Virtual COM Port " + id;
        }

        internal static List<string[]> Load(string path)
        {
            if (!File.Exists(path))
                return new List<string[]>();
            return File.ReadAllLines(path).Select(l => l.Split(' ')).Where(f => f.Length == 6).ToList();
        }

        /// <summary>Writes a new file and renames it over the old, so that a reader never sees half a list.</summary>
        internal static void Save(string path, List<string[]> ports)
        {
            File.WriteAllLines(path + ".new", ports.Select(f => string.Join(" ", f)));
            if (File.Exists(path))
                File.Replace(path + ".new", path, null);
            else
                File.Move(path + ".new", path);
        }
    }
}

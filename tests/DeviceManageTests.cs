/*
 * Drives DeviceManage as the main window does: DeviceCommand objects go in through ExcuteCommand,
 * and NotifyCMDExcuted events and PropertyChanged notices are gathered on queues. Managed is the
 * per-test fixture. It backs up DeviceManage.db, starts the manager's worker, and offers helpers
 * that send a command and wait for its completion event. Restart runs the exit command and builds
 * a new manager over the same database, so tests can see what was written back. Dispose returns
 * every camera found by search to factory parameters and restores the database.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Seltedex.DeviceSDK;
using Seltedex.SmartDevice;
using Xunit;

namespace Suite.Tests
{
    // A DeviceManage driven as the window drives it: over DeviceManage.db beside the tests (its
    // template kept aside and put back) with AllDevicePath in a temporary folder, against the
    // stand-in cameras 127.0.0.11 (admin/admin123) and 127.0.0.12 (admin/admin456), which are put
    // back to their factory state afterwards.
    public sealed class Managed : IDisposable
    {
        /// <summary>
        /// Public so tests can place their own files, such as the ini folder, beneath it.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "DeviceManageTests" + Guid.NewGuid().ToString("N"));
        private readonly string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManage.db");
        public DeviceManage Manage;
        /// <summary>
        /// Filled from the manager's worker threads. Enumerating a ConcurrentQueue reads a
        /// snapshot, so Wait can scan it while events keep arriving.
        /// </summary>
        public readonly ConcurrentQueue<Tuple<DeviceCommand, bool>> Events = new ConcurrentQueue<Tuple<DeviceCommand, bool>>();
        public readonly ConcurrentQueue<string> Notices = new ConcurrentQueue<string>();
        public readonly ConcurrentQueue<string> Results = new ConcurrentQueue<string>();

        public Managed()
        {
            Directory.CreateDirectory(Dir);
            File.Copy(db, Path.Combine(Dir, "template.db"));
            Start();
            // Set only at the first start; later Restarts reload it from the database, which
            // OptionsAreKeptAcrossARestart depends on.
            Manage.AllDevicePath = Path.Combine(Dir, "data");
        }

        public void Start()
        {
            Manage = new DeviceManage();
            Manage.UserName = "admin";
            Manage.Password = "admin123";
            // Events of every manager instance land in the same queue, so older ones stay after
            // Restart; Wait's from index skips them.
            Manage.NotifyCMDExcuted += (cmd, ok) => Events.Enqueue(Tuple.Create(cmd, ok));
            // Captures this instance so the handler reads its own properties even after Restart
            // replaces Manage.
            DeviceManage manage = Manage;
            Manage.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "NotifyResultString") Notices.Enqueue(manage.NotifyResultString);
                if (e.PropertyName == "ResultString") Results.Enqueue(manage.ResultString);
            };
            // The worker has to be started before any command is run.
            Manage.InitManageWorker();
        }

        public void Restart()
        {
            // The exit command must report success before a second manager opens the same
            // database.
            Assert.True(Run(DeviceManage.CMD_EXITAPP, null).Item2);
            Start();
        }

        /// <summary>
        /// Polls every 50 ms; on timeout it returns false rather than throwing, so callers decide
        /// whether to assert.
        /// </summary>
        public static bool Until(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        // The first event from the given one on that matches.
        public Tuple<DeviceCommand, bool> Wait(Func<Tuple<DeviceCommand, bool>, bool> match, int from = 0, int seconds = 20)
        {
            Tuple<DeviceCommand, bool> found = null;
            // Skip(from) ignores events queued before the caller's mark, and found is set inside
            // the lambda so it can be returned.
            Assert.True(Until(() => (found = Events.Skip(from).FirstOrDefault(match)) != null, seconds), "no event");
            return found;
        }

        public Tuple<DeviceCommand, bool> Run(string key, object parameters, int seconds = 20)
        {
            // Success from ExcuteCommand only means the command was taken. Its outcome is the
            // later event whose command is this same object, and the manager may replace the
            // messages, which tests read as output.
            DeviceCommand cmd = new DeviceCommand { CommandKey = key, Parameters = parameters, SuccessMessage = "完成", FailMessage = "失败" };
            Assert.True(Manage.ExcuteCommand(cmd).Success);
            return Wait(e => e.Item1 == cmd, 0, seconds);
        }

        public SeltedexDevice Device(string ip)
        {
            // A camera not yet known triggers one search first; First throws if the search did not
            // find it either.
            if (!Manage.Devices.Any(d => d.IP == ip)) Run(DeviceManage.CMD_SEARCHDEVICE, null);
            return Manage.Devices.First(d => d.IP == ip);
        }

        // Connects as the window does and waits for the connect notice of that device.
        public Tuple<DeviceCommand, bool> Connect(SeltedexDevice device)
        {
            // The mark is taken before sending so only this connect's completion, for this same
            // device object, is matched.
            int from = Events.Count;
            Manage.ExcuteCommand(new DeviceCommand { CommandKey = DeviceManage.CMD_CONNECTDEVICE, Parameters = device });
            return Wait(e => e.Item1.CommandKey == DeviceManage.CMD_CONNECTDEVICE_ED && e.Item1.Parameters == device, from);
        }

        public SeltedexDevice Connected(string ip)
        {
            SeltedexDevice device = Device(ip);
            Assert.True(Connect(device).Item2);
            return device;
        }

        // Sends a command through the device's queue and waits for its result.
        public static bool Send(SeltedexDevice device, string key, object parameters)
        {
            DeviceCommand cmd = new DeviceCommand { CommandKey = key, Parameters = parameters };
            bool? result = null;
            // Stays null until the device reports this very command; the wait fails with the
            // command key as message after 20 seconds.
            SeltedexDevice.NotifyCMDExcute done = (s, c, ok) => { if (c == cmd) result = ok; };
            device.NotifyCMDExcuted += done;
            Assert.True(device.SendCommand(cmd).Success);
            Assert.True(Until(() => result.HasValue), key);
            device.NotifyCMDExcuted -= done;
            return result.Value;
        }

        public void Dispose()
        {
            Manage.Dispose();
            // The manager is disposed first. Then every camera that answers a search is opened,
            // reset to factory parameters and closed, so each test starts from the same camera
            // state.
            foreach (DeviceInfo camera in ISDKDevice.SearchDeviceEx())
            {
                IntPtr handle = ISDKDevice.OpenEx(camera.IPAddr);
                ISDKDevice.RestoreFactoryParam(handle);
                ISDKDevice.CloseEx(handle);
            }
            File.Copy(Path.Combine(Dir, "template.db"), db, true);
            // Deletion is retried for up to 5 seconds while files are still in use, and an
            // IOException counts as not yet; the result is not checked.
            Until(() => { try { Directory.Delete(Dir, true); return true; } catch (IOException) { return false; } }, 5);
        }
    }

    public class DeviceManageTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets a fresh fixture.
        /// </summary>
        private readonly Managed m = new Managed();

        public void Dispose()
        {
            m.Dispose();
        }

        [Fact]
        public void SearchedCamerasAreKeptAndConnectAtTheNextStart()
        {
            Assert.True(m.Run(DeviceManage.CMD_SEARCHDEVICE, null).Item2);
            Assert.Equal(new[] { "127.0.0.11", "127.0.0.12" }, m.Manage.Devices.Select(d => d.IP).OrderBy(ip => ip));
            // A second search must not add the same cameras again.
            m.Run(DeviceManage.CMD_SEARCHDEVICE, null);
            Assert.Equal(2, m.Manage.Devices.Count);

            m.Restart();
            // After a restart the saved cameras come back only once the init command loads them.
            Assert.True(m.Run(DeviceManage.CMD_INITDEVICE, null).Item2);
            Assert.Equal(2, m.Manage.Devices.Count);
            // Loading starts an auto-connect pass; the login fails on the camera with another password.
            SeltedexDevice first = m.Manage.Devices.First(d => d.IP == "127.0.0.11");
            SeltedexDevice second = m.Manage.Devices.First(d => d.IP == "127.0.0.12");
            Assert.True(m.Wait(e => e.Item1.CommandKey == DeviceManage.CMD_CONNECTDEVICE_ED && e.Item1.Parameters == first).Item2);
            Assert.False(m.Wait(e => e.Item1.CommandKey == DeviceManage.CMD_CONNECTDEVICE_ED && e.Item1.Parameters == second).Item2);
            Assert.True(first.Connected);
            Assert.False(second.Connected);
            Assert.Equal("YCOPCM-2601-0011", first.DeviceSN);
        }

        [Fact]
        public void FoundCamerasAreAddedAndARemovedOneLosesItsFiles()
        {
            SeltedexDevice device = m.Device("127.0.0.12");
            string folder = device.SavePath;
            Assert.True(Directory.Exists(folder));
            // Parameters are the MAC and true; with true the camera's save folder is deleted with
            // it.
            m.Run(DeviceManage.CMD_REMOVEDEVICE, new object[] { device.MAC, true });
            m.Wait(e => e.Item1.CommandKey == DeviceManage.CMD_REMOVEDEVICE && e.Item1.Parameters == device);
            Assert.DoesNotContain(device, m.Manage.Devices);
            Assert.False(Directory.Exists(folder));

            // The cameras found by the earlier search are added back and survive a restart with
            // their MAC.
            Assert.True(m.Run(DeviceManage.CMD_ADDDEVICE, m.Manage.OnlineDevices.ToArray()).Item2);
            Assert.Equal(2, m.Manage.Devices.Count);
            m.Restart();
            m.Run(DeviceManage.CMD_INITDEVICE, null);
            Assert.Contains(m.Manage.Devices, d => d.IP == "127.0.0.12" && d.MAC == "02-00-00-00-00-12");
        }

        [Fact]
        public void ConnectRefreshAndDisconnect()
        {
            SeltedexDevice device = m.Connected("127.0.0.11");
            Assert.Equal(DeviceStatus.连接, device.Status);
            Assert.Equal("admin", device.CurrentMember.MemberName);
            // Keys are read at connect; their paths use "//" between levels.
            Assert.Equal("2000", device.Keys.First(k => k.Path == "CamApp//Shutter").Value);
            Assert.Equal("京A00000", device.Keys.First(k => k.Path == "HvDsp//FilterRule//Compaty").Value);

            m.Manage.ExcuteCommand(new DeviceCommand { CommandKey = DeviceManage.CMD_UPDATEDEVICE, Parameters = device });
            // This notice arrives through PropertyChanged on NotifyResultString, not as a command
            // event.
            Assert.True(Managed.Until(() => m.Notices.Contains("获取设备信息完成.")));

            m.Manage.ExcuteCommand(new DeviceCommand { CommandKey = DeviceManage.CMD_DISCONNECTDEVICE, Parameters = device });
            Assert.True(m.Wait(e => e.Item1.CommandKey == DeviceManage.CMD_DISCONNECTDEVICE_ED).Item2);
            Assert.False(device.Connected);
            Assert.Equal(DeviceStatus.断开, device.Status);
            // A disconnect by command marks the device as stopped by hand.
            Assert.True(device.IsManualStoped);

            // A camera found at this address with another MAC is an IP conflict: a message box, no connection.
            device.MAC = "02-00-00-00-00-99";
            int from = m.Events.Count;
            m.Manage.ExcuteCommand(new DeviceCommand { CommandKey = DeviceManage.CMD_CONNECTDEVICE, Parameters = device });
            // The box is found through Application.OpenForms and closed with Invoke on the thread
            // that owns it.
            Assert.True(Managed.Until(() => Application.OpenForms.Count > 0));
            Form box = Application.OpenForms[0];
            box.Invoke((Action)box.Close);
            Assert.False(device.Connected);
            Assert.DoesNotContain(m.Events.Skip(from), e => e.Item1.CommandKey == DeviceManage.CMD_CONNECTDEVICE_ED);
        }

        [Fact]
        public void IpChangedByMacIsKeptAndTheCameraReconnects()
        {
            SeltedexDevice device = m.Device("127.0.0.12");
            // Parameters are MAC, new IP, mask and gateway; the same device object takes the new
            // IP.
            Assert.True(m.Run(DeviceManage.CMD_EDITIPBYMAC, new[] { device.MAC, "127.0.0.22", "255.0.0.0", "127.0.0.1" }).Item2);
            Assert.Equal("127.0.0.22", device.IP);
            // Not stopped by hand, the camera is reconnected at its new address by the next
            // auto-connect pass, which adding cameras brings forward.
            m.Manage.Password = "admin456";
            int from = m.Events.Count;
            m.Run(DeviceManage.CMD_ADDDEVICE, new DeviceInfo[0]);
            Assert.True(m.Wait(e => e.Item1.CommandKey == DeviceManage.CMD_CONNECTDEVICE_ED && e.Item1.Parameters == device, from).Item2);
            Assert.True(device.Connected);
            // A fresh search finds the camera at its new address without adding a third device.
            m.Run(DeviceManage.CMD_SEARCHDEVICE, null);
            Assert.Contains(m.Manage.OnlineDevices, d => d.IPAddr == "127.0.0.22");
            Assert.Equal(2, m.Manage.Devices.Count);

            m.Restart();
            m.Run(DeviceManage.CMD_INITDEVICE, null);
            Assert.Contains(m.Manage.Devices, d => d.IP == "127.0.0.22" && d.MAC == device.MAC);
        }

        [Fact]
        public void CloseAllAndExitWriteTheRecordsBack()
        {
            SeltedexDevice device = m.Connected("127.0.0.11");
            Tuple<DeviceCommand, bool> closed = m.Run(DeviceManage.CMD_CLOSEALLDEVICE, null);
            // The manager replaced the message given in Run with its own text.
            Assert.Equal("全部设备关闭完成。", closed.Item1.SuccessMessage);
            Assert.False(device.Connected);

            // Changed in memory only: the exit in Restart writes it to the database and the init
            // reloads it.
            device.DeviceName = "北门";
            m.Restart();
            m.Run(DeviceManage.CMD_INITDEVICE, null);
            Assert.Equal("北门", m.Manage.Devices.First(d => d.IP == "127.0.0.11").DeviceName);
        }

        [Fact]
        public void RestoreDefaultAndFactoryThenRestart()
        {
            SeltedexDevice device = m.Connected("127.0.0.11");
            ParameterKey shutter = device.Keys.First(k => k.Path == "CamApp//Shutter");
            shutter.Value = "3000";
            // The shutter is raised through the device's queue; restoring defaults then
            // disconnects the camera, and after reconnecting the shutter reads 2000 again.
            Assert.True(Managed.Send(device, SeltedexDevice.CMD_MANUALSHUTTER, shutter));
            Assert.True(m.Run(DeviceManage.CMD_RESETDEFAULT, new[] { device.MAC, "127.0.0.11" }).Item2);
            Assert.False(device.Connected);
            Assert.True(m.Connect(device).Item2);
            Assert.Equal("2000", device.Keys.First(k => k.Path == "CamApp//Shutter").Value);

            Assert.True(m.Run(DeviceManage.CMD_ADDWHITENAMELIST, new[] { device.MAC, "鲁E33333" }).Item2);
            // A factory reset keeps the address given in its parameters and drops the white list
            // entry added just before it.
            Assert.True(m.Run(DeviceManage.CMD_RESETFACTORY, new[] { device.MAC, "127.0.0.11" }).Item2);
            Assert.Equal("127.0.0.11", device.IP);
            Assert.DoesNotContain("鲁E33333", m.Run(DeviceManage.CMD_DOWNLOADWHITE, new[] { device.MAC }).Item1.SuccessMessage);

            // Restarting the camera leaves the device disconnected.
            Assert.True(m.Run(DeviceManage.CMD_RESTARTDEVICE, new[] { device.MAC }).Item2);
            Assert.False(device.Connected);
        }

        [Fact]
        public void SaveParametersAndIniDownloadAndUpload()
        {
            SeltedexDevice device = m.Connected("127.0.0.11");
            // Only the in-memory keys change; the save then writes them, but the edited IP key
            // does not move the device.
            device.Keys.First(k => k.Path == "CamApp//Gain").Value = "200";
            device.Keys.First(k => k.Path == "System//TcpipCfg//CommIPAddr").Value = "127.0.0.21";
            Assert.True(m.Run(DeviceManage.CMD_SAVEPARAMETER, new[] { device.MAC }).Item2);
            // A plain save does not move the camera, so the device keeps its address.
            Assert.Equal("127.0.0.11", device.IP);
            // Polls the camera's XML until the saved gain shows up.
            Assert.True(Managed.Until(() => device.DownLoadDeviceXML().Contains("<KEY name=\"Gain\"><VALUE type=\"INT\">200<")));

            string folder = Path.Combine(m.Dir, "ini");
            Directory.CreateDirectory(folder);
            Tuple<DeviceCommand, bool> download = m.Run(DeviceManage.CMD_DOWNLOADINI, new[] { device.MAC, folder });
            Assert.True(download.Item2);
            // The downloaded file's path comes back in SuccessMessage after a fixed prefix, which
            // is cut off here.
            string file = download.Item1.SuccessMessage.Substring("INI文件地址：".Length);
            File.WriteAllText(file, File.ReadAllText(file).Replace("Shutter = INT:2000", "Shutter = INT:2500"));
            Assert.True(m.Run(DeviceManage.CMD_UPLOADINI, new[] { device.MAC, file }).Item2);
            // Reloading shows the shutter from the uploaded file and the gain from the earlier
            // save.
            Assert.True(device.InitDeviceInfo(false).Success);
            Assert.Equal("2500", device.Keys.First(k => k.Path == "CamApp//Shutter").Value);
            Assert.Equal("200", device.Keys.First(k => k.Path == "CamApp//Gain").Value);
        }

        [Fact]
        public void WhiteListUploadDownloadAddQueryAndDelete()
        {
            SeltedexDevice device = m.Connected("127.0.0.11");
            string[] list = { "津C11111,2026-01-01,2027-01-01", "冀D22222,2026-01-01,2026-12-31" };
            // Entries go up joined with "\n" and come back in the same order joined with
            // Environment.NewLine.
            Assert.True(m.Run(DeviceManage.CMD_UPLOADWHITELIST, new[] { device.MAC, string.Join("\n", list) }).Item2);
            Tuple<DeviceCommand, bool> download = m.Run(DeviceManage.CMD_DOWNLOADWHITE, new[] { device.MAC });
            Assert.Equal(list, download.Item1.SuccessMessage.Split(new[] { Environment.NewLine }, StringSplitOptions.None));

            string entry = "鲁E33333,2026-01-01,2026-03-31";
            Assert.True(m.Run(DeviceManage.CMD_ADDWHITENAMELIST, new[] { device.MAC, entry }).Item2);
            // A plate number alone fetches its whole entry; once deleted, the fetch fails.
            Assert.Equal(entry, m.Run(DeviceManage.CMD_GETONEWHITENAME, new[] { device.MAC, "鲁E33333" }).Item1.SuccessMessage);
            Assert.True(m.Run(DeviceManage.CMD_DELETEWHITENAMELIST, new[] { device.MAC, entry }).Item2);
            Assert.False(m.Run(DeviceManage.CMD_GETONEWHITENAME, new[] { device.MAC, "鲁E33333" }).Item2);
        }

        [Fact]
        public void OfflineCameraAndUnknownMacFailWithoutStoppingTheManager()
        {
            // An address with no camera behind it, so every command for this MAC has to fail.
            DeviceInfo offline = new DeviceInfo { IPAddr = "127.0.0.250", MACAddr = "02-00-00-00-00-FA", ProductNo = "YCOPCM-2601-0250", DeviceType = "PCM500FSPTV14" };
            m.Run(DeviceManage.CMD_ADDDEVICE, new[] { offline });
            foreach (string key in new[] { DeviceManage.CMD_UPLOADINI, DeviceManage.CMD_DOWNLOADWHITE, DeviceManage.CMD_ADDWHITENAMELIST,
                DeviceManage.CMD_DELETEWHITENAMELIST, DeviceManage.CMD_GETONEWHITENAME, DeviceManage.CMD_SAVEPARAMETER, DeviceManage.CMD_RESTARTDEVICE })
            {
                Tuple<DeviceCommand, bool> result = m.Run(key, new[] { offline.MACAddr, "x" });
                Assert.False(result.Item2, key);
            }
            // An unknown MAC fails with the manager thread's exception text, and the following
            // search shows the manager still runs.
            Tuple<DeviceCommand, bool> unknown = m.Run(DeviceManage.CMD_SAVEPARAMETER, new[] { "02-00-00-00-00-00" });
            Assert.False(unknown.Item2);
            Assert.Contains("设备管理线程 异常", unknown.Item1.FailMessage);
            Assert.True(m.Run(DeviceManage.CMD_SEARCHDEVICE, null).Item2);
        }

        [Fact]
        public void ParameterCommandsKeepTheValueOrRollItBack()
        {
            SeltedexDevice device = m.Connected("127.0.0.11");
            // Name and time commands update the device's own properties when they succeed.
            Assert.True(Managed.Send(device, SeltedexDevice.CMD_SETNAME, "北门"));
            Assert.Equal("北门", device.DeviceName);
            DateTime time = new DateTime(2026, 1, 2, 3, 4, 5);
            Assert.True(Managed.Send(device, SeltedexDevice.CMD_SETTIME, time));
            Assert.Equal(time, device.DeviceTime);

            ParameterKey gain = device.Keys.First(k => k.Path == "CamApp//Gain");
            gain.Value = "300";
            // On success the sent value becomes OldValue.
            Assert.True(Managed.Send(device, SeltedexDevice.CMD_MANUALGAIN, gain));
            Assert.Equal("300", gain.OldValue);
            // Null slots of the JPEG compress group take their defaults.
            ParameterKey size = device.Keys.First(k => k.Path == "CamApp//JpegExpectSize");
            size.Value = "300";
            Assert.True(Managed.Send(device, SeltedexDevice.CMD_JPEGCOMPRESSPARAM, new ParameterKey[] { null, null, size }));
            Assert.Equal("300", size.OldValue);
            // The camera's link is gone: the next value is refused and rolled back.
            ISDKDevice.CloseEx(device.DeviceHandle);
            gain.Value = "400";
            Assert.False(Managed.Send(device, SeltedexDevice.CMD_MANUALGAIN, gain));
            Assert.Equal("300", gain.Value);
        }

        [Fact]
        public void UsersAreAddedEditedAndDeleted()
        {
            SeltedexDevice device = m.Connected("127.0.0.11");
            // Added with Password, then edited to NewPassword, so after the edit only p2 logs in.
            Member member = new Member { MemberName = "op", Password = "p1", NewPassword = "p2", MemberLevel = SECURERANK.用户级 };
            Assert.True(Managed.Send(device, SeltedexDevice.CMD_ADDMEMBER, member));
            Assert.True(device.Login("op", "p1").Success);
            Assert.True(Managed.Send(device, SeltedexDevice.CMD_EDITMEMBER, member));
            Assert.False(device.Login("op", "p1").Success);
            Assert.True(device.Login("op", "p2").Success);
            // Repeating the same edit fails; deleting then ends the user's login.
            Assert.False(Managed.Send(device, SeltedexDevice.CMD_EDITMEMBER, member));
            Assert.True(Managed.Send(device, SeltedexDevice.CMD_DELMEMBER, member));
            Assert.False(device.Login("op", "p2").Success);
        }

        [Fact]
        public void OptionsAreKeptAcrossARestart()
        {
            m.Run(DeviceManage.CMD_SEARCHDEVICE, null);
            string root = Path.Combine(m.Dir, "moved");
            // Setting the root moves every device's SavePath to root/IP and creates those folders.
            m.Manage.AllDevicePath = root;
            Assert.All(m.Manage.Devices, d => Assert.True(Directory.Exists(Path.Combine(root, d.IP)) && d.SavePath == Path.Combine(root, d.IP)));
            m.Manage.AutoSaveRsult = true;
            m.Manage.AutoSaveProgramLog = true;
            m.Manage.FormMainDefaultMaximize = true;

            // The root and all three flags must come back from the database after a restart.
            m.Restart();
            Assert.Equal(root, m.Manage.AllDevicePath);
            Assert.True(m.Manage.AutoSaveRsult && m.Manage.AutoSaveProgramLog && m.Manage.FormMainDefaultMaximize);
            m.Run(DeviceManage.CMD_INITDEVICE, null);
            Assert.All(m.Manage.Devices, d => Assert.Equal(Path.Combine(root, d.IP), d.SavePath));
        }
    }
}

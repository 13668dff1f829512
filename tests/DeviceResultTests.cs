/*
 * Tests a connected camera's plate results, saved files, database rows, IO and traffic notices,
 * and MJPEG frames, all driven through the shared helper m. Receiving turns result saving on and
 * sets the password before it connects. Trigger sends a soft trigger and waits for a plate notice
 * newer than those already in m.Results. Results and Notices collect the texts the device reports.
 * Managed.Until waits for a condition and returns whether it came true.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using DBAccess;
using Seltedex.SmartDevice;
using Xunit;

namespace Suite.Tests
{
    // Results, frames and notices of a camera connected through DeviceManage (see Managed).
    public class DeviceResultTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets a fresh m, which
        /// Dispose releases afterwards.
        /// </summary>
        private readonly Managed m = new Managed();

        public void Dispose()
        {
            m.Dispose();
        }

        // Connects with result reception on, as the window does with AutoSaveRsult set.
        private SeltedexDevice Receiving(string ip, string password)
        {
            // Both settings are made before Connected; the assert below checks that the connected
            // device came up already recording results.
            m.Manage.AutoSaveRsult = true;
            m.Manage.Password = password;
            SeltedexDevice device = m.Connected(ip);
            Assert.True(device.RecordResulting);
            return device;
        }

        // Triggers the camera and gives the plate of the result notice (the plates come in turn).
        private string Trigger(SeltedexDevice device)
        {
            // Counts the plate notices already received, so the wait below ends only on one that
            // arrives after this trigger.
            int seen = m.Results.Count(r => r.Contains("车牌:"));
            Assert.True(Managed.Send(device, SeltedexDevice.CMD_SOFTTRIGGER, null));
            Assert.True(Managed.Until(() => m.Results.Count(r => r.Contains("车牌:")) > seen));
            string notice = m.Results.Last(r => r.Contains("车牌:"));
            // The marker 车牌: is three characters, so +3 skips it and keeps the rest of the notice
            // as the plate.
            return notice.Substring(notice.IndexOf("车牌:") + 3);
        }

        [Fact]
        public void SoftTriggerSavesFilesAndARowAndNotifies()
        {
            SeltedexDevice device = Receiving("127.0.0.11", "admin123");
            string plate = Trigger(device);
            // The first result after connecting is expected to carry sequence number 1, with the
            // notice prefixed by the camera's address in braces.
            Assert.Contains(m.Results, r => r.StartsWith("{127.0.0.11}") && r.Contains("序号:1 车牌:" + plate));

            string[] files = Directory.GetFiles(device.ResultSavePath, "*", SearchOption.AllDirectories);
            // Each result is expected as files whose names end with the plate: two jpg snapshots,
            // a bmp, a bin, an inf and a txt.
            foreach (string end in new[] { "_0.jpg", "_1.jpg", "_0.bmp", ".bin", ".inf", ".txt" })
                Assert.Contains(files, f => f.EndsWith("_" + plate + end));
            Assert.Contains(files, f => f.EndsWith("PlateNO.txt"));
            // Only the plate filter of the eight is given; Single fails if the plate has more or
            // fewer than one row.
            DeviceManageDataSet.PlateResultRow row = device.QueryPlateResult(plate, null, null, null, null, null, null, null).Single();
            Assert.Equal(1, row.CardID);
            Assert.Equal(device.ID.Value, row.DeviceID);
            Assert.True(File.Exists(row.BestSnapshot) && File.Exists(row.LastSnapshot) && File.Exists(row.SmallBitmap) && File.Exists(row.BinImage));
            // The soft-triggered result is expected to have no BeginCapture value in its row.
            Assert.True(row.IsNull("BeginCapture"));

            // The same trigger reports the IO change and the traffic statistics, which are saved.
            Assert.True(Managed.Until(() => m.Notices.Any(n => n.StartsWith("{127.0.0.11}") && n.Contains("输入口IN1 状态改变为：高电平"))));
            // Traffic statistics arrive among the results, not the notices, and both traffic files
            // were already on disk when files was listed.
            Assert.Contains(m.Results, r => r.StartsWith("{127.0.0.11}统计时间"));
            Assert.Contains(files, f => Path.GetFileName(f).Contains("TrafficInfo_127.0.0.11_"));
            Assert.Contains(files, f => Path.GetFileName(f).Contains("TFDTrafficInfo_127.0.0.11_"));
        }

        [Fact]
        public void RepeatedPlateIsANewRowAndQueriesFindTheRows()
        {
            SeltedexDevice device = Receiving("127.0.0.12", "admin456");
            // Taken before the first trigger, so the time query below covers all three results.
            DateTime from = DateTime.Now.AddSeconds(-1);
            string[] plates = { Trigger(device), Trigger(device), Trigger(device) };
            Assert.Equal(plates[0], plates[2]);
            Assert.NotEqual(plates[0], plates[1]);
            // The repeat rule overwrites only a row of the same card and time: the plate seen again is a new row.
            Assert.Equal(new long[] { 1, 3 }, device.QueryPlateResult(plates[0], null, null, null, null, null, null, null).Select(r => r.CardID));
            // The window runs from one second before the first trigger to one second after the
            // last, so all three rows fall inside it.
            Assert.Equal(3, device.QueryPlateResult(null, null, null, null, null, null, from, DateTime.Now.AddSeconds(1)).Count);
            // A start one minute in the future leaves no row.
            Assert.Empty(device.QueryPlateResult(null, null, null, null, null, null, DateTime.Now.AddMinutes(1), null));
        }

        [Fact]
        public void MjpegFramesArriveAndTheFpsCountsThem()
        {
            // A plain connection without result reception; only the video stream is used here.
            SeltedexDevice device = m.Connected("127.0.0.11");
            int frames = 0;
            // The handler may run off the test thread, so the count is incremented atomically.
            device.PropertyChanged += (s, e) => { if (e.PropertyName == "MJPEGFrameData") Interlocked.Increment(ref frames); };
            Assert.True(Managed.Send(device, SeltedexDevice.CMD_STARTMJPEG, null));
            // Waits for at least two frame notifications and a measured rate of at least one frame
            // per second.
            Assert.True(Managed.Until(() => frames >= 2 && device.MJPEGFPS >= 1));
            Assert.Equal(640, device.MJPEGImageWidth);
            Assert.True(device.MJPEGFrameData.DataSize > 0);

            // Stopping takes a reason text as its parameter; afterwards the rate reads 0 and the
            // device no longer shows video.
            Assert.True(Managed.Send(device, SeltedexDevice.CMD_STOPMJPEG, "用户操作"));
            Assert.Equal(0, device.MJPEGFPS);
            Assert.False(device.IsShowMJPEGVideo);
        }
    }
}

/*
 * Tests two database classes. DeviceManageDB keeps camera rows and named options in
 * DeviceManage.db beside the test binary. DeviceResultDB keeps plate results in a database under
 * the folder passed to its constructor. Each test copies that database aside in its constructor,
 * and Dispose copies it back, so every test starts from the same file. Camera and Plate build
 * detached-looking rows inside fresh typed tables for the database methods to take.
 */
using System;
using System.IO;
using System.Linq;
using DBAccess;
using Xunit;

namespace Suite.Tests
{
    // DeviceManageDB always opens DeviceManage.db beside the program (here the test output), so each
    // test keeps a copy of that template in its temporary folder and puts it back afterwards.
    public class DBAccessTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens. xUnit makes a new instance per test,
        /// so each test gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "DBAccessTests" + Guid.NewGuid().ToString("N"));
        private readonly string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManage.db");

        public DBAccessTests()
        {
            Directory.CreateDirectory(dir);
            File.Copy(template, Path.Combine(dir, "template.db"));
        }

        public void Dispose()
        {
            // Overwrites the shared file with the saved copy before the folder holding that copy
            // is deleted; the order matters.
            File.Copy(Path.Combine(dir, "template.db"), template, true);
            Directory.Delete(dir, true);
        }

        // A camera row filled the way DeviceManage fills it.
        private static DeviceManageDataSet.DeviceRow Camera(string ip, string mac, string name)
        {
            // The row is added to a new table so it has a table of its own. DeviceID is left for
            // AddNewDevice to assign.
            DeviceManageDataSet.DeviceDataTable table = new DeviceManageDataSet.DeviceDataTable();
            DeviceManageDataSet.DeviceRow row = table.NewDeviceRow();
            row.DeviceName = name; row.IPAddress = ip; row.MACAddress = mac; row.AutoConnect = true;
            row.SavePath = "/tmp/" + ip; row.H264VideoLength = 5; row.MJPEGVideoLength = 60; row.ResultLength = 1;
            row.ComposeImage = ""; row.BigImgFile = "b"; row.SmallImgFile = "s"; row.BinImgFile = "n";
            row.PlateFile = "p"; row.AttachFile = "a"; row.RecodeFile = "PlateNO"; row.DeviceSN = "SN1"; row.DeviceType = "PCM500FSPTV14";
            table.AddDeviceRow(row);
            return row;
        }

        private static DeviceManageDataSet.PlateResultRow Plate(string plate, long card, DateTime time)
        {
            DeviceManageDataSet.PlateResultDataTable table = new DeviceManageDataSet.PlateResultDataTable();
            DeviceManageDataSet.PlateResultRow row = table.NewPlateResultRow();
            // DeviceResultID starts at 0 and is filled in by the commit calls. RoadNumber,
            // Peccancy and CarType are derived from the card number (card 1 gives road 1, "P1",
            // "C1") so each filter in QueriesPlatesByEachFilter hits exactly one row.
            row.DeviceResultID = 0;
            row.DeviceID = 2; row.PlateName = plate; row.CardID = card; row.AddDate = time;
            // 0.1 + 0.2 is not exactly 0.3 as a double, so reading it back checks that the stored
            // value round-trips bit for bit.
            row.RoadNumber = card; row.Peccancy = "P" + card; row.CarType = "C" + card; row.Confidence = 0.1 + 0.2;
            table.AddPlateResultRow(row);
            return row;
        }

        [Fact]
        public void AddsOverwritesAndListsCameras()
        {
            // Filled by the database calls on failure and passed as the assertion message.
            string error = "";
            using (DeviceManageDB db = new DeviceManageDB())
            {
                DeviceManageDataSet.DeviceRow first = Camera("127.0.0.11", "00-11", "one");
                Assert.True(db.AddNewDevice(first, ref error), error);
                // New cameras are numbered from 2 here, and the next one gets 3.
                Assert.Equal(2, first.DeviceID);
                Assert.True(db.AddNewDevice(Camera("127.0.0.12", "00-12", "two"), ref error), error);
                // Same IP and MAC as the first camera: AddNewDevice overwrites that row and keeps
                // ID 2 rather than adding a third row.
                DeviceManageDataSet.DeviceRow again = Camera("127.0.0.11", "00-11", "renamed");
                Assert.True(db.AddNewDevice(again, ref error), error);
                Assert.Equal(2, again.DeviceID);

                // A null id lists every camera in ID order; an id returns just that camera with
                // its fields as written.
                var all = db.GetDBDevice(null);
                Assert.Equal(new[] { "renamed", "two" }, all.Select(r => r.DeviceName).ToArray());
                Assert.Equal(new long[] { 2, 3 }, all.Select(r => r.DeviceID).ToArray());
                DeviceManageDataSet.DeviceRow one = Assert.Single(db.GetDBDevice(3));
                Assert.Equal("127.0.0.12", one.IPAddress);
                Assert.True(one.AutoConnect);
                Assert.Equal(60, one.MJPEGVideoLength);
            }
        }

        [Fact]
        public void UpdatesAndRemovesCameras()
        {
            string error = "";
            using (DeviceManageDB db = new DeviceManageDB())
            {
                DeviceManageDataSet.DeviceRow row = Camera("127.0.0.21", "00-21", "cam");
                Assert.True(db.AddNewDevice(row, ref error), error);
                // Several fields are changed in one row, and UpdateDevice must write all of them.
                row.DeviceName = "moved"; row.IPAddress = "127.0.0.22"; row.ResultLength = 7; row.DeviceSN = "SN2";
                Assert.True(db.UpdateDevice(row, ref error), error);
                DeviceManageDataSet.DeviceRow stored = db.GetDBDevice((int)row.DeviceID).Single();
                Assert.Equal("moved", stored.DeviceName);
                Assert.Equal("127.0.0.22", stored.IPAddress);
                Assert.Equal(7, stored.ResultLength);
                Assert.Equal("SN2", stored.DeviceSN);

                // An ID with no row makes UpdateDevice return false with an error naming the ID,
                // whereas RemoveDevice of a missing ID still returns true.
                row.DeviceID = 99;
                Assert.False(db.UpdateDevice(row, ref error));
                Assert.Contains("99", error);

                Assert.True(db.RemoveDevice(stored.DeviceID, ref error), error);
                Assert.Empty(db.GetDBDevice(null));
                Assert.True(db.RemoveDevice(99, ref error));
            }
        }

        [Fact]
        public void WritesAndReadsOptions()
        {
            string error = "";
            using (DeviceManageDB db = new DeviceManageDB())
            {
                // An option never written reads back null. Apostrophes in both key and value must
                // be stored as text, and writing null for a key reads back null.
                Assert.Null(db.GetOption("AllDevicePath"));
                Assert.True(db.UpdateOption("AllDevicePath", "/tmp/a", ref error), error);
                Assert.Equal("/tmp/a", db.GetOption("AllDevicePath"));
                Assert.True(db.UpdateOption("AllDevicePath", "/tmp/O'Neil", ref error), error);
                Assert.True(db.UpdateOption("It's", null, ref error), error);
                Assert.Equal("/tmp/O'Neil", db.GetOption("AllDevicePath"));
                Assert.Null(db.GetOption("It's"));
            }
        }

        [Fact]
        public void CommitsPlatesAndStatistics()
        {
            // The time carries milliseconds so the AddDate comparison below checks they survive
            // storage.
            DateTime t = new DateTime(2024, 5, 6, 7, 8, 9, 123);
            using (DeviceResultDB db = new DeviceResultDB(dir))
            {
                DeviceManageDataSet.PlateResultRow first = Plate("A111", 1, t);
                // CommitNewPlate and CommitPlate both return the new row's ID through the ref
                // argument: 1, then 2.
                Assert.True(db.CommitNewPlate(ref first));
                Assert.Equal(1, first.DeviceResultID);

                DeviceManageDataSet.PlateResultRow second = Plate("B222", 2, t);
                Assert.True(db.CommitPlate(ref second));
                Assert.Equal(2, second.DeviceResultID);
                // Setting review status and mark works for existing row 2 and returns false for ID
                // 9, which has no row.
                Assert.True(db.CommitPlateStatistics(2, "已审", "checked"));
                Assert.False(db.CommitPlateStatistics(9, "已审", "checked"));

                // Same card and time as the last row: that row is overwritten and its review reset.
                DeviceManageDataSet.PlateResultRow repeat = Plate("B223", 2, t);
                // The repeat keeps ID 2 and, per the query below, its status goes back to the same
                // value row 1 has and its mark to "".
                Assert.True(db.CommitPlate(ref repeat));
                Assert.Equal(2, repeat.DeviceResultID);

                var rows = db.QueryPlateResult(null, null, null, null, null, null, null, null);
                Assert.Equal(new[] { "A111", "B223" }, rows.Select(r => r.PlateName).ToArray());
                Assert.Equal(new[] { "原始", "原始" }, rows.Select(r => r.ResultStatus).ToArray());
                Assert.Equal("", rows[1].ResultMark);
                Assert.Equal(t, rows[1].AddDate);
                Assert.Equal(0.1 + 0.2, rows[1].Confidence);
            }
        }

        [Fact]
        public void QueriesPlatesByEachFilter()
        {
            DateTime t = new DateTime(2024, 5, 6, 7, 8, 0);
            using (DeviceResultDB db = new DeviceResultDB(dir))
            {
                // Three rows with apostrophes in their plate names (X1'Y, X2'Y, X3'Y), card i, and
                // times one minute apart after t.
                for (int i = 1; i <= 3; i++)
                {
                    DeviceManageDataSet.PlateResultRow row = Plate("X" + i + "'Y", i, t.AddMinutes(i));
                    Assert.True(db.CommitNewPlate(ref row));
                }
                Assert.True(db.CommitPlateStatistics(3, "已审", "it's"));
                // Joins the IDs of the rows a query returns with commas; a null argument applies
                // no filter for that field.
                Func<string, string, string, string, string, string, DateTime?, DateTime?, string> q = (p, s, r, pe, c, m, f, e) =>
                    string.Join(",", db.QueryPlateResult(p, s, r, pe, c, m, f, e).Select(x => x.DeviceResultID));
                // A fragment of one plate name, apostrophe included, finds only that row.
                Assert.Equal("2", q("2'Y", null, null, null, null, null, null, null));
                // Only row 3 had its status changed, so rows 1 and 2 still match the initial
                // status.
                Assert.Equal("1,2", q(null, "原始", null, null, null, null, null, null));
                Assert.Equal("3", q(null, null, "3", null, null, null, null, null));
                // An apostrophe in the filter text just matches nothing instead of failing the
                // query.
                Assert.Equal("", q(null, null, "x'", null, null, null, null, null));
                Assert.Equal("1", q(null, null, null, "P1", null, null, null, null));
                Assert.Equal("2", q(null, null, null, null, "C2", null, null, null));
                Assert.Equal("3", q(null, null, null, null, null, "it's", null, null));
                // Both time bounds are inclusive: row 2, stamped exactly t + 2 minutes, appears
                // under "from" and under "to".
                Assert.Equal("2,3", q(null, null, null, null, null, null, t.AddMinutes(2), null));
                Assert.Equal("1,2", q(null, null, null, null, null, null, null, t.AddMinutes(2)));
            }
        }

        [Fact]
        public void ResultDatabaseIsSeededFromTemplateAndRollsOver()
        {
            string error = "";
            // The camera is written through DeviceManageDB first so the result database can find
            // it by IP.
            using (DeviceManageDB devices = new DeviceManageDB())
            {
                Assert.True(devices.AddNewDevice(Camera("127.0.0.31", "00-31", "cam"), ref error), error);
            }
            using (DeviceResultDB db = new DeviceResultDB(dir))
            {
                Assert.Equal("cam", db.QueryDevice("127.0.0.31").DeviceName);
                Assert.Null(db.QueryDevice("127.0.0.32"));
                DeviceManageDataSet.PlateResultRow row = Plate("A1", 1, DateTime.Now);
                Assert.True(db.CommitNewPlate(ref row));
            }
            for (int n = 0; n < 2; n++)
            {
                // With these arguments each new DeviceResultDB creates the next numbered file,
                // DeviceResult_0.db and then DeviceResult_1.db. Each new file starts with no
                // plates but still resolves the camera.
                using (DeviceResultDB db = new DeviceResultDB(dir, "", false, true))
                {
                    Assert.True(File.Exists(Path.Combine(dir, "DeviceResult_" + n + ".db")));
                    Assert.Empty(db.QueryPlateResult(null, null, null, null, null, null, null, null));
                    Assert.NotNull(db.QueryDevice("127.0.0.31"));
                }
            }
        }
    }
}

/*
 * Tests PlateFile, which writes plate results to disk as images, an info file and a text file
 * named from templates, plus a plate list for each folder. Each test instance gets its own
 * temporary folder, dir, which Dispose deletes. NewFile sets every name template to a
 * timestamp-and-plate stem, with the big image adding its image number. One test takes a real
 * result through the device SDK callback and copies the native buffers into arrays. The others
 * feed made-up data through SaveInfo to check how folders are chosen by hour, by interval and for
 * history, the repeat rule of the plate list, and refusal of bad input.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using PlateResultFile;
using Seltedex.DeviceSDK;
using UtilityTool;
using Xunit;

namespace Suite.Tests
{
    public class PlateFileTests : IDisposable
    {
        // The name templates DeviceManage gives a new device.
        private const string Stem = "${Year}${Month}${Day}${Hour}${Minute}${Second}_${PLATENAME}";
        /// <summary>
        /// A GUID makes the folder unique for each instance.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "PlateFileTests" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        private PlateFile NewFile()
        {
            // RecodeFile names the plate list; the tests read it back as PlateNO.txt.
            return new PlateFile { FilePath = dir, BigImgFile = Stem + "_${ImageNo}", SmallImgFile = Stem, BinImgFile = Stem, AttachFile = Stem, PlateFileName = Stem, RecodeFile = "PlateNO" };
        }

        private class Shot
        {
            public string Plate, Append;
            public ulong Ms;
            public uint W, H;
            public byte[] Small, Bin, Best;
        }

        /// <summary>
        /// Called from inside the callback, so the image data is held in managed arrays before the
        /// handle is closed.
        /// </summary>
        private static byte[] Copy(CImageInfo i)
        {
            byte[] b = new byte[i.dwDataLen];
            Marshal.Copy(i.pbData, b, 0, b.Length);
            return b;
        }

        /// <summary>One plate result of the camera at ip, copied as the device's callback does.</summary>
        private static Shot Trigger(string ip)
        {
            Shot s = new Shot();
            HVAPI_CALLBACK_RESULT cb = (u, flag, type, id, plate, append, ms, pPlate, pBin, pBest, pLast, pBegin, pBestCap, pLastCap) =>
            {
                // The callback only records what it receives; the width and height of the small
                // image are kept so it can be checked later as a bitmap.
                s.Plate = plate; s.Append = append; s.Ms = ms; s.W = pPlate.wWidth; s.H = pPlate.wHeight;
                s.Small = Copy(pPlate); s.Bin = Copy(pBin); s.Best = Copy(pBest);
                return 0;
            };
            IntPtr h = ISDKDevice.OpenEx(ip);
            try
            {
                // The callback is registered before the trigger, so this trigger's result reaches
                // it.
                Assert.True(ISDKDevice.SetCallBackEx(h, cb, IntPtr.Zero, CALLBACKTYPE.TYPE_RECORD_EX));
                Assert.True(ISDKDevice.SoftTriggerCapture(h));
            }
            finally
            {
                // The handle is closed even when an assertion fails.
                ISDKDevice.CloseEx(h);
            }
            return s;
        }

        private static bool SaveInfo(PlateFile pf, string plate, DateTime t, string frame, bool history = false)
        {
            // A minimal append XML that carries only the frame name, which ends up in the plate
            // list line.
            string append = "<PlateInfo><Item chnname=\"视频帧名\" value=\"" + frame + "\"/></PlateInfo>";
            // Card number, colour, speed and device fields are the same for every call; only the
            // plate, time, frame and history flag vary.
            return pf.SavePlateInfo(1, plate, append, t, "蓝", 30, "127.0.0.11", "dev", "1", "0", "无", history);
        }

        [Fact]
        public void SavesOneCameraResultUnderItsHourFolderWithTemplateNames()
        {
            Shot r = Trigger(ISDKDevice.SearchDeviceEx()[0].IPAddr);
            // The result time arrives as a number and becomes the DateTime that decides the folder
            // and file names.
            DateTime t = WindowsApi.ConvertLongToDateTime((long)r.Ms);
            string[] info = ISDKDevice.ParsePlateXmlStringEx(r.Append);
            // The colour and frame prefixes are five characters each, so Substring(5) leaves just
            // the value.
            string color = info.First(l => l.StartsWith("车牌颜色:")).Substring(5);
            string frame = info.First(l => l.StartsWith("视频帧名:")).Substring(5);
            using (PlateFile pf = NewFile())
            {
                Assert.True(pf.SavePlateInfo(7, r.Plate, r.Append, t, color, 30, "127.0.0.11", "dev", "1", "0", "无"));
                string big = pf.SaveBigImage(7, r.Best, r.Best.Length, t, BIGIMAGEKIND.BIGIMG_BEST_SNAPSHOT, color, r.Plate, 30, "127.0.0.11", "dev", "1", "无");
                string small = pf.SaveSmallImage(7, r.Small, r.Small.Length, t, r.W, r.H, color, r.Plate, 30, "127.0.0.11", "dev", "1", "无");
                string bin = pf.SaveBinImage(7, r.Bin, r.Bin.Length, t, color, r.Plate, 30, "127.0.0.11", "dev", "1", "无");

                // Expected stem: an hour folder named yyyyMMddHH holding files named
                // yyyyMMddHHmmss_plate, as the Stem template gives.
                string stem = Path.Combine(dir, t.ToString("yyyyMMddHH"), t.ToString("yyyyMMddHHmmss") + "_" + r.Plate);
                Assert.Equal(stem + "_0.jpg", big);
                Assert.Equal(r.Best, File.ReadAllBytes(big));
                Assert.Equal(stem + "_0.bmp", small);
                // The small image arrives as raw pixels with a width and height; the bitmap
                // written from it is checked by size and by its first and last pixels.
                using (Bitmap bmp = new Bitmap(small))
                {
                    Assert.Equal(new Size((int)r.W, (int)r.H), bmp.Size);
                    int last = r.Small.Length - 3;
                    // The raw data holds three bytes per pixel in blue, green, red order, starting
                    // at the top left. So the first pixel is red byte 2, green byte 1 and blue
                    // byte 0, and the last three bytes give the bottom right pixel.
                    Assert.Equal(Color.FromArgb(r.Small[2], r.Small[1], r.Small[0]), bmp.GetPixel(0, 0));
                    Assert.Equal(Color.FromArgb(r.Small[last + 2], r.Small[last + 1], r.Small[last]), bmp.GetPixel(bmp.Width - 1, bmp.Height - 1));
                }
                Assert.Equal(stem + ".bin", bin);
                Assert.Equal(r.Bin, File.ReadAllBytes(bin));
                // The info file holds the parsed XML lines followed by one result-type line.
                Assert.Equal(info.Concat(new[] { "结果类型:0" }), File.ReadAllLines(stem + ".inf"));
                Assert.Equal(new[] { r.Plate }, File.ReadAllLines(stem + ".txt"));
                // Each plate list line is the plate, a tab and the frame name.
                Assert.Equal(new[] { r.Plate + "\t" + frame }, File.ReadAllLines(Path.Combine(dir, t.ToString("yyyyMMddHH"), "PlateNO.txt")));
            }
        }

        [Fact]
        public void PlateListGetsOneLinePerNewPlateAndARepeatRewritesTheLast()
        {
            DateTime t = new DateTime(2026, 3, 9, 14, 37, 5);
            using (PlateFile pf = NewFile())
            {
                // A frame name of NULL is written as an empty field after the tab.
                Assert.True(SaveInfo(pf, "京A12345", t, "NULL"));
                Assert.True(SaveInfo(pf, "沪B67890", t.AddSeconds(1), "F2"));
                // The same plate again at the same time rewrites its line with the new frame
                // instead of adding a line.
                Assert.True(SaveInfo(pf, "沪B67890", t.AddSeconds(1), "F3"));
            }
            Assert.Equal(new[] { "京A12345\t", "沪B67890\tF3" }, File.ReadAllLines(Path.Combine(dir, "2026030914", "PlateNO.txt")));
        }

        [Fact]
        public void HistoryGoesUnderHistoryAndTheIntervalKeepsAFolderAcrossTheHour()
        {
            DateTime t = new DateTime(2026, 3, 9, 10, 50, 0);
            using (PlateFile pf = NewFile())
            {
                // With Interval 2, a folder started at hour 10 takes results until hour 12. The
                // save at 11:20 stays in it, while the one at 12:55 opens a folder named for hour
                // 12.
                pf.Interval = 2;
                Assert.True(SaveInfo(pf, "京A12345", t, "F1"));
                Assert.True(SaveInfo(pf, "沪B67890", t.AddMinutes(30), "F2"));
                Assert.True(SaveInfo(pf, "苏E54321", t.AddMinutes(125), "F3"));
                // The history flag puts the result under a History subfolder, with the same
                // hour-folder naming.
                Assert.True(SaveInfo(pf, "浙F11223", t.AddMinutes(126), "F4", true));
            }
            Assert.Equal(new[] { "京A12345\tF1", "沪B67890\tF2" }, File.ReadAllLines(Path.Combine(dir, "2026030910", "PlateNO.txt")));
            Assert.Equal(new[] { "苏E54321\tF3" }, File.ReadAllLines(Path.Combine(dir, "2026030912", "PlateNO.txt")));
            Assert.Equal(new[] { "浙F11223\tF4" }, File.ReadAllLines(Path.Combine(dir, "History", "2026030912", "PlateNO.txt")));
        }

        [Fact]
        public void TrafficReportOfTheSameHourNextDayGoesIntoThatDaysFolder()
        {
            DateTime t = new DateTime(2026, 3, 9, 10, 0, 0);
            using (PlateFile pf = NewFile())
            {
                // Traffic reports go into hour folders under SaveDoc; a report at the same hour a
                // day later opens its own day's folder instead of reusing the earlier one.
                Assert.True(pf.SaveTrafficInfo(t, "a.txt", "统计时间"));
                Assert.True(pf.SaveTrafficInfo(t.AddDays(1), "b.txt", "统计时间"));
            }
            Assert.True(File.Exists(Path.Combine(dir, "SaveDoc\\2026030910\\a.txt")));
            Assert.True(File.Exists(Path.Combine(dir, "SaveDoc\\2026031010\\b.txt")));
        }

        [Fact]
        public void NothingIsSavedWithoutAFolderOrFromShortImageData()
        {
            DateTime t = DateTime.Now;
            // Without FilePath nothing is saved: the image save returns null and the info save
            // false.
            using (PlateFile pf = new PlateFile())
            {
                Assert.Null(pf.SaveBigImage(1, new byte[4], 4, t, BIGIMAGEKIND.BIGIMG_BEST_SNAPSHOT, "蓝", "京A12345", 0, "", "", "", ""));
                Assert.False(SaveInfo(pf, "京A12345", t, "F1"));
            }
            using (PlateFile pf = NewFile())
            {
                // Only 4 bytes are given, while the length says 8 and a 2 by 1 image at three
                // bytes per pixel needs 6; the save is expected to return null.
                Assert.Null(pf.SaveSmallImage(1, new byte[4], 8, t, 2, 1, "蓝", "京A12345", 0, "", "", "", ""));
            }
        }
    }
}

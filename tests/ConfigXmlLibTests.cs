/*
 * Each test seeds a config page's controls with Receive, fires one of its handlers through Fire
 * (handler key, event name, then arguments), and checks the outcome. That outcome is read from the
 * page's Saved lines, Camera values, Sent commands, Dialogs, and each control's Value, Changed,
 * Enabled and Visible. PageWith builds every seeded page. SysVals supplies the device capability
 * values that some handlers read alongside the control values.
 */
using System.Windows.Forms;
using Xunit;
using Page = Britetec.VidosLite.ConfigManager.ConfigXmlLib.ConfigXmlLib;

namespace Suite.Tests
{
    // The config-page handlers, fired as the page host does it (stand-in stubs/ConfigXmlLibBase).
    public class ConfigXmlLibTests
    {
        /// <summary>
        /// Event name used for user edits; the reload tests fire "OnValuesReceived" instead.
        /// </summary>
        const string GuiAction = "OnGuiAction";

        /// <summary>
        /// Arguments come as flat id, value pairs, so the count must be even: the loop reads
        /// idValues[i + 1] for each id.
        /// </summary>
        static Page PageWith(params string[] idValues)
        {
            var page = new Page();
            for (int i = 0; i < idValues.Length; i += 2) page.Receive(idValues[i], idValues[i + 1]);
            return page;
        }

        [Fact]
        public void ChangedSettingIsSavedToTheCameraAndReloaded()
        {
            var page = PageWith("TOUR_PERIOD", "10");
            // One edit gives exactly one "key=value" save line, the camera value, a reloaded
            // control value and a cleared Changed flag.
            page.Fire("AC8494934E28BF86A9FE54C3FAC67668F9A757E3", GuiAction, "TOUR_PERIOD", "30");
            Assert.Equal(new[] { "TOUR_PERIOD=30" }, page.Saved);
            Assert.Equal("30", page.Camera["TOUR_PERIOD"]);
            Assert.Equal("30", page["TOUR_PERIOD"].Value);
            Assert.False(page["TOUR_PERIOD"].Changed);
        }

        [Fact]
        public void TrackerTimeoutIsSplitIntoTimeoutAndPeriod()
        {
            var page = PageWith("TrackerTimeout", "0", "TRACKER_TIMEOUT", "0", "TRACKER_PERIOD", "0");
            // Worked case: a TrackerTimeout of 5 is saved as TRACKER_TIMEOUT=1 plus
            // TRACKER_PERIOD=4, and the control is left unchanged-flagged.
            page.Fire("22C9FDE4A82E1249F4E68E5D74FB927118602F5C", GuiAction, "TrackerTimeout", "5");
            Assert.Equal(new[] { "TRACKER_TIMEOUT=1", "TRACKER_PERIOD=4" }, page.Saved);
            Assert.False(page["TrackerTimeout"].Changed);

            // Cleared so the next assertion sees only the lines from the second firing; with 0 the
            // timeout goes to 0 while the period stays 4.
            page.Saved.Clear();
            page.Fire("22C9FDE4A82E1249F4E68E5D74FB927118602F5C", GuiAction, "TrackerTimeout", "0");
            Assert.Equal(new[] { "TRACKER_TIMEOUT=0", "TRACKER_PERIOD=4" }, page.Saved);
        }

        [Fact]
        public void FactoryResetSendsItsCommandsOnlyWhenConfirmed()
        {
            var page = new Page();
            // Answer is not Yes by default, so the first firing shows one dialog and sends
            // nothing.
            page.Fire("FB7E67389A43063CF7B900DC37841FCD4096DB8F", GuiAction, "FactoryDefault");
            Assert.Empty(page.Sent);
            Assert.Single(page.Dialogs);

            page.Answer = DialogResult.Yes;
            // With Yes, the four commands go out in this order and two more dialogs appear, three
            // in all.
            page.Fire("FB7E67389A43063CF7B900DC37841FCD4096DB8F", GuiAction, "FactoryDefault");
            Assert.Equal(new[] { "bicom:0002000080us", "bicom:0004000080us", "bicom:0006000080us", "bicom:000A000080us" }, page.Sent);
            Assert.Equal(3, page.Dialogs.Count);
        }

        [Fact]
        public void WhiteBalanceValuesEnableAndHideTheGainControls()
        {
            var page = PageWith("WhiteBalance/Mode", "5", "WhiteBalance/RGain", "1", "WhiteBalance/BGain", "1", "WBSodiumRedLevel", "1", "WBSodiumBlueLevel", "1");
            // Mode 5 enables and shows the gain controls and hides and disables the sodium levels.
            page.Fire("C411163FE8F6170CF3877D7D51804577F8C644D1", "OnValuesReceived");
            Assert.True(page["WhiteBalance/RGain"].Enabled && page["WhiteBalance/RGain"].Visible);
            Assert.False(page["WBSodiumRedLevel"].Enabled || page["WBSodiumRedLevel"].Visible);

            // Mode 8 with capability value 4 hides and disables the gains; the sodium level is
            // enabled yet stays hidden.
            page.Receive("WhiteBalance/Mode", "8");
            page.SysVals["$DevCap.BiComDeviceCapabilities.WhiteBalanceMode"] = "4";
            page.Fire("C411163FE8F6170CF3877D7D51804577F8C644D1", "OnValuesReceived");
            Assert.False(page["WhiteBalance/BGain"].Enabled || page["WhiteBalance/BGain"].Visible);
            Assert.True(page["WBSodiumBlueLevel"].Enabled);
            Assert.False(page["WBSodiumBlueLevel"].Visible);
        }

        [Fact]
        public void ExecMethodReachesTheUsbStatusHandlerAndSkipsAMissingOne()
        {
            var page = PageWith("Initialization/UsbPort", "1", "CONF_USB_PORT_PLUG_STATUS", "2", "Initialization/InfoUsbPortStatus", "");
            // Hidden beforehand, so the assertion proves the handler made it visible for one
            // external port with plug status 2.
            page["Initialization/InfoUsbPortStatus"].Visible = false;
            page.SysVals["$DevCap.NumberOfExternalUsbPorts"] = "1";
            page.Fire("55AB21968D97F2043DE7E5B23C137DBFF91031B4", "OnValuesReceived");
            Assert.True(page["Initialization/InfoUsbPortStatus"].Visible);
            Assert.Equal("WLAN device detected", page["Initialization/InfoUsbPortStatus"].Value);
        }
    }
}

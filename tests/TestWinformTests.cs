/*
 * UI tests of the TestWinform main window and its IP dialog, plus the IPValidationRule checks
 * behind them. The forms are driven without a user. Boxes runs an action while a 30 ms timer
 * closes message boxes, records their text and hands a shown Form_ModifyIP to a callback. KeyUp,
 * Type and Fill enter text and raise key events through reflection. MainWindow opens Form_Main
 * over the test database and a temporary data folder, and waits until a search lists both cameras.
 * After the test body it puts the database back, resets the cameras and replaces the static
 * message lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Seltedex.CommThemes.Validation;
using Seltedex.DeviceSDK;
using Seltedex.SmartDevice;
using TestWinform;
using Xunit;

namespace Suite.Tests
{
    public class TestWinformTests
    {
        /// <summary>
        /// Runs act; every message box shown meanwhile is recorded and closed, and the first
        /// Form_ModifyIP shown is handed to dialog.
        /// </summary>
        static List<string> Boxes(Action act, Action<Form_ModifyIP> dialog = null)
        {
            var seen = new List<string>();
            // A WinForms timer ticks on the UI thread, so it fires only while act pumps messages,
            // for example inside a modal message box or a dialog loop.
            using (var t = new System.Windows.Forms.Timer { Interval = 30 })
            {
                t.Tick += (s, e) =>
                {
                    // Message boxes are found by the type name MessageBoxForm and their text read
                    // from its private field msgbox_text; ToList copies the matches before any is
                    // closed.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        seen.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                    }
                    // Only a visible dialog is taken, so one created but not yet shown is left for
                    // a later tick.
                    Form_ModifyIP modify = Application.OpenForms.OfType<Form_ModifyIP>().FirstOrDefault(f => f.Visible);
                    if (modify != null && dialog != null)
                    {
                        // dialog is cleared before the call, so a dialog still open on the next
                        // tick is not handed over again.
                        Action<Form_ModifyIP> d = dialog;
                        dialog = null;
                        d(modify);
                    }
                };
                t.Start();
                act();
            }
            return seen;
        }

        /// <summary>Puts text into a box and raises its KeyUp with the given key.</summary>
        static void KeyUp(Form f, string name, string text, Keys code)
        {
            var box = (TextBox)f.Controls.Find(name, true)[0];
            box.Text = text;
            // OnKeyUp is protected on Control, so it is invoked through reflection to run the
            // box's KeyUp handlers as if a key had been released.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(code) });
        }

        /// <summary>Types a dotted value into a row of part boxes, raising each box's KeyUp.</summary>
        static void Type(Form f, string row, string value)
        {
            // A value with a trailing dot splits into four parts with an empty last one, which is
            // how the empty-input case is typed; fewer than four parts would throw.
            string[] parts = value.Split('.');
            for (int i = 0; i < 4; i++)
                KeyUp(f, "textBox" + row + (i + 1), parts[i], Keys.D1);
        }

        static void Fill(Form_ModifyIP f, string ip, string mask, string gate)
        {
            Type(f, "IP", ip);
            Type(f, "Mask", mask);
            Type(f, "Gate", gate);
            ((Button)f.Controls.Find("button1", true)[0]).PerformClick();
        }

        static List<string> ModifyIP(Form_ModifyIP f, string ip, string mask, string gate)
        {
            // Show is modeless, so the test keeps control; Boxes then collects any message box the
            // click raises.
            f.Show();
            return Boxes(() => Fill(f, ip, mask, gate));
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Walks all nested controls depth-first, each parent before its children, so buttons
            // inside panels or tabs are found too.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        static void Click(Control parent, string text)
        {
            // First throws if no button has this caption.
            All(parent).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        static void Until(Func<bool> condition)
        {
            // Polls for up to 20 seconds, pumping messages each round so the form's events and
            // invoked calls run; the final assert reports a timeout.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// The window over the test's DeviceManage.db (put back afterwards) with its data in a
        /// temporary folder, after a search has listed both stand-in cameras; closed afterwards
        /// (CMD_EXITAPP), and the cameras put back to their factory state. With a login the
        /// cameras that take it connect by themselves after the search.
        /// </summary>
        static void MainWindow(Action<Form_Main, DeviceManage, ListView> act, string user = "", string password = "")
        {
            string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManage.db");
            string dir = Path.Combine(Path.GetTempPath(), "TestWinformTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The database beside the test binaries is saved as template.db and copied back in
            // finally, so changes the window makes to it are undone.
            File.Copy(db, Path.Combine(dir, "template.db"));
            try
            {
                using (Form_Main form = new Form_Main())
                {
                    form.Show();
                    DeviceManage manage = Field<DeviceManage>(form, "manage");
                    // Device and result data go into the temporary folder, which is deleted
                    // afterwards.
                    manage.AllDevicePath = Path.Combine(dir, "data");
                    ListView list = All(form).OfType<ListView>().First();
                    Field<TextBox>(form, "textUser").Text = user;
                    Field<TextBox>(form, "textPassword").Text = password;
                    Click(form, "搜索");
                    // Two rows mean both cameras have answered the search.
                    Until(() => list.Items.Count == 2);
                    act(form, manage, list);
                    form.Close();
                }
            }
            finally
            {
                // DeviceManage.Dispose drops its static message lock, which a later manager needs.
                typeof(DeviceManage).GetField("msgLock", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new object());
                // Every camera found is reset to factory parameters, so addresses, users and
                // settings a test changed don't carry over to the next test.
                foreach (DeviceInfo camera in ISDKDevice.SearchDeviceEx())
                {
                    IntPtr handle = ISDKDevice.OpenEx(camera.IPAddr);
                    ISDKDevice.RestoreFactoryParam(handle);
                    ISDKDevice.CloseEx(handle);
                }
                // Overwrites with true, putting back the database saved at the start.
                File.Copy(Path.Combine(dir, "template.db"), db, true);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Search, select both stand-in cameras and change their IPs through Form_ModifyIP. Each
        /// camera gets the start address plus its place in the selection, with the dialog's mask
        /// and gateway.
        /// </summary>
        [Fact]
        public void MainWindowChangesTheSelectedCamerasIPs()
        {
            MainWindow((form, manage, list) =>
            {
                foreach (ListViewItem item in list.Items)
                    item.Selected = true;
                // MACs are read before the change because the addresses change, and the MAC then
                // finds each camera again, in list order.
                string[] macs = list.Items.Cast<ListViewItem>().Select(i => ((SeltedexDevice)i.Tag).MAC).ToArray();

                // No message box is expected; the dialog callback fills in the start address, mask
                // and gateway and confirms.
                Assert.Empty(Boxes(() => Click(form, "修改IP"), f => Fill(f, "127.0.0.31", "255.255.255.0", "127.0.0.1")));
                // Both the manager's device list and a fresh SDK search must show the new
                // addresses in list order: the start, then the start plus one.
                Assert.Equal(new[] { "127.0.0.31", "127.0.0.32" }, macs.Select(mac => manage.Devices.First(d => d.MAC == mac).IP));
                Assert.Equal(new[] { "127.0.0.31", "127.0.0.32" }, macs.Select(mac => ISDKDevice.SearchDeviceEx().First(c => c.MACAddr == mac).IPAddr));
            });
        }

        static T Field<T>(Form_Main form, string name)
        {
            // Reads a private instance field of Form_Main by name; a wrong name makes GetField
            // return null and the call throw.
            return (T)typeof(Form_Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Connects 127.0.0.11 (admin/admin123 given to MainWindow) as the current camera.</summary>
        static void Connect(Form_Main form, ListView list)
        {
            list.Items.Cast<ListViewItem>().First(i => ((SeltedexDevice)i.Tag).IP == "127.0.0.11").Selected = true;
            Click(form, "连接");
            // Connected once the log shows the camera's completion line and the parameter tree has
            // nodes.
            Until(() => Field<TextBox>(form, "textLog").Text.Contains("【127.0.0.11】连接设备连接完成.") && Field<TreeView>(form, "treeSections").Nodes.Count > 0);
        }

        /// <summary>The camera's value read through a handle of the test's own.</summary>
        static T Camera<T>(Func<IntPtr, T> read)
        {
            // A separate SDK handle, so the value is read from the camera itself, not from the
            // window's state.
            IntPtr handle = ISDKDevice.OpenEx("127.0.0.11");
            try
            {
                return read(handle);
            }
            finally
            {
                ISDKDevice.CloseEx(handle);
            }
        }

        /// <summary>Types a value into the parameter grid's row of the key at path, as a user would.</summary>
        static void Edit(Form_Main form, string section, string path, string value)
        {
            TreeView tree = Field<TreeView>(form, "treeSections");
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == section);
            DataGridView grid = Field<DataGridView>(form, "gridKeys");
            grid.Focus();
            // The row is found by the ParameterKey in its Tag, matched by path, and the cell at
            // index 1 is edited.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((ParameterKey)r.Tag).Path == path).Cells[1];
            // BeginEdit, then setting the editing control's text, then EndEdit commits the value
            // through the grid's edit events, as typing would.
            grid.BeginEdit(true);
            grid.EditingControl.Text = value;
            grid.EndEdit();
        }

        /// <summary>
        /// A key of a single-key command goes alone (LightBaseLine); a key of a group command goes
        /// with its group (ManualRGB: R, G, B); a key of no command stays in memory, with no
        /// failure, until 保存参数.
        /// </summary>
        [Fact]
        public void MainWindowSendsEditedKeysWithTheirCameraCommands()
        {
            MainWindow((form, manage, list) =>
            {
                Connect(form, list);
                Edit(form, "相机", "CamApp//AGCTh", "150");
                // The new AGCTh value is expected to reach the camera's nAGCLightBaseLine.
                Until(() => Camera(h => ISDKDevice.GetCameraBasicInfo(h).Value.nAGCLightBaseLine) == 150);
                TextBox log = Field<TextBox>(form, "textLog");
                Edit(form, "相机", "CamApp//GainG", "200");
                Until(() => Camera(h => ISDKDevice.GetCameraState(h).Value.nGainG) == 200 && log.Text.Contains("G增益设置为200完成"));
                // Only G was edited, but R and B go with it in the same command; they are expected
                // to keep 128.
                Assert.Equal(new[] { 128, 128 }, Camera(h => new[] { ISDKDevice.GetCameraState(h).Value.nGainR, ISDKDevice.GetCameraState(h).Value.nGainB }));
                int seen = log.Text.Length;
                Edit(form, "相机", "CamApp//CaptureEdge", "1");
                // A fixed wait, because the check is that nothing happens: the camera's capture
                // edge stays 0 and the log gains no line about it.
                Thread.Sleep(1000);
                Application.DoEvents();
                int edge = -1;
                Assert.Equal(0, Camera(h => { ISDKDevice.GetTGIO(h, ref edge); return edge; }));
                Assert.DoesNotContain("触发沿", log.Text.Substring(seen));
            }, "admin", "admin123");
        }

        /// <summary>
        /// A user added through the window can log in; a password change with a wrong old
        /// password is refused and the old password stays.
        /// </summary>
        [Fact]
        public void MainWindowAddsUsersAndRefusesAWrongOldPassword()
        {
            MainWindow((form, manage, list) =>
            {
                Connect(form, list);
                Field<TextBox>(form, "textMember").Text = "tester";
                Field<TextBox>(form, "textMemberPassword").Text = "pw1";
                Click(form, "添加用户");
                // The new user is checked by logging in through a separate handle.
                Until(() => Camera(h => ISDKDevice.CheckLogin(h, "tester", "pw1")));

                Field<TextBox>(form, "textMember").Text = "admin";
                Field<TextBox>(form, "textMemberPassword").Text = "wrong";
                Field<TextBox>(form, "textMemberNewPassword").Text = "newpw";
                Click(form, "修改密码");
                // Waits for the failure line, then checks that the old admin password still logs
                // in.
                Until(() => Field<TextBox>(form, "textLog").Text.Contains("【127.0.0.11】修改密码失败!"));
                Assert.True(Camera(h => ISDKDevice.CheckLogin(h, "admin", "admin123")));
            }, "admin", "admin123");
        }

        [Fact]
        public void LiveViewPlaysIntoAWindowThroughDeviceManage()
        {
            // No search and no window; the device is made directly and set as current.
            DeviceManage manage = new DeviceManage { CurrentDevice = new CorythosaurusDevice("127.0.0.11", 0, false) };
            using (Panel panel = new Panel())
            {
                // Reading a Panel's Handle creates its window, giving PlayVideo a real target.
                Assert.True(manage.PlayVideo(panel.Handle));
                manage.CloseVideo();
                Assert.Null(manage.Player);
                // A zero window handle throws with this message and leaves Player null, as after
                // CloseVideo.
                Assert.Equal("参数异常,视频库初始化失败.", Assert.Throws<Exception>(() => manage.PlayVideo(IntPtr.Zero)).Message);
                Assert.Null(manage.Player);
            }
        }

        [Fact]
        public void ModifyIPPublishesValidInput()
        {
            using (var f = new Form_ModifyIP(3))
            {
                // With 3 the end address is the start plus 3: start part 10 gives end part 13.
                Assert.Empty(ModifyIP(f, "127.0.0.10", "255.255.255.0", "127.0.0.1"));
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal(new[] { "127.0.0.10", "127.0.0.13", "255.255.255.0", "127.0.0.1" }, new[] { f.StartIP, f.EndIP, f.Mask, f.NetGate });
            }
        }

        /// <summary>
        /// Each case breaks one input: an empty part, a network address used as the host, a mask
        /// that isn't contiguous, or a gateway outside the subnet. The first box text shown is
        /// compared.
        /// </summary>
        [Theory]
        [InlineData("127.0.0.", "255.255.255.0", "127.0.0.1", "输入不能为空。")]
        [InlineData("127.0.0.0", "255.255.255.0", "127.0.0.1", "起始IP地址 不是有效的主机地址")]
        [InlineData("127.0.0.10", "255.0.255.0", "127.0.0.1", "子网掩码无效")]
        [InlineData("127.0.0.10", "255.255.255.0", "127.0.1.1", "网关和IP不在同一网段！")]
        public void ModifyIPRefusesBadInput(string ip, string mask, string gate, string message)
        {
            using (var f = new Form_ModifyIP(1))
            {
                Assert.Equal(message, ModifyIP(f, ip, mask, gate).First());
                // A refused input leaves DialogResult at None and the dialog open.
                Assert.Equal(DialogResult.None, f.DialogResult);
                Assert.True(f.Visible);
            }
        }

        /// <summary>
        /// Part keys as typed: an end address past 254 empties the end part, and Backspace, Tab or
        /// Left in the last mask and gateway parts leave their digits alone.
        /// </summary>
        [Fact]
        public void ModifyIPPartKeysKeepTheTypedDigits()
        {
            using (var f = new Form_ModifyIP(2))
            {
                f.Show();
                Func<string, string> text = name => f.Controls.Find(name, true)[0].Text;
                // Typing 25 and then 253 into the last start part: with 2 the end part would be
                // 255, past 254, so one box is shown and the end part emptied.
                Assert.Equal(new[] { "IP地址输出错误！" }, Boxes(() => { KeyUp(f, "textBoxIP4", "25", Keys.D5); KeyUp(f, "textBoxIP4", "253", Keys.D3); }));
                Assert.Equal("", text("textBoxEndIP4"));
                KeyUp(f, "textBoxMask4", "0", Keys.Back);
                KeyUp(f, "textBoxMask4", "0", Keys.Tab);
                KeyUp(f, "textBoxGate4", "1", Keys.Left);
                KeyUp(f, "textBoxGate4", "1", Keys.Tab);
                Assert.Equal(new[] { "0", "1" }, new[] { text("textBoxMask4"), text("textBoxGate4") });
            }
        }

        /// <summary>
        /// Host addresses refuse the network, broadcast and multicast cases and parts over 255.
        /// Gateways get the same checks with their own message. A mask must be contiguous ones then
        /// zeros, and neither all ones nor all zeros.
        /// </summary>
        [Theory]
        [InlineData(IPValidationRule.IPKind.IPaddr, "127.0.0.10", null)]
        [InlineData(IPValidationRule.IPKind.IPaddr, "127.0.0.255", "不是有效的主机地址")]
        [InlineData(IPValidationRule.IPKind.IPaddr, "127.0.0.0", "不是有效的主机地址")]
        [InlineData(IPValidationRule.IPKind.IPaddr, "224.0.0.1", "不是有效的主机地址")]
        [InlineData(IPValidationRule.IPKind.IPaddr, "127.0.0.256", "格式不正确")]
        [InlineData(IPValidationRule.IPKind.Getway, "127..0.1", "网关地址格式不正确")]
        [InlineData(IPValidationRule.IPKind.Getway, "0.0.0.1", "网关地址不是有效的主机地址")]
        [InlineData(IPValidationRule.IPKind.Mask, "255.255.254.0", null)]
        [InlineData(IPValidationRule.IPKind.Mask, "255.0.255.0", "子网掩码无效")]
        [InlineData(IPValidationRule.IPKind.Mask, "255.255.255.255", "子网掩码无效")]
        [InlineData(IPValidationRule.IPKind.Mask, "0.0.0.0", "子网掩码无效")]
        public void IPValidationRuleChecksByKind(IPValidationRule.IPKind kind, string text, string error)
        {
            var result = new IPValidationRule { Kind = kind }.Validate(text, null);
            // A null error means valid, and ErrorContent is then expected to be null too.
            Assert.Equal(error == null, result.IsValid);
            Assert.Equal(error, result.ErrorContent);
        }

        /// <summary>
        /// ValidationIP returns whether the gateway lies in the IP's subnet. When it does, the
        /// gateway is rewritten in normal form, so 001 becomes 1; otherwise, including a bad mask
        /// or a short gateway, the text is left as given.
        /// </summary>
        [Theory]
        [InlineData("127.0.0.10", "255.255.255.0", "127.0.0.001", true, "127.0.0.1")]
        [InlineData("127.0.0.10", "255.255.255.0", "127.0.1.1", false, "127.0.1.1")]
        [InlineData("127.0.0.10", "255.0.255.0", "127.0.0.1", false, "127.0.0.1")]
        [InlineData("127.0.0.10", "255.255.255.0", "127.0.0", false, "127.0.0")]
        public void IPValidationRuleKeepsGatewayInSubnet(string ip, string mask, string gate, bool same, string after)
        {
            Assert.Equal(same, new IPValidationRule().ValidationIP(ip, mask, ref gate));
            Assert.Equal(after, gate);
        }
    }
}

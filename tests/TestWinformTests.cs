using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Seltedex.CommThemes.Validation;
using TestWinform;
using Xunit;

namespace Suite.Tests
{
    public class TestWinformTests
    {
        /// <summary>Runs act; every message box shown meanwhile is recorded and closed.</summary>
        static List<string> Boxes(Action act)
        {
            var seen = new List<string>();
            using (var t = new Timer { Interval = 30 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        seen.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                    }
                };
                t.Start();
                act();
            }
            return seen;
        }

        /// <summary>Types a dotted value into a row of part boxes, raising each box's KeyUp.</summary>
        static void Type(Form f, string row, string value)
        {
            string[] parts = value.Split('.');
            for (int i = 0; i < 4; i++)
            {
                var box = (TextBox)f.Controls.Find("textBox" + row + (i + 1), true)[0];
                box.Text = parts[i];
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.D1) });
            }
        }

        static List<string> ModifyIP(Form_ModifyIP f, string ip, string mask, string gate)
        {
            f.Show();
            return Boxes(() =>
            {
                Type(f, "IP", ip);
                Type(f, "Mask", mask);
                Type(f, "Gate", gate);
                ((Button)f.Controls.Find("button1", true)[0]).PerformClick();
            });
        }

        [Fact]
        public void ModifyIPPublishesValidInput()
        {
            using (var f = new Form_ModifyIP(3))
            {
                Assert.Empty(ModifyIP(f, "127.0.0.10", "255.255.255.0", "127.0.0.1"));
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal(new[] { "127.0.0.10", "127.0.0.13", "255.255.255.0", "127.0.0.1" }, new[] { f.StartIP, f.EndIP, f.Mask, f.NetGate });
            }
        }

        [Theory]
        [InlineData("127.0.0.", "255.255.255.0", "127.0.0.1", "输入不能为空。")]
        [InlineData("127.0.0.10", "255.0.255.0", "127.0.0.1", "子网掩码无效")]
        [InlineData("127.0.0.10", "255.255.255.0", "127.0.1.1", "网关和IP不在同一网段！")]
        public void ModifyIPRefusesBadInput(string ip, string mask, string gate, string message)
        {
            using (var f = new Form_ModifyIP(1))
            {
                Assert.Equal(message, ModifyIP(f, ip, mask, gate).First());
                Assert.Equal(DialogResult.None, f.DialogResult);
                Assert.True(f.Visible);
            }
        }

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
            Assert.Equal(error == null, result.IsValid);
            Assert.Equal(error, result.ErrorContent);
        }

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

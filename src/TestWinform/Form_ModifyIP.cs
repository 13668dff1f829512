/*
 * Collects a start address, subnet mask and gateway, each typed as four part boxes, and publishes
 * them through public properties when the user confirms. KeyUp handlers on each part box move
 * focus between parts and turn a numeric-keypad dot into a jump to the next part. On the address
 * row they also copy each part into the read-only end-address row. The last address part is added
 * to nSelectedDevCount to give the last part of the end address. Leave handlers on the fourth box
 * of each row check that row with IPValidationRule, and the OK handler repeats those checks before
 * testing the gateway against the subnet and closing with DialogResult.OK.
 */
using System;
using Seltedex.CommThemes.Validation;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace TestWinform
{
    public partial class Form_ModifyIP : Form
    {
        /// <summary>
        /// Number of devices the settings are for, taken from the constructor and read only in
        /// OnUpdateEndIP4 to offset the end address.
        /// </summary>
        public int nSelectedDevCount { get; set; }
        /// <summary>
        /// StartIP and EndIP are written by OnCheckIP, Mask by OnCheckMask and NetGate by
        /// OnCheckGate, each as trimmed dotted text. The OK handler clears StartIP, Mask and
        /// NetGate before those checks and writes them again just before closing.
        /// </summary>
        public String StartIP { get; set; }
        public String EndIP { get; set; }
        public String Mask { get; set; }
        public String NetGate { get; set; }

        public Form_ModifyIP(int nSelectedDevCount)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            // Stored before the form can receive keys, so the end-address arithmetic already has
            // the count on the first key-up in the last address box.
            this.nSelectedDevCount = nSelectedDevCount;
        }

        /// <summary>
        /// Checks run from simplest to strictest: digits only, no empty part, minimum length,
        /// per-row validation, then the gateway-in-subnet test. Each of the early failures shows a
        /// message and returns with the dialog still open.
        /// </summary>
        private void OnBtnModifyIP_Click(object sender, EventArgs e)
        {
            String strIP = textBoxIP1.Text + "." + textBoxIP2.Text + "." + textBoxIP3.Text + "." + textBoxIP4.Text;
            String strMask = textBoxMask1.Text + "." + textBoxMask2.Text + "." + textBoxMask3.Text + "." + textBoxMask4.Text;
            String strGate = textBoxGate1.Text + "." + textBoxGate2.Text + "." + textBoxGate3.Text + "." + textBoxGate4.Text;

            // The pattern ^\d*$ also matches an empty string, so a blank part passes here and is
            // caught only by the emptiness test below.
            bool bPass1 = IsNumeric(textBoxIP1.Text) && IsNumeric(textBoxIP2.Text) && IsNumeric(textBoxIP3.Text) && IsNumeric(textBoxIP4.Text);
            bool bPass2 = IsNumeric(textBoxMask1.Text) && IsNumeric(textBoxMask2.Text) && IsNumeric(textBoxMask3.Text) && IsNumeric(textBoxMask4.Text);
            bool bPass3 = IsNumeric(textBoxGate1.Text) && IsNumeric(textBoxGate2.Text) && IsNumeric(textBoxGate3.Text) && IsNumeric(textBoxGate4.Text);

            if (!bPass1 || !bPass2 || !bPass3)
            {
                MessageBox.Show("请输入数字。");
                return;
            }
            // Needed because IsNumeric accepts empty parts; leaving any of the twelve boxes blank
            // stops here.
            if (textBoxIP1.Text.Length == 0 || textBoxIP2.Text.Length == 0 || textBoxIP3.Text.Length == 0 || textBoxIP4.Text.Length == 0
                || textBoxMask1.Text.Length == 0 || textBoxMask2.Text.Length == 0 || textBoxMask3.Text.Length == 0 || textBoxMask4.Text.Length == 0
                || textBoxGate1.Text.Length == 0 || textBoxGate2.Text.Length == 0 || textBoxGate3.Text.Length == 0 || textBoxGate4.Text.Length == 0)
            {
                MessageBox.Show("输入不能为空。");
                return;
            }
            if (strIP.Length < 7 || strMask.Length < 7 || strGate.Length < 7)
            {
                MessageBox.Show("请输入正确信息。");
                return;
            }
            // Runs the same checks as leaving the fourth box of each row, with null arguments that
            // these handlers never read. They show their own warnings and, when a row is valid,
            // refresh StartIP, EndIP, Mask and NetGate; a row that fails leaves its property null
            // and the dialog open.
            StartIP = Mask = NetGate = null;
            OnCheckIP(null, null);
            OnCheckMask(null, null);
            OnCheckGate(null, null);
            if (StartIP == null || Mask == null || NetGate == null)
                return;

            //IP不可配置网段判断
            IPValidationRule vt = new IPValidationRule();
            // tip starts as the gateway text and is passed by ref; whatever it holds after
            // ValidationIP returns is what gets stored in NetGate.
            string tip = strGate.Trim();
            if (!vt.ValidationIP(strIP.Trim(), strMask.Trim(), ref tip))
            {
                // Warns that the gateway and the address are not in the same subnet, and puts the
                // cursor in the first gateway part so the user corrects that row.
                MessageBox.Show("网关和IP不在同一网段！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxGate1.Focus();
                return;
            }

            // DialogResult OK is the value ShowDialog returns. EndIP is not assigned here and
            // keeps the value from the OnCheckIP above.
            StartIP = strIP;
            Mask = strMask;
            NetGate = tip;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnModifyIPCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves the published properties as the validators last set them, so only
            // DialogResult tells whether the user confirmed.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs on KeyUp, so the typed character is already in textBoxIP1 when this reads the text.
        /// </summary>
        private void OnUpdateEndIP1(object sender, KeyEventArgs e)
        {
            // Keys.D0 to Keys.D9 are codes 48 to 57, the top-row digits; the next line covers
            // Keys.NumPad0 to Keys.NumPad9, codes 96 to 105. A held Shift rejects both, because
            // Shift with a top-row digit types a symbol.
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool deleteOrBack = (e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back);
            bool shift = e.Shift;
            // Keys.Decimal is only the numeric-keypad dot key.
            bool dot = (e.KeyCode == Keys.Decimal);

            if ((topRowDigit || keypadDigit || deleteOrBack) && !shift)
            {
                textBoxEndIP1.Text = textBoxIP1.Text;
                // Three digits are the most a part can hold, so focus moves on: typing "192" puts
                // the cursor into textBoxIP2 without a separator.
                if (textBoxIP1.Text.Length == 3)
                    textBoxIP2.Focus();
            }
            else if (dot)
            {
                if (textBoxIP1.Text.Length != 0)
                {
                    String strTemp = textBoxIP1.Text;
                    // The dot is already in the box, so dropping the last character removes it:
                    // "19." becomes "19". The end-address copy is then updated with the cleaned
                    // text before focus advances.
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    textBoxIP1.Text = strTemp;
                    textBoxEndIP1.Text = textBoxIP1.Text;

                    textBoxIP2.Focus();
                    textBoxIP2.SelectAll();
                }
            }
        }

        /// <summary>
        /// Follows the same scheme as OnUpdateEndIP1, with one more rule: when the part is empty
        /// after any handled key, focus returns to textBoxIP1 with its text selected.
        /// </summary>
        private void OnUpdateEndIP2(object sender, KeyEventArgs e)
        {
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool deleteOrBack = (e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back);
            bool shift = e.Shift;
            bool dot = (e.KeyCode == Keys.Decimal);

            if ((topRowDigit || keypadDigit || deleteOrBack) && !shift)
            {
                textBoxEndIP2.Text = textBoxIP2.Text;
                if (textBoxIP2.Text.Length == 3)
                    textBoxIP3.Focus();
                else if (textBoxIP2.Text.Length == 0)
                {
                    textBoxIP1.Focus();
                    textBoxIP1.SelectAll();
                }
            }
            else if (dot)
            {
                if (textBoxIP2.Text.Length != 0)
                {
                    String strTemp = textBoxIP2.Text;
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    textBoxIP2.Text = strTemp;
                    textBoxEndIP2.Text = textBoxIP2.Text;

                    // A dot typed into an empty part leaves nothing after stripping, so focus
                    // stays here rather than skipping past an empty part.
                    if (textBoxIP2.Text.Length != 0)
                    {
                        textBoxIP3.Focus();
                        textBoxIP3.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Like OnUpdateEndIP2, but focus goes back to textBoxIP2 only when Delete or Backspace
        /// empties the part.
        /// </summary>
        private void OnUpdateEndIP3(object sender, KeyEventArgs e)
        {
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool deleteOrBack = (e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back);
            bool shift = e.Shift;
            bool dot = (e.KeyCode == Keys.Decimal);

            if ((topRowDigit || keypadDigit || deleteOrBack) && !shift)
            {
                textBoxEndIP3.Text = textBoxIP3.Text;
                if (textBoxIP3.Text.Length == 3)
                    textBoxIP4.Focus();
                else if (deleteOrBack && textBoxIP3.Text.Length == 0)
                {
                    textBoxIP2.Focus();
                    textBoxIP2.SelectAll();
                }
            }
            else if (dot)
            {
                if (textBoxIP3.Text.Length != 0)
                {
                    String strTemp = textBoxIP3.Text;
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    textBoxIP3.Text = strTemp;
                    textBoxEndIP3.Text = textBoxIP3.Text;

                    if (textBoxIP3.Text.Length != 0)
                    {
                        textBoxIP4.Focus();
                        textBoxIP4.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other address parts, this end value is computed as the start part plus
        /// nSelectedDevCount; for example, start 10 with 3 devices gives 13.
        /// </summary>
        private void OnUpdateEndIP4(object sender, KeyEventArgs e)
        {
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool deleteOrBack = (e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back);
            bool shift = e.Shift;

            if ((topRowDigit || keypadDigit || deleteOrBack) && !shift)
            {
                try
                {
                    // int.Parse throws on empty text, and the empty catch below swallows that, so
                    // emptying this box leaves textBoxEndIP4 at its previous value.
                    int nTemp = int.Parse(textBoxIP4.Text);
                    int nTemp1 = nTemp + nSelectedDevCount;
                    // 254 is the largest value either part may take. Start 250 with 5 devices
                    // gives 255, so textBoxEndIP4 is emptied, which the end-row check refuses, and
                    // a message is shown. The return also skips the focus step below.
                    if (nTemp > 254 || nTemp1 > 254)
                    {
                        textBoxEndIP4.Text = "";
                        MessageBox.Show("IP地址输出错误！");
                        return;
                    }
                    textBoxEndIP4.Text = nTemp1.ToString();
                }
                catch (Exception)
                {
                }
                // Also reached after a failed parse, so Backspace or Delete that empties the box
                // moves focus back to textBoxIP3.
                if (deleteOrBack && textBoxIP4.Text.Length == 0)
                {
                    textBoxIP3.Focus();
                    textBoxIP3.SelectAll();
                }
            }
        }

        /// <summary>
        /// Wired to leaving textBoxIP4 and also called from the OK handler. Both the start and end
        /// rows are checked with the IPaddr kind. Either failure sends focus to the first start
        /// part, because the end row is read-only and derived from the start row.
        /// </summary>
        private void OnCheckIP(object sender, EventArgs e)
        {
            string strIP = textBoxIP1.Text + "." + textBoxIP2.Text + "." + textBoxIP3.Text + "." + textBoxIP4.Text;
            IPValidationRule vt = new IPValidationRule();
            vt.Kind = IPValidationRule.IPKind.IPaddr;
            var result = vt.Validate(strIP.Trim(), null);
            if (!result.IsValid)
            {
                MessageBox.Show("起始IP地址 " + result.ErrorContent, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxIP1.Focus();
                textBoxIP1.SelectAll();
                return;
            }

            // The end row is read as last displayed, so it reflects the last accepted key-up in
            // the start row.
            string strEndIP = textBoxEndIP1.Text + "." + textBoxEndIP2.Text + "." + textBoxEndIP3.Text + "." + textBoxEndIP4.Text;
            result = vt.Validate(strEndIP.Trim(), null);
            if (!result.IsValid)
            {
                MessageBox.Show("结束IP地址 " + result.ErrorContent, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxIP1.Focus();
                textBoxIP1.SelectAll();
                return;
            }
            // Reached only when both rows pass, so StartIP and EndIP are always set together.
            StartIP = strIP.Trim();
            EndIP = strEndIP.Trim();
        }

        /// <summary>
        /// Handles no Backspace because there is no earlier part to return to. Otherwise it follows
        /// the same digit-advance and dot-strip rules as the address row, without an end-address
        /// copy.
        /// </summary>
        private void OnCheckMask1(object sender, KeyEventArgs e)
        {
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool shift = e.Shift;
            bool dot = (e.KeyCode == Keys.Decimal);

            if ((topRowDigit || keypadDigit) && !shift)
            {
                if (textBoxMask1.Text.Length == 3)
                    textBoxMask2.Focus();
            }
            else if (dot)
            {
                if(textBoxMask1.Text.Length != 0)
                {
                    String strTemp = textBoxMask1.Text;
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    textBoxMask1.Text = strTemp;

                    textBoxMask2.Focus();
                    textBoxMask2.SelectAll();
                }
            }
        }

        /// <summary>
        /// Same as OnUpdateEndIP3 for the mask row: three digits advance, Backspace or Delete on an
        /// empty part returns to the previous part, and a stripped dot advances only if digits
        /// remain.
        /// </summary>
        private void OnCheckMask2(object sender, KeyEventArgs e)
        {
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool shift = e.Shift;
            bool deleteOrBack = (e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back);
            bool dot = (e.KeyCode == Keys.Decimal);

            if ((topRowDigit || keypadDigit || deleteOrBack) && !shift)
            {
                if (textBoxMask2.Text.Length == 3)
                    textBoxMask3.Focus();
                else if (deleteOrBack && textBoxMask2.Text.Length == 0)
                {
                    textBoxMask1.Focus();
                    textBoxMask1.SelectAll();
                }
            }
            else if (dot)
            {
                if (textBoxMask2.Text.Length != 0)
                {
                    String strTemp = textBoxMask2.Text;
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    textBoxMask2.Text = strTemp;

                    if (textBoxMask2.Text.Length != 0)
                    {
                        textBoxMask3.Focus();
                        textBoxMask3.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as OnCheckMask2, moved one part to the right: it advances to textBoxMask4 and
        /// falls back to textBoxMask2.
        /// </summary>
        private void OnCheckMask3(object sender, KeyEventArgs e)
        {
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool shift = e.Shift;
            bool deleteOrBack = (e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back);
            bool dot = (e.KeyCode == Keys.Decimal);

            if ((topRowDigit || keypadDigit || deleteOrBack) && !shift)
            {
                if (textBoxMask3.Text.Length == 3)
                    textBoxMask4.Focus();
                else if (deleteOrBack && textBoxMask3.Text.Length == 0)
                {
                    textBoxMask2.Focus();
                    textBoxMask2.SelectAll();
                }
            }
            else if (dot)
            {
                if (textBoxMask3.Text.Length != 0)
                {
                    String strTemp = textBoxMask3.Text;
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    textBoxMask3.Text = strTemp;

                    if (textBoxMask3.Text.Length != 0)
                    {
                        textBoxMask4.Focus();
                        textBoxMask4.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// The last mask part keeps only unshifted digits; any other key-up removes the final
        /// character when the part holds more than digits.
        /// </summary>
        private void OnCheckMask4(object sender, KeyEventArgs e)
        {
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool shift = e.Shift;

            if (!(topRowDigit || keypadDigit) || shift)
            {
                if (textBoxMask4.Text.Length > 0 && !IsNumeric(textBoxMask4.Text))
                {
                    String strTemp = textBoxMask4.Text;
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    textBoxMask4.Text = strTemp;
                }
            }
        }

        /// <summary>
        /// Checks the row with the Mask kind when focus leaves textBoxMask4 and when the OK handler
        /// calls it. Mask changes only when the row passes, so a rejected row leaves the previously
        /// accepted mask in place.
        /// </summary>
        private void OnCheckMask(object sender, EventArgs e)
        {
            string strMask = textBoxMask1.Text + "." + textBoxMask2.Text + "." + textBoxMask3.Text + "." + textBoxMask4.Text;
            IPValidationRule vt = new IPValidationRule();
            vt.Kind = IPValidationRule.IPKind.Mask;
            var result = vt.Validate(strMask.Trim(), null);
            if (!result.IsValid)
            {
                // Unlike OnCheckIP, the message is the validator's error text alone, with no row
                // prefix.
                MessageBox.Show(result.ErrorContent.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxMask1.Focus();
                return;
            }
            Mask = strMask.Trim();
        }

        /// <summary>
        /// Same as OnCheckMask1 for the gateway row, except that moving on after three digits also
        /// selects the text in textBoxGate2.
        /// </summary>
        private void OnCheckGate1(object sender, KeyEventArgs e)
        {
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool shift = e.Shift;
            bool dot = (e.KeyCode == Keys.Decimal);

            if ((topRowDigit || keypadDigit) && !shift)
            {
                if (textBoxGate1.Text.Length == 3)
                {
                    textBoxGate2.Focus();
                    textBoxGate2.SelectAll();
                }
            }
            else if (dot)
            {
                if (textBoxGate1.Text.Length != 0)
                {
                    String strTemp = textBoxGate1.Text;
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    textBoxGate1.Text = strTemp;

                    textBoxGate2.Focus();
                    textBoxGate2.SelectAll();
                }
            }
        }

        /// <summary>
        /// Gateway counterpart of OnCheckMask2: three digits advance with the next part selected,
        /// Backspace or Delete on an empty part returns to textBoxGate1, and a stripped dot
        /// advances only if digits remain.
        /// </summary>
        private void OnCheckGate2(object sender, KeyEventArgs e)
        {
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool shift = e.Shift;
            bool deleteOrBack = (e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back);
            bool dot = (e.KeyCode == Keys.Decimal);

            if ((topRowDigit || keypadDigit || deleteOrBack) && !shift)
            {
                if (textBoxGate2.Text.Length == 3)
                {
                    textBoxGate3.Focus();
                    textBoxGate3.SelectAll();
                }
                else if (deleteOrBack && textBoxGate2.Text.Length == 0)
                {
                    textBoxGate1.Focus();
                    textBoxGate1.SelectAll();
                }
            }
            else if (dot)
            {
                if (textBoxGate2.Text.Length != 0)
                {
                    String strTemp = textBoxGate2.Text;
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    textBoxGate2.Text = strTemp;

                    if (textBoxGate2.Text.Length != 0)
                    {
                        textBoxGate3.Focus();
                        textBoxGate3.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as OnCheckGate2, moved one part to the right: it advances to textBoxGate4 and
        /// falls back to textBoxGate2.
        /// </summary>
        private void OnCheckGate3(object sender, KeyEventArgs e)
        {
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool shift = e.Shift;
            bool deleteOrBack = (e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back);
            bool dot = (e.KeyCode == Keys.Decimal);

            if ((topRowDigit || keypadDigit || deleteOrBack) && !shift)
            {
                if (textBoxGate3.Text.Length == 3)
                {
                    textBoxGate4.Focus();
                    textBoxGate4.SelectAll();
                }
                else if (deleteOrBack && textBoxGate3.Text.Length == 0)
                {
                    textBoxGate2.Focus();
                    textBoxGate2.SelectAll();
                }
            }
            else if (dot)
            {
                if (textBoxGate3.Text.Length != 0)
                {
                    String strTemp = textBoxGate3.Text;
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    textBoxGate3.Text = strTemp;

                    if (textBoxGate3.Text.Length != 0)
                    {
                        textBoxGate4.Focus();
                        textBoxGate4.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike OnCheckMask4, Backspace and Delete are allowed here. Emptying the box with them
        /// returns focus to textBoxGate3, and every other key-up that is not an unshifted digit
        /// removes the last character when the part holds more than digits.
        /// </summary>
        private void OnCheckGate4(object sender, KeyEventArgs e)
        {
            bool topRowDigit = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;
            bool keypadDigit = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;
            bool shift = e.Shift;
            bool deleteOrBack = (e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back);

            if ((topRowDigit || keypadDigit || deleteOrBack) && !shift)
            {
                if (deleteOrBack && textBoxGate4.Text.Length == 0)
                {
                    textBoxGate3.Focus();
                    textBoxGate3.SelectAll();
                }
            }
            else
            {
                if (textBoxGate4.Text.Length > 0 && !IsNumeric(textBoxGate4.Text))
                {
                    String strTemp = textBoxGate4.Text;
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    textBoxGate4.Text = strTemp;
                }
            }
        }

        /// <summary>
        /// Checks the row with the Getway kind. On success NetGate takes the trimmed row; the OK
        /// handler later replaces it with the value returned through ValidationIP.
        /// </summary>
        private void OnCheckGate(object sender, EventArgs e)
        {
            string strGate = textBoxGate1.Text + "." + textBoxGate2.Text + "." + textBoxGate3.Text + "." + textBoxGate4.Text;
            IPValidationRule vt = new IPValidationRule();
            vt.Kind = IPValidationRule.IPKind.Getway;
            var result = vt.Validate(strGate.Trim(), null);
            if (!result.IsValid)
            {
                MessageBox.Show(result.ErrorContent.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxGate1.Focus();
                return;
            }
            NetGate = strGate.Trim();
        }

        /// <summary>
        /// Returns true for text made only of digits, and also for empty text because * allows zero
        /// of them; \d in a .NET regex also matches non-ASCII decimal digits.
        /// </summary>
        private bool IsNumeric(string input)
        {
            return Regex.IsMatch(input, @"^\d*$");
        }
    }
}

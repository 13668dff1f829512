using System;
using System.Drawing;
using System.Windows.Forms;

namespace TestWinform
{
    /// <summary>
    /// The busy dialog LoadingManage shows: a message over a marquee bar. CloseWaitForm (from
    /// LoadingManage.Close or its timeout) or the user closes it.
    /// </summary>
    public class WaitForm : Form
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private bool closeRequested;

        public WaitForm()
        {
            Text = "请稍候";
            ClientSize = new Size(360, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(label);
            Controls.Add(new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee });
            // LoadingManage may BeginInvoke a close before ShowDialog runs; that needs the handle.
            CreateHandle();
        }

        public string Message
        {
            set
            {
                if (InvokeRequired)
                    BeginInvoke(new Action(() => label.Text = value));
                else
                    label.Text = value;
            }
        }

        public void CloseWaitForm()
        {
            closeRequested = true;
            if (Visible)
                Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (closeRequested)
                Close();
        }
    }
}

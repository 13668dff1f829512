/*
 * Lists the virtual serial ports reported by HH_Lib in a four-column grid (port, network address,
 * network port, port name) and lets the user edit, add or delete them. Add and delete launch
 * devcon.exe from the Driver subfolder with notifications unhooked during the launch. The window
 * procedure then waits for the arrival or removal messages that follow and rebuilds the grid.
 * ActualHardwareList, ActualDevices, ArrivalCount and the three flags carry state from a button
 * click to those later messages. Edits are checked per cell, mark the grid modified, and are
 * written back device by device by AcceptChanges, which Add, Delete and Close offer to run before
 * acting.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net;
using System.IO;
using System.Diagnostics;
using HardwareHelperLib;

namespace DeviceConfig
{
    public partial class Form1 : Form
    {
        private HH_Lib hwh = new HH_Lib();
        /// <summary>
        /// Snapshot of the device list taken when Add or Delete starts; RebuildTable copies values
        /// back from it after an add.
        /// </summary>
        private DEVICE_CONFIG[] ActualHardwareList;
        /// <summary>
        /// Device count at that snapshot; arrivals beyond it mean the new port has appeared.
        /// </summary>
        private int ActualDevices;
        /// <summary>
        /// Counts port arrivals since the last Add, Delete or Accept, which all reset it to zero.
        /// </summary>
        private int ArrivalCount;
        private bool AddFlag;
        /// <summary>
        /// Set only by Delete so that a removal message rebuilds the grid once; the handler clears
        /// it.
        /// </summary>
        private bool RemoveFlag;
        /// <summary>
        /// Set by any cell edit and cleared after a rebuild or accept, because rebuilding writes
        /// cells and would otherwise leave it set.
        /// </summary>
        private bool ModifiedFlag;

        /// <summary>
        /// Sequential 32-bit fields matching the header pointed to by LParam; only the device type
        /// field is read.
        /// </summary>
        private struct DEV_BROADCAST_HDR
        {
            public UInt32 dbch_Size;
            public UInt32 dbch_DeviceType;
            public UInt32 dbch_Reserved;
        }

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            int count;

            count = FillTable();
            // register for notifications
            hwh.HookHardwareNotifications(Handle, true);
            // update number of attached devices
            label1.Text = count + " Devices Attached";
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // hwh is nulled below, so a second closing pass skips the unhook.
            if (hwh != null)
            {
                // no more notifications needed
                hwh.CutLooseHardwareNotifications(Handle);
            }
            hwh = null;
        }

        protected override void WndProc(ref Message m)
        {
            DEV_BROADCAST_HDR NotificationHeader;

            switch (m.Msg)
            {
                case 0x219:
                    switch (m.WParam.ToInt32())
                    {
                        case 7: // device nodes changed - ignore
                            break;

                        case 0x8004: // device removed
                            // A zero LParam carries no header, so it is not read.
                            if (m.LParam != IntPtr.Zero)
                            {
                                NotificationHeader = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
                                // Removals of type-3 devices are ignored unless a Delete started
                                // them.
                                if ((NotificationHeader.dbch_DeviceType == 3) && (RemoveFlag == true))
                                {
                                    // rebuild device list (thus number of devices) and reenable buttons
                                    RemoveFlag = false;
                                    RebuildTable();
                                    EnableButtons();
                                }
                            }
                           break;

                        case 0x8000: // device arrived
                            if (m.LParam != IntPtr.Zero)
                            {
                                NotificationHeader = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
                                if (NotificationHeader.dbch_DeviceType == 3)
                                {
                                    ArrivalCount++;
                                    // With two devices before Add, ActualDevices is 2, so the
                                    // first two arrivals are ignored and the third triggers the
                                    // rebuild and re-enables the buttons.
                                    if (ArrivalCount > ActualDevices)
                                    {
                                        // rebuild device list (thus number of devices) and reenable buttons
                                        RebuildTable();
                                        EnableButtons();
                                    }
                                }
                            }
                            break;

                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }

            // The message always goes on to the base handler, whatever the switch did.
            base.WndProc(ref m);
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            AcceptChanges();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The form closes whether or not the user chose to accept pending edits.
            CheckChanges();
            Close();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string BasePath;
            // Caps the grid at four ports before anything else happens.
            if (dataGridView1.Rows.Count >= 4)
            {
                MessageBox.Show("More virtual COM ports not allowed", "Caution", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // If the user chose to accept pending edits, the add is dropped and must be clicked
            // again.
            if (CheckChanges() == true)
                return;
            // Buttons stay disabled until the arrival handler calls EnableButtons, or devcon fails
            // to start.
            DisableButtons();
            // reset count of arrived devices
            ArrivalCount = 0;
            // something is to be added
            AddFlag = true;
            // get actual device list
            ActualHardwareList = hwh.GetAll();
            ActualDevices = ActualHardwareList.Length;
            // no more notifications needed
            hwh.CutLooseHardwareNotifications(Handle);

            // get application folde and construct path to driver
            BasePath = Path.Combine(Directory.GetCurrentDirectory(), "Driver");
            // prepare process information for devcon console utility
            Process P = new Process();
            P.StartInfo.FileName = "devcon.exe";
            // Runs the install command with the Driver folder as working directory, so the inf
            // file is found there.
            P.StartInfo.Arguments = @"install mi_vcp.inf UMDF\mi_vcp";
            P.StartInfo.WorkingDirectory = BasePath;
            P.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

            // execute the process
            try
            {
                P.Start();
            }
            catch
            {
                MessageBox.Show("Devcon.exe not found. \nApplication is not properly installed.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                EnableButtons();
            }

            // register for notifications back
            hwh.HookHardwareNotifications(Handle, true);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            string BaseID = "";
            int index = 0;
            // With no rows there is nothing to select, so the method returns at once.
            if (dataGridView1.RowCount == 0)
                return;
            if (CheckChanges() == true)
                return;
            // reset count of arrived devices
            ArrivalCount = 0;
            // not adding, but removing
            RemoveFlag = true;
            AddFlag = false;
            // get actual device list
            ActualHardwareList = hwh.GetAll();
            ActualDevices = ActualHardwareList.Length;
            // get index of selected row
            index = dataGridView1.SelectedCells[0].RowIndex;
            // get hardware id
            BaseID = hwh.GetPortID(dataGridView1.Rows[index].Cells[0].Value.ToString());
            // An empty ID from GetPortID means the port was not resolved, and nothing is removed.
            if (BaseID != "")
            {
                BaseID = @"@ROOT\PORTS\" + BaseID;
                // stop looking for notifications
                hwh.CutLooseHardwareNotifications(Handle);

                // get application folde and construct path to driver
                string BasePath = Path.Combine(Directory.GetCurrentDirectory(), "Driver");
                // prepare process information for devcon console utility
                Process P = new Process();
                P.StartInfo.FileName = "devcon.exe";
                // Quotes inside the ID are stripped before the whole argument is wrapped in
                // quotes.
                P.StartInfo.Arguments = "remove \"" + BaseID.Replace("\"", "") + "\"";
                P.StartInfo.WorkingDirectory = BasePath;
                P.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                // execute the process
                try
                {
                    P.Start();
                    // The row leaves the grid as soon as devcon starts, without waiting for it to
                    // finish; the removal message later rebuilds the grid.
                    dataGridView1.Rows.Remove(dataGridView1.Rows[index]);
                }
                catch
                {
                    MessageBox.Show("Devcon.exe not found. \nApplication is not properly installed.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }

                // look for notifications back again
                hwh.HookHardwareNotifications(Handle, true);

                // refresh number of attached devices
                ActualHardwareList = hwh.GetAll();
                ActualDevices = ActualHardwareList.Length;
            }
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == 1)  // Value is IP address
            {
                string IP = e.FormattedValue.ToString();
                IPAddress addr;
                // check if there are exactly 4 parts
                if ((IP.Split('.').Length - 1 != 3) || (IPAddress.TryParse(IP, out addr) == false))
                    e.Cancel = dataGridView1.RefreshEdit();
            }
            else if (e.ColumnIndex == 2)  // Value is IP port
            {
                int port = SafeConvert(e.FormattedValue.ToString(), 10);
                // SafeConvert returns 0 for non-numeric text, so "abc" and "7999" are both
                // rejected.
                if ((port < 8000) || (port > 65535))
                    e.Cancel = dataGridView1.RefreshEdit();
            }
            else if (e.ColumnIndex == 3)   // Value is COM port name
            {
                string portName = e.FormattedValue.ToString();
                // "COM3" passes; "COM0" and "COMX" fail because the number converts to 0, and
                // "COM256" fails because it exceeds 255.
                if ((portName.Length < 4) || (portName.Length > 6) || (portName.Substring(0, 3).ToLower() != "com") ||
                    (SafeConvert(portName.Substring(3, portName.Length - 3), 10) == 0) ||
                    (SafeConvert(portName.Substring(3, portName.Length - 3), 10) > 255))
                    e.Cancel = dataGridView1.RefreshEdit();
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indices are header cells, so they do not mark the grid modified.
            if ((e.ColumnIndex >= 0) && (e.RowIndex >= 0))
                ModifiedFlag = true;
        }

        /// <summary>
        /// Returns true only when there were edits and the user chose to accept them, which tells
        /// Add and Delete to abort.
        /// </summary>
        private bool CheckChanges()
        {
            if (ModifiedFlag == true)
            {
                if (MessageBox.Show("Data in table was changed.\nDo you want to accept changes instead?", "Warning",
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    AcceptChanges();
                    return true;
                }
            }
            return false;
        }

        private void AcceptChanges()
        {
            // One instance is reused and refilled for every row.
            DEVICE_CONFIG C = new DEVICE_CONFIG();
            string BaseID;

            // stop looking for notifications
            AddFlag = false;
            ArrivalCount = 0;
            // Notifications are off while devices are updated and their state cycled; the grid is
            // rebuilt once after the loop.
            hwh.CutLooseHardwareNotifications(Handle);
            // save all table data as registry
            foreach (DataGridViewRow R in dataGridView1.Rows)
            {
                C.FriendlyName = R.Cells[0].Value.ToString();
                C.IPAddress = R.Cells[1].Value.ToString();
                // A port that does not parse is stored as 0.
                C.IPPort = SafeConvert(R.Cells[2].Value.ToString(), 10);
                C.COMName = R.Cells[3].Value.ToString();
                BaseID = hwh.UpdateDevice(C);
                // Each updated device is set to state false and then true before the next row.
                hwh.SetDeviceState(BaseID, false);
                hwh.SetDeviceState(BaseID, true);
            }
            // look for notifications again
            hwh.HookHardwareNotifications(Handle, true);
            // rebuild device list (thus number of devices) and reenable buttons
            RebuildTable();
            // acept changes to table
            ModifiedFlag = false;
        }

        private void EnableButtons()
        {
            Application.UseWaitCursor = false;
            buttonAccept.Enabled = true;
            buttonAdd.Enabled = true;
            buttonDelete.Enabled = true;
        }

        private void DisableButtons()
        {
            Application.UseWaitCursor = true;
            buttonAccept.Enabled = false;
            buttonAdd.Enabled = false;
            buttonDelete.Enabled = false;
        }

        private void RebuildTable()
        {
            // Clears every row so that FillTable starts from an empty grid and builds its template
            // row again.
            while (dataGridView1.Rows.Count > 0)
                dataGridView1.Rows.Remove(dataGridView1.Rows[0]);
            int count = FillTable();
            label1.Text = "Attached devices: " + count;
            // adding a device means a device arrival, which did not come until here, so UpdateDevice needs to be called
            if (AddFlag == true)
            {
                // Matches snapshot entries to rows by friendly name and writes the snapshot values
                // into the matching rows.
                foreach (DEVICE_CONFIG C in ActualHardwareList)
                {
                    foreach (DataGridViewRow R in dataGridView1.Rows)
                    {
                        if (C.FriendlyName == R.Cells[0].Value.ToString())
                        {
                            R.Cells[1].Value = C.IPAddress;
                            R.Cells[2].Value = C.IPPort;
                            R.Cells[3].Value = C.COMName;
                            // UpdateDevice is called only when the rebuild found more devices than
                            // the snapshot held, that is, after a port was added.
                            if (count > ActualDevices)
                                hwh.UpdateDevice(C);
                        }
                    }
                }
            }
            // Writing cells above raised CellValueChanged, so the modified flag is cleared here.
            ModifiedFlag = false;
        }

        private int FillTable()
        {
            // get device list
            DEVICE_CONFIG[] HardwareList = hwh.GetAll();

            // fill table
            foreach (DEVICE_CONFIG C in HardwareList)
            {
                DataGridViewRow R;
                // The first row gets four text cells, one per grid column; later rows clone row 0
                // to get the same cell layout.
                if (dataGridView1.Rows.Count == 0)
                {
                    R = new DataGridViewRow();
                    DataGridViewCell Val = new DataGridViewTextBoxCell();
                    R.Cells.Add(Val);
                    Val = new DataGridViewTextBoxCell();
                    R.Cells.Add(Val);
                    Val = new DataGridViewTextBoxCell();
                    R.Cells.Add(Val);
                    Val = new DataGridViewTextBoxCell();
                    R.Cells.Add(Val);
                }
                else
                    R = (DataGridViewRow)dataGridView1.Rows[0].Clone();
                R.Cells[0].Value = C.FriendlyName;
                R.Cells[1].Value = C.IPAddress;
                // The port goes in as text so it matches what the editor and validator handle.
                R.Cells[2].Value = C.IPPort.ToString();
                R.Cells[3].Value = C.COMName;
                dataGridView1.Rows.Add(R);
            }
            // Returns the number of devices listed, which Load and RebuildTable show in label1.
            return HardwareList.Length;
        }

        /// <summary>
        /// Any parse failure or overflow, such as "abc" or "99999999999", returns 0, which the
        /// validators treat as invalid.
        /// </summary>
        private int SafeConvert(string S, int Base)
        {
            try
            {
                return Convert.ToInt32(S, Base);
            }
            catch
            {
                return 0;
            }
        }
    }
}

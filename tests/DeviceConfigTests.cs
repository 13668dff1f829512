/*
 * UI tests for DeviceConfig's Form1. Each test writes Driver/ports.txt, opens the form and works
 * it through its private grid, label and buttons, which are reached by reflection. Message boxes
 * are answered from a timer, and the saved ports are read back with HH_Lib.GetAll. The constructor
 * and Dispose change and restore process-wide state: PATH and the current directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceConfig;
using HardwareHelperLib;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// Drives DeviceConfig's Form1 through its own buttons and grid, with the HardwareHelperLib and
    /// devcon stand-ins working in a temporary folder laid out like the program's: Driver/ holds
    /// devcon.exe and ports.txt, and the folder is the current one.
    /// </summary>
    public class DeviceConfigTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "DeviceConfig" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so Dispose can put the process's current directory and PATH back for the tests
        /// that follow.
        /// </summary>
        private readonly string oldDir = Directory.GetCurrentDirectory();
        private readonly string oldPath = Environment.GetEnvironmentVariable("PATH");
        private Form1 form;

        public DeviceConfigTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Driver"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Driver", "devcon.exe"), Path.Combine(dir, "Driver", "devcon.exe"));
            // Prepending puts this Driver folder ahead of any other devcon on PATH.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(dir, "Driver") + Path.PathSeparator + oldPath);
            Directory.SetCurrentDirectory(dir);
        }

        public void Dispose()
        {
            // The close test has already disposed the form, so it is closed only when still open.
            if (form != null && !form.IsDisposed)
                form.Close();
            // The folder stops being the current directory before it is deleted.
            Directory.SetCurrentDirectory(oldDir);
            Environment.SetEnvironmentVariable("PATH", oldPath);
            Directory.Delete(dir, true);
        }

        private void Open(int ports)
        {
            File.WriteAllLines(Path.Combine("Driver", "ports.txt"), Enumerable.Range(0, ports).Select(i => $"000{i} 1 1 127.0.0.{i + 1} {8000 + i} COM{i + 1}"));
            form = new Form1();
            form.Show();
            // Lets the form handle its pending messages, such as loading the grid, before the test
            // reads it.
            Application.DoEvents();
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null and the
        /// call throw.
        /// </summary>
        private T Field<T>(string name) => (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        private DataGridView Grid => Field<DataGridView>("dataGridView1");
        private string Label => Field<Label>("label1").Text;
        /// <summary>
        /// Cell values of one row in column order: name, IP, port, COM name.
        /// </summary>
        private object[] Row(int row) => Grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();

        /// <summary>Types text into a cell and presses Enter, as a user would.</summary>
        private void Edit(int row, int column, string text)
        {
            // EndEdit commits the typed text through the grid's validation, so a rejected value
            // never reaches the cell.
            Grid.CurrentCell = Grid.Rows[row].Cells[column];
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = text;
            Grid.EndEdit();
        }

        /// <summary>Answers the next message box with the given button; returns where its caption goes.</summary>
        private string[] Answer(DialogResult answer)
        {
            // A one-slot array lets the tick handler hand the caption back after Answer has
            // returned; callers read it once the click that opened the box returns.
            string[] caption = { null };
            // A Windows Forms timer ticks on the UI thread, including inside the message loop of a
            // modal box, so it can reach a box opened by the click.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Any open form other than the main one is taken as the box; until one exists the
                // tick returns and tries again 50 ms later.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                if (box == null)
                    return;
                // Disposed first so the timer answers a single box only.
                timer.Dispose();
                caption[0] = box.Text;
                // Setting DialogResult on a modal form closes it with that result.
                box.DialogResult = answer;
            };
            timer.Start();
            return caption;
        }

        private static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Pumps messages while polling so background work that reports back to the form can
            // finish; after 30 seconds the final assertion fails.
            while (!done() && watch.ElapsedMilliseconds < 30000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        [Fact]
        public void ListsThePortsWithTheirCount()
        {
            Open(3);
            Assert.Equal("3 Devices Attached", Label);
            Assert.Equal(3, Grid.Rows.Count);
            Assert.Equal(new object[] { "Virtual COM Port 0001", "127.0.0.2", "8001", "COM2" }, Row(1));
        }

        [Fact]
        public void CellEditsFollowTheirRules()
        {
            Open(1);
            // Each case is column, text, whether accepted. Column 1 needs a four-part IP with each
            // part at most 255, column 2 a port from 8000 to 65535, and column 3 COM1 to COM255 in
            // any letter case.
            var cases = new[]
            {
                (1, "127.0.0.9", true), (1, "127.0.0", false), (1, "127.0.0.300", false),
                (2, "65535", true), (2, "7999", false), (2, "65536", false), (2, "abc", false), (2, "8000", true),
                (3, "COM255", true), (3, "COM256", false), (3, "COM0", false), (3, "LPT1", false), (3, "com7", true),
            };
            foreach (var (column, text, accepted) in cases)
            {
                object before = Grid.Rows[0].Cells[column].Value;
                Edit(0, column, text);
                // After a rejected EndEdit the grid stays in edit mode, and cancelling drops the
                // text so the cell is compared at its previous value.
                Grid.CancelEdit();
                Assert.True(Equals(accepted ? text : before, Grid.Rows[0].Cells[column].Value), column + " " + text);
            }
        }

        [Fact]
        public void AcceptWritesTheRowsBack()
        {
            Open(2);
            Edit(1, 1, "127.0.0.50");
            Edit(1, 2, "9000");
            Edit(1, 3, "COM7");
            // The library returns the port as an int while the grid shows the string. Accepting
            // also switches the label to its "Attached devices" form and clears ModifiedFlag.
            Field<Button>("buttonAccept").PerformClick();
            DEVICE_CONFIG port = new HH_Lib().GetAll()[1];
            Assert.Equal(new object[] { "Virtual COM Port 0001", "127.0.0.50", 9000, "COM7" }, new object[] { port.FriendlyName, port.IPAddress, port.IPPort, port.COMName });
            Assert.Equal(new object[] { "Virtual COM Port 0001", "127.0.0.50", "9000", "COM7" }, Row(1));
            Assert.Equal("Attached devices: 2", Label);
            Assert.False(Field<bool>("ModifiedFlag"));
        }

        [Fact]
        public void AddPortRebuildsTheGridAndStopsAtFour()
        {
            Open(3);
            Field<Button>("buttonAdd").PerformClick();
            Assert.False(Field<Button>("buttonAdd").Enabled);
            WaitFor(() => Field<Button>("buttonAdd").Enabled);
            Assert.Equal("Attached devices: 4", Label);
            Assert.Equal(new object[] { "Virtual COM Port 0003", "127.0.0.1", "8000", "COM4" }, Row(3));
            Assert.Equal(new object[] { "Virtual COM Port 0002", "127.0.0.3", 8002, "COM3" }, Row(2));

            // A fifth port is refused with a "Caution" box, and the library keeps four.
            string[] caption = Answer(DialogResult.OK);
            Field<Button>("buttonAdd").PerformClick();
            Assert.Equal("Caution", caption[0]);
            Assert.True(Field<Button>("buttonAdd").Enabled);
            Assert.Equal(4, new HH_Lib().GetAll().Length);
        }

        [Fact]
        public void AddPortWithoutDevconSaysSo()
        {
            Open(1);
            // devcon is removed after the form opened, so Add fails with an "Error" box and leaves
            // the single port.
            File.Delete(Path.Combine("Driver", "devcon.exe"));
            string[] caption = Answer(DialogResult.OK);
            Field<Button>("buttonAdd").PerformClick();
            Assert.Equal("Error", caption[0]);
            Assert.True(Field<Button>("buttonAdd").Enabled);
            Assert.Single(new HH_Lib().GetAll());
        }

        [Fact]
        public void DeletePortRebuildsTheGrid()
        {
            Open(3);
            // The current cell picks the row to delete. The grid drops it at once, while the label
            // is updated later, hence the wait.
            Grid.CurrentCell = Grid.Rows[1].Cells[2];
            Field<Button>("buttonDelete").PerformClick();
            Assert.Equal(2, Grid.Rows.Count);
            WaitFor(() => Label == "Attached devices: 2");
            Assert.Equal(new[] { "Virtual COM Port 0000", "Virtual COM Port 0002" }, new HH_Lib().GetAll().Select(c => c.FriendlyName));
            Assert.Equal("Virtual COM Port 0002", Row(1)[0]);
        }

        [Fact]
        public void AddAndCloseAskAboutPendingEdits()
        {
            Open(2);
            // An unsaved edit makes Add ask first; Yes saves 9000 before going on.
            Edit(0, 2, "9000");
            string[] caption = Answer(DialogResult.Yes);
            Field<Button>("buttonAdd").PerformClick();
            Assert.Equal("Warning", caption[0]);
            Assert.Equal(9000, new HH_Lib().GetAll()[0].IPPort);
            Assert.True(Field<Button>("buttonAdd").Enabled);

            Edit(0, 2, "9001");
            // Close with No discards the pending 9001: the form closes and the port count stays at
            // two.
            caption = Answer(DialogResult.No);
            Field<Button>("buttonClose").PerformClick();
            Assert.Equal("Warning", caption[0]);
            Assert.True(form.IsDisposed);
            Assert.Equal(9000, new HH_Lib().GetAll()[0].IPPort);
            Assert.Equal(2, new HH_Lib().GetAll().Length);
        }
    }
}

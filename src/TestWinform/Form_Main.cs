/*
 * The main window of 调试助手. On load it creates DeviceManage, starts its worker and loads the
 * managed cameras; on closing it sends CMD_EXITAPP and waits for its event. Each DeviceManage
 * command has a button that sends it for the selected cameras with the parameters its handler
 * reads; long ones wait under the busy dialog until their events arrive. The current camera's
 * parameter tree is edited in place (each edit goes out with the camera's command for that key),
 * its users, clock, name and self-test have controls above it, its live video plays in a panel,
 * its MJPEG frames and last plate image are shown through BmpResult, and its stored plate results
 * are queried into a grid.
 * DeviceManage reports on pool and SDK threads, so everything shown is marshalled to this thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Seltedex.DeviceSDK;
using Seltedex.SmartDevice;

namespace TestWinform
{
    /// <summary>
    /// Keeps one DeviceManage, created in OnLoad, and one current camera in shown; only Follow
    /// changes shown and subscribes to its PropertyChanged. Commands take two routes. Send and
    /// SendEach queue them through the manager and may register them in waiting, a set shared under
    /// its lock with OnCommandExecuted, which closes the busy dialog when the event of the last
    /// registered command removes it. SendShown, OnKeyEdited and OnMJPEG hand commands straight to
    /// the current camera, with only their result texts. A one-second timer started in OnLoad runs
    /// RefreshView, which mirrors manage.Devices into the list, notices a reloaded parameter tree
    /// and copies key values into the grid. Reports from other threads reach the controls only
    /// through UI.
    /// </summary>
    public class Form_Main : Form
    {
        // The camera address the device code gives a camera after a factory reset.
        private const string FactoryIP = "100.100.100.101";

        /// <summary>
        /// A key's path and the camera command whose case sets that camera value (the one
        /// CorythosaurusDevice.DeviceInfo.cs reads into the key, where it reads one). A row of more than one path is the group
        /// of a command whose case reads a ParameterKey[], in the order the case reads it; a key
        /// in several rows goes with the first. Keys in no row are sent with 保存参数.
        /// </summary>
        private static readonly string[][] KeyCommands =
        {
            new[] { SeltedexDevice.CMD_ENABLENTP, "System//NTPEnable" },
            new[] { SeltedexDevice.CMD_NTPSERVERADDR, "System//NTPServer" },
            new[] { SeltedexDevice.CMD_TIMEZONE, "System//TimeZone" },
            new[] { SeltedexDevice.CMD_TRACERANK, "System//TraceRank" },
            new[] { SeltedexDevice.CMD_AGCENABLE, "CamApp//AGCEnable" },
            new[] { SeltedexDevice.CMD_AGCLIGHTBASELINE, "CamApp//AGCTh" },
            new[] { SeltedexDevice.CMD_AGCPARAMETER, "CamApp//AGCShutterLOri", "CamApp//AGCShutterHOri", "CamApp//AGCGainLOri", "CamApp//AGCGainHOri" },
            new[] { SeltedexDevice.CMD_AGCSCENE, "CamApp//AGCScene" },
            new[] { SeltedexDevice.CMD_MANUALSHUTTER, "CamApp//Shutter" },
            new[] { SeltedexDevice.CMD_MANUALGAIN, "CamApp//Gain" },
            new[] { SeltedexDevice.CMD_SETAGCZONE }.Concat(Enumerable.Range(1, 16).Select(i => "CamApp//AGCZone//AGC" + i)).ToArray(),
            new[] { SeltedexDevice.CMD_AWBENABLE, "CamApp//AWBEnable" },
            new[] { SeltedexDevice.CMD_MANUALRGB, "CamApp//GainR", "CamApp//GainG", "CamApp//GainB" },
            new[] { SeltedexDevice.CMD_COLORMATRIXMODE, "CamApp//ImageEnhancementEnable" },
            new[] { SeltedexDevice.CMD_CONTRAST, "CamApp//Contrast" },
            new[] { SeltedexDevice.CMD_SATURATION, "CamApp//Saturation" },
            new[] { SeltedexDevice.CMD_EDGEENALBE, "CamApp//EdgeEnhance" },
            new[] { SeltedexDevice.CMD_GAMMA, "CamApp//GammaEnable" },
            new[] { SeltedexDevice.CMD_GAMMASTRENGTH, "CamApp//GammaStrength" },
            new[] { SeltedexDevice.CMD_BLACKWHITEMODE, "CamApp//GrayImageEnable" },
            new[] { SeltedexDevice.CMD_COLORGRADATION, "CamApp//ColorGradation" },
            new[] { SeltedexDevice.CMD_WDRLEVEL, "CamApp//WDRLevel" },
            new[] { SeltedexDevice.CMD_DENOISEMODE, "CamApp//DeNoiseMode" },
            new[] { SeltedexDevice.CMD_DENOISELEVEL, "CamApp//DeNoiseLevel" },
            new[] { SeltedexDevice.CMD_JPEGCOMPRESSRATE, "CamApp//JpegCompressRate" },
            new[] { SeltedexDevice.CMD_JPEGENABLEAUTORATE, "CamApp//JpegAutoCompressEnable" },
            new[] { SeltedexDevice.CMD_JPEGCOMPRESSPARAM, "CamApp//JpegCompressRateHigh", "CamApp//JpegCompressRateLow", "CamApp//JpegExpectSize" },
            new[] { SeltedexDevice.CMD_SETH264BITRATECONTROL, "CamApp//H264BitRateControl" },
            new[] { SeltedexDevice.CMD_SETH264BITRATE, "CamApp//TargetBitRate" },
            new[] { SeltedexDevice.CMD_SETATTACHH264BITRATE, "CamApp//TargetBitRateSecond" },
            new[] { SeltedexDevice.CMD_OSDMJPEGENABLE, "Overlay//JPEG//Enable" },
            new[] { SeltedexDevice.CMD_OSDMJPEGTIME, "Overlay//JPEG//DateTime" },
            new[] { SeltedexDevice.CMD_OSDMJPEGPLATE, "Overlay//JPEG//Plate" },
            new[] { SeltedexDevice.CMD_OSDMJPEGTEXT, "Overlay//JPEG//String" },
            new[] { SeltedexDevice.CMD_OSDMJPEGFONT, "Overlay//JPEG//Size", "Overlay//JPEG//R", "Overlay//JPEG//G", "Overlay//JPEG//B" },
            new[] { SeltedexDevice.CMD_OSDMJPEGPOS, "Overlay//JPEG//X", "Overlay//JPEG//Y" },
            new[] { SeltedexDevice.CMD_OSDH264ENABLE, "Overlay//H264//Enable" },
            new[] { SeltedexDevice.CMD_OSDH264TIME, "Overlay//H264//DateTime" },
            new[] { SeltedexDevice.CMD_OSDH264TEXT, "Overlay//H264//String" },
            new[] { SeltedexDevice.CMD_OSDH264FONT, "Overlay//H264//Size", "Overlay//H264//R", "Overlay//H264//G", "Overlay//H264//B" },
            new[] { SeltedexDevice.CMD_OSDH264POS, "Overlay//H264//X", "Overlay//H264//Y" },
            new[] { SeltedexDevice.CMD_OSDATTACHH264ENABLE, "Overlay//H264Second//Enable" },
            new[] { SeltedexDevice.CMD_OSDATTACHH264TIME, "Overlay//H264Second//DateTime" },
            new[] { SeltedexDevice.CMD_OSDATTACHH264TEXT, "Overlay//H264Second//String" },
            new[] { SeltedexDevice.CMD_OSDATTACHH264FONT, "Overlay//H264Second//Size", "Overlay//H264Second//R", "Overlay//H264Second//G", "Overlay//H264Second//B" },
            new[] { SeltedexDevice.CMD_OSDATTACHH264POS, "Overlay//H264Second//X", "Overlay//H264Second//Y" },
            new[] { SeltedexDevice.CMD_EXTERNSYNCMODE, "CamApp//SyncPowerMode", "CamApp//SyncPowerDelay" },
            new[] { SeltedexDevice.CMD_CVBSDISPLAYMODE, "CamApp//CVBSMode" },
            new[] { SeltedexDevice.CMD_TRIGERIO, "HvDsp//Trigger//TriggerOutNormalStatus", "CamApp//CaptureSynOutputType" },
            new[] { SeltedexDevice.CMD_LIGHTIO, "CamApp//LEDPolarity", "CamApp//LEDOutputType" },
            new[] { SeltedexDevice.CMD_LED_PLUSEWIDTH, "CamApp//LEDPluseWidth" },
            new[] { SeltedexDevice.CMD_SET_CAPTURE_SHUTTER, "CamApp//CaptureShutterEnable", "CamApp//CaptureShutter" },
            new[] { SeltedexDevice.CMD_SET_CAPTURE_GAIN, "CamApp//CaptureGainEnable", "CamApp//CaptureGain" },
            new[] { SeltedexDevice.CMD_SET_CAPTURE_SHARPEN, "CamApp//CaptureSharpenEnable", "CamApp//CaptureSharpen" },
            new[] { SeltedexDevice.CMD_SET_CAPTURE_AUTO, "CamApp//CaptureAutoParam", "CamApp//CaptureShutter", "CamApp//CaptureGain" },
            new[] { SeltedexDevice.CMD_SET_AWBWORKMODE, "CamApp//AWBWorkMode" },
            new[] { SeltedexDevice.CMD_SET_H264RESOLUTION, "CamApp//Resolution" },
            new[] { SeltedexDevice.CMD_SET_AUTOCONTROL_CAMMERAENABLE, "CamApp//AutoControlAll" },
        };

        /// <summary>
        /// Null until OnLoad runs; OnFormClosing checks for that, while the button and timer
        /// handlers use it without a check.
        /// </summary>
        private DeviceManage manage;
        /// <summary>
        /// The current camera, or null when there is none. Only Follow assigns it, and every
        /// per-camera action returns early while it is null.
        /// </summary>
        private SeltedexDevice shown;
        /// <summary>
        /// The first section of shown.Sections when the tree was last built. RefreshView compares
        /// it by reference to notice that the camera's parameters have been loaded again.
        /// </summary>
        private ParameterSection shownFirst;
        /// <summary>
        /// Set when the exit sequence starts, so a later FormClosing returns without sending
        /// CMD_EXITAPP a second time.
        /// </summary>
        private bool exiting;
        /// <summary>
        /// Commands the busy dialog is waiting for. The UI thread adds them in Send and clears them
        /// in Wait, and the manager's event thread removes them in OnCommandExecuted, so every
        /// access takes the lock.
        /// </summary>
        private readonly HashSet<DeviceCommand> waiting = new HashSet<DeviceCommand>();
        /// <summary>
        /// Holders of the last MJPEG frame and the last plate image. Their PropertyChanged
        /// handlers, hooked in the constructor, pass BmpData on to ShowImage.
        /// </summary>
        private readonly BmpResult mjpegBmp = new BmpResult("MJPEG");
        private readonly BmpResult plateBmp = new BmpResult("Plate");
        /// <summary>
        /// This is the Windows Forms timer, so Tick and the RefreshView it drives run on this
        /// window's thread once every 1000 ms.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 1000 };

        /// <summary>
        /// RefreshView fills these six columns in this order from the texts array and creates each
        /// item with six empty subitems to match.
        /// </summary>
        private readonly ListView listDevices = NewList("名称", "IP", "MAC", "序列号", "型号", "状态");
        /// <summary>
        /// RefreshOnline writes the cells of each DeviceInfo in this column order.
        /// </summary>
        private readonly ListView listOnline = NewList("IP", "MAC", "序列号", "型号", "名称");
        private readonly TreeView treeSections = new TreeView { Dock = DockStyle.Left, Width = 240, HideSelection = false };
        /// <summary>
        /// Only column 1 (值) is ever editable. ShowKeys locks the other cells and any read-only
        /// key's row, and OnKeyEdited and RefreshView read and write that column by index.
        /// </summary>
        private readonly DataGridView gridKeys = NewGrid();
        /// <summary>
        /// Bound through DataSource to whatever QueryPlateResult returns in OnQuery.
        /// </summary>
        private readonly DataGridView gridResults = NewGrid();
        private readonly Panel panelVideo = new Panel { Dock = DockStyle.Fill, BackColor = Color.Black };
        private readonly PictureBox pictureMJPEG = NewPicture();
        private readonly PictureBox picturePlate = NewPicture();
        private readonly TextBox textLog = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly TextBox textWhite = new TextBox { Width = 200 };
        private readonly TextBox textPlate = new TextBox { Width = 160 };
        private readonly TextBox textPath = new TextBox { Width = 400, ReadOnly = true };
        private readonly TextBox textUser = new TextBox { Width = 160 };
        private readonly TextBox textPassword = new TextBox { Width = 160, UseSystemPasswordChar = true };
        private readonly TextBox textMember = new TextBox { Width = 100 };
        private readonly TextBox textMemberPassword = new TextBox { Width = 100, UseSystemPasswordChar = true };
        private readonly TextBox textMemberNewPassword = new TextBox { Width = 100, UseSystemPasswordChar = true };
        private readonly ComboBox comboMemberLevel = new ComboBox { Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox textName = new TextBox { Width = 120 };
        private readonly CheckBox checkAutoSave = new CheckBox { Text = "自动保存识别结果", AutoSize = true };
        private readonly CheckBox checkLog = new CheckBox { Text = "保存程序日志", AutoSize = true };
        private readonly CheckBox checkMaximize = new CheckBox { Text = "主窗口默认最大化", AutoSize = true };

        /// <summary>
        /// Builds only the layout and hooks the handlers. manage does not exist until OnLoad, and
        /// nothing here touches it.
        /// </summary>
        public Form_Main()
        {
            Text = "调试助手";
            ClientSize = new Size(1400, 860);
            StartPosition = FormStartPosition.CenterScreen;

            // The top toolbar. Most of its buttons act on every camera selected in listDevices.
            FlowLayoutPanel tools = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            AddButton(tools, "搜索", OnSearch);
            AddButton(tools, "连接", OnConnect);
            AddButton(tools, "断开", OnDisconnect);
            AddButton(tools, "刷新", OnRefresh);
            AddButton(tools, "修改IP", OnModifyIP);
            AddButton(tools, "移除", OnRemove);
            AddButton(tools, "恢复默认", OnRestoreDefault);
            AddButton(tools, "恢复出厂", OnRestoreFactory);
            AddButton(tools, "重启", OnRestart);
            AddButton(tools, "保存参数", OnSaveParameter);
            AddButton(tools, "下载INI", OnDownloadIni);
            AddButton(tools, "上传INI", OnUploadIni);
            AddButton(tools, "全部关闭", OnCloseAll);
            AddField(tools, "白名单/车牌:", textWhite);
            AddButton(tools, "上传白名单", OnUploadWhiteList);
            // Downloading sends only each camera's MAC, so it needs no text in textWhite. The
            // other three send the trimmed text and refuse to send when it is empty.
            AddButton(tools, "下载白名单", (s, e) => SendWhite(DeviceManage.CMD_DOWNLOADWHITE, "下载白名单", false));
            AddButton(tools, "添加白名单", (s, e) => SendWhite(DeviceManage.CMD_ADDWHITENAMELIST, "添加白名单", true));
            AddButton(tools, "删除白名单", (s, e) => SendWhite(DeviceManage.CMD_DELETEWHITENAMELIST, "删除白名单", true));
            AddButton(tools, "查询白名单", (s, e) => SendWhite(DeviceManage.CMD_GETONEWHITENAME, "查询白名单", true));

            Panel online = new Panel { Dock = DockStyle.Bottom, Height = 220 };
            FlowLayoutPanel onlineTools = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            onlineTools.Controls.Add(new Label { Text = "在线设备", AutoSize = true, Anchor = AnchorStyles.Left });
            AddButton(onlineTools, "添加", OnAdd);
            online.Controls.Add(listOnline);
            online.Controls.Add(onlineTools);
            Panel left = new Panel { Dock = DockStyle.Left, Width = 680 };
            // Docking lays out the last added control first. The bottom panel is added after the
            // Fill list, so it gets its strip first and listDevices takes the rest.
            left.Controls.Add(listDevices);
            left.Controls.Add(online);
            listDevices.SelectedIndexChanged += OnDeviceSelected;

            TabPage pageKeys = new TabPage("参数");
            pageKeys.Controls.Add(gridKeys);
            // With the same docking order, cameraTools (added last) spans the top, the tree takes
            // the left side below it and the grid fills what remains.
            pageKeys.Controls.Add(treeSections);
            // The current camera's users, clock, name and self-test.
            FlowLayoutPanel cameraTools = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            // The items are the boxed SECURERANK values, and NewMember casts SelectedItem back. A
            // drop-down list with an initial selection can't be cleared by the user, so that cast
            // does not meet an empty selection.
            comboMemberLevel.Items.AddRange(Enum.GetValues(typeof(SECURERANK)).Cast<object>().ToArray());
            comboMemberLevel.SelectedItem = SECURERANK.用户级;
            AddField(cameraTools, "用户:", textMember);
            AddField(cameraTools, "密码:", textMemberPassword);
            AddField(cameraTools, "新密码:", textMemberNewPassword);
            AddField(cameraTools, "级别:", comboMemberLevel);
            // Each click builds a fresh Member from the user boxes and sends it to the current
            // camera only.
            AddButton(cameraTools, "添加用户", (s, e) => SendShown(SeltedexDevice.CMD_ADDMEMBER, NewMember(), "添加用户"));
            AddButton(cameraTools, "修改密码", (s, e) => SendShown(SeltedexDevice.CMD_EDITMEMBER, NewMember(), "修改密码"));
            AddButton(cameraTools, "删除用户", (s, e) => SendShown(SeltedexDevice.CMD_DELMEMBER, NewMember(), "删除用户"));
            AddField(cameraTools, "名称:", textName);
            // DeviceManage puts the camera's address before the SetName result itself.
            AddButton(cameraTools, "设置名称", (s, e) => SendShown(SeltedexDevice.CMD_SETNAME, textName.Text, "设置名称", false));
            // Both commands go with null parameters and the camera's address in their result text.
            AddButton(cameraTools, "校时", (s, e) => SendShown(SeltedexDevice.CMD_SETTIME, null, "校时"));
            AddButton(cameraTools, "自检", (s, e) => SendShown(SeltedexDevice.CMD_AUTOTESTIMAGE, null, "自检"));
            pageKeys.Controls.Add(cameraTools);
            gridKeys.Columns.Add("Name", "名称");
            gridKeys.Columns.Add("Value", "值");
            gridKeys.Columns.Add("Type", "类型");
            gridKeys.Columns.Add("Range", "范围");
            gridKeys.Columns.Add("Comment", "说明");
            // Overrides the ReadOnly = true set in NewGrid. Per-row and per-cell locking is then
            // done in ShowKeys.
            gridKeys.ReadOnly = false;
            gridKeys.CellEndEdit += OnKeyEdited;
            // Any tree selection rebuilds the grid from the selected section's keys.
            treeSections.AfterSelect += (s, e) => ShowKeys();

            TabPage pageVideo = new TabPage("视频");
            FlowLayoutPanel videoTools = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            AddButton(videoTools, "播放视频", OnPlayVideo);
            // Stopping goes through the manager, like PlayVideo, and not through the current
            // camera.
            AddButton(videoTools, "停止视频", (s, e) => manage.CloseVideo());
            AddButton(videoTools, "MJPEG预览", OnMJPEG);
            AddButton(videoTools, "软触发", (s, e) => SendShown(SeltedexDevice.CMD_SOFTTRIGGER, null, "软触发"));
            TableLayoutPanel videos = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            videos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            videos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            videos.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            videos.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            videos.Controls.Add(panelVideo, 0, 0);
            // The live video panel spans both rows on the left. MJPEG frames go top right and
            // plate images bottom right.
            videos.SetRowSpan(panelVideo, 2);
            videos.Controls.Add(pictureMJPEG, 1, 0);
            videos.Controls.Add(picturePlate, 1, 1);
            pageVideo.Controls.Add(videos);
            pageVideo.Controls.Add(videoTools);
            // Any property change of a holder redraws from its BmpData, on whichever thread set
            // it. ShowImage copies the image there and marshals only the swap.
            mjpegBmp.PropertyChanged += (s, e) => ShowImage(pictureMJPEG, mjpegBmp.BmpData);
            plateBmp.PropertyChanged += (s, e) => ShowImage(picturePlate, plateBmp.BmpData);

            TabPage pageResults = new TabPage("识别结果");
            FlowLayoutPanel resultTools = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            AddField(resultTools, "车牌:", textPlate);
            AddButton(resultTools, "查询", OnQuery);
            pageResults.Controls.Add(gridResults);
            pageResults.Controls.Add(resultTools);

            TabPage pageSettings = new TabPage("设置");
            FlowLayoutPanel settings = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            FlowLayoutPanel pathRow = new FlowLayoutPanel { AutoSize = true };
            AddField(pathRow, "数据目录:", textPath);
            AddButton(pathRow, "浏览", OnBrowsePath);
            FlowLayoutPanel loginRow = new FlowLayoutPanel { AutoSize = true };
            AddField(loginRow, "用户名:", textUser);
            AddField(loginRow, "密码:", textPassword);
            settings.Controls.AddRange(new Control[] { pathRow, checkAutoSave, checkLog, checkMaximize, loginRow });
            pageSettings.Controls.Add(settings);

            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.AddRange(new[] { pageKeys, pageVideo, pageResults, pageSettings });
            Panel log = new Panel { Dock = DockStyle.Bottom, Height = 170 };
            log.Controls.Add(textLog);

            // Tools is added last, so it docks first along the top; then come the log strip at the
            // bottom, the camera lists on the left, and the tabs in what is left.
            Controls.Add(tabs);
            Controls.Add(left);
            Controls.Add(log);
            Controls.Add(tools);
            // Hooked here but started only at the end of OnLoad, once manage exists.
            timer.Tick += (s, e) => RefreshView();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Both handlers are attached before the worker starts and CMD_INITDEVICE is queued, so
            // no notice raised while the cameras load is missed.
            manage = new DeviceManage();
            manage.PropertyChanged += OnManagePropertyChanged;
            manage.NotifyCMDExcuted += OnCommandExecuted;
            manage.InitManageWorker();
            // Not waited for: the window shows at once while the managed cameras load in the
            // background.
            Send(DeviceManage.CMD_INITDEVICE, null, null, null);
            if (manage.FormMainDefaultMaximize)
                WindowState = FormWindowState.Maximized;

            // The settings controls are filled before their change handlers are attached below, so
            // filling them does not write the same values back to the manager.
            textPath.Text = manage.AllDevicePath;
            checkAutoSave.Checked = manage.AutoSaveRsult;
            checkLog.Checked = manage.AutoSaveProgramLog;
            checkMaximize.Checked = manage.FormMainDefaultMaximize;
            textUser.Text = manage.UserName;
            textPassword.Text = manage.Password;
            checkAutoSave.CheckedChanged += (s, a) => manage.AutoSaveRsult = checkAutoSave.Checked;
            checkLog.CheckedChanged += (s, a) => manage.AutoSaveProgramLog = checkLog.Checked;
            checkMaximize.CheckedChanged += (s, a) => manage.FormMainDefaultMaximize = checkMaximize.Checked;
            textUser.TextChanged += (s, a) => manage.UserName = textUser.Text;
            textPassword.TextChanged += (s, a) => manage.Password = textPassword.Text;
            timer.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call runs first so a FormClosing handler can cancel; the exit then happens
            // only for a close that stands, after OnLoad, and just once.
            base.OnFormClosing(e);
            if (e.Cancel || manage == null || exiting)
                return;
            exiting = true;
            timer.Stop();
            // Live video is closed before the exit command is queued.
            manage.CloseVideo();
            // The manager thread keeps the process alive until CMD_EXITAPP stops it.
            Send(DeviceManage.CMD_EXITAPP, null, null, null, true);
            // Blocks in the busy dialog until CMD_EXITAPP's event removes it from waiting, after
            // which the close goes on.
            Wait("正在退出...");
        }

        #region 命令

        private List<SeltedexDevice> Selected
        {
            // Each item's Tag is the SeltedexDevice that RefreshView put there. With nothing
            // selected the list is empty and the loops over it do nothing.
            get { return listDevices.SelectedItems.Cast<ListViewItem>().Select(i => (SeltedexDevice)i.Tag).ToList(); }
        }

        /// <summary>
        /// Queues a command; with wait, Wait shows the busy dialog until its event arrives.
        /// </summary>
        private void Send(string key, object parameters, string success, string fail, bool wait = false)
        {
            // The command is registered before it is queued, so an event that arrives on the
            // manager thread before ExcuteCommand returns still finds it. A command the manager
            // refuses is taken back out, so Wait does not show a dialog for it.
            DeviceCommand cmd = new DeviceCommand { CommandKey = key, Parameters = parameters, SuccessMessage = success, FailMessage = fail };
            if (wait)
                lock (waiting) waiting.Add(cmd);
            ResultInfo res = manage.ExcuteCommand(cmd);
            if (!res.Success)
                lock (waiting) waiting.Remove(cmd);
        }

        /// <summary>
        /// If every command was refused, or none was sent, no dialog appears. After the dialog
        /// ends, by its event or by timeout, the set is cleared, so a late event finds nothing and
        /// cannot close a later dialog.
        /// </summary>
        private void Wait(string message, int? timeoutSeconds = null)
        {
            lock (waiting)
                if (waiting.Count == 0)
                    return;
            LoadingManage.Show(message, timeoutSeconds);
            lock (waiting) waiting.Clear();
        }

        /// <summary>
        /// Sends one waited command per selected camera and shows a single busy dialog for the
        /// whole batch. parameters is called inside the loop, before the caller's using block ends,
        /// so lambdas may read dialog state.
        /// </summary>
        private void SendEach(string key, string name, Func<SeltedexDevice, object> parameters, int? timeoutSeconds = null)
        {
            foreach (SeltedexDevice d in Selected)
                Send(key, parameters(d), string.Format("【{0}】{1}完成。", d.IP, name), string.Format("【{0}】{1}失败!", d.IP, name), true);
            Wait(string.Format("正在{0}...", name), timeoutSeconds);
        }

        private void OnSearch(object sender, EventArgs e)
        {
            // Searches with an empty string as parameter; OnCommandExecuted refreshes listOnline
            // once its event arrives.
            Send(DeviceManage.CMD_SEARCHDEVICE, "", null, null, true);
            Wait("正在搜索设备...");
        }

        private void OnAdd(object sender, EventArgs e)
        {
            // All selected online cameras go in one command, as a DeviceInfo[], without waiting.
            DeviceInfo[] infos = listOnline.SelectedItems.Cast<ListViewItem>().Select(i => (DeviceInfo)i.Tag).ToArray();
            if (infos.Length > 0)
                Send(DeviceManage.CMD_ADDDEVICE, infos, "添加设备完成。", "添加设备失败!");
        }

        private void OnConnect(object sender, EventArgs e)
        {
            // Connect, disconnect and refresh queue one command per selected camera, with no
            // result texts and no busy dialog.
            foreach (SeltedexDevice d in Selected)
                Send(DeviceManage.CMD_CONNECTDEVICE, d, null, null);
        }

        private void OnDisconnect(object sender, EventArgs e)
        {
            foreach (SeltedexDevice d in Selected)
                Send(DeviceManage.CMD_DISCONNECTDEVICE, d, null, null);
        }

        private void OnRefresh(object sender, EventArgs e)
        {
            foreach (SeltedexDevice d in Selected)
                Send(DeviceManage.CMD_UPDATEDEVICE, d, null, null);
        }

        /// <summary>
        /// The i-th selected camera gets the start address with i added to its last part.
        /// </summary>
        private void OnModifyIP(object sender, EventArgs e)
        {
            // With a start address ending in .10 and three cameras, they get .10, .11 and .12 in
            // selection order. Each command carries MAC, address, mask and gateway. Its texts name
            // the camera by MAC because its address is what changes.
            List<SeltedexDevice> devices = Selected;
            if (devices.Count == 0)
                return;
            using (Form_ModifyIP dialog = new Form_ModifyIP(devices.Count))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                string[] parts = dialog.StartIP.Split('.');
                for (int i = 0; i < devices.Count; i++)
                {
                    string ip = string.Format("{0}.{1}.{2}.{3}", parts[0], parts[1], parts[2], int.Parse(parts[3]) + i);
                    Send(DeviceManage.CMD_EDITIPBYMAC, new[] { devices[i].MAC, ip, dialog.Mask, dialog.NetGate },
                        string.Format("【{0}】IP修改为{1}完成。", devices[i].MAC, ip), string.Format("【{0}】IP修改为{1}失败!", devices[i].MAC, ip), true);
                }
            }
            // Each change is tried for up to about 30 seconds.
            Wait("正在修改IP...", 60);
        }

        private void OnRemove(object sender, EventArgs e)
        {
            List<SeltedexDevice> devices = Selected;
            if (devices.Count == 0)
                return;
            // Yes also deletes the camera's video and result files, No keeps them, and Cancel
            // sends nothing. The command carries the MAC and that choice as a bool and is not
            // waited for.
            DialogResult answer = MessageBox.Show("是否同时删除设备的视频及结果文件？", "移除设备", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
                return;
            foreach (SeltedexDevice d in devices)
                Send(DeviceManage.CMD_REMOVEDEVICE, new object[] { d.MAC, answer == DialogResult.Yes }, string.Format("【{0}】开始移除。", d.IP), null);
        }

        private void OnRestoreDefault(object sender, EventArgs e)
        {
            // Each camera is named by MAC and by its current address.
            SendEach(DeviceManage.CMD_RESETDEFAULT, "恢复默认参数", d => new[] { d.MAC, d.IP });
        }

        private void OnRestoreFactory(object sender, EventArgs e)
        {
            // Up to ten tries a second apart, then a ten second wait when they all fail.
            SendEach(DeviceManage.CMD_RESETFACTORY, "恢复出厂设置", d => new[] { d.MAC, FactoryIP }, 60);
        }

        private void OnRestart(object sender, EventArgs e)
        {
            // Restart and save carry only each camera's MAC.
            SendEach(DeviceManage.CMD_RESTARTDEVICE, "重启设备", d => new[] { d.MAC });
        }

        private void OnSaveParameter(object sender, EventArgs e)
        {
            SendEach(DeviceManage.CMD_SAVEPARAMETER, "保存参数", d => new[] { d.MAC });
        }

        private void OnDownloadIni(object sender, EventArgs e)
        {
            // The folder dialog appears only while a camera is selected. The chosen path is read
            // inside SendEach, while the dialog is still alive.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                if (Selected.Count > 0 && dialog.ShowDialog(this) == DialogResult.OK)
                    SendEach(DeviceManage.CMD_DOWNLOADINI, "下载INI", d => new[] { d.MAC, dialog.SelectedPath });
        }

        private void OnUploadIni(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "INI文件|*.ini|所有文件|*.*" })
                if (Selected.Count > 0 && dialog.ShowDialog(this) == DialogResult.OK)
                    SendEach(DeviceManage.CMD_UPLOADINI, "上传INI", d => new[] { d.MAC, dialog.FileName });
        }

        /// <summary>
        /// The chosen file holds the list, one entry per line; its text is what is uploaded.
        /// </summary>
        private void OnUploadWhiteList(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "文本文件|*.txt|所有文件|*.*" })
                if (Selected.Count > 0 && dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Read once, and the same text goes to every selected camera.
                    string list = File.ReadAllText(dialog.FileName);
                    SendEach(DeviceManage.CMD_UPLOADWHITELIST, "上传白名单", d => new[] { d.MAC, list });
                }
        }

        private void SendWhite(string key, string name, bool withEntry)
        {
            // Trimmed before use. With withEntry, an empty entry only logs a prompt and nothing is
            // sent.
            string entry = textWhite.Text.Trim();
            if (withEntry && entry.Length == 0)
                Log("请输入白名单项或车牌。");
            else
                SendEach(key, name, d => withEntry ? new[] { d.MAC, entry } : new[] { d.MAC });
        }

        private void OnCloseAll(object sender, EventArgs e)
        {
            // Waited for like the batch commands, with one event closing the dialog.
            Send(DeviceManage.CMD_CLOSEALLDEVICE, null, null, null, true);
            Wait("正在关闭全部设备...");
        }

        /// <summary>
        /// Runs on the manager's thread and is called for every command, waited or not.
        /// </summary>
        private void OnCommandExecuted(DeviceCommand cmd, bool result)
        {
            // With no cameras the manager raises an empty RemoveDevice event about once a second.
            if (cmd.CommandKey == DeviceManage.CMD_REMOVEDEVICE && cmd.Parameters == null && string.IsNullOrEmpty(cmd.SuccessMessage))
                return;
            bool done;
            lock (waiting)
                done = waiting.Remove(cmd) && waiting.Count == 0;
            if (done)
                LoadingManage.Close();
            Log(string.Format("[{0}] {1}", cmd.CommandKey, result ? "成功" : "失败"));
            // The online list changes only after a search, so that is the only event that rebuilds
            // it.
            if (cmd.CommandKey == DeviceManage.CMD_SEARCHDEVICE)
                UI(RefreshOnline);
        }

        /// <summary>
        /// Messages are logged through Log, which marshals. The path box is set through UI because
        /// this handler runs on the thread that raised the notice.
        /// </summary>
        private void OnManagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NotifyResultString")
                Log(manage.NotifyResultString);
            else if (e.PropertyName == "ResultString")
                Log(manage.ResultString);
            else if (e.PropertyName == "AllDevicePath")
                UI(() => textPath.Text = manage.AllDevicePath);
        }

        #endregion

        #region 设备列表

        /// <summary>
        /// Works on a snapshot of manage.Devices. It first drops items whose camera is gone, then
        /// adds an item for each new camera and writes only cells whose text changed.
        /// </summary>
        private void RefreshView()
        {
            SeltedexDevice[] devices = manage.Devices.ToArray();
            foreach (ListViewItem item in listDevices.Items.Cast<ListViewItem>().Where(i => !devices.Contains(i.Tag)).ToList())
                listDevices.Items.Remove(item);
            foreach (SeltedexDevice d in devices)
            {
                ListViewItem item = listDevices.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag == d)
                    ?? listDevices.Items.Add(new ListViewItem(new string[6]) { Tag = d });
                string[] texts = { d.DeviceName, d.IP, d.MAC, d.DeviceSN, d.ProductName, d.Status.ToString() };
                for (int i = 0; i < texts.Length; i++)
                    if (item.SubItems[i].Text != texts[i])
                        item.SubItems[i].Text = texts[i];
            }
            // When the current camera has been removed, the view falls back to no camera; its
            // handler is detached and the tree is cleared.
            if (shown != null && !devices.Contains(shown))
                Follow(null);
            // The tree is built anew when the camera's parameters have been (re)loaded.
            if (shown != null && shown.Sections.ToArray().FirstOrDefault() != shownFirst)
                ShowSections();
            // Key values changed by the camera show up within a second, but a cell being edited is
            // skipped so the user's typing survives.
            foreach (DataGridViewRow row in gridKeys.Rows)
                if (!row.Cells[1].IsInEditMode && row.Tag != null)
                    row.Cells[1].Value = ((ParameterKey)row.Tag).Value;
        }

        private void RefreshOnline()
        {
            // Rebuilt from scratch, so any selection in the online list is lost after each search.
            listOnline.Items.Clear();
            foreach (DeviceInfo info in manage.OnlineDevices.ToArray())
                listOnline.Items.Add(new ListViewItem(new[] { info.IPAddr, info.MACAddr, info.ProductNo, info.DeviceType, info.DeviceName }) { Tag = info });
        }

        private void OnDeviceSelected(object sender, EventArgs e)
        {
            // The first selected camera becomes current. Clearing the selection keeps the current
            // camera.
            SeltedexDevice d = Selected.FirstOrDefault();
            if (d != null && d != shown)
                Follow(d);
        }

        /// <summary>
        /// Makes d the current camera and follows its notices instead of the previous one's.
        /// </summary>
        private void Follow(SeltedexDevice d)
        {
            // Video is closed before the current camera changes. The old camera's handler is
            // detached first, so its frames and notices no longer reach this window.
            manage.CloseVideo();
            if (shown != null)
                shown.PropertyChanged -= OnDevicePropertyChanged;
            // The manager's CurrentDevice is kept equal to shown.
            manage.CurrentDevice = shown = d;
            if (d != null)
                d.PropertyChanged += OnDevicePropertyChanged;
            // Rebuilds the tree, and clears the grid, for the new camera or for none.
            ShowSections();
        }

        private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raised on the camera's threads. Log and ShowImage take care of marshalling.
            SeltedexDevice d = (SeltedexDevice)sender;
            if (e.PropertyName == "NotifyResult")
                Log(d.NotifyResult);
            else if (e.PropertyName == "MJPEGFrameData")
            {
                // The frame points at SDK memory valid only during this callback.
                var frame = d.MJPEGFrameData;
                byte[] data = new byte[frame.DataSize];
                // Copies DataSize bytes out of SDK memory before decoding, so the Bitmap never
                // reads the SDK's buffer. The MemoryStream is left open for the Bitmap's lifetime.
                Marshal.Copy(frame.Data, data, 0, data.Length);
                mjpegBmp.BmpData = new Bitmap(new MemoryStream(data));
            }
            else if (e.PropertyName == "NewPlateResult")
            {
                ResultData result = d.NewPlateResult;
                // Prefers the best snapshot and falls back to the last one. A result with neither,
                // or with no bytes, leaves the previous plate image in place.
                ResultImage image = result == null ? null : result.pBestSnapshot ?? result.pLastSnapshot;
                if (image != null && image.pbData != null)
                    plateBmp.BmpData = new Bitmap(new MemoryStream(image.pbData));
            }
        }

        #endregion

        #region 参数

        private void ShowSections()
        {
            treeSections.Nodes.Clear();
            gridKeys.Rows.Clear();
            // A null camera gives an empty tree.
            ParameterSection[] sections = shown == null ? new ParameterSection[0] : shown.Sections.ToArray();
            shownFirst = sections.FirstOrDefault();
            // Only sections with ParentSectionID 0 become roots. Their children are reached
            // through each section's own Sections in SectionNode.
            foreach (ParameterSection s in sections.Where(s => s.ParentSectionID == 0))
                treeSections.Nodes.Add(SectionNode(s));
        }

        private static TreeNode SectionNode(ParameterSection section)
        {
            // Shows the Chinese name when there is one and the plain name otherwise. The Tag lets
            // ShowKeys find the section again.
            TreeNode node = new TreeNode(string.IsNullOrEmpty(section.CHName) ? section.Name : section.CHName) { Tag = section };
            foreach (ParameterSection child in section.Sections.ToArray())
                node.Nodes.Add(SectionNode(child));
            return node;
        }

        private void ShowKeys()
        {
            // Clearing first means a deselected node leaves the grid empty.
            gridKeys.Rows.Clear();
            ParameterSection section = treeSections.SelectedNode == null ? null : (ParameterSection)treeSections.SelectedNode.Tag;
            if (section == null)
                return;
            foreach (ParameterKey key in section.KeySet.ToArray())
            {
                // Range reads as Min~Max. The note joins the comment with the enum entries and is
                // trimmed, so a key with neither gets an empty cell.
                int index = gridKeys.Rows.Add(key.ToString(), key.Value, key.Type, key.Min + "~" + key.Max,
                    (key.Comment + " " + string.Join(" ", key.Enum)).Trim());
                DataGridViewRow row = gridKeys.Rows[index];
                // The row keeps its key, so edits and refreshes reach the ParameterKey itself
                // rather than a copy of its text.
                row.Tag = key;
                row.ReadOnly = key.ReadOnly;
                row.Cells[0].ReadOnly = row.Cells[2].ReadOnly = row.Cells[3].ReadOnly = row.Cells[4].ReadOnly = true;
            }
        }

        /// <summary>
        /// The key checks the value first; a refused value shows its error on the row. An
        /// accepted one is sent with the command of the key's path in KeyCommands, with the key
        /// or its group's keys as parameter, as the camera's command switch reads it (on failure
        /// the camera puts the old values back). A key of no command waits for 保存参数.
        /// </summary>
        private void OnKeyEdited(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = gridKeys.Rows[e.RowIndex];
            ParameterKey key = (ParameterKey)row.Tag;
            // Convert.ToString turns an emptied cell (null) into an empty string, which then goes
            // to the key's check like any other value.
            string value = Convert.ToString(row.Cells[1].Value);
            // An unchanged value sends nothing.
            if (shown == null || key == null || value == key.Value)
                return;
            try
            {
                // The setter is where the key checks the value; an exception from it is the
                // refusal.
                key.Value = value;
                row.ErrorText = "";
            }
            catch (Exception ex)
            {
                row.ErrorText = ex.Message;
                // Puts the key's current value back in the cell.
                row.Cells[1].Value = key.Value;
                Log(ex.Message);
                return;
            }
            // For example, editing CamApp//GainG matches the CMD_MANUALRGB row. That row has four
            // entries, so the parameter is the current camera's GainR, GainG and GainB keys,
            // looked up by path in that order. A two-entry row such as CMD_CONTRAST sends the
            // edited key itself.
            string[] command = KeyCommands.FirstOrDefault(r => r.Skip(1).Contains(key.Path));
            if (command == null)
                return;
            shown.SendCommand(new DeviceCommand
            {
                CommandKey = command[0],
                Parameters = command.Length == 2 ? key : (object)command.Skip(1).Select(p => shown.Keys.FirstOrDefault(k => k.Path == p)).ToArray(),
                SuccessMessage = string.Format("【{0}】{1}设置为{2}完成。", shown.IP, key, value),
                FailMessage = string.Format("【{0}】{1}设置失败!", shown.IP, key)
            });
        }

        #endregion

        #region 视频与结果

        private void OnPlayVideo(object sender, EventArgs e)
        {
            try
            {
                // The manager draws the video into this panel's window handle. Both a false result
                // and an exception are logged.
                Log(manage.PlayVideo(panelVideo.Handle) ? "实时视频已打开。" : "实时视频打开失败!");
            }
            catch (Exception ex)
            {
                Log("实时视频打开失败:" + ex.Message);
            }
        }

        private void OnMJPEG(object sender, EventArgs e)
        {
            if (shown == null)
                return;
            // Toggles by the camera's own flag. A stop carries 用户操作 as parameter, a start carries
            // none.
            bool start = !shown.IsShowMJPEGVideo;
            shown.SendCommand(new DeviceCommand
            {
                CommandKey = start ? SeltedexDevice.CMD_STARTMJPEG : SeltedexDevice.CMD_STOPMJPEG,
                Parameters = start ? null : "用户操作"
            });
        }

        /// <summary>
        /// Queues a command of the current camera; its result text is name with 完成 or 失败,
        /// after the camera's address unless tagIP is false.
        /// </summary>
        private void SendShown(string key, object parameters, string name, bool tagIP = true)
        {
            // These commands bypass the manager queue and the waiting set, so their results appear
            // only in the log.
            if (shown == null)
                return;
            string tag = tagIP ? string.Format("【{0}】", shown.IP) : "";
            shown.SendCommand(new DeviceCommand
            {
                CommandKey = key,
                Parameters = parameters,
                SuccessMessage = string.Format("{0}{1}完成。", tag, name),
                FailMessage = string.Format("{0}{1}失败!", tag, name)
            });
        }

        /// <summary>
        /// The user of the user boxes: AddUser reads name, password and level, EditUser name, old
        /// and new password, DelUser the name.
        /// </summary>
        private Member NewMember()
        {
            // Only the name is trimmed; the passwords go exactly as typed.
            return new Member
            {
                MemberName = textMember.Text.Trim(),
                Password = textMemberPassword.Text,
                NewPassword = textMemberNewPassword.Text,
                MemberLevel = (SECURERANK)comboMemberLevel.SelectedItem
            };
        }

        private void OnQuery(object sender, EventArgs e)
        {
            // Filters by the trimmed plate text only, with every other criterion null, and binds
            // whatever comes back to the grid.
            if (shown != null)
                gridResults.DataSource = shown.QueryPlateResult(textPlate.Text.Trim(), null, null, null, null, null, null, null);
        }

        /// <summary>
        /// The holder disposes its image at the next frame, so the box gets a copy.
        /// </summary>
        private void ShowImage(PictureBox box, Bitmap bitmap)
        {
            // The copy is made on the caller's thread before marshalling. On this window's thread
            // the new image is shown first and the old one disposed after, so the box never holds
            // a disposed image.
            Bitmap copy = new Bitmap(bitmap);
            UI(() =>
            {
                Image old = box.Image;
                box.Image = copy;
                if (old != null)
                    old.Dispose();
            });
        }

        #endregion

        #region 设置与日志

        private void OnBrowsePath(object sender, EventArgs e)
        {
            // The dialog opens at the current data folder. textPath changes only through the
            // manager's AllDevicePath notice, handled in OnManagePropertyChanged.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = manage.AllDevicePath })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    manage.AllDevicePath = dialog.SelectedPath;
        }

        private void Log(string text)
        {
            // Null or empty text is dropped. Every line starts with the time as HH:mm:ss, and the
            // append is marshalled, so any thread may call this.
            if (!string.IsNullOrEmpty(text))
                UI(() => textLog.AppendText(DateTime.Now.ToString("HH:mm:ss ") + text + Environment.NewLine));
        }

        /// <summary>
        /// Runs a on this window's thread; reports arriving while the window closes are dropped.
        /// </summary>
        private void UI(Action a)
        {
            try
            {
                // BeginInvoke returns at once and does not wait. A handle destroyed between the
                // check and the call throws InvalidOperationException, which is caught here.
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke(a);
            }
            catch (InvalidOperationException)
            {
            }
        }

        private static void AddField(Control parent, string label, Control field)
        {
            // The label is added just before its field, so in a flow panel it sits directly to the
            // left of it.
            parent.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            parent.Controls.Add(field);
        }

        private static void AddButton(Control parent, string text, EventHandler click)
        {
            // Sizes to its text; click is the handler wired to it.
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            parent.Controls.Add(button);
        }

        private static ListView NewList(params string[] columns)
        {
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            foreach (string column in columns)
                list.Columns.Add(column, 110);
            return list;
        }

        private static DataGridView NewGrid()
        {
            // Read-only and without the user add/delete row. gridKeys reopens editing afterwards,
            // gridResults stays read-only.
            return new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersWidth = 30, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
        }

        private static PictureBox NewPicture()
        {
            // Zoom scales the image to fit while keeping its aspect ratio.
            return new PictureBox { Dock = DockStyle.Fill, BackColor = Color.DimGray, SizeMode = PictureBoxSizeMode.Zoom };
        }

        #endregion
    }
}

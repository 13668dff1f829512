#pragma warning disable 1591
// The typed DataSet over DeviceManage.db (tables Device, Option and PlateResult), written by hand
// in the shape of the designer's output, with only the members the code uses. Column order
// matters: the code copies rows by index from 1 (column 0 is the key), and the PlateResult order is
// the parameter order of the generated PlateResultTableAdapter bodies.
using System;
using System.Data;

namespace DBAccess {
    public partial class DeviceManageDataSet : DataSet {

        // A typed getter on DBNull throws, as the designer's getters do; callers test Is...Null first.
        private static T Get<T>(DataRow row, string column) {
            try {
                return (T)row[column];
            }
            catch (InvalidCastException e) {
                throw new StrongTypingException("The value for column '" + column + "' in table '" + row.Table.TableName + "' is DBNull.", e);
            }
        }

        private static DataColumn Key(DataTable table, string column) {
            DataColumn key = table.Columns.Add(column, typeof(long));
            key.AllowDBNull = false;
            key.Unique = true;
            table.PrimaryKey = new DataColumn[] { key };
            return key;
        }

        public partial class DeviceDataTable : TypedTableBase<DeviceRow> {
            public DeviceDataTable() {
                this.TableName = "Device";
                // A row added before the database assigns its ID gets a temporary negative one.
                DataColumn key = Key(this, "DeviceID");
                key.AutoIncrement = true;
                key.AutoIncrementSeed = -1;
                key.AutoIncrementStep = -1;
                this.Columns.Add("DeviceName", typeof(string));
                this.Columns.Add("IPAddress", typeof(string));
                this.Columns.Add("MACAddress", typeof(string));
                this.Columns.Add("AutoConnect", typeof(bool));
                this.Columns.Add("SavePath", typeof(string));
                this.Columns.Add("H264VideoLength", typeof(int));
                this.Columns.Add("MJPEGVideoLength", typeof(int));
                this.Columns.Add("ResultLength", typeof(int));
                this.Columns.Add("ComposeImage", typeof(string));
                this.Columns.Add("BigImgFile", typeof(string));
                this.Columns.Add("SmallImgFile", typeof(string));
                this.Columns.Add("BinImgFile", typeof(string));
                this.Columns.Add("PlateFile", typeof(string));
                this.Columns.Add("AttachFile", typeof(string));
                this.Columns.Add("RecodeFile", typeof(string));
                this.Columns.Add("DeviceSN", typeof(string));
                this.Columns.Add("DeviceType", typeof(string));
            }
            public int Count { get { return this.Rows.Count; } }
            public DeviceRow this[int index] { get { return (DeviceRow)this.Rows[index]; } }
            public DeviceRow NewDeviceRow() { return (DeviceRow)this.NewRow(); }
            public void AddDeviceRow(DeviceRow row) { this.Rows.Add(row); }
            protected override DataTable CreateInstance() { return new DeviceDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DeviceRow(builder); }
            protected override Type GetRowType() { return typeof(DeviceRow); }
        }

        public partial class DeviceRow : DataRow {
            internal DeviceRow(DataRowBuilder rb) : base(rb) { }
            public long DeviceID { get { return Get<long>(this, "DeviceID"); } set { this["DeviceID"] = value; } }
            public string DeviceName { get { return Get<string>(this, "DeviceName"); } set { this["DeviceName"] = value; } }
            public string IPAddress { get { return Get<string>(this, "IPAddress"); } set { this["IPAddress"] = value; } }
            public string MACAddress { get { return Get<string>(this, "MACAddress"); } set { this["MACAddress"] = value; } }
            public bool AutoConnect { get { return Get<bool>(this, "AutoConnect"); } set { this["AutoConnect"] = value; } }
            public string SavePath { get { return Get<string>(this, "SavePath"); } set { this["SavePath"] = value; } }
            public int H264VideoLength { get { return Get<int>(this, "H264VideoLength"); } set { this["H264VideoLength"] = value; } }
            public int MJPEGVideoLength { get { return Get<int>(this, "MJPEGVideoLength"); } set { this["MJPEGVideoLength"] = value; } }
            public int ResultLength { get { return Get<int>(this, "ResultLength"); } set { this["ResultLength"] = value; } }
            public string ComposeImage { get { return Get<string>(this, "ComposeImage"); } set { this["ComposeImage"] = value; } }
            public string BigImgFile { get { return Get<string>(this, "BigImgFile"); } set { this["BigImgFile"] = value; } }
            public string SmallImgFile { get { return Get<string>(this, "SmallImgFile"); } set { this["SmallImgFile"] = value; } }
            public string BinImgFile { get { return Get<string>(this, "BinImgFile"); } set { this["BinImgFile"] = value; } }
            public string PlateFile { get { return Get<string>(this, "PlateFile"); } set { this["PlateFile"] = value; } }
            public string AttachFile { get { return Get<string>(this, "AttachFile"); } set { this["AttachFile"] = value; } }
            public string RecodeFile { get { return Get<string>(this, "RecodeFile"); } set { this["RecodeFile"] = value; } }
            public string DeviceSN { get { return Get<string>(this, "DeviceSN"); } set { this["DeviceSN"] = value; } }
            public string DeviceType { get { return Get<string>(this, "DeviceType"); } set { this["DeviceType"] = value; } }
            public bool IsDeviceNameNull() { return this.IsNull("DeviceName"); }
            public bool IsMACAddressNull() { return this.IsNull("MACAddress"); }
            public bool IsAutoConnectNull() { return this.IsNull("AutoConnect"); }
            public bool IsSavePathNull() { return this.IsNull("SavePath"); }
            public bool IsResultLengthNull() { return this.IsNull("ResultLength"); }
            public bool IsBigImgFileNull() { return this.IsNull("BigImgFile"); }
            public bool IsSmallImgFileNull() { return this.IsNull("SmallImgFile"); }
            public bool IsBinImgFileNull() { return this.IsNull("BinImgFile"); }
            public bool IsPlateFileNull() { return this.IsNull("PlateFile"); }
            public bool IsAttachFileNull() { return this.IsNull("AttachFile"); }
            public bool IsRecodeFileNull() { return this.IsNull("RecodeFile"); }
            public bool IsDeviceSNNull() { return this.IsNull("DeviceSN"); }
            public bool IsDeviceTypeNull() { return this.IsNull("DeviceType"); }
        }

        public partial class OptionDataTable : TypedTableBase<OptionRow> {
            public OptionDataTable() {
                this.TableName = "Option";
                Key(this, "OptionID");
                this.Columns.Add("OptionName", typeof(string));
                this.Columns.Add("OptionValue", typeof(string));
                this.Columns.Add("ModifyTime", typeof(DateTime));
            }
            public int Count { get { return this.Rows.Count; } }
            public OptionRow this[int index] { get { return (OptionRow)this.Rows[index]; } }
            public OptionRow NewOptionRow() { return (OptionRow)this.NewRow(); }
            public void AddOptionRow(OptionRow row) { this.Rows.Add(row); }
            public void RemoveOptionRow(OptionRow row) { this.Rows.Remove(row); }
            protected override DataTable CreateInstance() { return new OptionDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OptionRow(builder); }
            protected override Type GetRowType() { return typeof(OptionRow); }
        }

        public partial class OptionRow : DataRow {
            internal OptionRow(DataRowBuilder rb) : base(rb) { }
            public long OptionID { get { return Get<long>(this, "OptionID"); } set { this["OptionID"] = value; } }
            public string OptionName { get { return Get<string>(this, "OptionName"); } set { this["OptionName"] = value; } }
            public string OptionValue { get { return Get<string>(this, "OptionValue"); } set { this["OptionValue"] = value; } }
            public DateTime ModifyTime { get { return Get<DateTime>(this, "ModifyTime"); } set { this["ModifyTime"] = value; } }
            public bool IsOptionValueNull() { return this.IsNull("OptionValue"); }
        }

        public partial class PlateResultDataTable : TypedTableBase<PlateResultRow> {
            public PlateResultDataTable() {
                this.TableName = "PlateResult";
                Key(this, "DeviceResultID");
                this.Columns.Add("DeviceID", typeof(long));
                this.Columns.Add("AddDate", typeof(DateTime));
                this.Columns.Add("CardID", typeof(long));
                this.Columns.Add("ResultType", typeof(string));
                this.Columns.Add("BestSnapshot", typeof(string));
                this.Columns.Add("BestSnapshotTime", typeof(DateTime));
                this.Columns.Add("LastSnapshot", typeof(string));
                this.Columns.Add("LastSnapshotTime", typeof(DateTime));
                this.Columns.Add("BeginCapture", typeof(string));
                this.Columns.Add("BeginCaptureTime", typeof(DateTime));
                this.Columns.Add("BestCapture", typeof(string));
                this.Columns.Add("BestCaptureTime", typeof(DateTime));
                this.Columns.Add("LastCapture", typeof(string));
                this.Columns.Add("LastCaptureTime", typeof(DateTime));
                this.Columns.Add("SmallBitmap", typeof(string));
                this.Columns.Add("SmallBitmapTime", typeof(DateTime));
                this.Columns.Add("BinImage", typeof(string));
                this.Columns.Add("BinImageTime", typeof(DateTime));
                this.Columns.Add("PlateName", typeof(string));
                this.Columns.Add("Attach", typeof(string));
                this.Columns.Add("Color", typeof(long));
                this.Columns.Add("ReverseRun", typeof(string));
                this.Columns.Add("VideoScaleSpeed", typeof(long));
                this.Columns.Add("SpeedLimit", typeof(long));
                this.Columns.Add("ScaleSpeedOfDistance", typeof(double));
                this.Columns.Add("ObservedFrames", typeof(long));
                this.Columns.Add("Confidence", typeof(double));
                this.Columns.Add("FirstCharConf", typeof(double));
                this.Columns.Add("CarArriveTime", typeof(DateTime));
                this.Columns.Add("CarType", typeof(string));
                this.Columns.Add("RoadNumber", typeof(long));
                this.Columns.Add("BeginRoadNumber", typeof(string));
                this.Columns.Add("StreetName", typeof(string));
                this.Columns.Add("StreetDirection", typeof(string));
                this.Columns.Add("EventCheck", typeof(string));
                this.Columns.Add("Peccancy", typeof(string));
                this.Columns.Add("PeccancyReason", typeof(string));
                this.Columns.Add("IsInLine", typeof(string));
                this.Columns.Add("IsOverLine", typeof(string));
                this.Columns.Add("BeforeStopLine", typeof(string));
                this.Columns.Add("AfterStopLine", typeof(string));
                this.Columns.Add("FrameName", typeof(string));
                this.Columns.Add("AmbientLight", typeof(long));
                this.Columns.Add("PlateLight", typeof(long));
                this.Columns.Add("PlateVariance", typeof(long));
                this.Columns.Add("PlateLightType", typeof(string));
                this.Columns.Add("CplStatus", typeof(double));
                this.Columns.Add("ResultStatus", typeof(string));
                this.Columns.Add("ResultMark", typeof(string));
            }
            public int Count { get { return this.Rows.Count; } }
            public PlateResultRow this[int index] { get { return (PlateResultRow)this.Rows[index]; } }
            public PlateResultRow NewPlateResultRow() { return (PlateResultRow)this.NewRow(); }
            public void AddPlateResultRow(PlateResultRow row) { this.Rows.Add(row); }
            protected override DataTable CreateInstance() { return new PlateResultDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PlateResultRow(builder); }
            protected override Type GetRowType() { return typeof(PlateResultRow); }
        }

        public partial class PlateResultRow : DataRow {
            internal PlateResultRow(DataRowBuilder rb) : base(rb) { }
            public long DeviceResultID { get { return Get<long>(this, "DeviceResultID"); } set { this["DeviceResultID"] = value; } }
            public long DeviceID { get { return Get<long>(this, "DeviceID"); } set { this["DeviceID"] = value; } }
            public DateTime AddDate { get { return Get<DateTime>(this, "AddDate"); } set { this["AddDate"] = value; } }
            public long CardID { get { return Get<long>(this, "CardID"); } set { this["CardID"] = value; } }
            public string ResultType { get { return Get<string>(this, "ResultType"); } set { this["ResultType"] = value; } }
            public string BestSnapshot { get { return Get<string>(this, "BestSnapshot"); } set { this["BestSnapshot"] = value; } }
            public DateTime BestSnapshotTime { get { return Get<DateTime>(this, "BestSnapshotTime"); } set { this["BestSnapshotTime"] = value; } }
            public string LastSnapshot { get { return Get<string>(this, "LastSnapshot"); } set { this["LastSnapshot"] = value; } }
            public DateTime LastSnapshotTime { get { return Get<DateTime>(this, "LastSnapshotTime"); } set { this["LastSnapshotTime"] = value; } }
            public string BeginCapture { get { return Get<string>(this, "BeginCapture"); } set { this["BeginCapture"] = value; } }
            public DateTime BeginCaptureTime { get { return Get<DateTime>(this, "BeginCaptureTime"); } set { this["BeginCaptureTime"] = value; } }
            public string BestCapture { get { return Get<string>(this, "BestCapture"); } set { this["BestCapture"] = value; } }
            public DateTime BestCaptureTime { get { return Get<DateTime>(this, "BestCaptureTime"); } set { this["BestCaptureTime"] = value; } }
            public string LastCapture { get { return Get<string>(this, "LastCapture"); } set { this["LastCapture"] = value; } }
            public DateTime LastCaptureTime { get { return Get<DateTime>(this, "LastCaptureTime"); } set { this["LastCaptureTime"] = value; } }
            public string SmallBitmap { get { return Get<string>(this, "SmallBitmap"); } set { this["SmallBitmap"] = value; } }
            public DateTime SmallBitmapTime { get { return Get<DateTime>(this, "SmallBitmapTime"); } set { this["SmallBitmapTime"] = value; } }
            public string BinImage { get { return Get<string>(this, "BinImage"); } set { this["BinImage"] = value; } }
            public DateTime BinImageTime { get { return Get<DateTime>(this, "BinImageTime"); } set { this["BinImageTime"] = value; } }
            public string PlateName { get { return Get<string>(this, "PlateName"); } set { this["PlateName"] = value; } }
            public string Attach { get { return Get<string>(this, "Attach"); } set { this["Attach"] = value; } }
            public long Color { get { return Get<long>(this, "Color"); } set { this["Color"] = value; } }
            public string ReverseRun { get { return Get<string>(this, "ReverseRun"); } set { this["ReverseRun"] = value; } }
            public long VideoScaleSpeed { get { return Get<long>(this, "VideoScaleSpeed"); } set { this["VideoScaleSpeed"] = value; } }
            public long SpeedLimit { get { return Get<long>(this, "SpeedLimit"); } set { this["SpeedLimit"] = value; } }
            public double ScaleSpeedOfDistance { get { return Get<double>(this, "ScaleSpeedOfDistance"); } set { this["ScaleSpeedOfDistance"] = value; } }
            public long ObservedFrames { get { return Get<long>(this, "ObservedFrames"); } set { this["ObservedFrames"] = value; } }
            public double Confidence { get { return Get<double>(this, "Confidence"); } set { this["Confidence"] = value; } }
            public double FirstCharConf { get { return Get<double>(this, "FirstCharConf"); } set { this["FirstCharConf"] = value; } }
            public DateTime CarArriveTime { get { return Get<DateTime>(this, "CarArriveTime"); } set { this["CarArriveTime"] = value; } }
            public string CarType { get { return Get<string>(this, "CarType"); } set { this["CarType"] = value; } }
            public long RoadNumber { get { return Get<long>(this, "RoadNumber"); } set { this["RoadNumber"] = value; } }
            public string BeginRoadNumber { get { return Get<string>(this, "BeginRoadNumber"); } set { this["BeginRoadNumber"] = value; } }
            public string StreetName { get { return Get<string>(this, "StreetName"); } set { this["StreetName"] = value; } }
            public string StreetDirection { get { return Get<string>(this, "StreetDirection"); } set { this["StreetDirection"] = value; } }
            public string EventCheck { get { return Get<string>(this, "EventCheck"); } set { this["EventCheck"] = value; } }
            public string Peccancy { get { return Get<string>(this, "Peccancy"); } set { this["Peccancy"] = value; } }
            public string PeccancyReason { get { return Get<string>(this, "PeccancyReason"); } set { this["PeccancyReason"] = value; } }
            public string IsInLine { get { return Get<string>(this, "IsInLine"); } set { this["IsInLine"] = value; } }
            public string IsOverLine { get { return Get<string>(this, "IsOverLine"); } set { this["IsOverLine"] = value; } }
            public string BeforeStopLine { get { return Get<string>(this, "BeforeStopLine"); } set { this["BeforeStopLine"] = value; } }
            public string AfterStopLine { get { return Get<string>(this, "AfterStopLine"); } set { this["AfterStopLine"] = value; } }
            public string FrameName { get { return Get<string>(this, "FrameName"); } set { this["FrameName"] = value; } }
            public long AmbientLight { get { return Get<long>(this, "AmbientLight"); } set { this["AmbientLight"] = value; } }
            public long PlateLight { get { return Get<long>(this, "PlateLight"); } set { this["PlateLight"] = value; } }
            public long PlateVariance { get { return Get<long>(this, "PlateVariance"); } set { this["PlateVariance"] = value; } }
            public string PlateLightType { get { return Get<string>(this, "PlateLightType"); } set { this["PlateLightType"] = value; } }
            public double CplStatus { get { return Get<double>(this, "CplStatus"); } set { this["CplStatus"] = value; } }
            public string ResultStatus { get { return Get<string>(this, "ResultStatus"); } set { this["ResultStatus"] = value; } }
            public string ResultMark { get { return Get<string>(this, "ResultMark"); } set { this["ResultMark"] = value; } }
            public bool IsAddDateNull() { return this.IsNull("AddDate"); }
            public bool IsCardIDNull() { return this.IsNull("CardID"); }
        }
    }
}

#pragma warning restore 1591

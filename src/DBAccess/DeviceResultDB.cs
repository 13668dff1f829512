/*
 * Stores plate results in a file named DeviceResult.db inside a folder the caller chooses, and
 * also looks up Device rows in that same file. The constructor and the MDBFilePath setter both run
 * the same steps before opening. A file of 500 MB or more is moved aside to the first free
 * DeviceResult_N.db name, and a missing file is seeded by copying DeviceManage.db or one of its
 * backups from the application folder. One connection is kept open; the long-lived PlateAdapter
 * writes through it, and each query creates a PlateResultAdapter or DeviceAdapter bound to it.
 * Every database call runs inside lock on sql_lock, and the setter swaps the connection under that
 * same lock.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Data.SQLite;
using System.Drawing.Imaging;
using DBAccess.DeviceManageDataSetTableAdapters;

namespace DBAccess
{
    /// <summary>
    /// Call Dispose to close the connection and the shared PlateAdapter.
    /// </summary>
    public class DeviceResultDB : IDisposable
    {
        #region 私有属性

        private SQLiteConnectionStringBuilder connectStr = new SQLiteConnectionStringBuilder();

        private const string DBAccessLog = "DBAccessLog";

        /// <summary>
        /// Full path of the database file, not its folder; set by the constructor and the
        /// MDBFilePath setter.
        /// </summary>
        private string m_dbFile = String.Empty;

        private bool disposed;

        /// <summary>
        /// Replaced with a new object each time MDBFilePath switches folders;
        /// PlateAdapter.Connection is reassigned to follow it.
        /// </summary>
        private SQLiteConnection m_DBConnect = new SQLiteConnection();
        /// <summary>
        /// Generated table adapter kept for the object's lifetime and used for every plate write;
        /// its Connection must be reassigned whenever m_DBConnect changes.
        /// </summary>
        private PlateResultTableAdapter PlateAdapter = new PlateResultTableAdapter();

        //SQLite每次只能运行一条SQL，所以进行加锁操作
        private object sql_lock = new object();
        #endregion

        #region 公共属性
        /// <summary>
        /// Shared by all instances; every path this class opens ends in this name.
        /// </summary>
        private static string dbFileName = "DeviceResult.db";

        /// <summary>
        /// DB保存路径
        /// </summary>
        public string MDBFilePath { 
            // Returns the full file path, while the setter takes a folder: assigning folder F
            // makes this return F joined with DeviceResult.db.
            get {
                return m_dbFile;
            } set {
                string dbFile = Path.Combine(value, dbFileName);
                // Assigning the folder already in use does nothing, so the connection is not
                // reopened.
                if (dbFile == this.m_dbFile)
                {
                    //切换到相同路径
                    return;
                }
                //切换
                this.m_dbFile = dbFile;
                // The old file is closed under the lock, so no query or commit runs against it
                // during the switch.
                lock (sql_lock)
                {
                    //关闭当前数据库
                    m_DBConnect.Close();
                    m_DBConnect.Dispose();
                    m_DBConnect = new SQLiteConnection();
                    //打开新的数据库
                    if (m_DBConnect.State == System.Data.ConnectionState.Closed)
                    {
                        connectStr.DataSource = dbFile;
                        // 500 * 1024 * 1024 is 524,288,000 bytes. A file at or above that size is
                        // moved aside, and a fresh one is started under the same name.
                        if (File.Exists(dbFile) && new FileInfo(dbFile).Length >= 500 * 1024 * 1024)
                        {
                            //数据大小超过500MB进行文件重命名
                            string newFile = "";
                            // Takes the first unused DeviceResult_i.db for i from 0 to 9999. If
                            // all are taken, the loop ends on DeviceResult_9999.db and File.Move
                            // throws because that file exists.
                            for (int i = 0; i < 10000; i++)
                            {
                                newFile = Path.Combine(value, string.Format("DeviceResult_{0}.db", i));
                                if (!File.Exists(newFile))
                                {
                                    break;
                                }
                            }
                            File.Move(dbFile, newFile);
                        }
                        //判断数据库文件是否存在，不存在则进行创建
                        if (!File.Exists(dbFile))
                        {
                            // Seeds the file from the first of these that exists in the
                            // application folder: DeviceManage.db, DeviceManage.db_bak.deploy,
                            // then DeviceManage.db_bak. If none exists, nothing is copied before
                            // Open.
                            string initFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManage.db");
                            if (File.Exists(initFile))
                            {
                                File.Copy(initFile, dbFile);
                            }
                            else
                            {
                                initFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManage.db_bak.deploy");
                                if (File.Exists(initFile))
                                {
                                    File.Copy(initFile, dbFile);
                                }
                                else
                                {
                                    initFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManage.db_bak");
                                    if (File.Exists(initFile))
                                    {
                                        File.Copy(initFile, dbFile);
                                    }
                                }
                            }
                        }
                        this.m_dbFile = dbFile;
                        m_DBConnect.ConnectionString = connectStr.ToString();
                        // Opens the new file; the write adapter is rebound to this connection
                        // right after, since later commits go through it.
                        m_DBConnect.Open();
                    }
                    //修改连接变更过程
                    PlateAdapter.Connection = m_DBConnect;
                }
            } }
        #endregion

        #region 构造函数 初始化

        /// <summary>
        /// Opens or creates the database in dbPath at once. With isCopyNew true, an existing file
        /// is moved aside whatever its size, so a new one is started.
        /// </summary>
        public DeviceResultDB(string dbPath,string ip="",bool isRepire=false,bool isCopyNew=false)
        {
            lock (sql_lock)
            {
                if (m_DBConnect.State == System.Data.ConnectionState.Closed)
                {
                    //判断数据库文件是否存在，过大则重命名
                    string dbFile = Path.Combine(dbPath, dbFileName);
                    connectStr.DataSource = dbFile;
                    // The | binds tighter than && here, so the test reads File.Exists && (size >=
                    // 500 MB | isCopyNew). isCopyNew forces a move only when the file exists, and
                    // the size is read only then.
                    if (File.Exists(dbFile) && new FileInfo(dbFile).Length >= 500 * 1024 * 1024 | isCopyNew)
                    {
                        //数据大小超过500MB进行文件重命名
                        string newFile = "";
                        for (int i = 0; i < 10000; i++)
                        {
                            newFile = Path.Combine(dbPath, string.Format("DeviceResult_{0}.db", i));
                            if (!File.Exists(newFile))
                            {
                                break;
                            }
                        }
                        File.Move(dbFile, newFile);
                    }
                    // Runs after any move, so a file that was just moved aside is also replaced by
                    // a seed copy.
                    if (!File.Exists(dbFile))
                    {
                        string initFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManage.db");
                        if (File.Exists(initFile))
                        {
                            File.Copy(initFile, dbFile);
                        }
                        else
                        {
                            initFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManage.db_bak.deploy");
                            if (File.Exists(initFile))
                            {
                                File.Copy(initFile, dbFile);
                            }
                            else
                            {
                                initFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManage.db_bak");
                                if (File.Exists(initFile))
                                {
                                    File.Copy(initFile, dbFile);
                                }
                            }
                        }
                    }
                    this.m_dbFile = dbFile;
                    m_DBConnect.ConnectionString = connectStr.ToString();
                    m_DBConnect.Open();
                }
                // Binds the write adapter to the connection opened above.
                PlateAdapter.Connection = m_DBConnect;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.Collect();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {

                    // Set before any closing work, so a second call does nothing.
                    disposed = true;
                    lock (sql_lock)
                    {
                        if (m_DBConnect.State == System.Data.ConnectionState.Open)
                        {
                            m_DBConnect.Close();
                        }

                        m_DBConnect.Dispose();
                        m_DBConnect = null;
                    }
                    // Disposed outside the lock, after the connection is gone.
                    PlateAdapter.Dispose();
                    PlateAdapter = null;
                }
            }
        }
        #endregion
        #region 私有方法
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so a value fits inside a '...' literal, e.g. a'b becomes a''b;
            // null is written as an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
        #region DB 操作

        /// <summary>
        /// 提交获取的车牌，注意：这会不判断是否为新车牌，只要到达了该条记录，就会直接提交DB，请先判断是否为新车牌
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool CommitNewPlate( ref DeviceManageDataSet.PlateResultRow result,bool export=false)
        {
            try
            {
                lock (sql_lock)
                {
                    // Reopens a connection found closed and rebinds PlateAdapter to it before
                    // writing.
                    if (m_DBConnect.State == System.Data.ConnectionState.Closed)
                    {
                        m_DBConnect.Open();
                        PlateAdapter.Connection = m_DBConnect;
                    }
                    // In normal use the row is marked 原始 and gets the next ID, the maximum plus
                    // one, which is 1 on an empty table. With export true, the caller's status and
                    // ID are written as given.
                    if (!export)
                    {
                        result.ResultStatus = "原始";
                    }
                    using (PlateResultAdapter adapter = new PlateResultAdapter())
                    {
                        adapter.Connection = m_DBConnect;
                        if (!export)
                        {
                            result.DeviceResultID = adapter.QueryDataMaxRowID() + 1;
                        }
                    }
                    // Writes the row according to its row state, so an added row becomes an
                    // INSERT. The assigned ID also reaches the caller through the row itself.
                    PlateAdapter.Update(result);
                }
                return true;
            }
            catch (Exception exp)
            {
                // Any failure, including one while opening, is logged and turned into false.
                UtilityTool.LogToolsEx.Error2File(DBAccessLog, "CommitNewPlate:Exception={0}", exp);
            }
            return false;
        }


        /// <summary>
        /// 提交获取的车牌，如果卡口、时间相同，则覆盖（如果未标记说明情况依旧属于未标记）
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool CommitPlate(ref DeviceManageDataSet.PlateResultRow result)
        {
            try
            {
                lock (sql_lock)
                {
                    if (m_DBConnect.State == System.Data.ConnectionState.Closed)
                    {
                        m_DBConnect.Open();
                        PlateAdapter.Connection = m_DBConnect;
                    }
                    //判定是否为重复车牌
                    bool findLastCard = false;
                    DeviceManageDataSet.PlateResultRow last = null;
                    using (PlateResultAdapter adapter = new PlateResultAdapter())
                    {
                        adapter.Connection = m_DBConnect;
                        // Only the newest row by DeviceResultID is compared, so a repeat of an
                        // older record is stored as a new row.
                        DeviceManageDataSet.PlateResultDataTable table = adapter.QueryData("SELECT * FROM PlateResult ORDER BY DeviceResultID DESC LIMIT 1");
                        if (table != null && table.Rows.Count>0)
                        {
                            last = table[0];
                            // A match needs both stored values present and equal to the incoming
                            // CardID and AddDate.
                            if (!last.IsCardIDNull() && last.CardID == result.CardID
                                && !last.IsAddDateNull() && last.AddDate == result.AddDate)
                            {
                                //最近一条车牌卡口相同、时间相同
                                findLastCard = true;
                                // Copies every column after the ID by position into the stored
                                // row, so the incoming row must use the same column order; status
                                // and mark are then reset.
                                for (int i = 1; i < table.Columns.Count; i++)
                                {
                                    last[i] = result[i];
                                }
                                last.ResultStatus = "原始";
                                last.ResultMark = "";
                            }
                            table.Dispose();
                            table = null;
                        }
                        if (!findLastCard)
                        {
                            result.ResultStatus = "原始";
                            result.ResultMark = "";
                            // New record: status 原始, empty mark and ID of maximum plus one, e.g.
                            // 43 when the newest is 42.
                            result.DeviceResultID = adapter.QueryDataMaxRowID() + 1;
                            last = result;
                        }
                        else
                        {
                            // On a repeat, the caller's row takes the stored ID, e.g. 42, so it
                            // points at the record that was overwritten.
                            result.DeviceResultID = last.DeviceResultID;
                        }
                    }
                    // Saves either the edited stored row, as an update, or the caller's row
                    // according to its row state.
                    PlateAdapter.Update(last);
                }
                return true;
            }
            catch (Exception exp)
            {
                UtilityTool.LogToolsEx.Error2File(DBAccessLog, "CommitPlate:Exception={0}", exp);
            }
            return false;
        }


        /// <summary>
        /// 提交标记信息 （因为一条条快了）
        /// </summary>
        /// <param name="DeviceResultID"></param>
        /// <param name="ResultStatus"></param>
        /// <param name="ResultMark"></param>
        /// <returns></returns>
        public bool CommitPlateStatistics(int DeviceResultID, string ResultStatus, string ResultMark)
        {
            lock (sql_lock)
            {
                // Uses bound parameters rather than formatted text, so no escaping is needed here.
                using (SQLiteCommand cmd = m_DBConnect.CreateCommand())
                {
                    try
                    {
                        bool result = false;
                        // An empty or null status means nothing is written, not even the mark, and
                        // the result is false.
                        if (!string.IsNullOrEmpty(ResultStatus))
                        {
                            string sql = "UPDATE PlateResult SET ResultStatus=@ResultStatus WHERE DeviceResultID = @DeviceResultID";
                            cmd.CommandText = sql;
                            cmd.Parameters.AddWithValue("@ResultStatus", ResultStatus);
                            cmd.Parameters.AddWithValue("@DeviceResultID", DeviceResultID);
                            // Counts as success only when exactly one row changed; otherwise the
                            // mark is not touched.
                            result = cmd.ExecuteNonQuery() == 1;
                        }
                        if (!result)
                        {
                            return false;
                        }
                        string sql2 = "UPDATE PlateResult SET ResultMark=@ResultMark WHERE DeviceResultID = @DeviceResultID";
                        cmd.CommandText = sql2;
                        // The same command object is reused, so the status parameters are cleared
                        // first.
                        cmd.Parameters.Clear();
                        // A null mark is stored as an empty string.
                        cmd.Parameters.AddWithValue("@ResultMark", ResultMark ?? "");
                        cmd.Parameters.AddWithValue("@DeviceResultID", DeviceResultID);
                        // The two updates are separate statements, so the status stays saved even
                        // if this one fails or matches no row.
                        return cmd.ExecuteNonQuery() == 1;
                    }
                    catch (Exception exp)
                    {
                        // Errors are logged, and the method falls through to return false.
                        UtilityTool.LogToolsEx.Error2File(DBAccessLog, "CommitPlateStatistics:Exception={0}", exp);
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// 查询设备记录
        /// </summary>
        /// <param name="fromT">起始</param>
        /// <param name="endT">结束</param>
        /// <returns></returns>
        public DeviceManageDataSet.PlateResultDataTable QueryPlateResult(string plateNo, string recorderType, string roadNo, string peccancy, string carType
            , string mark, DateTime? fromT, DateTime? endT)
        {
            DeviceManageDataSet.PlateResultDataTable table = null;
            lock (sql_lock)
            {
                using (PlateResultAdapter adapter = new PlateResultAdapter())
                {
                    adapter.Connection = m_DBConnect;
                    // A base condition so each optional filter can start with AND; rows with an ID
                    // of 0 or below are left out.
                    string sql = "SELECT * FROM PlateResult WHERE DeviceResultID > 0 ";
                    if (!string.IsNullOrEmpty(plateNo))
                    {
                        // Substring match: plateNo AB adds PlateName LIKE '%AB%'. Since only
                        // quotes are escaped, a % or _ in the input still acts as a LIKE wildcard.
                        sql += string.Format(" AND PlateName LIKE '%{0}%'", EscapeSql(plateNo));
                    }
                    if (!string.IsNullOrEmpty(recorderType))
                    {
                        sql += string.Format(" AND ResultStatus = '{0}'", EscapeSql(recorderType));
                    }
                    if (!string.IsNullOrEmpty(roadNo))
                    {
                        long roadNumber;
                        // A numeric road value is compared as a number, e.g. 12 gives RoadNumber =
                        // 12. Other text such as A1 gives RoadNumber = 'A1'.
                        if (long.TryParse(roadNo, out roadNumber))
                        {
                            sql += string.Format(" AND RoadNumber = {0}", roadNumber);
                        }
                        else
                        {
                            sql += string.Format(" AND RoadNumber = '{0}'", EscapeSql(roadNo));
                        }
                    }
                    if (!string.IsNullOrEmpty(peccancy))
                    {
                        sql += string.Format(" AND Peccancy = '{0}'", EscapeSql(peccancy));
                    }
                    if (!string.IsNullOrEmpty(carType))
                    {
                        sql += string.Format(" AND CarType = '{0}'", EscapeSql(carType));
                    }
                    if (!string.IsNullOrEmpty(mark))
                    {
                        sql += string.Format(" AND ResultMark = '{0}'", EscapeSql(mark));
                    }
                    // Both bounds are inclusive and written as text in yyyy-MM-dd HH:mm:ss form.
                    if (fromT.HasValue)
                    {
                        sql += string.Format(" AND AddDate >= '{0}'", fromT.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    if (endT.HasValue)
                    {
                        sql += string.Format(" AND AddDate <= '{0}'", endT.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    // Rows come back oldest AddDate first.
                    sql += " ORDER By AddDate";
                    table = adapter.QueryData(sql);
                }
            }
            return table;
        }
        /// <summary>
        /// Loads every record with an ID above 0 but only the AddDate, PlateName, ResultStatus and
        /// ResultMark columns; other columns in the returned rows are not filled from the file.
        /// </summary>
        public DeviceManageDataSet.PlateResultDataTable QueryPlateResult()
        {
            DeviceManageDataSet.PlateResultDataTable table = null;
            lock (sql_lock)
            {
                using (PlateResultAdapter adapter = new PlateResultAdapter())
                {
                    adapter.Connection = m_DBConnect;
                    string sql = "SELECT AddDate,PlateName,ResultStatus,ResultMark FROM PlateResult WHERE DeviceResultID > 0 ORDER By AddDate";
                    table = adapter.QueryData(sql);
                }
            }
            return table;
        }

        /// <summary>
        /// 查询设备
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        public DeviceManageDataSet.DeviceRow QueryDevice(string IP)
        {
            lock (sql_lock)
            {
                using (DeviceAdapter adapter = new DeviceAdapter())
                {
                    adapter.Connection = m_DBConnect;
                    string sql = "SELECT * FROM Device";
                    // Exact IP match on the escaped value; the first matching row is returned, or
                    // null when none matches.
                    sql = string.Format("{0} WHERE IPAddress = '{1}'", sql, EscapeSql(IP));
                    DeviceManageDataSet.DeviceDataTable table = adapter.QueryData(sql);
                    if (table.Count > 0)
                    {
                        return table[0];
                    }
                }
            }
            return null;
        }
        #endregion
    }
}

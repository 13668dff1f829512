/*
 * Keeps the device list and named options in a SQLite file named DeviceManage.db beside the
 * executable. The constructor opens one connection, and it stays open until Dispose. Each public
 * method creates a short-lived DeviceAdapter or OptionAdapter and points it at that shared
 * connection. The method reads rows with a SELECT it builds as text, edits them in a typed table
 * and writes them back with the adapter's Update. All database work and the final close run inside
 * lock on sql_lock, so calls from several threads take turns on the one connection. New IDs are
 * the adapter's current maximum plus one, read under the same lock as the insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Data.SQLite;
using System.Linq.Expressions;

namespace DBAccess
{
    /// <summary>
    /// Call Dispose to close the connection; after it the connection field is null.
    /// </summary>
    public class DeviceManageDB : IDisposable
    {
        #region 私有属性

        /// <summary>
        /// Only DataSource is set, in the constructor; its text form becomes the connection string.
        /// </summary>
        private SQLiteConnectionStringBuilder connectStr = new SQLiteConnectionStringBuilder();

        /// <summary>
        /// Set on the first Dispose(true) so later calls skip the close.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Log name passed to Error2File by each write method when saving fails.
        /// </summary>
        private const string DBAccessLog = "DBAccessLog";

        /// <summary>
        /// Single connection shared by every adapter this class creates; opened in the constructor,
        /// then closed and set to null in Dispose.
        /// </summary>
        private SQLiteConnection m_DBConnect = new SQLiteConnection();

        //SQLite每次只能运行一条SQL，所以进行加锁操作
        private object sql_lock = new object();
        #endregion

        #region 构造函数 初始化

        public DeviceManageDB()
        {
            // Resolved from the application base directory, not the working directory, so the same
            // file is used whatever folder the process starts in.
            string dbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManage.db");
            connectStr.DataSource = dbFile;
            lock (sql_lock)
            {
                if (m_DBConnect.State == System.Data.ConnectionState.Closed)
                {
                    m_DBConnect.ConnectionString = connectStr.ToString();
                    // If opening fails, the constructor throws and no instance is returned.
                    m_DBConnect.Open();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Forces a full garbage collection once the connection is released.
            GC.Collect();
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {

                    // Set before closing, so a second Dispose returns at once even if the close
                    // throws.
                    disposed = true;
                    // Closing under the same lock waits for any running query on this instance to
                    // finish first.
                    lock (sql_lock)
                    {
                        if (m_DBConnect.State == System.Data.ConnectionState.Open)
                        {
                            m_DBConnect.Close();
                        }

                        m_DBConnect.Dispose();
                        m_DBConnect = null;
                    }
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
            // Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. a'b
            // becomes a''b. Null stays null, and string.Format then writes it as an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
        #region DB 操作
        /// <summary>
        /// 添加一个新设备，如果主键（IP和MAC）存在则覆盖
        /// </summary>
        /// <param name="row">新用户数据</param>
        /// <param name="error">状态或错误</param>
        /// <returns></returns>
        public bool AddNewDevice(DeviceManageDataSet.DeviceRow row, ref string error)
        {
            error = "";
            DeviceAdapter adapter = new DeviceAdapter();
            lock (sql_lock)
            {
                adapter.Connection = m_DBConnect;
                try
                {
                    // Looks for a stored row with the same IP and MAC pair, which is the key for
                    // overwriting; both values are escaped.
                    string sql = string.Format("SELECT * FROM Device WHERE IPAddress = '{0}' AND MACAddress='{1}'", EscapeSql(row.IPAddress), EscapeSql(row.MACAddress));
                    DeviceManageDataSet.DeviceDataTable table = adapter.QueryData(sql);
                    DeviceManageDataSet.DeviceRow dr = null;
                    if (table.Rows.Count == 0)
                    {
                        dr = table.NewDeviceRow();
                        // New DeviceID is the adapter's maximum plus one, read inside the lock so
                        // no other call on this instance can take the same number before the
                        // insert.
                        dr[0] = adapter.QueryDataMaxRowID() + 1;
                        table.AddDeviceRow(dr);
                    }
                    else
                    {
                        dr = table[0];
                    }

                    // Copies every column after the first by position, so the caller's row must
                    // come from a table with the same column order. Column 0, the ID, keeps the
                    // value found or assigned above.
                    for (int i = 1; i < table.Columns.Count; i++)
                    {
                        dr[i] = row[i];
                    }
                    try
                    {
                        // Inserts the new row or updates the found one, according to its row
                        // state.
                        adapter.Update(table);
                        //刷新获得DeviceID
                        table = adapter.QueryData(sql);
                        // Writes the stored ID back into the caller's row, so a caller adding a
                        // device learns its ID, e.g. 8 when the adapter reported 7.
                        row.DeviceID = table[0].DeviceID;
                        table.Dispose();
                        table = null;
                    }
                    catch (Exception exp)
                    {
                        // Only failures while saving become false plus a message; an exception
                        // from the first query leaves the method after the finally block disposes
                        // the adapter.
                        error = exp.Message;
                        UtilityTool.LogToolsEx.Error2File(DBAccessLog, "AddNewDevice:Exception={0}", exp);
                        return false;
                    }
                }
                finally
                {
                    // Runs on every exit, including the early returns, while still inside the
                    // lock.
                    adapter.Dispose();
                    adapter = null;
                }
            }
            return true;
        }

        /// <summary>
        /// 更新设备
        /// </summary>
        /// <param name="upadateRow">更新的设备，以设备ID为准</param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool UpdateDevice(DeviceManageDataSet.DeviceRow upadateRow, ref string error)
        {
            error = "";
            DeviceAdapter adapter = new DeviceAdapter();
            lock (sql_lock)
            {
                adapter.Connection = m_DBConnect;
                try
                {
                    // DeviceID is numeric, so it goes into the SQL unquoted.
                    string sql = string.Format("SELECT * FROM Device WHERE DeviceID = {0}", upadateRow.DeviceID);
                    DeviceManageDataSet.DeviceDataTable table = adapter.QueryData(sql);
                    // A missing ID is an error here, unlike RemoveDevice, which treats it as
                    // already done.
                    if (table.Rows.Count == 0)
                    {
                        error = string.Format("ID:{0}的设备在数据库未能找到..", upadateRow.DeviceID);
                        return false;
                    }
                    // Only the columns listed below are copied, by name; DeviceID and any column
                    // not listed keep their stored values.
                    DeviceManageDataSet.DeviceRow dr = table[0];
                    //设备SN
                    dr.DeviceSN = upadateRow.DeviceSN;
                    //设备类型
                    dr.DeviceType = upadateRow.DeviceType;
                    //设备名称
                    dr.DeviceName = upadateRow.DeviceName;
                    //设备IP
                    dr.IPAddress = upadateRow.IPAddress;
                    //设备MAC
                    dr.MACAddress = upadateRow.MACAddress;
                    //自动连接
                    dr.AutoConnect = upadateRow.AutoConnect;
                    //保存位置
                    dr.SavePath = upadateRow.SavePath;
                    //H264视频长度
                    dr.H264VideoLength = upadateRow.H264VideoLength;
                    //MJPEG视频长度
                    dr.MJPEGVideoLength = upadateRow.MJPEGVideoLength;
                    //单个车牌动作长度
                    dr.ResultLength = upadateRow.ResultLength;
                    //合成图片顺序
                    dr.ComposeImage = upadateRow.ComposeImage;
                    //大图图片文件
                    dr.BigImgFile = upadateRow.BigImgFile;
                    //二值化图片文件
                    dr.BinImgFile = upadateRow.BinImgFile;
                    //小图图片文件
                    dr.SmallImgFile = upadateRow.SmallImgFile;
                    //力图片文件
                    dr.AttachFile = upadateRow.AttachFile;
                    //合成图片文件
                    dr.PlateFile = upadateRow.PlateFile;
                    //视频文件
                    dr.RecodeFile = upadateRow.RecodeFile;
                    try
                    {
                        // Writes this single modified row back.
                        adapter.Update(dr);
                        table.Dispose();
                        table = null;
                    }
                    catch (Exception exp)
                    {
                        error = exp.Message;
                        UtilityTool.LogToolsEx.Error2File(DBAccessLog, "UpdateDevice:Exception={0}", exp);
                        return false;
                    }
                }
                finally
                {
                    adapter.Dispose();
                    adapter = null;
                }
            }
            return true;
        }

        /// <summary>
        /// 移除一个设备
        /// </summary>
        /// <param name="DeviceID"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool RemoveDevice(long DeviceID, ref string error)
        {
            DeviceAdapter adapter = new DeviceAdapter();
            lock (sql_lock)
            {
                adapter.Connection = m_DBConnect;
                try
                {
                    string sql = string.Format("SELECT * FROM Device WHERE DeviceID = {0}", DeviceID);
                    DeviceManageDataSet.DeviceDataTable table = adapter.QueryData(sql);
                    // A missing device counts as removed: the result is true, yet error still
                    // carries the not-found message.
                    if (table.Rows.Count == 0)
                    {
                        error = string.Format("ID:{0}的设备在数据库未能找到..", DeviceID);
                        //认为已经不存在
                        return true;
                    }
                    DeviceManageDataSet.DeviceRow dr = table[0];
                    // Marks the row deleted so Update issues a DELETE for it.
                    dr.Delete();
                    try
                    {
                        adapter.Update(dr);
                    }
                    catch (Exception exp)
                    {
                        error = exp.Message;
                        UtilityTool.LogToolsEx.Error2File(DBAccessLog, "RemoveDevice:Exception={0}", exp);
                        return false;
                    }
                }
                finally
                {
                    adapter.Dispose();
                    adapter = null;
                }
            }
            return true;
        }

        /// <summary>
        /// 获取设备
        /// </summary>
        /// <param name="DeviceID">指定设备ID（可选）</param>
        /// <returns></returns>
        public List<DeviceManageDataSet.DeviceRow> GetDBDevice(int? DeviceID)
        {
            DeviceAdapter adapter = new DeviceAdapter();
            DeviceManageDataSet.DeviceDataTable table = null;
            lock (sql_lock)
            {
                adapter.Connection = m_DBConnect;
                string sql = "SELECT * FROM Device";
                try
                {
                    // Null means no filter and every device is returned; otherwise at most the one
                    // matching row.
                    if (DeviceID != null)
                    {
                        sql = string.Format("{0} WHERE DeviceID = {1}", sql, DeviceID.Value);
                    }
                    table = adapter.QueryData(sql);
                }
                finally
                {
                    adapter.Dispose();
                    adapter = null;
                }
            }
            // If the query threw, the exception has already left the method; otherwise the list
            // holds the rows of the filled table.
            return table.ToList();
        }


        /// <summary>
        /// 获取配置选项
        /// </summary>
        /// <param name="OptionName"></param>
        /// <returns></returns>
        public string GetOption(string OptionName)
        {
            string result = null;
            OptionAdapter adapter = new OptionAdapter();
            lock (sql_lock)
            {
                adapter.Connection = m_DBConnect;
                try
                {
                    // Option is written in brackets, quoting it as an identifier; the name is
                    // escaped.
                    string sql = string.Format("SELECT * FROM [Option] WHERE OptionName = '{0}'", EscapeSql(OptionName));
                    DeviceManageDataSet.OptionDataTable table = adapter.QueryData(sql);
                    DeviceManageDataSet.OptionRow dr = null;
                    // A missing name and a stored null both give null, so callers cannot tell them
                    // apart.
                    if (table.Count > 0)
                    {
                        dr = table[0];
                        if (!dr.IsOptionValueNull())
                        {
                            result = dr.OptionValue;
                        }
                        // Detaches the row before the table is disposed; the value was already
                        // copied out as a string.
                        table.RemoveOptionRow(dr);
                        dr = null;
                    }
                    table.Dispose();
                    table = null;
                }
                finally
                {
                    adapter.Dispose();
                    adapter = null;
                }
            }
            return result;
        }


        /// <summary>
        /// 更新配置选项
        /// </summary>
        /// <param name="OptionName"></param>
        /// <param name="OptionValue"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool UpdateOption(string OptionName, string OptionValue, ref string error)
        {
            error = "";
            OptionAdapter adapter = new OptionAdapter();
            lock (sql_lock)
            {
                adapter.Connection = m_DBConnect;
                try
                {
                    string sql = string.Format("SELECT * FROM [Option] WHERE OptionName = '{0}'", EscapeSql(OptionName));
                    DeviceManageDataSet.OptionDataTable table = adapter.QueryData(sql);
                    DeviceManageDataSet.OptionRow dr = null;
                    // Upsert by name. A new row gets OptionID equal to the maximum plus one, which
                    // is 2 on an empty table because QueryDataMaxRowID then returns 1.
                    if (table.Rows.Count == 0)
                    {
                        dr = table.NewOptionRow();
                        dr.OptionID = adapter.QueryDataMaxRowID() + 1;
                        table.AddOptionRow(dr);
                    }
                    else
                    {
                        dr = table[0];
                    }
                    dr.OptionName = OptionName;
                    dr.OptionValue = OptionValue;
                    // Local time of this call, set on inserts and updates alike.
                    dr.ModifyTime = DateTime.Now;
                    try
                    {
                        // Inserts or updates depending on whether the row was just added.
                        adapter.Update(table);
                        table.RemoveOptionRow(dr);
                        dr = null;
                        table.Dispose();
                        table = null;
                    }
                    catch (Exception exp)
                    {
                        error = exp.Message;
                        UtilityTool.LogToolsEx.Error2File(DBAccessLog, "UpdateOption:Exception={0}", exp);
                        return false;
                    }
                }
                finally
                {
                    adapter.Dispose();
                    adapter = null;
                }
            }
            return true;
        }
    #endregion
    }
}

/*
 * Runs SQL through the inherited adapter's connection: each method builds a text command, installs
 * it as the select command, then fills a new table or data set. One returns typed device rows for
 * any query; the other reads the largest DeviceID.
 */
using DBAccess.DeviceManageDataSetTableAdapters;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Diagnostics;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace DBAccess
{
    public class DeviceAdapter : DeviceTableAdapter
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DeviceManageDataSet.DeviceDataTable QueryData(string SQL)
        {
            SQLiteCommand selectCommand = new SQLiteCommand();
            selectCommand.Connection = this.Connection;
            selectCommand.CommandType = CommandType.Text;
            selectCommand.CommandText = SQL;
            // Replaces the adapter's select command, so later fills through this adapter run this
            // query until it is replaced again.
            this.Adapter.SelectCommand = selectCommand;
            DeviceManageDataSet.DeviceDataTable dataTable = new DeviceManageDataSet.DeviceDataTable();
            this.Adapter.Fill(dataTable);

            return dataTable;
        }
        public virtual int QueryDataMaxRowID()
        {
            SQLiteCommand selectCommand = new SQLiteCommand();
            selectCommand.Connection = this.Connection;
            selectCommand.CommandType = CommandType.Text;
            selectCommand.CommandText = "select max(DeviceID) as MaxRowID from Device;";
            this.Adapter.SelectCommand = selectCommand;
            DataSet dataset = new DataSet();
            this.Adapter.Fill(dataset);

            int maxNum = 1;
            // TryParse leaves 0 on failure, so the reset below restores the fallback: a NULL max
            // from an empty table gives 1, while stored IDs 3 and 7 give 7.
            if (!Int32.TryParse(dataset.Tables["Device"].Rows[0]["MaxRowID"].ToString(), out maxNum))
            {
                maxNum = 1;
            }

            return maxNum;
        }

    }
}

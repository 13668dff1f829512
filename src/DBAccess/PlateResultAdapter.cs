/*
 * Adds two query helpers to the generated PlateResultTableAdapter. Both run on the caller's
 * Connection and replace the adapter's SelectCommand each time.
 */
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;


namespace DBAccess
{
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class PlateResultAdapter : DeviceManageDataSetTableAdapters.PlateResultTableAdapter
    {
        /// <summary>
        /// Runs the given SQL text exactly as passed and fills a new typed PlateResult table, which
        /// the caller owns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DeviceManageDataSet.PlateResultDataTable QueryData(string SQL)
        {
            SQLiteCommand selectCommand = new SQLiteCommand();
            selectCommand.Connection = this.Connection;
            selectCommand.CommandType = System.Data.CommandType.Text;
            selectCommand.CommandText = SQL;
            this.Adapter.SelectCommand = selectCommand;
            DeviceManageDataSet.PlateResultDataTable dataTable = new DeviceManageDataSet.PlateResultDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        /// <summary>
        /// 从数据库中查询当前最大ID
        /// </summary>
        /// <returns></returns>
        public virtual int QueryDataMaxRowID()
        {
            SQLiteCommand selectCommand = new SQLiteCommand();
            selectCommand.Connection = this.Connection;
            selectCommand.CommandType = System.Data.CommandType.Text;
            selectCommand.CommandText = "select max(DeviceResultID) as MaxRowID from PlateResult;";
            this.Adapter.SelectCommand = selectCommand;
            DataSet dataSet = new DataSet();
            this.Adapter.Fill(dataSet);
            int result = 0;
            // On an empty table the NULL maximum fails to parse and the result is 0, so callers
            // adding one start numbering at 1.
            if (!int.TryParse(dataSet.Tables["PlateResult"].Rows[0]["MaxRowID"].ToString(), out result))
            {
                result = 0;
            }
            return result;
        }
    }
}

/*
 * Adds two query helpers to the generated OptionTableAdapter. Both run on whatever Connection the
 * caller has set, and each replaces the adapter's SelectCommand.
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
    public class OptionAdapter : DeviceManageDataSetTableAdapters.OptionTableAdapter
    {

        /// <summary>
        /// Runs the given SQL text exactly as passed, with no parameters, and fills a new typed
        /// Option table that the caller then owns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual DeviceManageDataSet.OptionDataTable QueryData(string SQL)
        {
            SQLiteCommand selectCommand = new SQLiteCommand();
            selectCommand.Connection = this.Connection;
            selectCommand.CommandType = System.Data.CommandType.Text;
            selectCommand.CommandText = SQL;
            this.Adapter.SelectCommand = selectCommand;
            DeviceManageDataSet.OptionDataTable dataTable = new DeviceManageDataSet.OptionDataTable();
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
            selectCommand.CommandText = "select max(OptionID) as MaxRowID from Option;";
            this.Adapter.SelectCommand = selectCommand;
            DataSet dataSet = new DataSet();
            this.Adapter.Fill(dataSet);
            int result = 1;
            // An empty table makes max return NULL, which prints as empty text, fails to parse and
            // gives 1. That is the same value as when the largest ID is 1.
            if (!int.TryParse(dataSet.Tables["Option"].Rows[0]["MaxRowID"].ToString(), out result))
            {
                result = 1;
            }
            return result;
        }
    }
}

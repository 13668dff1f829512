#pragma warning disable 1591
// The table adapters of DeviceManageDataSet, written by hand in the shape of the designer's
// output: the DataAdapter with its table mapping and INSERT/UPDATE/DELETE commands, the shared
// connection, and Update of a table or a row. The generated Insert/Update/Delete bodies of
// PlateResultTableAdapter live in the files beside this one.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace DBAccess.DeviceManageDataSetTableAdapters {

    internal static class TableAdapterCommands {
        // One parameter per column in column order: the new values @X (INSERT and the UPDATE SET),
        // then the WHERE values. Optimistic compares every original value, @IsNull_X then
        // @Original_X for each nullable column, which is the layout the generated PlateResult
        // bodies index; otherwise the WHERE compares the key (column 0) alone.
        internal static SQLiteDataAdapter Create(DataTable table, bool optimistic) {
            SQLiteDataAdapter adapter = new SQLiteDataAdapter();
            DataTableMapping mapping = new DataTableMapping("Table", table.TableName);
            SQLiteCommand insert = new SQLiteCommand(), update = new SQLiteCommand(), delete = new SQLiteCommand();
            List<string> names = new List<string>(), values = new List<string>(), sets = new List<string>(), where = new List<string>();
            foreach (DataColumn c in table.Columns) {
                string n = c.ColumnName;
                mapping.ColumnMappings.Add(n, n);
                names.Add("[" + n + "]");
                values.Add("@" + n);
                sets.Add("[" + n + "] = @" + n);
                insert.Parameters.Add(Parameter("@" + n, c, DataRowVersion.Current));
                update.Parameters.Add(Parameter("@" + n, c, DataRowVersion.Current));
            }
            foreach (DataColumn c in table.Columns) {
                if (c.Ordinal > 0 && !optimistic) {
                    break;
                }
                string n = c.ColumnName;
                if (c.AllowDBNull) {
                    where.Add(string.Format("((@IsNull_{0} = 1 AND [{0}] IS NULL) OR ([{0}] = @Original_{0}))", n));
                    update.Parameters.Add(IsNullParameter(c));
                    delete.Parameters.Add(IsNullParameter(c));
                }
                else {
                    where.Add(string.Format("([{0}] = @Original_{0})", n));
                }
                update.Parameters.Add(Parameter("@Original_" + n, c, DataRowVersion.Original));
                delete.Parameters.Add(Parameter("@Original_" + n, c, DataRowVersion.Original));
            }
            string t = "[" + table.TableName + "]";
            string w = " WHERE (" + string.Join(" AND ", where) + ")";
            insert.CommandText = "INSERT INTO " + t + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", values) + ")";
            update.CommandText = "UPDATE " + t + " SET " + string.Join(", ", sets) + w;
            delete.CommandText = "DELETE FROM " + t + w;
            adapter.TableMappings.Add(mapping);
            adapter.InsertCommand = insert;
            adapter.UpdateCommand = update;
            adapter.DeleteCommand = delete;
            return adapter;
        }

        private static SQLiteParameter Parameter(string name, DataColumn c, DataRowVersion version) {
            return new SQLiteParameter(name, SQLiteConvert.TypeToDbType(c.DataType), c.ColumnName, version);
        }

        // Bound by the DataAdapter to 1 when the original value is DBNull, else 0.
        private static SQLiteParameter IsNullParameter(DataColumn c) {
            SQLiteParameter p = new SQLiteParameter("@IsNull_" + c.ColumnName, DbType.Int32, c.ColumnName, DataRowVersion.Original);
            p.SourceColumnNullMapping = true;
            return p;
        }

        internal static void SetConnection(SQLiteDataAdapter adapter, SQLiteConnection connection) {
            adapter.InsertCommand.Connection = connection;
            adapter.UpdateCommand.Connection = connection;
            adapter.DeleteCommand.Connection = connection;
        }
    }

    public partial class DeviceTableAdapter : global::System.ComponentModel.Component {
        private SQLiteDataAdapter _adapter;
        private SQLiteConnection _connection;

        protected internal SQLiteDataAdapter Adapter {
            get {
                if (this._adapter == null) {
                    this._adapter = TableAdapterCommands.Create(new DeviceManageDataSet.DeviceDataTable(), false);
                }
                return this._adapter;
            }
        }

        internal SQLiteConnection Connection {
            get { return this._connection; }
            set {
                this._connection = value;
                TableAdapterCommands.SetConnection(this.Adapter, value);
            }
        }

        public virtual int Update(DeviceManageDataSet.DeviceDataTable dataTable) { return this.Adapter.Update(dataTable); }
        public virtual int Update(DataRow dataRow) { return this.Adapter.Update(new DataRow[] { dataRow }); }
    }

    public partial class OptionTableAdapter : global::System.ComponentModel.Component {
        private SQLiteDataAdapter _adapter;
        private SQLiteConnection _connection;

        protected internal SQLiteDataAdapter Adapter {
            get {
                if (this._adapter == null) {
                    this._adapter = TableAdapterCommands.Create(new DeviceManageDataSet.OptionDataTable(), false);
                }
                return this._adapter;
            }
        }

        internal SQLiteConnection Connection {
            get { return this._connection; }
            set {
                this._connection = value;
                TableAdapterCommands.SetConnection(this.Adapter, value);
            }
        }

        public virtual int Update(DeviceManageDataSet.OptionDataTable dataTable) { return this.Adapter.Update(dataTable); }
    }

    public partial class PlateResultTableAdapter {
        private SQLiteDataAdapter _adapter;
        private SQLiteConnection _connection;

        protected internal SQLiteDataAdapter Adapter {
            get {
                if (this._adapter == null) {
                    this._adapter = TableAdapterCommands.Create(new DeviceManageDataSet.PlateResultDataTable(), true);
                }
                return this._adapter;
            }
        }

        internal SQLiteConnection Connection {
            get { return this._connection; }
            set {
                this._connection = value;
                TableAdapterCommands.SetConnection(this.Adapter, value);
            }
        }

        public virtual int Update(DataRow dataRow) { return this.Adapter.Update(new DataRow[] { dataRow }); }
    }
}

#pragma warning restore 1591

// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which no registry serves: the members the programs call, on SQLite.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions { Updatable = 1, Scrollable = 2 }

    public class SqlCeException : DbException
    {
        internal SqlCeException(string message, Exception inner) : base(message, inner) { }
    }

    public sealed class SqlCeConnection
    {
        internal readonly SQLiteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            var given = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object file;
            if (!given.TryGetValue("Data Source", out file)) given.TryGetValue("datasource", out file);
            var builder = new SQLiteConnectionStringBuilder { DataSource = Convert.ToString(file), FailIfMissing = true };
            Inner = new SQLiteConnection(builder.ConnectionString);
        }

        public ConnectionState State => Inner.State;
        public void Open() => SqlCeCommand.Run(() => { Inner.Open(); return 0; });
        public void Close() => Inner.Close();
        public SqlCeCommand CreateCommand() => new SqlCeCommand(null, this);
    }

    public sealed class SqlCeParameterCollection
    {
        internal readonly List<KeyValuePair<string, object>> Items = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// Returns nothing, unlike SQL Server Compact, which returns the added parameter.
        /// </summary>
        public void AddWithValue(string parameterName, object value) => Items.Add(new KeyValuePair<string, object>(parameterName, value ?? DBNull.Value));
    }

    public sealed class SqlCeCommand
    {
        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; Connection = connection; }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        internal SqlCeConnection Connection { get; }
        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        internal static T Run<T>(Func<T> work)
        {
            try { return work(); }
            catch (SQLiteException ex) { throw new SqlCeException(ex.Message, ex); }
        }

        internal SQLiteCommand Build()
        {
            string sql = CommandType == CommandType.TableDirect ? "SELECT * FROM [" + CommandText + "]" : CommandText;
            var command = new SQLiteCommand(sql, Connection.Inner);
            foreach (var p in Parameters.Items) command.Parameters.AddWithValue(p.Key, p.Value);
            return command;
        }

        public int ExecuteNonQuery() => Run(() => { using (var c = Build()) return c.ExecuteNonQuery(); });

        /// <summary>
        /// options is ignored and all rows are read at once, so the set shows no later changes and
        /// cannot be updated in place, unlike SQL Server Compact, whose result set is a live
        /// cursor.
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options) => Run(() =>
        {
            var table = new DataTable();
            using (var c = Build()) using (var reader = c.ExecuteReader()) table.Load(reader);
            return new SqlCeResultSet(this, table);
        });
    }

    /// <summary>The rows of a command read at once; records inserted go to the command's table.</summary>
    public sealed class SqlCeResultSet
    {
        private readonly SqlCeCommand command;
        private readonly DataTable table;
        private int row = -1;

        internal SqlCeResultSet(SqlCeCommand command, DataTable table) { this.command = command; this.table = table; }

        public int FieldCount => table.Columns.Count;
        public bool Read() => ++row < table.Rows.Count;

        public int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            Array.Copy(table.Rows[row].ItemArray, values, n);
            return n;
        }

        public SqlCeUpdatableRecord CreateRecord() => new SqlCeUpdatableRecord(table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());

        public void Insert(SqlCeUpdatableRecord record)
        {
            string columns = string.Join(", ", record.Names.Select(n => "[" + n + "]"));
            string values = string.Join(", ", record.Names.Select((n, i) => "@p" + i));
            var insert = new SqlCeCommand("INSERT INTO [" + command.CommandText + "] (" + columns + ") VALUES (" + values + ")", command.Connection);
            for (int i = 0; i < record.Names.Length; i++) insert.Parameters.AddWithValue("@p" + i, record.Values[i]);
            insert.ExecuteNonQuery();
        }
    }

    public sealed class SqlCeUpdatableRecord
    {
        internal readonly string[] Names;
        internal readonly object[] Values;

        internal SqlCeUpdatableRecord(string[] names)
        {
            Names = names;
            Values = Enumerable.Repeat((object)DBNull.Value, names.Length).ToArray();
        }

        public int SetValues(object[] values)
        {
            int n = Math.Min(values.Length, Values.Length);
            Array.Copy(values, Values, n);
            return n;
        }
    }

    public sealed class SqlCeDataAdapter
    {
        private readonly SqlCeCommand command;

        public SqlCeDataAdapter(SqlCeCommand selectCommand) { command = selectCommand; }

        public int Fill(DataTable dataTable) => SqlCeCommand.Run(() =>
        {
            using (var c = command.Build()) using (var adapter = new SQLiteDataAdapter(c)) return adapter.Fill(dataTable);
        });
    }
}

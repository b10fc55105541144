// Stand-in for the Jet (Access) OLE DB provider, which can't be had here. It keeps the names and
// the members that the program calls and hands the work on to SQLite through Mono.Data.Sqlite.
// The database is the file named by Data Source; a missing file is made from ConfiguradorRP.sql,
// the schema script that ships beside the program.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbConnection
    {
        private readonly string arquivo;
        internal readonly SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            arquivo = (string)builder["Data Source"];
            sqlite = new SqliteConnection("Data Source=" + arquivo);
        }

        public ConnectionState State
        {
            get { return sqlite.State; }
        }

        public void Open()
        {
            bool novo = !File.Exists(arquivo);
            sqlite.Open();
            if (novo)
            {
                SqliteCommand cmd = sqlite.CreateCommand();
                cmd.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfiguradorRP.sql"));
                cmd.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            sqlite.Close();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }
    }

    internal class OleDbCommand
    {
        private readonly OleDbConnection connection;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public string CommandText { get; set; }

        internal OleDbConnection Connection
        {
            get { return connection; }
        }

        /// <summary>
        /// Jet's IsNull(x) becomes (NULL IS x), which SQLite parses.
        /// </summary>
        internal SqliteCommand ParaSqlite()
        {
            SqliteCommand cmd = connection.sqlite.CreateCommand();
            cmd.CommandText = Regex.Replace(CommandText, @"\bIsNull\(", "(NULL IS ", RegexOptions.IgnoreCase);
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            return ParaSqlite().ExecuteNonQuery();
        }

        /// <summary>
        /// SQLite's integers are Int64; Jet's Long is Int32.
        /// </summary>
        public object ExecuteScalar()
        {
            object valor = ParaSqlite().ExecuteScalar();
            return valor is long ? (object)Convert.ToInt32(valor) : valor;
        }
    }

    internal class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }

        /// <summary>
        /// Opens a closed connection and closes it again afterwards, as OleDb's adapter does.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            OleDbConnection conn = SelectCommand.Connection;
            bool fechada = conn.State == ConnectionState.Closed;
            if (fechada)
            {
                conn.Open();
            }
            try
            {
                using (IDataReader reader = SelectCommand.ParaSqlite().ExecuteReader())
                {
                    dataTable.Load(reader);
                }
                return dataTable.Rows.Count;
            }
            finally
            {
                if (fechada)
                {
                    conn.Close();
                }
            }
        }
    }
}

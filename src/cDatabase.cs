/*
 * Runs SQL text against one OLE DB connection and builds SQL literals for statements assembled as
 * strings. executeSql and ExecutarValor open the connection when it is closed and close it in
 * finally. ExecutarDataTable does not open it; the adapter does. open and close let callers manage
 * the connection, but either execute call closes it when done.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace ConfiguradorRP
{
    internal class cDatabase
    {
        private OleDbConnection conn;
        private OleDbCommand cmd;
        private OleDbDataAdapter ad;
        private bool _temerror = false;
        private string _dscerror = string.Empty;

        /// <summary>
        /// The connection string comes from Paths.strConn.
        /// </summary>
        public cDatabase() {
            string strConn = Paths.strConn;
            conn = new OleDbConnection(strConn);
        }
        
        /// <summary>
        /// The argument is used as the whole connection string.
        /// </summary>
        public cDatabase(string path) {
            string strConn = path;
            conn = new OleDbConnection(strConn);
        }

        /// <summary>
        /// TemErro and DscErro are written only by executeSql: cleared on success, set on failure.
        /// </summary>
        public bool TemErro {
            get {
                return _temerror;
            }
        }

        public string DscErro {
            get {
                return _dscerror;
            }
        }

        public void executeSql(string cmdSql) {
            try {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                cmd = conn.CreateCommand();
                cmd.CommandText = cmdSql;
                cmd.ExecuteNonQuery();
                _dscerror = string.Empty;
                _temerror = false;
            }
            catch (Exception erro){
                _dscerror = erro.Message;
                _temerror = true;
                // The caller gets a new Exception with only the message, prefixed "Erro: "; the
                // error flags stay set for later reads.
                throw new Exception("Erro: " + _dscerror);
            }
            finally
            {
                // This runs on success and failure, so a connection opened earlier through open()
                // is closed here too.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        public object ExecutarValor(string cmdSql) {
            try
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                cmd = conn.CreateCommand();
                cmd.CommandText = cmdSql;
                // ExecuteScalar gives the first column of the first row, or null if there are no
                // rows.
                return cmd.ExecuteScalar();
            }
            catch (Exception erro)
            {
                throw new Exception("Erro: " + erro.Message);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        public DataTable ExecutarDataTable(string cmdSql)
        {
            try
            {
                // Fill opens a closed connection and closes it again afterwards, and leaves an
                // open one open.
                cmd = conn.CreateCommand();
                cmd.CommandText = cmdSql;
                ad = new OleDbDataAdapter();
                ad.SelectCommand = cmd;
                DataTable dt = new DataTable();
                dt.TableName = "retorno";
                ad.Fill(dt);
                return dt;
            }
            catch(Exception erro)
            {
                throw new Exception("Erro no processo Leitura registros tabela: " + erro.Message);
            }
        }

        public void open() {
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
        }

        public void close() {
            if (conn.State == ConnectionState.Open) {
                conn.Close();
            }
        }

        public string DBEncode(string value)
        {
            if (value == null)
                return "NULL";

            if(value.Equals(""))
                return "NULL";

            // Null and empty both become NULL; otherwise quotes are doubled, so O'Neil becomes
            // 'O''Neil'.
            return "'" + value.Replace("'", "''") + "'";
        }
        public string DBEncode(int value)
        {
            return value.ToString();
        }
        public string DBEncode(bool value)
        {
            int True = 1;
            int False = 0;

            // Booleans are written as quoted text: false gives '0', true gives '1'.
            if (value == false) return "'" + False + "'";
            return "'" + True + "'";
        }
        public string DBEncode(DateTime value)
        {
            if (value.GetType() != typeof(DateTime))
                return "NULL";
            // The # delimiters and the invariant yyyy-MM-dd HH:mm:ss format keep the literal the
            // same under any culture.
            return "#" + value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
        }
    }
}

/*
 * Stores, reads and deletes rows of the tmp_afd table through the injected database object,
 * building each SQL statement by concatenating values encoded with DBEncode. Timestamps are saved
 * as whole seconds since 1970-01-01, and the same conversion is used when filtering, so stored
 * values and filter bounds compare directly.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Odbc;


namespace ConfiguradorRP
{
    class TmpAfd
    {
        /// <summary>
        /// The constructor replaces this field-initializer instance with the database object it is
        /// given.
        /// </summary>
        private cDatabase _db = new cDatabase();
        /// <summary>
        /// Epoch reference; subtraction ignores DateTimeKind, so no time-zone conversion happens.
        /// </summary>
        private DateTime dt1970 = new DateTime(1970, 1, 1, 0, 0, 0);

        public TmpAfd(cDatabase db)
        {
            _db = db;
        }

        public void inserirLinha(int nsr, int tipoReg, DateTime dt, string numSerie, string linha)
        {
            // Example: 1970-01-02 00:00:00 gives 86400 seconds; the int cast below truncates any
            // fractional part.
            TimeSpan ts = dt.Subtract(dt1970);

            StringBuilder strSql = new StringBuilder();

            strSql.Append("INSERT INTO tmp_afd ");
            strSql.Append("( ");
            strSql.Append(" Nsr,");
            strSql.Append(" TipoReg,");
            strSql.Append(" DataHora,");
            strSql.Append(" NumSerieEquip,");
            strSql.Append(" Linha");
            strSql.Append(") ");
            strSql.Append("VALUES ");
            strSql.Append("( ");
            strSql.Append(_db.DBEncode(nsr) + ",");
            strSql.Append(_db.DBEncode(tipoReg) + ",");
            strSql.Append(_db.DBEncode((int)ts.TotalSeconds) + ",");
            strSql.Append(_db.DBEncode(numSerie) + ",");
            strSql.Append(_db.DBEncode(linha));
            strSql.Append(") ");

            _db.executeSql(strSql.ToString());
        }

        /// <summary>
        /// Both bounds are inclusive; inicio and fim are only used when filtraData is true,
        /// otherwise every row is returned.
        /// </summary>
        public DataTable selecionar(string serial, bool filtraData, DateTime inicio, DateTime fim)
        {
            TimeSpan tsInicio = inicio.Subtract(dt1970);
            TimeSpan tsFim = fim.Subtract(dt1970);

            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT");
            strSql.Append("    Nsr,");
            strSql.Append("    TipoReg,");
            strSql.Append("    DataHora,");
            strSql.Append("    NumSerieEquip,");
            strSql.Append("    Linha");
            strSql.Append(" FROM tmp_afd ");
            if (filtraData)
            {
                strSql.Append(" WHERE ");
                strSql.Append("    DataHora >= " + _db.DBEncode((int)tsInicio.TotalSeconds) + "");
                strSql.Append("    AND DataHora <= " + _db.DBEncode((int)tsFim.TotalSeconds) + "");
            }
            // Rows come back in Nsr order whether or not the date filter applied.
            strSql.Append(" ORDER BY Nsr");

            return _db.ExecutarDataTable(strSql.ToString());
        }

        /// <summary>
        /// Passing 0 means no TipoReg filter, so this empties the whole table.
        /// </summary>
        public void excluirTudo()
        {
            excluirTudo(0);
        }

        public void excluirTudo(int tipo)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" DELETE FROM tmp_afd ");
            // A nonzero tipo deletes only rows with that TipoReg value.
            if (tipo != 0)
                strSql.Append(" where TipoReg = "+tipo);

            _db.executeSql(strSql.ToString());
        }
    }
}

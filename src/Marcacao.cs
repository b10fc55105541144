/*
 * Stores and reads time-clock punch records in the MarcacaoPonto table through the cDatabase
 * instance passed to the constructor, building each SQL statement as text. Every punch keeps its
 * date both as separate year, month, day, hour and minute columns and as DataHora, the seconds
 * elapsed since 1970-01-01 00:00. Range queries and copies filter on DataHora only. In selecionar,
 * copiarParaTmp and excluirTodasMarcacoes an empty serial means every equipment, while
 * countMarcacoes and getLastNSR always filter by serial.
 */
using System;
using System.Text;
using System.Data;
using System.Globalization;

namespace ConfiguradorRP
{
    class Marcacao
    {
        private cDatabase _db = new cDatabase();
        /// <summary>
        /// Epoch used by every DataHora computation; DateTime values are subtracted from it as they
        /// come, with no time zone conversion.
        /// </summary>
        private DateTime dt1970 = new DateTime(1970, 1, 1, 0, 0, 0);

        public Marcacao(cDatabase db) {
            this._db = db;
        }

        public void inserirMarcacao(int nsr, string pis, int ano, int mes, int dia, int hora, int minuto, string numSerie, Boolean erro)
        {
            // Seconds are fixed at zero, so DataHora is always a whole number of minutes.
            // Components out of range, such as mes 13, make this constructor throw before any SQL
            // runs. Example: 2000-01-01 00:00 gives 946684800 seconds.
            DateTime dtEquipamento = new DateTime(ano, mes, dia, hora, minuto, 0);
            TimeSpan total = dtEquipamento.Subtract(dt1970);
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.Append("INSERT INTO MarcacaoPonto ");
            sqlBuilder.Append("( ");
            sqlBuilder.Append(" Nsr,");
            sqlBuilder.Append(" Pis,");
            sqlBuilder.Append(" Ano,");
            sqlBuilder.Append(" Mes,");
            sqlBuilder.Append(" Dia,");
            sqlBuilder.Append(" Hora,");
            sqlBuilder.Append(" Minuto,");
            sqlBuilder.Append(" DataHora,");
            sqlBuilder.Append(" NumSerieEquip,");
            sqlBuilder.Append(" Erro");
            sqlBuilder.Append(") ");
            sqlBuilder.Append("VALUES ");
            sqlBuilder.Append("( ");
            sqlBuilder.Append(this._db.DBEncode(nsr) + ",");
            sqlBuilder.Append(this._db.DBEncode(pis) + ",");
            sqlBuilder.Append(this._db.DBEncode(ano) + ",");
            sqlBuilder.Append(this._db.DBEncode(mes) + ",");
            sqlBuilder.Append(this._db.DBEncode(dia) + ",");
            sqlBuilder.Append(this._db.DBEncode(hora) + ",");
            sqlBuilder.Append(this._db.DBEncode(minuto) + ",");
            sqlBuilder.Append(total.TotalSeconds + ",");
            sqlBuilder.Append(this._db.DBEncode(numSerie) + ",");
            sqlBuilder.Append(erro ? "1" : "0");
            sqlBuilder.Append(") ");

            this._db.executeSql(sqlBuilder.ToString());
        }

        /// <summary>
        /// Returns every stored column for punches whose DataHora falls between inicio and fim,
        /// both bounds included. A fim at midnight therefore leaves out later punches on that day.
        /// </summary>
        public DataTable selecionar(String serial, DateTime inicio, DateTime fim) {
            TimeSpan inicioTotal = inicio.Subtract(dt1970);
            TimeSpan fimTotal = fim.Subtract(dt1970);

            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.Append(" SELECT");
            sqlBuilder.Append("    Nsr,");
            sqlBuilder.Append("    Pis,");
            sqlBuilder.Append("    Ano,");
            sqlBuilder.Append("    Mes,");
            sqlBuilder.Append("    Dia,");
            sqlBuilder.Append("    Hora,");
            sqlBuilder.Append("    Minuto,");
            sqlBuilder.Append("    DataHora,");
            sqlBuilder.Append("    NumSerieEquip,");
            sqlBuilder.Append("    Erro");
            sqlBuilder.Append(" FROM MarcacaoPonto ");
            sqlBuilder.Append(" WHERE ");
            // Always-true condition, so each optional AND clause below can be appended without
            // checking whether it is the first.
            sqlBuilder.Append("    1=1");
            if (!serial.Equals(""))
            {
                sqlBuilder.Append("    AND NumSerieEquip = " + this._db.DBEncode(serial));
            }
            sqlBuilder.Append("    AND DataHora >= " + inicioTotal.TotalSeconds.ToString(CultureInfo.InvariantCulture));
            sqlBuilder.Append("    AND DataHora <= " + fimTotal.TotalSeconds.ToString(CultureInfo.InvariantCulture));
            DataTable registros = this._db.ExecutarDataTable(sqlBuilder.ToString());
            return registros;
        }

        /// <summary>
        /// Appends to tmp_logs the punches that match the same filter as selecionar, copying only
        /// the seven number and date-part columns. Rows already in tmp_logs are not removed here.
        /// </summary>
        public void copiarParaTmp(String serial, DateTime inicio, DateTime fim) {
            TimeSpan inicioTotal = inicio.Subtract(dt1970);
            TimeSpan fimTotal = fim.Subtract(dt1970);
            StringBuilder stbSql = new StringBuilder();

            stbSql.Append("INSERT INTO tmp_logs ");
            stbSql.Append("( ");
            stbSql.Append("    nsr,");
            stbSql.Append("    pis,");
            stbSql.Append("    ano,");
            stbSql.Append("    mes,");
            stbSql.Append("    dia,");
            stbSql.Append("    hora,");
            stbSql.Append("    minuto");
            stbSql.Append(") ");
            stbSql.Append(" SELECT");
            stbSql.Append("    MarcacaoPonto.Nsr,");
            stbSql.Append("    MarcacaoPonto.Pis,");
            stbSql.Append("    MarcacaoPonto.Ano,");
            stbSql.Append("    MarcacaoPonto.Mes,");
            stbSql.Append("    MarcacaoPonto.Dia,");
            stbSql.Append("    MarcacaoPonto.Hora,");
            stbSql.Append("    MarcacaoPonto.Minuto");
            stbSql.Append(" FROM MarcacaoPonto ");
            stbSql.Append(" WHERE ");
            stbSql.Append("    1=1");
            if (!serial.Equals(""))
            {
                stbSql.Append("    AND MarcacaoPonto.NumSerieEquip = " + this._db.DBEncode(serial));
            }
            stbSql.Append("    AND MarcacaoPonto.DataHora >= " + inicioTotal.TotalSeconds.ToString(CultureInfo.InvariantCulture));
            stbSql.Append("    AND MarcacaoPonto.DataHora <= " + fimTotal.TotalSeconds.ToString(CultureInfo.InvariantCulture));

            this._db.executeSql(stbSql.ToString());
        }

        /// <summary>
        /// Counts the punches of one equipment. Unlike selecionar, the serial filter is applied
        /// even when numSerie is empty.
        /// </summary>
        public int countMarcacoes(String numSerie) {
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT COUNT(*) ");
            sql.Append("FROM MarcacaoPonto ");
            sql.Append("Where NumSerieEquip = " + this._db.DBEncode(numSerie) + " ");

            return (int)this._db.ExecutarValor(sql.ToString());
        }

        public int getLastNSR(String numSerie)
        {
            StringBuilder sql = new StringBuilder();

            // IIF with IsNull turns the NULL MAX of an equipment with no punches into 0, so the
            // cast below gets a number. With NSRs 1 to 57 stored, it returns 57.
            sql.Append("SELECT IIF(IsNull(MAX(Nsr)), 0, Max(Nsr)) ");
            sql.Append("FROM MarcacaoPonto ");
            sql.Append("Where NumSerieEquip = " + this._db.DBEncode(numSerie) + " ");

            return (int)this._db.ExecutarValor(sql.ToString());
        }

        public void excluirTodasMarcacoes()
        {
            // An empty serial removes the WHERE clause below, so the punches of every equipment
            // are deleted.
            this.excluirTodasMarcacoes("");
        }

        public void excluirTodasMarcacoes(String numSerie)
        {
            this._db.executeSql("DELETE FROM MarcacaoPonto" + (numSerie.Equals("") ? "" : " WHERE NumSerieEquip = " + this._db.DBEncode(numSerie)));
        }
    }
}

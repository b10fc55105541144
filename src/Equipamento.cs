/*
 * Reads and writes rows of the Equipamento table through a cDatabase supplied by the caller,
 * building each statement as SQL text. Inserts, updates and deletes run through executeSql, reads
 * through ExecutarDataTable. The selecionarUm overloads map one row onto an MdEquipamento, and
 * ipEmUso and nomeEmUso look for other rows sharing a value. String and model values pass through
 * DBEncode before going into the text, while int ids are concatenated directly.
 */
using System.Linq;
using System.Text;
using System.Data;

namespace ConfiguradorRP
{
    class Equipamento
    {
        /// <summary>
        /// Replaced in the constructor, so every query runs on the object the caller passes in.
        /// </summary>
        private cDatabase _db = new cDatabase();

        public Equipamento(cDatabase db)
        {
            _db = db;
        }

        public void atualizar(MdEquipamento model)
        {
            // Each fragment starts or ends with whitespace so the joined text keeps keywords and
            // names apart; without it tokens would merge, as in "SETnome".
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE");
            sql.Append("    Equipamento ");
            sql.Append("SET");
            sql.Append("    nome = " + _db.DBEncode(model.Nome) + ",");
            sql.Append("    ip = " + _db.DBEncode(model.Ip) + ",");
            sql.Append("    porta = " + _db.DBEncode(model.Porta) + ", ");
            sql.Append("    chave = " + _db.DBEncode(model.Chave) + " ");
            // The row is chosen by model.Id, so the model must carry an existing id; with no match
            // the statement changes nothing.
            sql.Append("WHERE idEquipamento = " + _db.DBEncode(model.Id) );
            _db.executeSql(sql.ToString());
        }

        public void inserir(MdEquipamento model)
        {
            StringBuilder sql = new StringBuilder();
            // idEquipamento is not listed, so its value comes from the database; this column order
            // must match the VALUES order below.
            sql.Append("INSERT INTO ");
            sql.Append("    Equipamento ");
            sql.Append("( ");
            sql.Append("    nome,");
            sql.Append("    ip,");
            sql.Append("    porta,");
            sql.Append("    chave");
            sql.Append(") ");
            sql.Append("VALUES ");
            sql.Append("( ");
            sql.Append(_db.DBEncode(model.Nome) + "    ,");
            sql.Append(_db.DBEncode(model.Ip) + "    ,");
            sql.Append(_db.DBEncode(model.Porta) + "    ,");
            sql.Append(_db.DBEncode(model.Chave) + "    ");
            sql.Append(") ");
            _db.executeSql(sql.ToString());
        }

        public DataTable selecionarTodos()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            // These aliases become the DataTable column names callers see; chave is not selected.
            sql.Append("    idEquipamento as ID, ");
            sql.Append("    nome as Nome, ");
            sql.Append("    ip as IP, ");
            sql.Append("    porta as Porta  ");
            sql.Append("FROM Equipamento ");
            sql.Append("ORDER BY nome ");
            return _db.ExecutarDataTable(sql.ToString());
        }

        public MdEquipamento selecionarUm(int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append("    idEquipamento, ");
            sql.Append("    nome, ");
            sql.Append("    ip, ");
            sql.Append("    porta, ");
            sql.Append("    chave ");
            sql.Append("FROM Equipamento ");
            sql.Append("WHERE idEquipamento = " + id);

            DataTable table = _db.ExecutarDataTable(sql.ToString());
            // No matching row yields null, not an exception, so callers must check for it.
            if (table.Rows.Count == 0) return null;

            MdEquipamento model = new MdEquipamento();
            model.Nome = table.Rows[0]["nome"].ToString();
            model.Porta = table.Rows[0]["porta"].ToString();
            model.Ip = table.Rows[0]["ip"].ToString();
            // int.Parse throws if the stored value is not a whole number, including a NULL column,
            // whose ToString gives an empty string.
            model.Chave = int.Parse(table.Rows[0]["chave"].ToString());
            model.Id = int.Parse(table.Rows[0]["idEquipamento"].ToString());

            return model;
        }

        public MdEquipamento selecionarUm(string nome)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append("    idEquipamento, ");
            sql.Append("    nome, ");
            sql.Append("    ip, ");
            sql.Append("    porta, ");
            sql.Append("    chave ");
            sql.Append("FROM Equipamento ");
            sql.Append("WHERE nome = " + _db.DBEncode(nome));

            DataTable table = _db.ExecutarDataTable(sql.ToString());
            // If several rows share the name, only the first returned is mapped.
            if (table.Rows.Count == 0) return null;

            MdEquipamento model = new MdEquipamento();
            model.Nome = table.Rows[0]["nome"].ToString();
            model.Porta = table.Rows[0]["porta"].ToString();
            model.Ip = table.Rows[0]["ip"].ToString();
            model.Chave = int.Parse(table.Rows[0]["chave"].ToString());
            model.Id = int.Parse(table.Rows[0]["idEquipamento"].ToString());

            return model;
        }

        public void excluirUm(int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE ");
            sql.Append("FROM Equipamento ");
            sql.Append("WHERE idEquipamento = " + id);
            _db.executeSql(sql.ToString());
        }

        public bool ipEmUso(string ip, int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            sql.Append("    idEquipamento ");
            sql.Append("FROM Equipamento ");
            sql.Append("WHERE ");
            sql.Append("    ip = " + _db.DBEncode(ip));
            sql.Append(" AND ");
            sql.Append("    idEquipamento <> " + id);

            DataTable table = _db.ExecutarDataTable(sql.ToString());
            if (table.Rows.Count > 0) return true;
            return false;
        }

        public bool nomeEmUso(string nome, int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            sql.Append("    idEquipamento ");
            sql.Append("FROM Equipamento ");
            sql.Append("WHERE ");
            sql.Append("    nome = " + _db.DBEncode(nome));
            sql.Append(" AND ");
            // Same exclusion as ipEmUso, applied to the name.
            sql.Append("    idEquipamento <> " + id);

            DataTable table = _db.ExecutarDataTable(sql.ToString());
            if (table.Rows.Count > 0) return true;
            return false;
        }
    }
}

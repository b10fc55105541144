/*
 * Reads and writes employee records and their fingerprint rows by building SQL text and handing it
 * to the cDatabase passed in, which runs every statement and query. Text values placed inside
 * quoted literals go through escaparSql, while inserts and updates route each value through the
 * database's DBEncode. Employees are found by idEmpregado or by matricula, and getID links the
 * two: inserir reads the new id back by matricula, and the replacing insert uses it to delete the
 * old record first. Fingerprint rows in Digital hang off idEmpregado and idDedo, and excluirUm
 * deletes them before their employee.
 */
using System;
using System.Linq;
using System.Text;

namespace ConfiguradorRP
{
    class Empregado
    {
        /// <summary>
        /// Replaced by the constructor argument, so every query runs on the database the caller
        /// supplies.
        /// </summary>
        cDatabase _db = new cDatabase();

        public Empregado(cDatabase db)
        {
            this._db = db;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null.
        /// </summary>
        private static string escaparSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Overwrites all six columns of the row whose idEmpregado equals model.Id; a model whose
        /// Id matches no row changes nothing.
        /// </summary>
        public void atualizar(MdEmpregado model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE");
            sql.Append("    Empregado ");
            sql.Append("SET");
            sql.Append("    nome = " + _db.DBEncode(model.Nome) + ",");
            sql.Append("    matricula = " + _db.DBEncode(model.Matricula) + ",");
            sql.Append("    pis = " + _db.DBEncode(model.Pis) + ",");
            // Privilegio is stored as 0 or 1 only: 0 stays 0 and any other value, such as 2 or -1,
            // is written as 1.
            sql.Append("    privilegio = " + _db.DBEncode(model.Privilegio == 0 ? 0 : 1) + ",");
            sql.Append("    senha = " + _db.DBEncode(model.Senha) + ", ");
            sql.Append("    cartao = " + _db.DBEncode(model.Cartao) + " ");
            sql.Append("WHERE idEmpregado = " + _db.DBEncode(model.Id));
            _db.executeSql(sql.ToString());
        }

        /// <summary>
        /// Adds a new employee and returns the id the database gave it, read back by matricula; if
        /// several rows share that matricula the first one returned is reported, and 0 if none is
        /// found.
        /// </summary>
        public int inserir(MdEmpregado model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO ");
            sql.Append("    Empregado ");
            sql.Append("( ");
            sql.Append("    nome,");
            sql.Append("    matricula,");
            sql.Append("    pis,");
            sql.Append("    privilegio,");
            sql.Append("    senha,");
            sql.Append("    cartao");
            sql.Append(") ");
            sql.Append("VALUES ");
            sql.Append("( ");
            sql.Append(_db.DBEncode(model.Nome) + "    ,");
            sql.Append(_db.DBEncode(model.Matricula) + "    ,");
            sql.Append(_db.DBEncode(model.Pis) + "    ,");
            sql.Append(_db.DBEncode(model.Privilegio == 0 ? 0 : 1) + "    ,");
            sql.Append(_db.DBEncode(model.Senha) + "    ,");
            sql.Append(_db.DBEncode(model.Cartao) + "    ");
            sql.Append(") ");
            _db.executeSql(sql.ToString());
            return getID(model.Matricula);
        }

        /// <summary>
        /// Same insert as the single-argument overload, but with apagar true any existing employee
        /// with the same matricula, and that employee's fingerprints, are deleted first, so the row
        /// is replaced and gets a new id.
        /// </summary>
        public int inserir(MdEmpregado model, bool apagar)
        {
            if (apagar)
            {
                // When no employee has the matricula, getID gives 0 and the deletes run with id 0.
                excluirUm(getID(model.Matricula));
            }

            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO ");
            sql.Append("    Empregado ");
            sql.Append("( ");
            sql.Append("    nome,");
            sql.Append("    matricula,");
            sql.Append("    pis,");
            sql.Append("    privilegio,");
            sql.Append("    senha,");
            sql.Append("    cartao");
            sql.Append(") ");
            sql.Append("VALUES ");
            sql.Append("( ");
            sql.Append(_db.DBEncode(model.Nome) + "    ,");
            sql.Append(_db.DBEncode(model.Matricula) + "    ,");
            sql.Append(_db.DBEncode(model.Pis) + "    ,");
            sql.Append(_db.DBEncode(model.Privilegio == 0 ? 0 : 1) + "    ,");
            sql.Append(_db.DBEncode(model.Senha) + "    ,");
            sql.Append(_db.DBEncode(model.Cartao) + "    ");
            sql.Append(") ");
            _db.executeSql(sql.ToString());
            return getID(model.Matricula);
        }

        /// <summary>
        /// Builds the list shown to users, one row per employee sorted by name, with labels instead
        /// of raw values; a null or empty nome lists everyone, otherwise only rows whose name
        /// contains nome anywhere.
        /// </summary>
        public System.Data.DataTable selecionarTodos(string nome)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT DISTINCT");
            sql.Append("    e.idEmpregado AS ID, ");
            sql.Append("    e.nome AS Nome, ");
            sql.Append("    e.matricula AS Matrícula, ");
            sql.Append("    e.pis AS PIS, ");
            // Any privilegio other than 0 shows as Admin, matching the 0/1 values that atualizar
            // and inserir store.
            sql.Append("    iif ( privilegio = 0, 'Usuário', 'Admin' ) AS Privilégio,  ");
            sql.Append("    iif ( senha IS NULL, 'Não', 'Sim' ) AS Possuisenha, ");
            // Correlated count of Digital rows for each employee; any count above zero shows Sim.
            sql.Append("    iif ( ( (SELECT COUNT(*) FROM Digital d WHERE d.idEmpregado = e.idEmpregado ) > 0) , 'Sim', 'Não'  ) AS Possuidigitais  ");
            sql.Append("FROM Empregado e ");
            if (!String.IsNullOrEmpty(nome))
            {
                sql.Append("WHERE nome LIKE '%" + escaparSql(nome) + "%' ");
            }
            sql.Append("ORDER BY nome ");
            return _db.ExecutarDataTable(sql.ToString());
        }

        /// <summary>
        /// Lighter list of id, name and matricula with the same contains-filter on nome, returned
        /// in whatever order the database gives since there is no ORDER BY.
        /// </summary>
        public System.Data.DataTable selecionarTodosIdentificaveis(string nome)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append("    idEmpregado as ID, ");
            sql.Append("    nome as Nome, ");
            sql.Append("    matricula as Matrícula ");
            sql.Append("FROM Empregado ");
            if (!String.IsNullOrEmpty(nome))
            {
                sql.Append("WHERE nome like '%" + escaparSql(nome) + "%'");
            }
            return _db.ExecutarDataTable(sql.ToString());
        }

        /// <summary>
        /// Loads one employee into a model, or returns null when no row has that id.
        /// </summary>
        public MdEmpregado selecionarUm(int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append("    idEmpregado, ");
            sql.Append("    nome, ");
            sql.Append("    matricula, ");
            sql.Append("    pis, ");
            sql.Append("    privilegio, ");
            sql.Append("    senha, ");
            sql.Append("    cartao ");
            sql.Append("FROM Empregado ");
            sql.Append("WHERE idEmpregado = " + id);
            System.Data.DataTable dt = _db.ExecutarDataTable(sql.ToString());
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            MdEmpregado model = new MdEmpregado();
            // NULL columns come back as empty strings, because DBNull.ToString() returns an empty
            // string.
            model.Matricula = dt.Rows[0]["matricula"].ToString();
            model.Nome = dt.Rows[0]["nome"].ToString();
            model.Pis = dt.Rows[0]["pis"].ToString();
            model.Privilegio = int.Parse(dt.Rows[0]["privilegio"].ToString());
            model.Senha = dt.Rows[0]["senha"].ToString();
            model.Id = int.Parse(dt.Rows[0]["idEmpregado"].ToString());
            model.Cartao = dt.Rows[0]["cartao"].ToString();
            return model;
        }

        /// <summary>
        /// Removes the employee's fingerprint rows before the employee row, so no Digital row is
        /// left pointing at a deleted id; an id with no rows deletes nothing.
        /// </summary>
        public void excluirUm(int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE ");
            sql.Append("FROM Digital ");
            sql.Append("WHERE idEmpregado = " + id);
            _db.executeSql(sql.ToString());

            sql = new StringBuilder();
            sql.Append("DELETE ");
            sql.Append("FROM Empregado ");
            sql.Append("WHERE idEmpregado = " + id);
            _db.executeSql(sql.ToString());
        }

        /// <summary>
        /// True when another employee already holds this matricula. The row with the given id is
        /// left out so a record being edited is not flagged by its own value: if id 7 holds "123",
        /// passing id 7 gives false and id 9 gives true.
        /// </summary>
        public bool matriculaEmUso(string matricula, int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            sql.Append("    idEmpregado ");
            sql.Append("FROM Empregado ");
            sql.Append("WHERE ");
            sql.Append("    matricula = '" + escaparSql(matricula) + "'");
            sql.Append(" AND ");
            sql.Append("    idEmpregado <> " + id);
            System.Data.DataTable dt = _db.ExecutarDataTable(sql.ToString());

            if (dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same check as matriculaEmUso, applied to the pis column.
        /// </summary>
        public bool pisEmUso(string pis, int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            sql.Append("    idEmpregado ");
            sql.Append("FROM Empregado ");
            sql.Append("WHERE ");
            sql.Append("    pis = '" + escaparSql(pis) + "'");
            sql.Append(" AND ");
            sql.Append("    idEmpregado <> " + id);
            System.Data.DataTable dt = _db.ExecutarDataTable(sql.ToString());

            if (dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same check as matriculaEmUso, applied to the cartao column.
        /// </summary>
        public bool cartaoEmUso(string cartao, int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            sql.Append("    idEmpregado ");
            sql.Append("FROM Empregado ");
            sql.Append("WHERE ");
            sql.Append("    cartao = '" + escaparSql(cartao) + "'");
            sql.Append(" AND ");
            sql.Append("    idEmpregado <> " + id);
            System.Data.DataTable dt = _db.ExecutarDataTable(sql.ToString());

            if (dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the matricula of the first employee with this pis, or null when none matches.
        /// </summary>
        public string getMatriculaByPis(string pis)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            sql.Append("    matricula ");
            sql.Append("FROM Empregado ");
            sql.Append("WHERE ");
            sql.Append("    pis = '" + escaparSql(pis) + "'");
            System.Data.DataTable dt = _db.ExecutarDataTable(sql.ToString());

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["matricula"].ToString();
            }
            return null;
        }

        /// <summary>
        /// Maps a matricula to its idEmpregado, using 0 as the not-found value; inserir depends on
        /// this to learn a new row's id.
        /// </summary>
        public int getID(string matricula)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append("    idEmpregado ");
            sql.Append("FROM Empregado ");
            sql.Append("WHERE matricula = '" + escaparSql(matricula) + "'");
            System.Data.DataTable dt = _db.ExecutarDataTable(sql.ToString());

            if (dt.Rows.Count > 0)
            {
                return int.Parse(dt.Rows[0]["idEmpregado"].ToString());
            }
            return 0;
        }

        /// <summary>
        /// COUNT(*) yields one row even when nothing matches, so the result hinges on whether that
        /// count is above zero.
        /// </summary>
        public bool hasDigitais(int idEmpregado)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append("    count(*) as cont ");
            sql.Append("FROM Digital ");
            sql.Append("WHERE idEmpregado = " + idEmpregado);
            System.Data.DataTable dt = _db.ExecutarDataTable(sql.ToString());

            if (dt.Rows.Count > 0)
            {
                return int.Parse(dt.Rows[0]["cont"].ToString()) > 0;
            }
            return false;
        }

        /// <summary>
        /// Returns every fingerprint of one employee, or null rather than an empty array when there
        /// are none.
        /// </summary>
        public MdDigital[] getDigitais(int idEmpregado)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append("    valor, ");
            sql.Append("    idDedo, ");
            sql.Append("    idDigital ");
            sql.Append("FROM Digital ");
            sql.Append("WHERE idEmpregado = " + idEmpregado);
            System.Data.DataTable dt = _db.ExecutarDataTable(sql.ToString());

            if (dt.Rows.Count == 0)
            {
                return null;
            }
            MdDigital[] digitais = new MdDigital[dt.Rows.Count];
            int cont = 0;
            // Rows are read by the cont index, which advances in step with the foreach, so row and
            // dt.Rows[cont] are the same row.
            foreach (System.Data.DataRow row in dt.Rows)
            {
                MdDigital d = new MdDigital();
                d.Valor = dt.Rows[cont]["valor"].ToString();
                d.Dedo = int.Parse(dt.Rows[cont]["idDedo"].ToString());
                // Empregado comes from the parameter, since the query does not select idEmpregado.
                d.Empregado = idEmpregado;
                d.Id = int.Parse(dt.Rows[cont]["idDigital"].ToString());
                digitais[cont] = d;
                cont++;
            }
            return digitais;
        }

        /// <summary>
        /// Loads one fingerprint by its id, or null when absent; Id is set from the argument
        /// because the query does not select it.
        /// </summary>
        public MdDigital getDigital(int idDigital)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append("    valor, ");
            sql.Append("    idDedo, ");
            sql.Append("    idEmpregado ");
            sql.Append("FROM Digital ");
            sql.Append("WHERE idDigital = " + idDigital);
            System.Data.DataTable dt = _db.ExecutarDataTable(sql.ToString());

            if (dt.Rows.Count == 0)
            {
                return null;
            }
            MdDigital d = new MdDigital();
            d.Valor = dt.Rows[0]["valor"].ToString();
            d.Dedo = int.Parse(dt.Rows[0]["idDedo"].ToString());
            d.Empregado = int.Parse(dt.Rows[0]["idEmpregado"].ToString());
            d.Id = idDigital;
            return d;
        }

        /// <summary>
        /// Finds the idDigital stored for one finger of one employee, or 0 when that finger has
        /// none.
        /// </summary>
        public int getIndiceDigital(int idEmpo, int idDedo)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append("    idDigital ");
            sql.Append("FROM Digital ");
            sql.Append("WHERE idEmpregado = " + idEmpo);
            sql.Append(" AND idDedo = " + idDedo);
            System.Data.DataTable dt = _db.ExecutarDataTable(sql.ToString());

            if (dt.Rows.Count == 0)
            {
                return 0;
            }
            return int.Parse(dt.Rows[0]["idDigital"].ToString());
        }

        /// <summary>
        /// Loads every fingerprint of every employee in one query, or null when the table is empty.
        /// </summary>
        public MdDigital[] getTodasDigitais()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append("    valor, ");
            sql.Append("    idDedo, ");
            sql.Append("    idEmpregado, ");
            sql.Append("    idDigital ");
            sql.Append("FROM Digital ");
            System.Data.DataTable dt = _db.ExecutarDataTable(sql.ToString());

            if (dt.Rows.Count == 0)
            {
                return null;
            }
            MdDigital[] digitais = new MdDigital[dt.Rows.Count];
            int cont = 0;
            foreach (System.Data.DataRow row in dt.Rows)
            {
                MdDigital d = new MdDigital();
                d.Valor = dt.Rows[cont]["valor"].ToString();
                d.Dedo = int.Parse(dt.Rows[cont]["idDedo"].ToString());
                d.Empregado = int.Parse(dt.Rows[cont]["idEmpregado"].ToString());
                d.Id = int.Parse(dt.Rows[cont]["idDigital"].ToString());
                digitais[cont] = d;
                cont++;
            }
            return digitais;
        }

        /// <summary>
        /// Replaces the stored fingerprint for the model's employee and finger: the old row is
        /// deleted first, so through this path each employee and finger pair keeps one row.
        /// model.Id is not written; the new row's idDigital comes from the database.
        /// </summary>
        public void inserirDigital(MdDigital model)
        {
            excluirDigital(model);
            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO ");
            sql.Append("    Digital ");
            sql.Append("( ");
            sql.Append("    idEmpregado,");
            sql.Append("    idDedo,");
            sql.Append("    valor");
            sql.Append(") ");
            sql.Append("VALUES ");
            sql.Append("( ");
            sql.Append(_db.DBEncode(model.Empregado) + "    ,");
            sql.Append(_db.DBEncode(model.Dedo) + "    ,");
            sql.Append(_db.DBEncode(model.Valor) + "    ");
            sql.Append(") ");
            _db.executeSql(sql.ToString());
        }

        /// <summary>
        /// Deletes by employee and finger, not by idDigital, so model.Id is ignored.
        /// </summary>
        public void excluirDigital(MdDigital model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("DELETE ");
            sql.Append("FROM Digital ");
            sql.Append("WHERE idEmpregado = " + model.Empregado);
            sql.Append("    AND idDedo = " + model.Dedo);
            _db.executeSql(sql.ToString());
        }
    }
}

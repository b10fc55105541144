/*
 * Holds the program's fixed paths, all computed once from the application's base folder: the
 * database file and its Jet OLE DB connection string, the import layout folders, and a Logs folder
 * with four subfolders.
 */
using System;
using System.IO;

namespace ConfiguradorRP
{
    /// <summary>
    /// Caminhos usados pelo programa; tudo fica na pasta do programa.
    /// </summary>
    static class Paths
    {
        /// <summary>
        /// Trimming and then adding one separator leaves exactly one at the end, so names such as
        /// nameDB can be appended directly; the later fields read this one, which works because
        /// static fields are initialized in textual order.
        /// </summary>
        public static readonly string pathApp = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        public static readonly string nameDB = "ConfiguradorRP.mdb";
        public static readonly string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathApp + nameDB;
        public static readonly string pathLayout = pathApp + "Layouts" + Path.DirectorySeparatorChar;
        public static readonly string pathLayoutImport = pathApp + "LayoutsImportacao" + Path.DirectorySeparatorChar;
        public static readonly string pathLogs = pathApp + "Logs";
        public static readonly string pathLogsDate = Path.Combine(pathLogs, "Data");
        public static readonly string pathLogsEmployee = Path.Combine(pathLogs, "Empregados");
        public static readonly string pathLogsEmployer = Path.Combine(pathLogs, "Empregador");
        public static readonly string pathLogsPonto = Path.Combine(pathLogs, "Ponto");
    }
}

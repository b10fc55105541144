/*
 * Prepares the program's local folders and seed layout files, reporting the outcome through a bool
 * and an out message. Missing layout, layout import and logs folders are created, any Default.txt
 * layout is removed, and FlexJR.txt and PassFinger2040.txt are written only if absent. One catch
 * covers every step, so a failure partway keeps earlier steps and skips later ones.
 */
using System;
using System.IO;

namespace ConfiguradorRP
{
    class CreateStruct
    {
        /// <summary>
        /// On success returns true with an empty msg; on any exception returns false and msg holds
        /// the exception text plus a hint to check access permissions.
        /// </summary>
        public static bool create(out string msg)
        {
            try
            {
                // Create layout folder ---------------------------------------
                string pathLayout = Paths.pathLayout;
                if (!Directory.Exists(pathLayout))
                {
                    Directory.CreateDirectory(pathLayout);
                }
                // -------------------------------------------------------------

                // Create layout import folder --------------------------------
                string pathLayoutImport = Paths.pathLayoutImport;
                if (!Directory.Exists(pathLayoutImport))
                {
                    Directory.CreateDirectory(pathLayoutImport);
                }
                // -------------------------------------------------------------

                // Create logs folder -----------------------------------------
                string pathLogs = Paths.pathLogs;
                if (!Directory.Exists(pathLogs))
                {
                    // The four log subfolders are created only in this branch, so if the logs
                    // folder already exists a missing subfolder is not recreated.
                    Directory.CreateDirectory(pathLogs);
                    Directory.CreateDirectory(Paths.pathLogsDate);
                    Directory.CreateDirectory(Paths.pathLogsEmployee);
                    Directory.CreateDirectory(Paths.pathLogsEmployer);
                    Directory.CreateDirectory(Paths.pathLogsPonto);
                }
                // -------------------------------------------------------------

                // Delete Layout "Default" -------------------------------------
                string path = pathLayout + "Default.txt";
                if (File.Exists(path))
                    File.Delete(path);
                // -------------------------------------------------------------

                // Create Layout "FlexJR" -------------------------------------
                path = pathLayout + "FlexJR.txt";
                // Existing layout files are left as they are, so edits to them survive later runs;
                // line one is the layout name, line two its bracketed field pattern.
                if (!File.Exists(path))
                {
                    TextWriter tw = new StreamWriter(path);
                    tw.WriteLine("FlexJR");
                    tw.WriteLine("[P:12][A:4][M:2][D:2][H:2][N:2]");
                    tw.Close();
                }
                // -------------------------------------------------------------

                // Create Layout PassFinger2040 -------------------------------
                path = pathLayout + "PassFinger2040.txt";
                if (!File.Exists(path))
                {
                    TextWriter tw = new StreamWriter(path);
                    tw.WriteLine("PassFinger2040");
                    tw.WriteLine("[E:17][P:12][R:9][D:2][M:2][A:4][H:2][N:2]");
                    tw.Close();
                }
                // -------------------------------------------------------------

                msg = "";
                return true;
            }
            catch(Exception ex)
            {
                msg = "Erro: " + ex.Message + "\n\nPor favor, verifique suas permissões de acesso.";
                return false;
            }
        }
    }
}

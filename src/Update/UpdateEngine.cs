/*
 * Decides whether the Access database needs schema updates by comparing the version stored in its
 * info table against the thresholds in updateMap. checkUpdate reports whether any step applies,
 * countUpdates counts them, and getUpdateObject builds the update for the first applicable step by
 * reflection. Each of these reads the version again from Paths.strConn.
 */
using System;
using System.Data.OleDb;
using System.Reflection;


namespace ConfiguradorRP.Update
{
    public class UpdateEngine
    {
        /// <summary>
        /// Each entry pairs a version threshold with the full name of the update class to run at or
        /// below it; entries are in ascending order, so the first match is the earliest step.
        /// </summary>
        public string[][] updateMap;

        public UpdateEngine()
        {
            updateMap = new string[2][];
            updateMap[0] = new string[2] { "77", "ConfiguradorRP.Update.UpdateTo84" };
            updateMap[1] = new string[2] { "84", "ConfiguradorRP.Update.UpdateTo92" };
        }

        public static bool checkUpdate()
        {
            int versaoMDBAnterior = getVersaoMDBAnterior(Paths.strConn);

            UpdateEngine ue = new UpdateEngine();

            for (int i = 0; i < ue.updateMap.Length; i++)
            {
                int versao = int.Parse(ue.updateMap[i][0]);
                // Example: stored version 80 skips 77 but matches 84, so one update applies;
                // version 77 matches both.
                if (versaoMDBAnterior <= versao)
                {
                    return true;
                }
            }
            return false;
        }

        public static int countUpdates()
        {
            int versaoMDBAnterior = getVersaoMDBAnterior(Paths.strConn);

            UpdateEngine ue = new UpdateEngine();
            int result = 0;
            for (int i = 0; i < ue.updateMap.Length; i++)
            {
                int versao = int.Parse(ue.updateMap[i][0]);
                if (versaoMDBAnterior <= versao)
                {
                    result++;
                }
            }
            return result;
        }

        public static UpdateInterface getUpdateObject()
        {
            int versaoMDBAnterior = getVersaoMDBAnterior(Paths.strConn);

            UpdateEngine ue = new UpdateEngine();

            int i = 0;
            // At least one entry must match, as checkUpdate reports; otherwise i ends at the array
            // length.
            for (i = 0; i < ue.updateMap.Length; i++)
            {
                int versao = int.Parse(ue.updateMap[i][0]);
                if (versaoMDBAnterior <= versao) break;
            }

            // The named type must have a public parameterless constructor and implement
            // UpdateInterface.
            Type type = Type.GetType(ue.updateMap[i][1]);
            ConstructorInfo ci = type.GetConstructor(new Type[] { });
            UpdateInterface ub = (UpdateInterface)ci.Invoke(new object[] { });
            return ub;
        }

        public static int getVersaoMDBAnterior(string caminhoMdb)
        {
            OleDbConnection conn = new OleDbConnection(caminhoMdb);
            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("select versao from info", conn);
                int Versao = Convert.ToInt16(cmd.ExecuteScalar());
                return Versao;
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                conn.Close();
            }
        }
    }
}

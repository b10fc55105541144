using System;

namespace ConfiguradorRP.Update
{
    /// <summary>
    /// Upgrades the database from revision 84 to 92 by adding the tmp_afd table that TmpAfd reads
    /// and writes. Same steps as UpdateTo84, whose rollback and error descriptions it keeps: the
    /// database file is copied before any change so rollback can restore it.
    /// </summary>
    class UpdateTo92 : UpdateTo84
    {
        public override int getCurrentRevision()
        {
            return 92;
        }

        public override string getUpdateDescription()
        {
            return "Tabela temporária para a leitura do arquivo AFD";
        }

        public override bool execute(int step)
        {
            setStep(0);
            if (UpdateEngine.getVersaoMDBAnterior(Paths.strConn) != 84)
            {
                return false;
            }

            setStep(1);
            string copia = Paths.pathApp + Paths.nameDB + "_before" + getCurrentRevision().ToString() + ".bkp";
            System.IO.File.Copy(Paths.pathApp + Paths.nameDB, copia, true);
            setStep(2);
            cDatabase _db = new cDatabase();
            try
            {
                _db.executeSql(@"CREATE TABLE [tmp_afd] (
                [Nsr] LONG,
                [TipoReg] LONG,
                [DataHora] LONG,
                [NumSerieEquip] TEXT(20),
                [Linha] TEXT(255)
                );");
                setStep(3);
                _db.executeSql("update info set versao = '92';");
                setStep(4);
                System.IO.File.Delete(copia);
                setStep(5);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}

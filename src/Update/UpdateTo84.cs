/*
 * Upgrades the database from version 77 to 84 by adding the MarcacaoPonto table and its indexes.
 * execute checks the previous version, backs up the database file, runs the DDL, records 84 in
 * info.versao and deletes the backup, calling setStep before each so getLastStep shows where a
 * failure stopped. rollback restores the file from that backup, and getErrorDescription turns a
 * step into a message.
 */
using System;

namespace ConfiguradorRP.Update
{
    class UpdateTo84 : UpdateInterface
    {
        public override int getCurrentRevision()
        {
            return 84;
        }

        public override string getUpdateDescription()
        {
            string desc;
            desc = "Melhoria de performance no processo de geração do arquivo de marcações de ponto";

            return desc;
        }

        /// <summary>
        /// The step argument is not used; every call starts at step 0. Any previous version other
        /// than 77, including 84 itself, returns false before anything changes.
        /// </summary>
        public override bool execute(int step)
        {
            setStep(0);
            int versaoAnterior = UpdateEngine.getVersaoMDBAnterior(Paths.strConn);
            if (versaoAnterior != 77)
            {
                return false;
            }

            // The copy runs outside the try, so a failure here reaches the caller as an exception,
            // not false; with overwrite true a leftover backup is replaced.
            setStep(1);
            //Fazer uma cópia  da  base de dados
            System.IO.File.Copy(Paths.pathApp + Paths.nameDB, Paths.pathApp + Paths.nameDB + "_before" + getCurrentRevision().ToString() + ".bkp", true);
            setStep(2);
            // Run in order: the table first, then indexes on its columns; the primary key joins
            // Nsr and NumSerieEquip.
            string[] cmds = new string[] {
                    @"CREATE TABLE [MarcacaoPonto] (	
                [Nsr] LONG NOT NULL,
                [Pis] TEXT(15) NOT NULL,	
                [Ano]LONG NOT NULL,
                [Mes] LONG NOT NULL,	
                [Dia] LONG NOT NULL,	
                [Hora] LONG NOT NULL,	
                [Minuto] LONG NOT NULL,
                [DataHora] LONG NOT NULL,
                [NumSerieEquip] TEXT(20) NOT NULL,	
                [Erro] BIT DEFAULT 0,	
                CONSTRAINT [PrimaryKey] PRIMARY KEY ([Nsr], [NumSerieEquip])
                );",
                        @"CREATE INDEX [Nsr] ON [MarcacaoPonto] ([Nsr]);"
                 ,
                        @"CREATE INDEX [DataHora] ON [MarcacaoPonto] ([DataHora]);"
                 ,
                        @"CREATE INDEX [Erro] ON [MarcacaoPonto] ([Erro]);"
                 ,
                        @"CREATE INDEX [NumSerieEquip] ON [MarcacaoPonto] ([NumSerieEquip]);"
                    };


            cDatabase _db = new cDatabase();

            try
            {
                _db.open();
                foreach (string cmd in cmds)
                {
                    _db.executeSql(cmd);
                }
                setStep(3);
                _db.executeSql("update info set versao = '" + getCurrentRevision().ToString() + "';");
                setStep(4);
                System.IO.File.Delete(Paths.pathApp + Paths.nameDB + "_before" + getCurrentRevision().ToString() + ".bkp");
                setStep(5);
            }
            catch (Exception)
            {
                // Returns false with getLastStep at the step that failed; the finally block still
                // closes the connection.
                return false;
            }
            finally
            {
                _db.close();
            }
            setStep(5);
            return true;
        }

        /// <summary>
        /// Copies the backup over the database file, then removes it; step is not used, and a
        /// missing backup makes it return false.
        /// </summary>
        public override bool rollback(int step)
        {
            try
            {
                System.IO.File.Copy(Paths.pathApp + Paths.nameDB + "_before" + getCurrentRevision().ToString() + ".bkp", Paths.pathApp + Paths.nameDB, true);
                System.IO.File.Delete(Paths.pathApp + Paths.nameDB + "_before" + getCurrentRevision().ToString() + ".bkp");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Step 4, failing to delete the backup, falls to the default message.
        /// </summary>
        public override string getErrorDescription(int step)
        {
            switch (step)
            {
                case 0:
                    return "Não foi possível verificar versão atual";
                case 1:
                    return "Erro ao tentar fazer cópia segura da base de dados";
                case 2:
                    return "Erro ao tentar modificar a base de dados";
                case 3:
                    return "Erro ao tentar atualizar numero da versão na tabela de informações de sistema";
                default:
                    return "Erro desconhecido";
            }
        }
    }
}

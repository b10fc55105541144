/*
 * Checks the database upgrades run by UpdateEngine, starting from a fresh database set back to an
 * older revision by dropping tables and changing versao in the info table. One test runs every
 * pending update and expects revision 92. The other expects an update to fail at step 2 and its
 * rollback to restore the database file byte for byte.
 */
using System.IO;
using ConfiguradorRP.Update;
using Xunit;

namespace ConfiguradorRP.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// A fresh database taken back to an older revision by the fixed statements given, split by ';'.
        /// </summary>
        private static cDatabase revisao(string comandos)
        {
            cDatabase db = Banco.Novo();
            // Statements are split on every ';', so none of them can contain one.
            foreach (string comando in comandos.Split(';')) db.executeSql(comando);
            return db;
        }

        [Fact]
        public void Banco_na_revisao_77_chega_a_92()
        {
            cDatabase db = revisao("DROP TABLE MarcacaoPonto;DROP TABLE tmp_afd;UPDATE info SET versao = '77'");
            // From revision 77, two updates are pending, and each must succeed.
            Assert.Equal(2, UpdateEngine.countUpdates());

            while (UpdateEngine.checkUpdate())
            {
                Assert.True(UpdateEngine.getUpdateObject().execute());
            }

            Assert.Equal(92, UpdateEngine.getVersaoMDBAnterior(Paths.strConn));
            // Both dropped tables exist again and are empty.
            Assert.Equal(0, new Marcacao(db).countMarcacoes("A1"));
            Assert.Empty(new TmpAfd(db).selecionar("", false, default, default).Rows);
        }

        [Theory]
        [InlineData("DROP TABLE tmp_afd;UPDATE info SET versao = '77'")]
        [InlineData("UPDATE info SET versao = '84'")]
        public void Falha_ao_criar_tabela_existente_e_rollback_restaura_o_arquivo(string comandos)
        {
            // At revision 77 only tmp_afd is dropped, and at 84 nothing is, so MarcacaoPonto,
            // which the other test drops, is present in both cases.
            revisao(comandos);
            string arquivo = Paths.pathApp + Paths.nameDB;
            byte[] antes = File.ReadAllBytes(arquivo);
            UpdateInterface atualizacao = UpdateEngine.getUpdateObject();

            Assert.False(atualizacao.execute());
            Assert.Equal(2, atualizacao.getLastStep());
            Assert.True(atualizacao.rollback(atualizacao.getLastStep()));
            Assert.Equal(antes, File.ReadAllBytes(arquivo));
            // Rolling back from the failed step leaves no .bkp file in the program's folder.
            Assert.Empty(Directory.GetFiles(Paths.pathApp, "*.bkp"));
        }
    }
}

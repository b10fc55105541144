/*
 * Exercises the database classes for employees, fingerprints, devices, punches and the temporary
 * AFD table. Each test starts from a database file recreated by Banco.Novo, so no rows carry over
 * between tests. Each test takes one class through insert, query, update and delete, checking the
 * results through that class's own queries. The tests also cover the duplicate checks, replacement
 * on reinsert and the rule of one template per employee and finger.
 */
using System;
using System.Data;
using System.Globalization;
using Xunit;

namespace ConfiguradorRP.Tests
{
    public class EmpregadoTests
    {
        [Fact]
        public void Inclui_lista_le_atualiza_e_exclui_com_as_digitais()
        {
            Empregado empo = new Empregado(Banco.Novo());
            // The name carries an apostrophe and an accent, and the filter below must find it with
            // a fragment holding both.
            int id = empo.inserir(new MdEmpregado("Ana D'Ávila", "000001", "111", "123", 5, "77"));

            DataTable lista = empo.selecionarTodos("D'Á");
            Assert.Single(lista.Rows);
            // Privilege 5 is listed as "Admin" and read back below as 1.
            Assert.Equal("Admin", lista.Rows[0]["Privilégio"]);
            Assert.Equal("Sim", lista.Rows[0]["Possuisenha"]);

            MdEmpregado lido = empo.selecionarUm(id);
            Assert.Equal("Ana D'Ávila", lido.Nome);
            Assert.Equal(1, lido.Privilegio);
            lido.Nome = "Ana";
            // Clearing the password turns the list's Possuisenha column to "Não".
            lido.Senha = "";
            empo.atualizar(lido);
            Assert.Equal("Ana", empo.selecionarUm(id).Nome);
            // A null filter lists every employee, and a name that matches no one gives an empty
            // table rather than null.
            Assert.Equal("Não", empo.selecionarTodos(null).Rows[0]["Possuisenha"]);
            Assert.Empty(empo.selecionarTodos("Bruno").Rows);

            empo.inserirDigital(new MdDigital("T", 0, id, 0));
            // Deleting the employee also removes its fingerprints, and getTodasDigitais returns
            // null, not an empty array, when none are left.
            empo.excluirUm(id);
            Assert.Null(empo.selecionarUm(id));
            Assert.Null(empo.getTodasDigitais());
        }

        [Fact]
        public void EmUso_ignora_o_proprio_empregado()
        {
            Empregado empo = new Empregado(Banco.Novo());
            int id = empo.inserir(new MdEmpregado("Ana", "000001", "111", null, 0, "77"));

            // The id passed is left out of each check, so an employee's own matrícula, PIS or card
            // never counts as in use; with 0 the inserted employee is counted.
            Assert.False(empo.matriculaEmUso("000001", id));
            Assert.True(empo.matriculaEmUso("000001", 0));
            Assert.False(empo.pisEmUso("111", id));
            Assert.True(empo.pisEmUso("111", 0));
            Assert.False(empo.cartaoEmUso("77", id));
            Assert.True(empo.cartaoEmUso("77", 0));
        }

        [Fact]
        public void Inserir_com_apagar_substitui_o_empregado_da_mesma_matricula()
        {
            Empregado empo = new Empregado(Banco.Novo());
            // Passing true replaces any employee with the same matrícula: the second insert gets a
            // new id, the old row and its finger-2 template are gone, and one employee remains.
            int antigo = empo.inserir(new MdEmpregado("Ana", "000001", "111", null, 0, ""), true);
            empo.inserirDigital(new MdDigital("T", 2, antigo, 0));

            int novo = empo.inserir(new MdEmpregado("Ana Maria", "000001", "111", null, 0, ""), true);

            Assert.NotEqual(antigo, novo);
            Assert.Single(empo.selecionarTodos(null).Rows);
            Assert.Equal("Ana Maria", empo.selecionarUm(novo).Nome);
            Assert.False(empo.hasDigitais(novo));
            Assert.Null(empo.getTodasDigitais());
        }

        [Fact]
        public void Digitais_uma_por_empregado_e_dedo()
        {
            Empregado empo = new Empregado(Banco.Novo());
            int id = empo.inserir(new MdEmpregado("Ana", "000001", "111", null, 0, ""));
            // With no templates hasDigitais is false, getDigitais returns null and
            // getIndiceDigital returns 0.
            Assert.False(empo.hasDigitais(id));
            Assert.Null(empo.getDigitais(id));
            Assert.Equal(0, empo.getIndiceDigital(id, 3));

            empo.inserirDigital(new MdDigital("A", 3, id, 0));
            // A second template for finger 3 replaces the first rather than adding a row, so two
            // remain: B in finger 3 and C in finger 4.
            empo.inserirDigital(new MdDigital("B", 3, id, 0));
            empo.inserirDigital(new MdDigital("C", 4, id, 0));

            Assert.True(empo.hasDigitais(id));
            MdDigital[] digitais = empo.getDigitais(id);
            Assert.Equal(2, digitais.Length);
            Assert.Equal(2, empo.getTodasDigitais().Length);
            // getIndiceDigital gives an id that getDigital reads back with the template's value
            // and owner.
            MdDigital dedo3 = empo.getDigital(empo.getIndiceDigital(id, 3));
            Assert.Equal("B", dedo3.Valor);
            Assert.Equal(id, dedo3.Empregado);
        }
    }

    public class EquipamentoTests
    {
        [Fact]
        public void Inclui_lista_le_atualiza_e_exclui()
        {
            Equipamento equip = new Equipamento(Banco.Novo());
            equip.inserir(new MdEquipamento { Nome = "Portaria", Ip = "127.0.0.1", Porta = "3000", Chave = 7 });

            DataTable lista = equip.selecionarTodos();
            Assert.Single(lista.Rows);
            int id = int.Parse(lista.Rows[0]["ID"].ToString());
            MdEquipamento lido = equip.selecionarUm(id);
            Assert.Equal("Portaria", lido.Nome);
            Assert.Equal(7, lido.Chave);
            // selecionarUm also looks devices up by name and returns null for an unknown one.
            Assert.Equal(id, equip.selecionarUm("Portaria").Id);
            Assert.Null(equip.selecionarUm("Fábrica"));

            lido.Porta = "4000";
            equip.atualizar(lido);
            Assert.Equal("4000", equip.selecionarUm(id).Porta);

            equip.excluirUm(id);
            Assert.Null(equip.selecionarUm(id));
        }

        [Fact]
        public void EmUso_ignora_o_proprio_equipamento()
        {
            Equipamento equip = new Equipamento(Banco.Novo());
            equip.inserir(new MdEquipamento { Nome = "Portaria", Ip = "127.0.0.1", Porta = "3000" });
            int id = equip.selecionarUm("Portaria").Id;

            // As with employees, the given id is left out of the IP and name checks, and with 0
            // the inserted device is counted.
            Assert.False(equip.ipEmUso("127.0.0.1", id));
            Assert.True(equip.ipEmUso("127.0.0.1", 0));
            Assert.False(equip.nomeEmUso("Portaria", id));
            Assert.True(equip.nomeEmUso("Portaria", 0));
        }
    }

    public class MarcacaoTests
    {
        [Fact]
        public void Grava_seleciona_copia_conta_e_exclui()
        {
            cDatabase db = Banco.Novo();
            Marcacao marcacao = new Marcacao(db);
            // With no punches stored for A1, the last NSR is 0.
            Assert.Equal(0, marcacao.getLastNSR("A1"));

            // Each call passes the NSR first, then the date and time as separate parts, then the
            // device; the punches fall on 10, 11 and 12 January at 08:00.
            marcacao.inserirMarcacao(1, "111", 2026, 1, 10, 8, 0, "A1", false);
            marcacao.inserirMarcacao(7, "111", 2026, 1, 11, 8, 0, "A1", false);
            marcacao.inserirMarcacao(3, "222", 2026, 1, 12, 8, 0, "B2", true);

            DateTime inicio = new DateTime(2026, 1, 10, 8, 0, 0);
            DateTime fim = new DateTime(2026, 1, 12, 8, 0, 0);
            // Both ends of the range are inclusive, so 10 Jan 08:00 to 12 Jan 08:00 takes all
            // three punches; an empty device means any device, and starting at 08:01 drops the
            // first.
            Assert.Equal(2, marcacao.selecionar("A1", inicio, fim).Rows.Count);
            Assert.Equal(3, marcacao.selecionar("", inicio, fim).Rows.Count);
            Assert.Equal(2, marcacao.selecionar("", inicio.AddMinutes(1), fim).Rows.Count);

            // Ending at 12 Jan 07:59 leaves out the punch on the 12th, so two rows are copied.
            marcacao.copiarParaTmp("", inicio, fim.AddMinutes(-1));
            Assert.Equal(2, db.ExecutarValor("SELECT COUNT(*) FROM tmp_logs"));

            CultureInfo cultura = CultureInfo.CurrentCulture;
            // Under pt-BR, bounds half a second outside the punches still match all three, and the
            // second copy adds three rows to the two already present, for 5.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                Assert.Equal(3, marcacao.selecionar("", inicio.AddMilliseconds(-500), fim.AddMilliseconds(500)).Rows.Count);
                marcacao.copiarParaTmp("", inicio.AddMilliseconds(-500), fim.AddMilliseconds(500));
                Assert.Equal(5, db.ExecutarValor("SELECT COUNT(*) FROM tmp_logs"));
            }
            finally
            {
                // Restoring the culture in finally keeps pt-BR from reaching the tests that run
                // afterwards.
                CultureInfo.CurrentCulture = cultura;
            }

            Assert.Equal(2, marcacao.countMarcacoes("A1"));
            // 7 is both the highest and the latest NSR stored for A1.
            Assert.Equal(7, marcacao.getLastNSR("A1"));

            // Given a device, only that device's punches are removed; with no argument, every
            // punch is.
            marcacao.excluirTodasMarcacoes("A1");
            Assert.Equal(0, marcacao.countMarcacoes("A1"));
            Assert.Equal(1, marcacao.countMarcacoes("B2"));
            marcacao.excluirTodasMarcacoes();
            Assert.Equal(0, marcacao.countMarcacoes("B2"));
        }
    }

    public class TmpAfdTests
    {
        [Fact]
        public void Grava_seleciona_em_ordem_de_nsr_e_exclui_por_tipo()
        {
            TmpAfd afd = new TmpAfd(Banco.Novo());
            // Each call passes the NSR, a type, the date, the device and the line's text, and the
            // rows are inserted out of NSR order.
            afd.inserirLinha(5, 3, new DateTime(2026, 1, 12), "A1", "000000005");
            afd.inserirLinha(2, 2, new DateTime(2026, 1, 10), "A1", "000000002");
            afd.inserirLinha(9, 3, new DateTime(2026, 1, 20), "A1", "000000009");

            // With the flag false the dates are ignored and rows come back sorted by NSR.
            DataTable todas = afd.selecionar("A1", false, DateTime.MinValue, DateTime.MinValue);
            Assert.Equal(new[] { "2", "5", "9" }, new[] { todas.Rows[0]["Nsr"].ToString(), todas.Rows[1]["Nsr"].ToString(), todas.Rows[2]["Nsr"].ToString() });
            Assert.Equal("000000002", todas.Rows[0]["Linha"]);
            // With the flag true, the range 10 to 12 January is inclusive and takes NSR 2 and 5,
            // leaving out 9 on the 20th.
            DataTable filtradas = afd.selecionar("A1", true, new DateTime(2026, 1, 10), new DateTime(2026, 1, 12));
            Assert.Equal(2, filtradas.Rows.Count);

            // excluirTudo(3) removes only the type-3 rows, leaving NSR 2; without an argument it
            // empties the table.
            afd.excluirTudo(3);
            Assert.Single(afd.selecionar("A1", false, DateTime.MinValue, DateTime.MinValue).Rows);
            afd.excluirTudo();
            Assert.Empty(afd.selecionar("A1", false, DateTime.MinValue, DateTime.MinValue).Rows);
        }
    }
}

/*
 * Tests import layouts and the employee import by using the forms themselves, filling text boxes
 * and clicking buttons found by name. abrirPrincipal prepares the folder structure, empties the
 * layout folder and shows the main form. importar writes a fixed-width layout and a data file,
 * then runs the import, so each test supplies its own layout.
 */
using System.IO;
using System.Windows.Forms;
using ConfiguradorRP.View;
using Xunit;

namespace ConfiguradorRP.Tests
{
    public class LayoutsTests
    {
        private static frmPrincipal abrirPrincipal()
        {
            string msg;
            // The message that create sets is not checked.
            CreateStruct.create(out msg);
            // Emptying the layout folder leaves only the layouts each test writes.
            foreach (string arquivo in Directory.GetFiles(Paths.pathLayoutImport)) File.Delete(arquivo);
            frmPrincipal principal = new frmPrincipal();
            principal.Show();
            return principal;
        }

        private static frmImportPessoas importar(Form principal, params string[] linhas)
        {
            // The layout file holds its name, then its fields as letter and width (M 6, N 13, P
            // 11, C 4), so each data line needs 34 characters.
            File.WriteAllLines(Paths.pathLayoutImport + "Folha.txt", new[] { "Folha", "[M:6][N:13][P:11][C:4]" });
            File.WriteAllLines(Paths.pathApp + "pessoas.txt", linhas);
            frmImportPessoas form = new frmImportPessoas(principal);
            form.Show();
            Banco.Achar<TextBox>(form, "txtArquivo").Text = Paths.pathApp + "pessoas.txt";
            Banco.Achar<Button>(form, "btnImportar").PerformClick();
            return form;
        }

        [Fact]
        public void Layout_salvo_aparece_na_lista()
        {
            using (frmPrincipal principal = abrirPrincipal())
            {
                frmListLayoutsImport lista = new frmListLayoutsImport(principal);
                lista.Show();
                frmVwLayoutsImport form = new frmVwLayoutsImport(principal, lista, "");
                form.Show();
                Banco.Achar<TextBox>(form, "txtNome").Text = "Folha";
                Banco.Achar<TextBox>(form, "txtCampos").Text = "[M:6][N:30]";
                Banco.Achar<Button>(form, "btnSalvar").PerformClick();

                DataGridView grade = Banco.Achar<DataGridView>(lista, "dgvLayouts");
                // Saving with the list form passed in refreshes that list's grid with the new
                // layout.
                Assert.Equal(1, grade.Rows.Count);
                Assert.Equal("Folha", grade.Rows[0].Cells[0].Value);
                // The layout is saved to a file named after it, with the name on the first line
                // and the fields on the second.
                Assert.Equal(new[] { "Folha", "[M:6][N:30]" }, File.ReadAllLines(Paths.pathLayoutImport + "Folha.txt"));
            }
        }

        [Fact]
        public void Importa_duas_linhas_e_reimportar_substitui()
        {
            Empregado empo = new Empregado(Banco.Novo());
            using (frmPrincipal principal = abrirPrincipal())
            {
                // The Maria line splits into 000123, "Maria D'Avila", 12345678901 and " 555", and
                // the card comes back as 555. Joao's name is padded with spaces to 13 and comes
                // back trimmed, and the empty line is skipped.
                string[] linhas = { "000123Maria D'Avila12345678901 555", "", "000124Joao         109876543216666" };
                importar(principal, linhas);
                // Importing the same file twice still leaves two employees, because the second
                // import replaces the first.
                frmImportPessoas form = importar(principal, linhas);

                Assert.Equal("2 empregado(s) importado(s).", Banco.Status(form));
                Assert.Equal(2, empo.selecionarTodos(null).Rows.Count);
                MdEmpregado maria = empo.selecionarUm(empo.getID("000123"));
                Assert.Equal("Maria D'Avila", maria.Nome);
                Assert.Equal("12345678901", maria.Pis);
                Assert.Equal("555", maria.Cartao);
                Assert.Equal("Joao", empo.selecionarUm(empo.getID("000124")).Nome);
            }
        }

        [Fact]
        public void Linha_curta_interrompe_a_importacao()
        {
            Empregado empo = new Empregado(Banco.Novo());
            using (frmPrincipal principal = abrirPrincipal())
            {
                frmImportPessoas form = importar(principal, "000123Maria D'Avila12345678901 555", "000124Joao");

                Assert.Contains("linha 2", Banco.Status(form));
                Assert.Single(empo.selecionarTodos(null).Rows);
            }
        }
    }
}

/*
 * Starts the program: it builds the required structure, applies pending database updates in a
 * loop, and opens the MDI main window only if every update succeeds.
 */
using System;
using System.Windows.Forms;
using ConfiguradorRP.Update;

namespace ConfiguradorRP
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string MensagemErro = "";
            // A failed creation only shows its message, and startup still goes on to the updates.
            if (!CreateStruct.create(out MensagemErro))
            {
                MessageBox.Show(MensagemErro, "Erro");
            }

            // Atualiza a base de dados, uma revisão de cada vez
            while (UpdateEngine.checkUpdate())
            {
                UpdateInterface atualizacao = UpdateEngine.getUpdateObject();
                // On failure, the last step reached is rolled back, its error is shown, and Main
                // returns without opening any window.
                if (!atualizacao.execute())
                {
                    atualizacao.rollback(atualizacao.getLastStep());
                    MessageBox.Show(atualizacao.getErrorDescription(atualizacao.getLastStep()), "Erro");
                    return;
                }
            }

            Application.Run(new frmPrincipal());
        }
    }
}

/*
 * Drives fingerprint enrolment through frmDigital and matching through Comm3030 over an AxZKFPEngX
 * control. Before each test, the template text the test expects is written to dedo.txt in the
 * program's folder. The first test checks that a template is saved once and refused when it
 * repeats in another finger or for another employee. The second loads stored templates into the
 * sensor and expects a capture to match the right finger.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AxZKFPEngXControl;
using Xunit;

namespace ConfiguradorRP.Tests
{
    public class DigitalTests
    {
        private static int novoEmpregadoComDedo(Empregado empo, string dedo)
        {
            // cadastrarDedo is then expected to save exactly this text as the finger's template.
            File.WriteAllText(Paths.pathApp + "dedo.txt", dedo);
            return empo.inserir(new MdEmpregado("Ana", "000001", "111", null, 0, ""));
        }

        [Fact]
        public void CadastrarDedo_salva_a_digital_e_recusa_a_mesma_em_outro_dedo()
        {
            Empregado empo = new Empregado(Banco.Novo());
            int id = novoEmpregadoComDedo(empo, "dedo-da-ana");
            using (frmPrincipal principal = new frmPrincipal())
            {
                frmDigital form = new frmDigital(principal, id);

                form.cadastrarDedo(0);
                Assert.Equal("dedo-da-ana", empo.getDigital(empo.getIndiceDigital(id, 0)).Valor);

                // The same template offered for finger 1 is refused: nothing is stored and the
                // status reports the duplicate.
                form.cadastrarDedo(1);
                Assert.Equal(0, empo.getIndiceDigital(id, 1));
                Assert.Single(empo.getTodasDigitais());
                Assert.StartsWith("Falha: Digital duplicada", Banco.Status(form));

                int outro = empo.inserir(new MdEmpregado("Bia", "000002", "222", null, 0, ""));
                frmDigital formOutro = new frmDigital(principal, outro);
                formOutro.cadastrarDedo(4);
                // For another employee, the message gives the owner's matrícula padded to nine
                // digits, 000001 becoming 000000001, and finger 0.
                Assert.Equal("Falha: Digital duplicada.Matr.:000000001. Dedo:0", Banco.Status(formOutro));
            }
        }

        [Fact]
        public void Captura_identifica_a_digital_guardada()
        {
            Empregado empo = new Empregado(Banco.Novo());
            int id = novoEmpregadoComDedo(empo, "dedo-da-ana");
            empo.inserirDigital(new MdDigital("outro-dedo", 2, id, 0));
            empo.inserirDigital(new MdDigital("dedo-da-ana", 3, id, 0));
            Comm3030 sensor = new Comm3030(new AxZKFPEngX());
            Assert.True(sensor.iniciar());
            foreach (MdDigital digital in empo.getTodasDigitais())
            {
                // Each template is registered under its database id, so a search result can be
                // compared with getIndiceDigital.
                sensor.adicionarTemplate(digital.Id, digital.Valor);
            }
            bool capturou = false;
            sensor.AoCapturar += (sender, sucesso) => capturou = sucesso;

            sensor.iniciarCaptura();
            DateTime limite = DateTime.Now.AddSeconds(10);
            // Pumps the message queue so the capture event can arrive, giving up after 10 seconds.
            while (!capturou && DateTime.Now < limite)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }

            Assert.True(capturou);
            // The capture matches finger 3, which holds the same text, and not finger 2.
            Assert.Equal(empo.getIndiceDigital(id, 3), sensor.pesquisaTemplate(sensor.getLastTemplate()));
        }
    }
}

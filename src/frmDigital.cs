/*
 * Lets the user enroll and delete an employee's fingerprints through a scanner control, one
 * clickable picture per finger index 0 to 9. The constructor wraps the control in a Comm3030,
 * subscribes to its finger, enrollment and image events, marks already stored fingers green,
 * starts the scanner and loads every stored template into it. Clicking a finger either enrolls it
 * or asks to delete it, depending on btnStatus. Enrollment runs a message-pumping wait loop in
 * cadastrarDedo that the sensor events and the cancel button end by clearing _executando. After
 * enrollment, the new template is checked against the scanner's loaded set before it is saved.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using AxZKFPEngXControl;

namespace ConfiguradorRP
{
    public partial class frmDigital : Form
    {
        /// <summary>
        /// Indexed by finger number, so btnDedos[3] is btnDedo03. The constructor fills it from the
        /// designer fields.
        /// </summary>
        private PictureBox[] btnDedos = new PictureBox[10];
        /// <summary>
        /// True means the finger has no stored print and a click enrolls it. False means a print
        /// exists and a click offers deletion.
        /// </summary>
        private Boolean[] btnStatus = new Boolean[10];
        private cDatabase db = new cDatabase();
        private Comm3030 sensor;
        /// <summary>
        /// Number of the capture (1 to 3) the label is waiting for. It is reset to 1 at each start
        /// or restart of enrollment.
        /// </summary>
        private int contPress = 1;
        private Empregado empo;
        private MdDigital model;
        /// <summary>
        /// True while cadastrarDedo is waiting. Clearing it lets the wait loop exit, and the sensor
        /// handlers ignore events while it is false.
        /// </summary>
        private bool _executando = false;
        /// <summary>
        /// Set only by the cancel button. It makes the wait loop throw and stops the finally block
        /// from saving a template.
        /// </summary>
        private bool _cancelado = false;
        private int idEmpo;
        private int indice = 0;

        public frmDigital(Form parent, int id)
        {
            InitializeComponent();
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.MdiParent = parent;
                sensor = new Comm3030(_sensor);
                sensor.AoReceberInformacaoDedo += new Comm3030.Comm3030_AoReceberInformacaoDedo(sensor_AoReceberInformacaoDedo);
                sensor.AoCadastrar += new Comm3030.Comm3030_AoCadastrar(sensor_AoCadastrar);
                sensor.AoReceberImagem += new Comm3030.Comm3030_AoReceberImagem(sensor_AoReceberImagem);
                this.idEmpo = id;
                btnDedos[0] = btnDedo00;
                btnDedos[1] = btnDedo01;
                btnDedos[2] = btnDedo02;
                btnDedos[3] = btnDedo03;
                btnDedos[4] = btnDedo04;
                btnDedos[5] = btnDedo05;
                btnDedos[6] = btnDedo06;
                btnDedos[7] = btnDedo07;
                btnDedos[8] = btnDedo08;
                btnDedos[9] = btnDedo09;
                for (int i = 0; i < 10; i++) btnStatus[i] = true;
                //VERIFICANDO SE A DIGITAL ESTÁ CADASTRADA E ATUALIZANDO OS DADOS
                empo = new Empregado(db);
                // Any stored finger outside 0 to 9 would make btnDedos[i] throw. The catch then
                // shows the message, and the sensor is left unstarted.
                MdDigital[] digi = empo.getDigitais(this.idEmpo);
                if (digi != null)
                {
                    foreach (MdDigital df in digi)
                    {
                        int i = df.Dedo;
                        btnDedos[i].Image = ConfiguradorRP.Properties.Resources.greenBullet_small;
                        btnStatus[i] = false;
                    }
                }
                // FIM - ATUALIZANDO 
                if (sensor.iniciar())
                {
                    // Loaded only after a successful start, so duplicate searches during
                    // enrollment cover all employees' prints, not just this one's.
                    criarBase();
                }
                else
                {
                    throw new Exception("Erro ao tentar iniciar o sensor.");
                }
                
            }
            catch (Exception ex)
            {
                // Errors are only shown. The form is still built, and later clicks report that the
                // sensor is not started.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        #region eventos dos botões

        /// <summary>
        /// Every finger handler follows this pattern with its own index: enroll when btnStatus is
        /// true, otherwise delete.
        /// </summary>
        private void btnDedo09_Click(object sender, EventArgs e)
        {// Quando vc clica no Botão do dedo
            if (btnStatus[9])
                this.cadastrarDedo(9);
            else
                this.excluirDedo(9);
        }

        private void btnDedo00_Click(object sender, EventArgs e)
        {// Quando vc clica no Botão do dedo
            if (btnStatus[0])
                this.cadastrarDedo(0);
            else
                this.excluirDedo(0);
        }

        private void btnDedo08_Click(object sender, EventArgs e)
        {// Quando vc clica no Botão do dedo
            if (btnStatus[8])
                this.cadastrarDedo(8);
            else
                this.excluirDedo(8);
        }

        private void btnDedo01_Click(object sender, EventArgs e)
        {// Quando vc clica no Botão do dedo
            if (btnStatus[1])
                this.cadastrarDedo(1);
            else
                this.excluirDedo(1);
        }

        private void btnDedo07_Click(object sender, EventArgs e)
        {// Quando vc clica no Botão do dedo
            if (btnStatus[7])
                this.cadastrarDedo(7);
            else
                this.excluirDedo(7);
        }

        private void btnDedo02_Click(object sender, EventArgs e)
        {// Quando vc clica no Botão do dedo
            if (btnStatus[2])
                this.cadastrarDedo(2);
            else
                this.excluirDedo(2);
        }

        private void btnDedo06_Click(object sender, EventArgs e)
        {// Quando vc clica no Botão do dedo
            if (btnStatus[6])
                this.cadastrarDedo(6);
            else
                this.excluirDedo(6);
        }

        private void btnDedo03_Click(object sender, EventArgs e)
        {// Quando vc clica no Botão do dedo
            if (btnStatus[3])
                this.cadastrarDedo(3);
            else
                this.excluirDedo(3);
        }

        private void btnDedo05_Click(object sender, EventArgs e)
        {// Quando vc clica no Botão do dedo
            if (btnStatus[5])
                this.cadastrarDedo(5);
            else
                this.excluirDedo(5);
        }

        private void btnDedo04_Click(object sender, EventArgs e)
        {// Quando vc clica no Botão do dedo
            if (btnStatus[4])
                this.cadastrarDedo(4);
            else
                this.excluirDedo(4);
        }
        #endregion

        public void criarBase()
        {
            MdDigital[] digi = empo.getTodasDigitais();
            if(digi!=null)
                foreach (MdDigital m in digi)
                {
                    // Each template is registered under its database Id.
                    sensor.adicionarTemplate(m.Id, m.Valor);
                    indice++;
                }
        }

        public void excluirDedo(int fingerID)
        {
            try
            {
                if (MessageBox.Show("Deseja realmente excluir a digital selecionada?", "Confirmar Exclusão", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only the finger and employee id matter for deletion, so the template text is
                    // left empty.
                    model = new MdDigital("",fingerID, this.idEmpo, 0);
                    // The sensor index is looked up before the database row is deleted, since the
                    // lookup needs that row to exist.
                    sensor.removerTemplate(empo.getIndiceDigital(this.idEmpo, fingerID));
                    empo.excluirDigital(model);
                    btnStatus[fingerID] = true;
                    btnDedos[fingerID].Image = ConfiguradorRP.Properties.Resources.grayBullet_small;
                    lblStatus.Text = "Digital excluída.";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void cadastrarDedo(int fingerIndex)
        {
            string template;
            // A click on another finger while the enrollment below waits is ignored.
            if (_executando && sensor.Iniciado)
                return;
            try
            {
                contPress = 1;
                // Releases the mouse capture the clicked picture box took, then repaints before
                // the blocking loop starts.
                btnDedos[fingerIndex].Capture = false;
                this.Refresh();
                _executando = true;
                _cancelado = false;
                if (sensor.Iniciado)
                {
                    sensor.iniciarCadastro();
                    lblStatus.Text = "Aguardando captura "+contPress+" de 3...";
                    
                    //FICAR TRAVADO AQUI
                    while (_executando)
                    {
                        // Pumping messages here lets the sensor events and the cancel click run on
                        // this same thread. Without it, _executando would never change and the
                        // loop would hang.
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    //FICAR TRAVADO AQUI

                    if (_cancelado)
                        throw new Exception("Cancelado pelo usuário.");
                }
                else
                    throw new Exception("O sensor não foi iniciado.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // This block runs after success, cancel or an error alike. A print is saved only
                // if the enrollment was not cancelled and the sensor still holds a template.
                if (sensor.Iniciado)
                {
                    // Read even after an error, but it is used only when the enrollment was not
                    // cancelled.
                    template = sensor.getLastTemplate();
                    if (template != null && !_cancelado)
                    {
                        //Parar o sensor
                        sensor.pararCadastro();
                        // -1 means no loaded template matches. Any other value is the id of the
                        // matching print, used below to name its owner.
                        int res = sensor.pesquisaTemplate(template);
                        if (res == -1)
                        {
                            lblStatus.Text = "Processo de cadastro efetuado com sucesso!";
                            model = new MdDigital(template, fingerIndex, this.idEmpo, 0);
                            // The row is inserted first, because the scanner key is read back from
                            // the stored row via getIndiceDigital.
                            empo.inserirDigital(model);
                            sensor.adicionarTemplate(empo.getIndiceDigital(this.idEmpo, fingerIndex), template);
                            btnDedos[fingerIndex].Image = ConfiguradorRP.Properties.Resources.greenBullet_small;
                            btnStatus[fingerIndex] = false;
                            //Status digitais
                            this.btnStatus[fingerIndex] = false;
                            pbxDigital.Image = null;
                        }
                        else
                        {
                            // The registration number is padded to nine digits, so "123" shows as
                            // "000000123", followed by the duplicate's finger number.
                            lblStatus.Text = "Falha: Digital duplicada.Matr.:" + empo.selecionarUm(empo.getDigital(res).Empregado).Matricula.PadLeft(9, '0') + ". Dedo:" + empo.getDigital(res).Dedo;
                        }
                    }
                }
                else
                {
                    lblStatus.Text = "O sensor não foi iniciado.";
                }
                
            }
        }

        #region Eventos do Sensor
        private void sensor_AoReceberInformacaoDedo(AxZKFPEngXControl.AxZKFPEngX sender, bool sucesso)
        {
            if (_executando)
            {
                if (sucesso)
                {
                    // After the third good capture, contPress becomes 4 and the label keeps "3 de
                    // 3" until sensor_AoCadastrar fires.
                    contPress++;
                    if (contPress <= 3)
                        lblStatus.Text = "Aguardando captura "+contPress+" de 3...";
                }
                else
                {
                    lblStatus.Text = "Falha: Aguardando captura "+contPress+" de 3...";
                }
            }
                
        }

        private void sensor_AoCadastrar(AxZKFPEngXControl.AxZKFPEngX sender, bool sucesso)
        {
            if (sucesso)
            {
                // Success ends the wait loop in cadastrarDedo, which then reads the template in
                // its finally block.
                sensor.pararCadastro();
                _executando = false;
            }
            else
            {
                // A failed enrollment restarts from the first capture without leaving the wait
                // loop.
                this.contPress = 1;
                sensor.iniciarCadastro();
                lblStatus.Text = "Falha: Aguardando captura " + contPress + " de 3...";
            }
        }

        private void sensor_AoReceberImagem(AxZKFPEngXControl.AxZKFPEngX sender, System.Drawing.Image img)
        {
            // Images that arrive outside an enrollment are dropped.
            if (_executando)
                this.pbxDigital.Image = img;
        }
        #endregion

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (_executando)
            {
                // Both the enrollment and the capture are stopped. The two flags make the resumed
                // wait loop throw "Cancelado pelo usuário." and skip saving.
                sensor.pararCadastro();
                sensor.pararCaptura();
                lblStatus.Text = "Captura cancelada.";
                _cancelado = true;
                _executando = false;
            }

        }

        private void frmDigital_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the scanner only if it was started, which covers a constructor that failed to
            // start it.
            if(sensor.Iniciado)
                sensor.parar();
        }
    }
}

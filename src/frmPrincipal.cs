/*
 * The MDI container window. Its menu opens the import layout list, and its Digitais item looks up
 * the employee whose matrícula is typed in the menu's text box and opens that employee's
 * fingerprint form.
 */
using System;
using System.Windows.Forms;

namespace ConfiguradorRP
{
    /// <summary>
    /// Janela principal: contém as telas do programa e abre os layouts de importação e as
    /// digitais de um empregado pela matrícula.
    /// </summary>
    public class frmPrincipal : Form
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuLayoutsImportacao;
        private ToolStripLabel lblMatricula;
        private ToolStripTextBox txtMatricula;
        private ToolStripMenuItem mnuDigitais;

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.mnuLayoutsImportacao = new ToolStripMenuItem();
            this.lblMatricula = new ToolStripLabel();
            this.txtMatricula = new ToolStripTextBox();
            this.mnuDigitais = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.mnuLayoutsImportacao,
            this.lblMatricula,
            this.txtMatricula,
            this.mnuDigitais});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 27);
            this.menuStrip1.TabIndex = 0;
            // 
            // mnuLayoutsImportacao
            // 
            this.mnuLayoutsImportacao.Name = "mnuLayoutsImportacao";
            this.mnuLayoutsImportacao.Text = "Layouts de Importação";
            this.mnuLayoutsImportacao.Click += new EventHandler(this.mnuLayoutsImportacao_Click);
            // 
            // lblMatricula
            // 
            this.lblMatricula.Name = "lblMatricula";
            this.lblMatricula.Text = "Matrícula:";
            // 
            // txtMatricula
            // 
            this.txtMatricula.Name = "txtMatricula";
            this.txtMatricula.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            // 
            // mnuDigitais
            // 
            this.mnuDigitais.Name = "mnuDigitais";
            this.mnuDigitais.Text = "Digitais";
            this.mnuDigitais.Click += new EventHandler(this.mnuDigitais_Click);
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmPrincipal";
            this.Text = "Configurador RP";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmPrincipal()
        {
            InitializeComponent();
        }

        private void mnuLayoutsImportacao_Click(object sender, EventArgs e)
        {
            // Each click opens a new list window; an open one is not reused.
            View.frmListLayoutsImport form = new View.frmListLayoutsImport(this);
            form.Show();
        }

        private void mnuDigitais_Click(object sender, EventArgs e)
        {
            try
            {
                // An id of 0 is taken as no match. An empty box is looked up like any other text,
                // and database errors land in the catch below.
                int id = new Empregado(new cDatabase()).getID(txtMatricula.Text.Trim());
                if (id == 0)
                {
                    MessageBox.Show("Nenhum empregado possui a matrícula informada.", "Digitais");
                    return;
                }
                frmDigital form = new frmDigital(this, id);
                form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro");
            }
        }
    }
}

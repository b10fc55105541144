/*
 * Creates or edits one import layout file. Given a path, the constructor loads the first line into
 * the name, locking it, and the second into the fields. Saving writes both lines as name.txt in
 * the layout folder, has the list form reload through preencherLayouts, and closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ConfiguradorRP.View
{
    /// <summary>
    /// Inclui ou edita um layout de importação de empregados: a primeira linha do arquivo é o nome
    /// do layout, a segunda os campos no formato [letra:tamanho].
    /// </summary>
    public class frmVwLayoutsImport : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblNome;
        private TextBox txtNome;
        private Label lblCampos;
        private TextBox txtCampos;
        private Button btnSalvar;
        private Button btnFechar;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatus;
        private frmListLayoutsImport lista;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblNome = new Label();
            this.txtNome = new TextBox();
            this.lblCampos = new Label();
            this.txtCampos = new TextBox();
            this.btnSalvar = new Button();
            this.btnFechar = new Button();
            this.statusStrip1 = new StatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNome
            // 
            this.lblNome.AutoSize = true;
            this.lblNome.Location = new System.Drawing.Point(12, 9);
            this.lblNome.Name = "lblNome";
            this.lblNome.Text = "Nome:";
            // 
            // txtNome
            // 
            this.txtNome.Location = new System.Drawing.Point(12, 25);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(295, 20);
            this.txtNome.TabIndex = 1;
            // 
            // lblCampos
            // 
            this.lblCampos.AutoSize = true;
            this.lblCampos.Location = new System.Drawing.Point(12, 52);
            this.lblCampos.Name = "lblCampos";
            this.lblCampos.Text = "Campos (N nome, M matrícula, P PIS, C cartão), ex.: [M:6][N:30]";
            // 
            // txtCampos
            // 
            this.txtCampos.Location = new System.Drawing.Point(12, 68);
            this.txtCampos.Name = "txtCampos";
            this.txtCampos.Size = new System.Drawing.Size(295, 20);
            this.txtCampos.TabIndex = 2;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(313, 23);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(75, 23);
            this.btnSalvar.TabIndex = 3;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(313, 66);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(75, 23);
            this.btnFechar.TabIndex = 4;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 101);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(407, 22);
            this.statusStrip1.TabIndex = 5;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // frmVwLayoutsImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 123);
            this.Controls.Add(this.lblNome);
            this.Controls.Add(this.txtNome);
            this.Controls.Add(this.lblCampos);
            this.Controls.Add(this.txtCampos);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.statusStrip1);
            this.Name = "frmVwLayoutsImport";
            this.Text = "Layout de Importação de Empregados";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <param name="arquivo">"" para um novo layout, senão o caminho do arquivo a editar</param>
        public frmVwLayoutsImport(Form mdiParent, frmListLayoutsImport lista, string arquivo)
        {
            try{
                InitializeComponent();
                MdiParent = mdiParent;
                this.lista = lista;
                if (arquivo != ""){
                    // O nome do layout é o nome do arquivo, por isso não muda na edição
                    string[] linhas = File.ReadAllLines(arquivo);
                    // An empty file makes linhas[0] throw, so only the error shows and both boxes
                    // stay blank.
                    txtNome.Text = linhas[0];
                    txtNome.ReadOnly = true;
                    // Lines after the second are ignored, and saving drops them, since only two
                    // lines are written.
                    txtCampos.Text = linhas.Length > 1 ? linhas[1] : "";
                }
            }
            catch (Exception ex){
                lblStatus.Text = "Erro: " + ex.Message;
            }
        }

        private void btnFechar_Click(object sender, EventArgs e){
            this.Close();
        }

        private void btnSalvar_Click(object sender, EventArgs e){
            lblStatus.Text = "";
            try{
                string nome = txtNome.Text.Trim();
                if (nome == ""){
                    lblStatus.Text = "Informe o nome do layout.";
                    return;
                }
                // The fields are saved as typed, unchecked, and a new layout with an existing name
                // overwrites that file without asking.
                File.WriteAllLines(Paths.pathLayoutImport + nome + ".txt", new string[] { nome, txtCampos.Text.Trim() });
                // If the write throws, the list is not refreshed and the form stays open with the
                // error shown.
                lista.preencherLayouts();
                this.Close();
            }
            catch (Exception ex){
                lblStatus.Text = "Erro: " + ex.Message;
            }
        }
    }
}

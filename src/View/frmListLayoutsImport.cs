/*
 * Lists the import layouts kept as .txt files in the Paths.pathLayoutImport folder, and lets the
 * user add, edit or delete a layout or open the import screen. The constructor runs
 * CreateStruct.create first, then preencherLayouts fills the grid with one MdLayout per file name,
 * without the extension. Include and edit open frmVwLayoutsImport, passing this form and either an
 * empty path or the selected file's full path. Delete removes the file and reloads the grid.
 * Failures are shown in the status bar instead of being thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ConfiguradorRP.View
{
    public class frmListLayoutsImport : Form
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvLayouts;
        private Button btnExcluirLAyout;
        private Button btnEditar;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatus;
        private Button btnFechar;
        private Button btnConfigurarLayout;
        private Button btnImportar;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListLayoutsImport));
            this.dgvLayouts = new DataGridView();
            this.btnExcluirLAyout = new Button();
            this.btnEditar = new Button();
            this.statusStrip1 = new StatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.btnFechar = new Button();
            this.btnConfigurarLayout = new Button();
            this.btnImportar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayouts)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvLayouts
            // 
            this.dgvLayouts.AllowUserToAddRows = false;
            this.dgvLayouts.AllowUserToDeleteRows = false;
            this.dgvLayouts.AllowUserToResizeRows = false;
            this.dgvLayouts.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvLayouts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLayouts.BackgroundColor = System.Drawing.Color.White;
            this.dgvLayouts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLayouts.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvLayouts.Location = new System.Drawing.Point(12, 6);
            this.dgvLayouts.MultiSelect = false;
            this.dgvLayouts.Name = "dgvLayouts";
            this.dgvLayouts.RowHeadersVisible = false;
            this.dgvLayouts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvLayouts.Size = new System.Drawing.Size(295, 139);
            this.dgvLayouts.TabIndex = 1;
            // 
            // btnExcluirLAyout
            // 
            this.btnExcluirLAyout.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnExcluirLAyout.Location = new System.Drawing.Point(313, 64);
            this.btnExcluirLAyout.Name = "btnExcluirLAyout";
            this.btnExcluirLAyout.Size = new System.Drawing.Size(75, 23);
            this.btnExcluirLAyout.TabIndex = 4;
            this.btnExcluirLAyout.Text = "Excluir";
            this.btnExcluirLAyout.UseVisualStyleBackColor = true;
            this.btnExcluirLAyout.Click += new EventHandler(this.btnExcluirLAyout_Click);
            // 
            // btnEditar
            // 
            this.btnEditar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnEditar.Location = new System.Drawing.Point(313, 35);
            this.btnEditar.Name = "btnEditar";
            this.btnEditar.Size = new System.Drawing.Size(75, 23);
            this.btnEditar.TabIndex = 3;
            this.btnEditar.Text = "Editar";
            this.btnEditar.UseVisualStyleBackColor = true;
            this.btnEditar.Click += new EventHandler(this.btnEditar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 169);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(407, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnFechar.Location = new System.Drawing.Point(313, 122);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(75, 23);
            this.btnFechar.TabIndex = 6;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            // 
            // btnConfigurarLayout
            // 
            this.btnConfigurarLayout.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnConfigurarLayout.Location = new System.Drawing.Point(313, 6);
            this.btnConfigurarLayout.Name = "btnConfigurarLayout";
            this.btnConfigurarLayout.Size = new System.Drawing.Size(75, 23);
            this.btnConfigurarLayout.TabIndex = 2;
            this.btnConfigurarLayout.Text = "Incluir";
            this.btnConfigurarLayout.UseVisualStyleBackColor = true;
            this.btnConfigurarLayout.Click += new EventHandler(this.btnConfigurarLayout_Click);
            // 
            // btnImportar
            // 
            this.btnImportar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnImportar.Location = new System.Drawing.Point(313, 93);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(75, 23);
            this.btnImportar.TabIndex = 5;
            this.btnImportar.Text = "Importar";
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new EventHandler(this.btnImportar_Click);
            // 
            // frmListLayoutsImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 191);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.dgvLayouts);
            this.Controls.Add(this.btnExcluirLAyout);
            this.Controls.Add(this.btnEditar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.btnConfigurarLayout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmListLayoutsImport";
            this.Text = "Layouts de Importação de Empregados";
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayouts)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmListLayoutsImport(Form parent)
        {
            string MensagemErro = "";
            try{
                InitializeComponent();
                MdiParent = parent;
                // If CreateStruct.create reports failure its message is shown, but the grid is
                // still filled afterwards.
                if (!CreateStruct.create(out MensagemErro))
                {
                    MessageBox.Show(MensagemErro, "Erro");
                }
                this.preencherLayouts();
            }
            catch (Exception ex){
                // Any exception during setup, such as an unreadable layout folder, is shown in the
                // status bar and the form still opens.
                lblStatus.Text = "Erro: " + ex.Message;
            }
        }

        private void btnFechar_Click(object sender, EventArgs e){
            this.Close();
        }

        private void btnConfigurarLayout_Click(object sender, EventArgs e){
            // An empty path tells the editor this is a new layout.
            frmVwLayoutsImport form = new frmVwLayoutsImport(this.MdiParent, this, "");
            form.Show();
        }

        /// <summary>
        /// Exclui o layout selecionado na grade
        /// </summary>
        private void btnExcluirLAyout_Click(object sender, EventArgs e){
            lblStatus.Text = "";
            try{
                // The grid never has user-added rows, so a count of zero means the folder held no
                // .txt files.
                if (dgvLayouts.Rows.Count > 0){
                    if (MessageBox.Show("Deseja realmente excluir o registro selecionado?", "Confirmar Exclusão", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes){
                        // The current cell's value is taken as the file name, so a value Folha
                        // deletes Folha.txt in the layout folder.
                        string NomeArquivo = dgvLayouts.CurrentCell.Value.ToString();
                        File.Delete(Paths.pathLayoutImport + NomeArquivo + ".txt");

                        // refresh na lista
                        this.preencherLayouts();
                        lblStatus.Text = "Layout excluído com sucesso.";
                    }
                }
                else{
                    lblStatus.Text = "Nenhum registro foi selecionado.";
                }
            }
            catch (Exception ex){
                lblStatus.Text = "Erro: " + ex.Message;
            }
        }

        private void btnEditar_Click(object sender, EventArgs e){
            try{
                // Cell 0 of the current row gives the name. With no rows, CurrentRow is null and
                // the exception is shown in the status bar.
                string diretorioArquivo = Paths.pathLayoutImport + dgvLayouts.CurrentRow.Cells[0].Value.ToString() + ".txt";
                frmVwLayoutsImport form = new frmVwLayoutsImport(this.MdiParent, this, diretorioArquivo);
                form.Show();
            }
            catch (Exception ex){
                lblStatus.Text = "Erro: " + ex.Message;
            }
        }

        /// <summary>
        /// Método que preenche a grade de layouts com os arquivos do layout
        /// </summary>
        public void preencherLayouts(){
            MdLayout[] layout;
            DirectoryInfo dir = new DirectoryInfo(Paths.pathLayoutImport);
            
            // The array gets one slot per .txt file, so three files give three rows and an empty
            // folder gives an empty grid.
            layout = new MdLayout[dir.GetFiles("*.txt").Length];
            int i = 0;
            foreach (FileInfo file in dir.GetFiles("*.txt"))
            {
                layout[i] = new MdLayout(Path.GetFileNameWithoutExtension(file.Name));
                i++;
            }
            // Assigning a new array replaces all previous rows, which is how a call after a delete
            // refreshes the list.
            dgvLayouts.DataSource = layout;
            if (dgvLayouts.Rows.Count > 0){
                // Focus is only moved to the grid when it has a row to select.
                dgvLayouts.Focus();
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            frmImportPessoas frm = new frmImportPessoas(this.MdiParent);
            frm.Show();
        }
    }
}

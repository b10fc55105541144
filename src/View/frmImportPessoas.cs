/*
 * Imports employees from a fixed-width text file. The constructor lists the import layout folder's
 * .txt files by name. An import reads the chosen layout's second line as [letter:width] fields,
 * cuts each non-blank line of the data file into those widths in order, and stores each employee
 * through Empregado.inserir. Errors go to the status bar, not to the caller.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ConfiguradorRP.View
{
    /// <summary>
    /// Importa empregados de um arquivo texto, cortando cada linha pelos campos do layout escolhido.
    /// </summary>
    public class frmImportPessoas : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblLayout;
        private ComboBox cboLayout;
        private Label lblArquivo;
        private TextBox txtArquivo;
        private Button btnProcurar;
        private Button btnImportar;
        private Button btnFechar;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatus;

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
            this.lblLayout = new Label();
            this.cboLayout = new ComboBox();
            this.lblArquivo = new Label();
            this.txtArquivo = new TextBox();
            this.btnProcurar = new Button();
            this.btnImportar = new Button();
            this.btnFechar = new Button();
            this.statusStrip1 = new StatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLayout
            // 
            this.lblLayout.AutoSize = true;
            this.lblLayout.Location = new System.Drawing.Point(12, 9);
            this.lblLayout.Name = "lblLayout";
            this.lblLayout.Text = "Layout:";
            // 
            // cboLayout
            // 
            this.cboLayout.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboLayout.Location = new System.Drawing.Point(12, 25);
            this.cboLayout.Name = "cboLayout";
            this.cboLayout.Size = new System.Drawing.Size(295, 21);
            this.cboLayout.TabIndex = 1;
            // 
            // lblArquivo
            // 
            this.lblArquivo.AutoSize = true;
            this.lblArquivo.Location = new System.Drawing.Point(12, 52);
            this.lblArquivo.Name = "lblArquivo";
            this.lblArquivo.Text = "Arquivo:";
            // 
            // txtArquivo
            // 
            this.txtArquivo.Location = new System.Drawing.Point(12, 68);
            this.txtArquivo.Name = "txtArquivo";
            this.txtArquivo.Size = new System.Drawing.Size(264, 20);
            this.txtArquivo.TabIndex = 2;
            // 
            // btnProcurar
            // 
            this.btnProcurar.Location = new System.Drawing.Point(282, 66);
            this.btnProcurar.Name = "btnProcurar";
            this.btnProcurar.Size = new System.Drawing.Size(25, 23);
            this.btnProcurar.TabIndex = 3;
            this.btnProcurar.Text = "...";
            this.btnProcurar.UseVisualStyleBackColor = true;
            this.btnProcurar.Click += new EventHandler(this.btnProcurar_Click);
            // 
            // btnImportar
            // 
            this.btnImportar.Location = new System.Drawing.Point(313, 23);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(75, 23);
            this.btnImportar.TabIndex = 4;
            this.btnImportar.Text = "Importar";
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new EventHandler(this.btnImportar_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(313, 66);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(75, 23);
            this.btnFechar.TabIndex = 5;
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
            this.statusStrip1.TabIndex = 6;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // frmImportPessoas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 123);
            this.Controls.Add(this.lblLayout);
            this.Controls.Add(this.cboLayout);
            this.Controls.Add(this.lblArquivo);
            this.Controls.Add(this.txtArquivo);
            this.Controls.Add(this.btnProcurar);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.statusStrip1);
            this.Name = "frmImportPessoas";
            this.Text = "Importação de Empregados";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmImportPessoas(Form mdiParent)
        {
            try{
                InitializeComponent();
                MdiParent = mdiParent;
                // A file's name without its extension is the layout name, and btnImportar_Click
                // rebuilds the path from it; a missing folder leaves the list empty and the error
                // in lblStatus.
                foreach (FileInfo file in new DirectoryInfo(Paths.pathLayoutImport).GetFiles("*.txt")){
                    cboLayout.Items.Add(Path.GetFileNameWithoutExtension(file.Name));
                }
                if (cboLayout.Items.Count > 0){
                    cboLayout.SelectedIndex = 0;
                }
            }
            catch (Exception ex){
                lblStatus.Text = "Erro: " + ex.Message;
            }
        }

        private void btnFechar_Click(object sender, EventArgs e){
            this.Close();
        }

        private void btnProcurar_Click(object sender, EventArgs e){
            OpenFileDialog dialogo = new OpenFileDialog();
            dialogo.Filter = "Arquivos texto (*.txt)|*.txt|Todos os arquivos (*.*)|*.*";
            if (dialogo.ShowDialog() == DialogResult.OK){
                txtArquivo.Text = dialogo.FileName;
            }
        }

        /// <summary>
        /// Cada linha não vazia é cortada pelos tamanhos do layout, na ordem; o empregado com a mesma
        /// matrícula é substituído.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e){
            lblStatus.Text = "";
            try{
                if (txtArquivo.Text.Trim() == ""){
                    lblStatus.Text = "Selecione o arquivo a importar.";
                    return;
                }
                string[] layout = File.ReadAllLines(Paths.pathLayoutImport + cboLayout.SelectedItem + ".txt");
                // Group 1 is one word character and group 2 the width, while text outside brackets
                // is ignored. For example, "[M:6][N:30]" takes the matrícula from characters 0 to
                // 5 and the name from 6 to 35; a one-line layout gives no fields.
                MatchCollection campos = Regex.Matches(layout.Length > 1 ? layout[1] : "", @"\[(\w):(\d+)\]");
                Empregado empo = new Empregado(new cDatabase());
                string[] linhas = File.ReadAllLines(txtArquivo.Text.Trim());
                int importados = 0;
                for (int i = 0; i < linhas.Length; i++){
                    if (linhas[i].Trim() == "") continue;
                    // Each line gets a fresh model, so a field the layout lacks keeps the
                    // constructor's value, not the previous line's.
                    MdEmpregado model = new MdEmpregado("", "", "", null, 0, "");
                    int inicio = 0;
                    foreach (Match campo in campos){
                        int tamanho = int.Parse(campo.Groups[2].Value);
                        // A short line stops the whole import, not just that line: earlier rows
                        // stay stored, and the message counts lines from 1, blank ones included.
                        // Longer lines pass, with their extra characters ignored.
                        if (linhas[i].Length < inicio + tamanho){
                            lblStatus.Text = "A linha " + (i + 1) + " é menor que o layout. " + importados + " empregado(s) importado(s).";
                            return;
                        }
                        string valor = linhas[i].Substring(inicio, tamanho).Trim();
                        inicio += tamanho;
                        // Letters match in either case; any other letter still consumes its width
                        // but sets nothing, so a layout can skip columns.
                        switch (campo.Groups[1].Value.ToUpper()){
                            case "N": model.Nome = valor; break;
                            case "M": model.Matricula = valor; break;
                            case "P": model.Pis = valor; break;
                            case "C": model.Cartao = valor; break;
                        }
                    }
                    // An exception here ends the import with earlier rows kept, and the catch
                    // shows only the error, not how many were imported.
                    empo.inserir(model, true);
                    importados++;
                }
                lblStatus.Text = importados + " empregado(s) importado(s).";
            }
            catch (Exception ex){
                lblStatus.Text = "Erro: " + ex.Message;
            }
        }
    }
}

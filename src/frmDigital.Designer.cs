namespace ConfiguradorRP
{
    partial class frmDigital
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDigital));
            this.pbxDigital = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnDedo09 = new System.Windows.Forms.PictureBox();
            this.btnDedo00 = new System.Windows.Forms.PictureBox();
            this.btnDedo08 = new System.Windows.Forms.PictureBox();
            this.btnDedo01 = new System.Windows.Forms.PictureBox();
            this.btnDedo07 = new System.Windows.Forms.PictureBox();
            this.btnDedo02 = new System.Windows.Forms.PictureBox();
            this.btnDedo06 = new System.Windows.Forms.PictureBox();
            this.btnDedo03 = new System.Windows.Forms.PictureBox();
            this.btnDedo05 = new System.Windows.Forms.PictureBox();
            this.btnDedo04 = new System.Windows.Forms.PictureBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnFechar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this._sensor = new AxZKFPEngXControl.AxZKFPEngX();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDigital)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo00)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo04)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._sensor)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxDigital
            // 
            this.pbxDigital.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbxDigital.Location = new System.Drawing.Point(202, 12);
            this.pbxDigital.Name = "pbxDigital";
            this.pbxDigital.Size = new System.Drawing.Size(100, 221);
            this.pbxDigital.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxDigital.TabIndex = 19;
            this.pbxDigital.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.BackgroundImage = global::ConfiguradorRP.Properties.Resources.hands;
            this.groupBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.groupBox3.Controls.Add(this.btnDedo09);
            this.groupBox3.Controls.Add(this.btnDedo00);
            this.groupBox3.Controls.Add(this.btnDedo08);
            this.groupBox3.Controls.Add(this.btnDedo01);
            this.groupBox3.Controls.Add(this.btnDedo07);
            this.groupBox3.Controls.Add(this.btnDedo02);
            this.groupBox3.Controls.Add(this.btnDedo06);
            this.groupBox3.Controls.Add(this.btnDedo03);
            this.groupBox3.Controls.Add(this.btnDedo05);
            this.groupBox3.Controls.Add(this.btnDedo04);
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(184, 221);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Selecione um dedo";
            // 
            // btnDedo09
            // 
            this.btnDedo09.BackColor = System.Drawing.Color.Transparent;
            this.btnDedo09.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDedo09.Image = ((System.Drawing.Image)(resources.GetObject("btnDedo09.Image")));
            this.btnDedo09.Location = new System.Drawing.Point(159, 64);
            this.btnDedo09.Name = "btnDedo09";
            this.btnDedo09.Size = new System.Drawing.Size(14, 14);
            this.btnDedo09.TabIndex = 27;
            this.btnDedo09.TabStop = false;
            this.btnDedo09.Click += new System.EventHandler(this.btnDedo09_Click);
            // 
            // btnDedo00
            // 
            this.btnDedo00.BackColor = System.Drawing.Color.Transparent;
            this.btnDedo00.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDedo00.Image = ((System.Drawing.Image)(resources.GetObject("btnDedo00.Image")));
            this.btnDedo00.Location = new System.Drawing.Point(10, 64);
            this.btnDedo00.Name = "btnDedo00";
            this.btnDedo00.Size = new System.Drawing.Size(14, 14);
            this.btnDedo00.TabIndex = 17;
            this.btnDedo00.TabStop = false;
            this.btnDedo00.Click += new System.EventHandler(this.btnDedo00_Click);
            // 
            // btnDedo08
            // 
            this.btnDedo08.BackColor = System.Drawing.Color.Transparent;
            this.btnDedo08.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDedo08.Image = ((System.Drawing.Image)(resources.GetObject("btnDedo08.Image")));
            this.btnDedo08.Location = new System.Drawing.Point(143, 47);
            this.btnDedo08.Name = "btnDedo08";
            this.btnDedo08.Size = new System.Drawing.Size(14, 14);
            this.btnDedo08.TabIndex = 25;
            this.btnDedo08.TabStop = false;
            this.btnDedo08.Click += new System.EventHandler(this.btnDedo08_Click);
            // 
            // btnDedo01
            // 
            this.btnDedo01.BackColor = System.Drawing.Color.Transparent;
            this.btnDedo01.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDedo01.Image = ((System.Drawing.Image)(resources.GetObject("btnDedo01.Image")));
            this.btnDedo01.Location = new System.Drawing.Point(25, 46);
            this.btnDedo01.Name = "btnDedo01";
            this.btnDedo01.Size = new System.Drawing.Size(14, 14);
            this.btnDedo01.TabIndex = 18;
            this.btnDedo01.TabStop = false;
            this.btnDedo01.Click += new System.EventHandler(this.btnDedo01_Click);
            // 
            // btnDedo07
            // 
            this.btnDedo07.BackColor = System.Drawing.Color.Transparent;
            this.btnDedo07.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDedo07.Image = ((System.Drawing.Image)(resources.GetObject("btnDedo07.Image")));
            this.btnDedo07.Location = new System.Drawing.Point(128, 33);
            this.btnDedo07.Name = "btnDedo07";
            this.btnDedo07.Size = new System.Drawing.Size(14, 14);
            this.btnDedo07.TabIndex = 24;
            this.btnDedo07.TabStop = false;
            this.btnDedo07.Click += new System.EventHandler(this.btnDedo07_Click);
            // 
            // btnDedo02
            // 
            this.btnDedo02.BackColor = System.Drawing.Color.Transparent;
            this.btnDedo02.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDedo02.Image = ((System.Drawing.Image)(resources.GetObject("btnDedo02.Image")));
            this.btnDedo02.Location = new System.Drawing.Point(41, 33);
            this.btnDedo02.Name = "btnDedo02";
            this.btnDedo02.Size = new System.Drawing.Size(14, 14);
            this.btnDedo02.TabIndex = 19;
            this.btnDedo02.TabStop = false;
            this.btnDedo02.Click += new System.EventHandler(this.btnDedo02_Click);
            // 
            // btnDedo06
            // 
            this.btnDedo06.BackColor = System.Drawing.Color.Transparent;
            this.btnDedo06.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDedo06.Image = ((System.Drawing.Image)(resources.GetObject("btnDedo06.Image")));
            this.btnDedo06.Location = new System.Drawing.Point(113, 44);
            this.btnDedo06.Name = "btnDedo06";
            this.btnDedo06.Size = new System.Drawing.Size(14, 14);
            this.btnDedo06.TabIndex = 23;
            this.btnDedo06.TabStop = false;
            this.btnDedo06.Click += new System.EventHandler(this.btnDedo06_Click);
            // 
            // btnDedo03
            // 
            this.btnDedo03.BackColor = System.Drawing.Color.Transparent;
            this.btnDedo03.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDedo03.Image = ((System.Drawing.Image)(resources.GetObject("btnDedo03.Image")));
            this.btnDedo03.Location = new System.Drawing.Point(56, 44);
            this.btnDedo03.Name = "btnDedo03";
            this.btnDedo03.Size = new System.Drawing.Size(14, 14);
            this.btnDedo03.TabIndex = 20;
            this.btnDedo03.TabStop = false;
            this.btnDedo03.Click += new System.EventHandler(this.btnDedo03_Click);
            // 
            // btnDedo05
            // 
            this.btnDedo05.BackColor = System.Drawing.Color.Transparent;
            this.btnDedo05.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDedo05.Image = ((System.Drawing.Image)(resources.GetObject("btnDedo05.Image")));
            this.btnDedo05.Location = new System.Drawing.Point(98, 85);
            this.btnDedo05.Name = "btnDedo05";
            this.btnDedo05.Size = new System.Drawing.Size(14, 14);
            this.btnDedo05.TabIndex = 22;
            this.btnDedo05.TabStop = false;
            this.btnDedo05.Click += new System.EventHandler(this.btnDedo05_Click);
            // 
            // btnDedo04
            // 
            this.btnDedo04.BackColor = System.Drawing.Color.Transparent;
            this.btnDedo04.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDedo04.Image = ((System.Drawing.Image)(resources.GetObject("btnDedo04.Image")));
            this.btnDedo04.Location = new System.Drawing.Point(71, 85);
            this.btnDedo04.Name = "btnDedo04";
            this.btnDedo04.Size = new System.Drawing.Size(14, 14);
            this.btnDedo04.TabIndex = 21;
            this.btnDedo04.TabStop = false;
            this.btnDedo04.Click += new System.EventHandler(this.btnDedo04_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 270);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(314, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(124, 239);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(75, 23);
            this.btnFechar.TabIndex = 2;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = true;
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(12, 239);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(106, 23);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar Captura";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // _sensor
            // 
            this._sensor.Enabled = true;
            this._sensor.Location = new System.Drawing.Point(216, 238);
            this._sensor.Name = "_sensor";
            this._sensor.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("_sensor.OcxState")));
            this._sensor.Size = new System.Drawing.Size(24, 24);
            this._sensor.TabIndex = 20;
            this._sensor.Visible = false;
            // 
            // frmDigital
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 292);
            this.Controls.Add(this._sensor);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnFechar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pbxDigital);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmDigital";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Digitais";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDigital_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbxDigital)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo00)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDedo04)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._sensor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbxDigital;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox btnDedo00;
        private System.Windows.Forms.PictureBox btnDedo08;
        private System.Windows.Forms.PictureBox btnDedo01;
        private System.Windows.Forms.PictureBox btnDedo07;
        private System.Windows.Forms.PictureBox btnDedo02;
        private System.Windows.Forms.PictureBox btnDedo06;
        private System.Windows.Forms.PictureBox btnDedo03;
        private System.Windows.Forms.PictureBox btnDedo05;
        private System.Windows.Forms.PictureBox btnDedo04;
        private System.Windows.Forms.PictureBox btnDedo09;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Button btnFechar;
        private System.Windows.Forms.Button btnCancelar;
        private AxZKFPEngXControl.AxZKFPEngX _sensor;
    }
}

using System;

namespace TTR01U25
{
    public partial class MdbsForm : System.Windows.Forms.Form
    {
        // ==================================================================
        private System.ComponentModel.IContainer components;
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
            this.cbOpen = new System.Windows.Forms.CheckBox();
            this.cmbStop = new System.Windows.Forms.ComboBox();
            this.cmbTout = new System.Windows.Forms.ComboBox();
            this.cmbAddr = new System.Windows.Forms.ComboBox();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.lbTout = new System.Windows.Forms.Label();
            this.lbStop = new System.Windows.Forms.Label();
            this.lbAddr = new System.Windows.Forms.Label();
            this.lbMode = new System.Windows.Forms.Label();
            this.cmbBode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbBode = new System.Windows.Forms.Label();
            this.cmbPort = new System.Windows.Forms.ComboBox();
            this.lbPort = new System.Windows.Forms.Label();
            this.btNo = new System.Windows.Forms.Button();
            this.btYes = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbPort
            // 
            this.lbPort.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbPort.ImageIndex = 0;
            this.lbPort.Location = new System.Drawing.Point(15, 13);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(36, 21);
            this.lbPort.TabIndex = 42;
            this.lbPort.Text = "Порт";
            this.lbPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbOpen
            // 
            this.cbOpen.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbOpen.Location = new System.Drawing.Point(24, 44);
            this.cbOpen.Name = "cbOpen";
            this.cbOpen.Size = new System.Drawing.Size(161, 21);
            this.cbOpen.TabIndex = 31;
            this.cbOpen.Text = "Открыть постоянно";
            this.cbOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbOpen.UseVisualStyleBackColor = true;
            // 
            // cmbStop
            // 
            this.cmbStop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStop.ForeColor = System.Drawing.Color.Black;
            this.cmbStop.Location = new System.Drawing.Point(98, 100);
            this.cmbStop.Name = "cmbStop";
            this.cmbStop.Size = new System.Drawing.Size(86, 21);
            this.cmbStop.TabIndex = 33;
            // 
            // cmbTout
            // 
            this.cmbTout.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbTout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTout.ForeColor = System.Drawing.Color.Black;
            this.cmbTout.IntegralHeight = false;
            this.cmbTout.Location = new System.Drawing.Point(98, 194);
            this.cmbTout.Name = "cmbTout";
            this.cmbTout.Size = new System.Drawing.Size(86, 21);
            this.cmbTout.TabIndex = 36;
            // 
            // cmbAddr
            // 
            this.cmbAddr.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAddr.ForeColor = System.Drawing.Color.Black;
            this.cmbAddr.IntegralHeight = false;
            this.cmbAddr.Location = new System.Drawing.Point(98, 167);
            this.cmbAddr.Name = "cmbAddr";
            this.cmbAddr.Size = new System.Drawing.Size(86, 21);
            this.cmbAddr.TabIndex = 35;
            // 
            // cmbMode
            // 
            this.cmbMode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.ForeColor = System.Drawing.Color.Black;
            this.cmbMode.Location = new System.Drawing.Point(98, 140);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new System.Drawing.Size(86, 21);
            this.cmbMode.TabIndex = 34;
            // 
            // lbTout
            // 
            this.lbTout.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbTout.ImageIndex = 0;
            this.lbTout.Location = new System.Drawing.Point(20, 193);
            this.lbTout.Name = "lbTout";
            this.lbTout.Size = new System.Drawing.Size(77, 21);
            this.lbTout.TabIndex = 44;
            this.lbTout.Text = "Ответ, сек";
            this.lbTout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbStop
            // 
            this.lbStop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbStop.ImageIndex = 0;
            this.lbStop.Location = new System.Drawing.Point(21, 100);
            this.lbStop.Name = "lbStop";
            this.lbStop.Size = new System.Drawing.Size(77, 21);
            this.lbStop.TabIndex = 45;
            this.lbStop.Text = "Кол. стоп бит";
            this.lbStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbAddr
            // 
            this.lbAddr.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbAddr.ImageIndex = 0;
            this.lbAddr.Location = new System.Drawing.Point(20, 167);
            this.lbAddr.Name = "lbAddr";
            this.lbAddr.Size = new System.Drawing.Size(77, 21);
            this.lbAddr.TabIndex = 39;
            this.lbAddr.Text = "Адрес";
            this.lbAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMode
            // 
            this.lbMode.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbMode.ImageIndex = 0;
            this.lbMode.Location = new System.Drawing.Point(20, 141);
            this.lbMode.Name = "lbMode";
            this.lbMode.Size = new System.Drawing.Size(77, 21);
            this.lbMode.TabIndex = 37;
            this.lbMode.Text = "Режим";
            this.lbMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbBode
            // 
            this.cmbBode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbBode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBode.ForeColor = System.Drawing.Color.Black;
            this.cmbBode.Location = new System.Drawing.Point(98, 74);
            this.cmbBode.Name = "cmbBode";
            this.cmbBode.Size = new System.Drawing.Size(86, 21);
            this.cmbBode.TabIndex = 32;
            // 
            // label1
            // 
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.ImageIndex = 0;
            this.label1.Location = new System.Drawing.Point(15, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 21);
            this.label1.TabIndex = 41;
            this.label1.Text = "Скорость";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbBode
            // 
            this.lbBode.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbBode.ImageIndex = 0;
            this.lbBode.Location = new System.Drawing.Point(21, 73);
            this.lbBode.Name = "lbBode";
            this.lbBode.Size = new System.Drawing.Size(77, 21);
            this.lbBode.TabIndex = 43;
            this.lbBode.Text = "Скорость";
            this.lbBode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbPort
            // 
            this.cmbPort.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmbPort.ForeColor = System.Drawing.Color.Black;
            this.cmbPort.Location = new System.Drawing.Point(57, 13);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new System.Drawing.Size(127, 21);
            this.cmbPort.TabIndex = 30;
            this.cmbPort.Click += new System.EventHandler(this.cmbPort_Click);
            // 
            // btNo
            // 
            this.btNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btNo.Location = new System.Drawing.Point(103, 247);
            this.btNo.Name = "btNo";
            this.btNo.Size = new System.Drawing.Size(75, 38);
            this.btNo.TabIndex = 40;
            this.btNo.Text = "Нет";
            this.btNo.UseVisualStyleBackColor = true;
            // 
            // btYes
            // 
            this.btYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btYes.Location = new System.Drawing.Point(22, 247);
            this.btYes.Name = "btYes";
            this.btYes.Size = new System.Drawing.Size(75, 38);
            this.btYes.TabIndex = 38;
            this.btYes.Text = "Да";
            this.btYes.UseVisualStyleBackColor = true;
            // 
            // MdbsForm
            // 
            this.AcceptButton = this.btYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btNo;
            this.ClientSize = new System.Drawing.Size(201, 299);
            this.Controls.Add(this.cbOpen);
            this.Controls.Add(this.cmbStop);
            this.Controls.Add(this.cmbTout);
            this.Controls.Add(this.cmbAddr);
            this.Controls.Add(this.cmbMode);
            this.Controls.Add(this.lbTout);
            this.Controls.Add(this.lbStop);
            this.Controls.Add(this.lbAddr);
            this.Controls.Add(this.lbMode);
            this.Controls.Add(this.cmbBode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbBode);
            this.Controls.Add(this.cmbPort);
            this.Controls.Add(this.lbPort);
            this.Controls.Add(this.btNo);
            this.Controls.Add(this.btYes);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MdbsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "настройка связи";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.CheckBox cbOpen;
        private System.Windows.Forms.ComboBox cmbStop;
        private System.Windows.Forms.ComboBox cmbTout;
        private System.Windows.Forms.ComboBox cmbAddr;
        private System.Windows.Forms.ComboBox cmbMode;
        private System.Windows.Forms.Label lbTout;
        private System.Windows.Forms.Label lbStop;
        private System.Windows.Forms.Label lbAddr;
        private System.Windows.Forms.Label lbMode;
        private System.Windows.Forms.ComboBox cmbBode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbBode;
        private System.Windows.Forms.ComboBox cmbPort;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.Button btNo;
        private System.Windows.Forms.Button btYes;
    }
}

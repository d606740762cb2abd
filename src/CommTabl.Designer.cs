namespace TTR01U25
{
    partial class CommTabl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label fnBode;
            System.Windows.Forms.Label label12;
            System.Windows.Forms.ToolStripMenuItem tsMenuItem;
            this.lbMode = new System.Windows.Forms.Label();
            this.context = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lbAddr = new System.Windows.Forms.Label();
            this.lbTout = new System.Windows.Forms.Label();
            this.lbBode = new System.Windows.Forms.Label();
            this.fnTout = new System.Windows.Forms.Label();
            tsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timeCtrl = new TTR01U25.TimeCtrl();
            label6 = new System.Windows.Forms.Label();
            fnBode = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            this.context.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(16, 13);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(38, 13);
            label6.TabIndex = 88;
            label6.Text = "Адрес";
            // 
            // fnBode
            // 
            fnBode.AutoSize = true;
            fnBode.Location = new System.Drawing.Point(78, 13);
            fnBode.Name = "fnBode";
            fnBode.Size = new System.Drawing.Size(89, 13);
            fnBode.TabIndex = 86;
            fnBode.Text = "Скорость, бит/с";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(176, 13);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(42, 13);
            label12.TabIndex = 87;
            label12.Text = "Режим";
            // 
            // lbMode
            // 
            this.lbMode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbMode.ContextMenuStrip = this.context;
            this.lbMode.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbMode.Location = new System.Drawing.Point(173, 28);
            this.lbMode.Name = "lbMode";
            this.lbMode.Size = new System.Drawing.Size(73, 24);
            this.lbMode.TabIndex = 83;
            this.lbMode.Tag = "40605";
            this.lbMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbMode, "Режим Modbus");
            this.lbMode.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbMode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            // 
            // context
            // 
            this.context.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsMenuItem});
            this.context.Name = "context";
            this.context.Size = new System.Drawing.Size(127, 26);
            // 
            // lbAddr
            // 
            this.lbAddr.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbAddr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbAddr.ContextMenuStrip = this.context;
            this.lbAddr.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbAddr.Location = new System.Drawing.Point(14, 28);
            this.lbAddr.Name = "lbAddr";
            this.lbAddr.Size = new System.Drawing.Size(58, 24);
            this.lbAddr.TabIndex = 81;
            this.lbAddr.Tag = "40603";
            this.lbAddr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbAddr, "Адрес модуля\r\nв сети Modbus");
            this.lbAddr.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbAddr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            // 
            // lbTout
            // 
            this.lbTout.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbTout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTout.ContextMenuStrip = this.context;
            this.lbTout.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbTout.Location = new System.Drawing.Point(251, 28);
            this.lbTout.Name = "lbTout";
            this.lbTout.Size = new System.Drawing.Size(64, 24);
            this.lbTout.TabIndex = 85;
            this.lbTout.Tag = "40606";
            this.lbTout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbTout, "Максимальная пауза\r\nмежду байтамив режиме ASCII, сек.");
            this.lbTout.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbTout.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            // 
            // lbBode
            // 
            this.lbBode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbBode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBode.ContextMenuStrip = this.context;
            this.lbBode.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbBode.Location = new System.Drawing.Point(78, 28);
            this.lbBode.Name = "lbBode";
            this.lbBode.Size = new System.Drawing.Size(89, 24);
            this.lbBode.TabIndex = 82;
            this.lbBode.Tag = "40604";
            this.lbBode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbBode, "Скорость обмена\r\nпо RS-485");
            this.lbBode.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbBode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            // 
            // fnTout
            // 
            this.fnTout.AutoSize = true;
            this.fnTout.Location = new System.Drawing.Point(252, 13);
            this.fnTout.Name = "fnTout";
            this.fnTout.Size = new System.Drawing.Size(62, 13);
            this.fnTout.TabIndex = 90;
            this.fnTout.Text = "Пауза, сек";
            // 
            // tsMenuItem
            // 
            tsMenuItem.BackColor = System.Drawing.Color.WhiteSmoke;
            tsMenuItem.ForeColor = System.Drawing.Color.Black;
            tsMenuItem.Image = global::TTR01U25.Properties.Resources.tool;
            tsMenuItem.Name = "tsMenuItem";
            tsMenuItem.Size = new System.Drawing.Size(126, 22);
            tsMenuItem.Text = "изменить";
            tsMenuItem.Click += new System.EventHandler(this.change_Click);
            // 
            // timeCtrl
            // 
            this.timeCtrl.BackColor = System.Drawing.Color.LightGray;
            this.timeCtrl.ForeColor = System.Drawing.Color.Black;
            this.timeCtrl.Location = new System.Drawing.Point(14, 71);
            this.timeCtrl.Name = "timeCtrl";
            this.timeCtrl.SettView = false;
            this.timeCtrl.Size = new System.Drawing.Size(324, 58);
            this.timeCtrl.TabIndex = 91;
            // 
            // CommTabl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.timeCtrl);
            this.Controls.Add(this.lbMode);
            this.Controls.Add(label6);
            this.Controls.Add(this.lbAddr);
            this.Controls.Add(this.lbTout);
            this.Controls.Add(fnBode);
            this.Controls.Add(this.lbBode);
            this.Controls.Add(this.fnTout);
            this.Controls.Add(label12);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "CommTabl";
            this.Size = new System.Drawing.Size(484, 151);
            this.context.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MainForm mainForm;
        private System.Data.DataTable dataTable;

        private System.Windows.Forms.Label lbMode;

        private System.Windows.Forms.ContextMenuStrip context;

        private System.Windows.Forms.Label lbAddr;
        private System.Windows.Forms.Label lbTout;
        private System.Windows.Forms.Label lbBode;
        private System.Windows.Forms.Label fnTout;
        private System.Windows.Forms.ToolTip toolTip;
        private TimeCtrl timeCtrl;
    }
}

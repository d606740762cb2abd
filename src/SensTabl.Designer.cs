namespace TTR01U25
{
    partial class SensTabl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.Windows.Forms.Label lbNtip;
            System.Windows.Forms.Label lbUst;
            System.Windows.Forms.Label lbCon5;
            System.Windows.Forms.Label lbCon4;
            System.Windows.Forms.Label lbCon3;
            System.Windows.Forms.Label lbD3;
            System.Windows.Forms.Label lbD1;
            System.Windows.Forms.ToolStripMenuItem tsMenuItem;

            this.lbDatchik = new System.Windows.Forms.Label();
            this.lbNinp = new System.Windows.Forms.Label();
            this.lbDin6 = new System.Windows.Forms.Label();
            this.lbDin4 = new System.Windows.Forms.Label();
            this.lbDin2 = new System.Windows.Forms.Label();
            this.lbDin5 = new System.Windows.Forms.Label();
            this.lbDin3 = new System.Windows.Forms.Label();
            this.lbDin1 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.context = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.timeCtrl = new TimeCtrl();
            lbNtip = new System.Windows.Forms.Label();
            lbUst = new System.Windows.Forms.Label();
            lbCon5 = new System.Windows.Forms.Label();
            lbCon4 = new System.Windows.Forms.Label();
            lbCon3 = new System.Windows.Forms.Label();
            lbD3 = new System.Windows.Forms.Label();
            lbD1 = new System.Windows.Forms.Label();
            tsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.context.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbNtip
            // 
            lbNtip.AutoSize = true;
            lbNtip.Location = new System.Drawing.Point(488, 83);
            lbNtip.Name = "lbD6";
            lbNtip.Size = new System.Drawing.Size(21, 13);
            lbNtip.TabIndex = 49;
            lbNtip.Text = "D6";
            // 
            // lbUst
            // 
            lbUst.AutoSize = true;
            lbUst.Location = new System.Drawing.Point(300, 83);
            lbUst.Name = "lbD4";
            lbUst.Size = new System.Drawing.Size(21, 13);
            lbUst.TabIndex = 48;
            lbUst.Text = "D4";
            // 
            // lbCon5
            // 
            lbCon5.AutoSize = true;
            lbCon5.Location = new System.Drawing.Point(18, 11);
            lbCon5.Name = "fbNinp";
            lbCon5.Size = new System.Drawing.Size(71, 13);
            lbCon5.TabIndex = 47;
            lbCon5.Text = "Схема входа";
            // 
            // lbCon4
            // 
            lbCon4.AutoSize = true;
            lbCon4.Location = new System.Drawing.Point(112, 83);
            lbCon4.Name = "lbD2";
            lbCon4.Size = new System.Drawing.Size(21, 13);
            lbCon4.TabIndex = 52;
            lbCon4.Text = "D2";
            // 
            // lbCon3
            // 
            lbCon3.AutoSize = true;
            lbCon3.Location = new System.Drawing.Point(394, 83);
            lbCon3.Name = "lbD5";
            lbCon3.Size = new System.Drawing.Size(21, 13);
            lbCon3.TabIndex = 51;
            lbCon3.Text = "D5";
            // 
            // lbD3
            // 
            lbD3.AutoSize = true;
            lbD3.Location = new System.Drawing.Point(206, 83);
            lbD3.Name = "lbD3";
            lbD3.Size = new System.Drawing.Size(21, 13);
            lbD3.TabIndex = 50;
            lbD3.Text = "D3";
            // 
            // lbD1
            // 
            lbD1.AutoSize = true;
            lbD1.Location = new System.Drawing.Point(16, 83);
            lbD1.Name = "lbD1";
            lbD1.Size = new System.Drawing.Size(21, 13);
            lbD1.TabIndex = 46;
            lbD1.Text = "D1";
            // 
            // lbDatchik
            // 
            this.lbDatchik.AutoSize = true;
            this.lbDatchik.Location = new System.Drawing.Point(16, 61);
            this.lbDatchik.Name = "lbDatchik";
            this.lbDatchik.Size = new System.Drawing.Size(270, 13);
            this.lbDatchik.TabIndex = 53;
            this.lbDatchik.Text = "Активный сигнал срабатывания дискретного входа";
            // 
            // lbNinp
            // 
            this.lbNinp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbNinp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNinp.ContextMenuStrip = this.context;
            this.lbNinp.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbNinp.Location = new System.Drawing.Point(15, 26);
            this.lbNinp.Name = "lbNinp";
            this.lbNinp.Size = new System.Drawing.Size(74, 23);
            this.lbNinp.TabIndex = 39;
            this.lbNinp.Tag = "40803";
            this.lbNinp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbNinp, "Схема входа определяет назначение дискретных входов");
            this.lbNinp.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbNinp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            // 
            // lbDin6
            // 
            this.lbDin6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbDin6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDin6.ContextMenuStrip = this.context;
            this.lbDin6.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbDin6.Location = new System.Drawing.Point(485, 98);
            this.lbDin6.Name = "lbDin6";
            this.lbDin6.Size = new System.Drawing.Size(81, 23);
            this.lbDin6.TabIndex = 45;
            this.lbDin6.Tag = "46804";
            this.lbDin6.Text = "ЗАМЫК";
            this.lbDin6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbDin6, "Сигнал входа D6");
            this.lbDin6.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbDin6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            // 
            // lbDin4
            // 
            this.lbDin4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbDin4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDin4.ContextMenuStrip = this.context;
            this.lbDin4.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbDin4.Location = new System.Drawing.Point(297, 98);
            this.lbDin4.Name = "lbDin4";
            this.lbDin4.Size = new System.Drawing.Size(81, 23);
            this.lbDin4.TabIndex = 43;
            this.lbDin4.Tag = "44804";
            this.lbDin4.Text = "РАЗМЫК";
            this.lbDin4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbDin4, "Сигнал входа D4");
            this.lbDin4.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbDin4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            // 
            // lbDin2
            // 
            this.lbDin2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbDin2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDin2.ContextMenuStrip = this.context;
            this.lbDin2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbDin2.Location = new System.Drawing.Point(109, 98);
            this.lbDin2.Name = "lbDin2";
            this.lbDin2.Size = new System.Drawing.Size(81, 23);
            this.lbDin2.TabIndex = 41;
            this.lbDin2.Tag = "42804";
            this.lbDin2.Text = "ЗАМЫК";
            this.lbDin2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbDin2, "Сигнал входа D2");
            this.lbDin2.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbDin2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            // 
            // lbDin5
            // 
            this.lbDin5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbDin5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDin5.ContextMenuStrip = this.context;
            this.lbDin5.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbDin5.Location = new System.Drawing.Point(391, 98);
            this.lbDin5.Name = "lbDin5";
            this.lbDin5.Size = new System.Drawing.Size(81, 23);
            this.lbDin5.TabIndex = 44;
            this.lbDin5.Tag = "45804";
            this.lbDin5.Text = "ЗАМЫК";
            this.lbDin5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbDin5, "Сигнал входа D5");
            this.lbDin5.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbDin5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            // 
            // lbDin3
            // 
            this.lbDin3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbDin3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDin3.ContextMenuStrip = this.context;
            this.lbDin3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbDin3.Location = new System.Drawing.Point(203, 98);
            this.lbDin3.Name = "lbDin3";
            this.lbDin3.Size = new System.Drawing.Size(81, 23);
            this.lbDin3.TabIndex = 42;
            this.lbDin3.Tag = "43804";
            this.lbDin3.Text = "РАЗМЫК";
            this.lbDin3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbDin3, "Сигнал входа D3");
            this.lbDin3.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbDin3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            // 
            // lbDin1
            // 
            this.lbDin1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbDin1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDin1.ContextMenuStrip = this.context;
            this.lbDin1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbDin1.Location = new System.Drawing.Point(15, 98);
            this.lbDin1.Name = "lbDin1";
            this.lbDin1.Size = new System.Drawing.Size(81, 23);
            this.lbDin1.TabIndex = 40;
            this.lbDin1.Tag = "41804";
            this.lbDin1.Text = "ЗАМЫК";
            this.lbDin1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbDin1, "Сигнал входа D1");
            this.lbDin1.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbDin1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            // 
            // context
            // 
            this.context.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsMenuItem});
            this.context.Name = "context";
            this.context.Size = new System.Drawing.Size(153, 48);
            // 
            // tsMenuItem
            // 
            tsMenuItem.BackColor = System.Drawing.Color.WhiteSmoke;
            tsMenuItem.ForeColor = System.Drawing.Color.Black;
            tsMenuItem.Image = global::TTR01U25.Properties.Resources.tool;
            tsMenuItem.Name = "tsMenuItem";
            tsMenuItem.Size = new System.Drawing.Size(152, 22);
            tsMenuItem.Text = "изменить";
            tsMenuItem.Click += new System.EventHandler(this.change_Click);
            // 
            // timeCtrl
            // 
            this.timeCtrl.BackColor = System.Drawing.Color.LightGray;
            this.timeCtrl.ForeColor = System.Drawing.Color.Black;
            this.timeCtrl.Location = new System.Drawing.Point(15, 136);
            this.timeCtrl.Name = "timeCtrl";
            this.timeCtrl.SettView = false;
            this.timeCtrl.Size = new System.Drawing.Size(324, 58);
            this.timeCtrl.TabIndex = 54;
            // 
            // SensTabl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.timeCtrl);
            this.Controls.Add(this.lbDatchik);
            this.Controls.Add(lbNtip);
            this.Controls.Add(this.lbNinp);
            this.Controls.Add(lbUst);
            this.Controls.Add(lbCon5);
            this.Controls.Add(lbCon4);
            this.Controls.Add(lbCon3);
            this.Controls.Add(lbD3);
            this.Controls.Add(lbD1);
            this.Controls.Add(this.lbDin6);
            this.Controls.Add(this.lbDin4);
            this.Controls.Add(this.lbDin2);
            this.Controls.Add(this.lbDin5);
            this.Controls.Add(this.lbDin3);
            this.Controls.Add(this.lbDin1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "SensTabl";
            this.Size = new System.Drawing.Size(587, 210);
            this.context.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lbDatchik;
        private System.Windows.Forms.Label lbNinp;
        private System.Windows.Forms.Label lbDin6;
        private System.Windows.Forms.Label lbDin4;
        private System.Windows.Forms.Label lbDin2;
        private System.Windows.Forms.Label lbDin5;
        private System.Windows.Forms.Label lbDin3;
        private System.Windows.Forms.Label lbDin1;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip context;
        private TimeCtrl timeCtrl;
    }
}

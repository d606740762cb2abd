/*
 * Print-options dialog: radio buttons choose the data of system A (the default) or system B, and
 * two check boxes add the identification text and the mode legend. These controls are public, so
 * their state can be read after Yes or No closes the dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TTR01U25
{
    public class PrntForm : Form
    {
        private System.ComponentModel.IContainer components;
        public CheckBox cbLegend;
        public CheckBox cbText;
        public RadioButton rbConB;
        public RadioButton rbConA;
        private Button btNo;
        private Button btYes;
        //
        // базовый конструктор
        //
        public PrntForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cbLegend = new CheckBox();
            cbText = new CheckBox();
            rbConB = new RadioButton();
            rbConA = new RadioButton();
            btNo = new Button();
            btYes = new Button();
            this.SuspendLayout();
            //
            // cbLegend
            //
            cbLegend.AutoSize = true;
            cbLegend.Location = new Point(21, 114);
            cbLegend.Name = "cbLegend";
            cbLegend.Size = new Size(194, 17);
            cbLegend.TabIndex = 39;
            cbLegend.Text = "Печатать расшифровку режимов";
            cbLegend.UseVisualStyleBackColor = true;
            //
            // cbText
            //
            cbText.AutoSize = true;
            cbText.Location = new Point(21, 91);
            cbText.Name = "cbText";
            cbText.Size = new Size(186, 17);
            cbText.TabIndex = 38;
            cbText.Text = "Печатать текст идентификации";
            cbText.UseVisualStyleBackColor = true;
            //
            // rbConB
            //
            rbConB.AutoSize = true;
            rbConB.Location = new Point(21, 35);
            rbConB.Name = "rbConB";
            rbConB.Size = new Size(171, 17);
            rbConB.TabIndex = 36;
            rbConB.Text = "Печатать данные системы B";
            rbConB.UseVisualStyleBackColor = true;
            //
            // rbConA
            //
            rbConA.AutoSize = true;
            rbConA.Checked = true;
            rbConA.Location = new Point(21, 12);
            rbConA.Name = "rbConA";
            rbConA.Size = new Size(171, 17);
            rbConA.TabIndex = 35;
            rbConA.TabStop = true;
            rbConA.Text = "Печатать данные системы A";
            rbConA.UseVisualStyleBackColor = true;
            //
            // btNo
            //
            btNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btNo.BackColor = Color.WhiteSmoke;
            btNo.DialogResult = DialogResult.Cancel;
            btNo.ImageKey = "stop.png";
            btNo.Location = new Point(119, 154);
            btNo.Name = "btNo";
            btNo.Size = new Size(66, 33);
            btNo.TabIndex = 34;
            btNo.Text = "Нет";
            btNo.TextImageRelation = TextImageRelation.ImageBeforeText;
            btNo.UseVisualStyleBackColor = false;
            //
            // btYes
            //
            btYes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btYes.BackColor = Color.WhiteSmoke;
            btYes.DialogResult = DialogResult.Yes;
            btYes.ImageKey = "checked.png";
            btYes.Location = new Point(47, 154);
            btYes.Name = "btYes";
            btYes.Size = new Size(66, 33);
            btYes.TabIndex = 33;
            btYes.Text = "Да";
            btYes.TextImageRelation = TextImageRelation.ImageBeforeText;
            btYes.UseVisualStyleBackColor = false;
            //
            // PrntForm
            //
            AcceptButton = btYes;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            CancelButton = btNo;
            ClientSize = new Size(237, 198);
            this.Controls.Add(cbLegend);
            this.Controls.Add(cbText);
            this.Controls.Add(rbConB);
            this.Controls.Add(rbConA);
            this.Controls.Add(btNo);
            this.Controls.Add(btYes);
            this.ForeColor = Color.Black;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "PrntForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "выбор печати";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

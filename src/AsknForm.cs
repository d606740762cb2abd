/*
 * Вопрос перед действием с модулем: текст вопроса и кнопки Да/Нет, Да закрывает с DialogResult.Yes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TTR01U25
{
    /// <summary>
    /// Enter picks Yes through AcceptButton, while Escape and the close box return Cancel, so a
    /// caller comparing with DialogResult.Yes treats both as No.
    /// </summary>
    public class AsknForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lbMess;
        private Button btNo;
        private Button btYes;
        //
        // базовый конструктор
        //
        public AsknForm(string question)
        {
            InitializeComponent();
            // Set after InitializeComponent, which creates lbMess; the text wraps inside a fixed
            // 296x150 area.
            lbMess.Text = question;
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
            lbMess = new Label();
            btNo = new Button();
            btYes = new Button();
            this.SuspendLayout();
            //
            // lbMess
            //
            lbMess.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            lbMess.Location = new Point(12, 12);
            lbMess.Name = "lbMess";
            lbMess.Size = new Size(296, 150);
            lbMess.TabIndex = 35;
            lbMess.TextAlign = ContentAlignment.MiddleCenter;
            //
            // btNo
            //
            btNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btNo.BackColor = Color.WhiteSmoke;
            btNo.DialogResult = DialogResult.Cancel;
            btNo.Location = new Point(163, 174);
            btNo.Name = "btNo";
            btNo.Size = new Size(66, 33);
            btNo.TabIndex = 34;
            btNo.Text = "Нет";
            btNo.UseVisualStyleBackColor = false;
            //
            // btYes
            //
            btYes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btYes.BackColor = Color.WhiteSmoke;
            btYes.DialogResult = DialogResult.Yes;
            btYes.Location = new Point(91, 174);
            btYes.Name = "btYes";
            btYes.Size = new Size(66, 33);
            btYes.TabIndex = 33;
            btYes.Text = "Да";
            btYes.UseVisualStyleBackColor = false;
            //
            // AsknForm
            //
            AcceptButton = btYes;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            CancelButton = btNo;
            ClientSize = new Size(320, 218);
            this.Controls.Add(lbMess);
            this.Controls.Add(btNo);
            this.Controls.Add(btYes);
            this.ForeColor = Color.Black;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "AsknForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "подтверждение";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Правка текста идентификации модуля: не более 80 символов (в модуле 80 байт), Да закрывает с
 * DialogResult.Yes, текст читается через UserText.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TTR01U25
{
    /// <summary>
    /// Modal editor for one text: the caller sets UserText, shows the form and reads UserText back
    /// on Yes; Нет and Escape, through CancelButton, close it with Cancel.
    /// </summary>
    public class TextForm : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// MaxLength limits typing to 80 characters, but text assigned through UserText is not cut.
        /// </summary>
        private TextBox tbText;
        private Button btNo;
        private Button btYes;
        //
        // базовый конструктор
        //
        public TextForm()
        {
            InitializeComponent();
        }

        public string UserText
        {
            get { return tbText.Text; }
            set { tbText.Text = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons carry a DialogResult, so a click closes the modal form without any handler.
        /// </summary>
        private void InitializeComponent()
        {
            GroupBox gb = new GroupBox();
            tbText = new TextBox();
            btNo = new Button();
            btYes = new Button();
            gb.SuspendLayout();
            this.SuspendLayout();
            //
            // gb
            //
            gb.Controls.Add(tbText);
            gb.Location = new Point(12, 9);
            gb.Name = "gb";
            gb.Size = new Size(268, 192);
            gb.TabIndex = 32;
            gb.TabStop = false;
            gb.Text = "Текст идентификации";
            //
            // tbText
            //
            tbText.BackColor = Color.WhiteSmoke;
            tbText.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            tbText.Location = new Point(10, 20);
            tbText.MaxLength = 80;
            tbText.Multiline = true;
            tbText.Name = "tbText";
            tbText.Size = new Size(248, 160);
            tbText.TabIndex = 0;
            //
            // btNo
            //
            btNo.BackColor = Color.WhiteSmoke;
            btNo.DialogResult = DialogResult.Cancel;
            btNo.Location = new Point(147, 215);
            btNo.Name = "btNo";
            btNo.Size = new Size(66, 33);
            btNo.TabIndex = 31;
            btNo.Text = "Нет";
            btNo.UseVisualStyleBackColor = false;
            //
            // btYes
            //
            btYes.BackColor = Color.WhiteSmoke;
            btYes.DialogResult = DialogResult.Yes;
            btYes.Location = new Point(75, 215);
            btYes.Name = "btYes";
            btYes.Size = new Size(66, 33);
            btYes.TabIndex = 30;
            btYes.Text = "Да";
            btYes.UseVisualStyleBackColor = false;
            //
            // TextForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            CancelButton = btNo;
            ClientSize = new Size(291, 260);
            this.Controls.Add(gb);
            this.Controls.Add(btNo);
            this.Controls.Add(btYes);
            this.ForeColor = Color.Black;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "TextForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "изменить текст";
            gb.ResumeLayout(false);
            gb.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

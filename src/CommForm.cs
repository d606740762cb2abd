/*
 * Edits one Modbus communication register (40603–40606) of the controller. The constructor stores
 * the register, shows the value through Val, then sets the caption and the Min/Max range. The
 * buttons, the arrow/plus/minus keys and the mouse wheel all go through btDown_Click and
 * btUp_Click, which step by one and clamp. The static DefaultValue returns the factory value from
 * a four-entry table.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TTR01U25.Properties;

namespace TTR01U25
{
    public class CommForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btNo;
        private Button btYes;
        private Button btDown;
        private Button btUp;
        private Label lbMess;
        private Label lbParam;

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
            btNo = new Button();
            btYes = new Button();
            lbMess = new Label();
            lbParam = new Label();
            btDown = new Button();
            btUp = new Button();
            GroupBox gb = new GroupBox();
            gb.SuspendLayout();
            this.SuspendLayout();
            //
            // btNo
            //
            btNo.BackColor = Color.WhiteSmoke;
            btNo.DialogResult = DialogResult.Cancel;
            btNo.ImageKey = "stop.png";
            btNo.Location = new Point(140, 224);
            btNo.Name = "btNo";
            btNo.Size = new Size(66, 33);
            btNo.TabIndex = 28;
            btNo.Text = "Нет";
            btNo.UseVisualStyleBackColor = false;
            //
            // btYes
            //
            btYes.BackColor = Color.WhiteSmoke;
            btYes.DialogResult = DialogResult.Yes;
            btYes.ImageKey = "checked.png";
            btYes.Location = new Point(68, 224);
            btYes.Name = "btYes";
            btYes.Size = new Size(66, 33);
            btYes.TabIndex = 27;
            btYes.Text = "Да";
            btYes.UseVisualStyleBackColor = false;
            //
            // gb
            //
            gb.Controls.Add(btDown);
            gb.Controls.Add(btUp);
            gb.Controls.Add(lbMess);
            gb.Controls.Add(lbParam);
            gb.Location = new Point(13, 16);
            gb.Name = "gb";
            gb.Size = new Size(242, 192);
            gb.TabIndex = 29;
            gb.TabStop = false;
            gb.Text = "Параметр связи";
            //
            // lbMess
            //
            lbMess.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            lbMess.Location = new Point(6, 16);
            lbMess.Name = "lbMess";
            lbMess.Size = new Size(230, 114);
            lbMess.TabIndex = 7;
            lbMess.Text = "lbName";
            lbMess.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lbParam
            //
            lbParam.BackColor = Color.WhiteSmoke;
            lbParam.BorderStyle = BorderStyle.FixedSingle;
            lbParam.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            lbParam.Location = new Point(60, 147);
            lbParam.Name = "lbParam";
            lbParam.Size = new Size(122, 30);
            lbParam.TabIndex = 3;
            lbParam.TextAlign = ContentAlignment.MiddleCenter;
            //
            // btDown
            //
            btDown.BackColor = Color.WhiteSmoke;
            btDown.BackgroundImageLayout = ImageLayout.Center;
            btDown.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            btDown.Image = Resources.minus;
            btDown.Location = new Point(18, 147);
            btDown.Name = "btDown";
            btDown.Size = new Size(36, 30);
            btDown.TabIndex = 0;
            btDown.UseVisualStyleBackColor = false;
            btDown.Click += new EventHandler(btDown_Click);
            //
            // btUp
            //
            btUp.BackColor = Color.WhiteSmoke;
            btUp.BackgroundImageLayout = ImageLayout.Center;
            btUp.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            btUp.Image = Resources.plus;
            btUp.Location = new Point(188, 147);
            btUp.Name = "btUp";
            btUp.Size = new Size(36, 30);
            btUp.TabIndex = 1;
            btUp.UseVisualStyleBackColor = false;
            btUp.Click += new EventHandler(btUp_Click);
            //
            // CommForm
            //
            AcceptButton = btYes;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            CancelButton = btNo;
            ClientSize = new Size(269, 273);
            this.Controls.Add(btNo);
            this.Controls.Add(btYes);
            this.Controls.Add(gb);
            this.ForeColor = Color.Black;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            this.Name = "CommForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "изменить значение";
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(Change_PreviewKeyDown);
            foreach (Control c in new Control[] { btYes, btNo, btUp, btDown }) c.PreviewKeyDown += new PreviewKeyDownEventHandler(Change_PreviewKeyDown);
            this.KeyDown += new KeyEventHandler(Change_KeyDown);
            gb.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region по умолчанию установки связи
        /// <summary>
        /// Indexed by register − 40603, so the entries must stay in the order 40603..40606.
        /// </summary>
        private static readonly int[] DefaultTable =
        {
            1, // ADDR_MB
            0, // BOD_MB
            0, // MODE_MB
            1, // SYMBOL_END
        };
        #endregion по умолчанию установки связи

        /*
         * дополнительный фрагмент для работы с параметром
         * reg
         * min
         * max
         */
        private int Reg { get; set; }
        private int Min { get; set; }
        private int Max { get; set; }

        private int _val;
        internal int Val 
        {
            get { return _val; }
            set 
            { 
                // The setter stores and redraws without range checks; an unknown Reg leaves
                // lbParam empty.
                _val = value;
                StringBuilder sb = new StringBuilder();
                switch (Reg)
                {
                    case 40603: // ADDR_MB
                        // The address is zero-padded to three digits: 5 shows as 005.
                        sb.AppendFormat("{0:D3}", value);
                        break;
                    case 40604: // BOD_MB
                        sb.Append(CommTabl.BodeToString(value));
                        break;
                    case 40605: // MODE_MB
                        sb.Append(CommTabl.ModeToString(value));
                        break;
                    case 40606: // SYMBOL_END
                        sb.Append(value);
                        break;
                }
                lbParam.Text = sb.ToString();
            }
        }
        //
        // базовый конструктор
        //
        public CommForm(int reg, int val)
        {
            InitializeComponent();
            Reg = reg;
            // Val needs Reg and the labels from InitializeComponent already in place; Min and Max
            // are set after it, so the initial value is not clamped.
            Val = val;
            StringBuilder sb = new StringBuilder();
            switch (reg)
            {
                // 40603 AdrMB
                case 40603: // ADDR_MB - адрес в сети Modbus
                    Min = 1; Max = 246;
                    sb.Append("Адрес модуля\r\nв сети Modbus");
                    break;
                // 40604 BaudMB
                case 40604: // BOD_MB - скорость обмена по RS-485
                    Min = 0; Max = 3;
                    sb.Append("Скорость обмена\r\nпо RS-485");
                    break;
                // 40605 ModeMB
                case 40605: // MODE_MB
                    Min = 0; Max = 1;
                    sb.Append("Режим Modbus");
                    break;
                // 40606 symb_end
                case 40606: // SYMBOL_END
                    Min = 1; Max = 9;
                    sb.Append("Максимальная пауза\r\nмежду байтами\r\nв режиме ASCII, сек.");
                    break;
            }
            lbMess.Text = sb.ToString();
            // The key handlers are wired in InitializeComponent; only the wheel handler is added
            // here.
            MouseWheel += Change_MouseWheel;
        }
        // возвращает значения по умолчанию
        internal static int DefaultValue(int reg)
        {
            // Only 40603..40606 are valid; other registers index outside DefaultTable and throw
            // IndexOutOfRangeException. Example: 40606 → 3 → 1.
            return DefaultTable[reg - 40603]; // 40603 -> 0
        }
        #region button/keypress event handlers
        private void btDown_Click(object sender, EventArgs e)
        {
            int v = Val;
            // For the baud register the direction is reversed: minus raises the index and plus
            // lowers it, within 0..3. Example: 2 → minus → 3, and minus again stays 3.
            if (Reg == 40604) // BOD
            {
                if (++v > Max) v = Max;
            }
            else
            {
                if (--v < Min) v = Min;
            }
            Val = v;
        }
        private void btUp_Click(object sender, EventArgs e)
        {
            int v = Val;
            if (Reg == 40604) // BOD
            {
                if (--v < Min) v = Min;
            }
            else
            {
                if (++v > Max) v = Max;
            }
            Val = v;
        }
        /// <summary>
        /// Keys call the same handlers as the buttons, so the reversed baud direction also applies
        /// to the arrows and +/−.
        /// </summary>
        private void Change_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Right:
                case Keys.Add:
                    btUp_Click(sender, new EventArgs());
                    e.Handled = true;
                    break;
                case Keys.Left:
                case Keys.Down:
                case Keys.Subtract:
                    btDown_Click(sender, new EventArgs());
                    e.Handled = true;
                    break;
            }
        }
        /// <summary>
        /// Marking these keys as input keys makes them raise KeyDown instead of moving focus.
        /// </summary>
        private void Change_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Add:
                case Keys.Subtract:
                    e.IsInputKey = true;
                    break;
            }
        }
        /// <summary>
        /// Each wheel event is one step; a zero Delta does nothing.
        /// </summary>
        private void Change_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                btDown_Click(this, new EventArgs());
                return;
            }
            if (e.Delta > 0)
            {
                btUp_Click(this, new EventArgs());
            }
        }
        #endregion button/keypress event handlers
    }
}

/*
 * Edits one sensor register (40803–40804) of the controller. 40803, the input scheme, steps by
 * one within Min..Max; 40804 holds the active signal of inputs D1–D6, one bit each, and the form
 * shows and changes only the bit it was given: plus sets it (ЗАМЫК), minus clears it (РАЗМЫК),
 * the other bits stay. The buttons, keys and mouse wheel go through btDown_Click and btUp_Click,
 * as in CommForm. The static DefaultValue and DefaultBytes read a factory table indexed from
 * register 40801.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TTR01U25.Properties;

namespace TTR01U25
{
    /// <summary>
    /// A modal dialog whose result is Val: btYes closes it with Yes, and Enter does the same as
    /// AcceptButton; btNo and Esc close it with Cancel.
    /// </summary>
    public class SensForm : Form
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
            gb.Text = "Параметр датчиков";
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
            // SensForm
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
            this.Name = "SensForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "изменить значение";
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(Change_PreviewKeyDown);
            foreach (Control c in new Control[] { btYes, btNo, btUp, btDown }) c.PreviewKeyDown += new PreviewKeyDownEventHandler(Change_PreviewKeyDown);
            this.KeyDown += new KeyEventHandler(Change_KeyDown);
            gb.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region по умолчанию установки датчиков
        /// <summary>
        /// Indexed by register − 40801, in the order 40801..40804.
        /// </summary>
        private static readonly int[] DefaultTable =
        {
            0, // время изменения
            0, // время изменения
            1, // схема входа
            0, // активный сигнал D1-D6
        };
        #endregion по умолчанию установки датчиков

        /// <summary>
        /// Min and Max are set only for 40803. For 40804 they stay 0 and are not read, because both
        /// buttons work on the bit instead.
        /// </summary>
        private int Reg { get; set; }
        private int Bit { get; set; }
        private int Min { get; set; }
        private int Max { get; set; }

        private int _val;
        /// <summary>
        /// Setting Val also redraws lbParam, so Reg and Bit must already be set. For 40804 only the
        /// chosen bit is passed on: Bit 2 with value 7 gives 7 &amp; 4 = 4.
        /// </summary>
        internal int Val
        {
            get { return _val; }
            set
            {
                _val = value;
                switch (Reg)
                {
                    case 40803: // схема входа
                        lbParam.Text = SensTabl.NinpToString(value);
                        break;
                    case 40804: // активный сигнал входа
                        lbParam.Text = SensTabl.DinpToString(value & (1 << Bit));
                        break;
                }
            }
        }
        //
        // базовый конструктор
        //
        public SensForm(int reg, int bit, int val)
        {
            // InitializeComponent must run first, and Reg and Bit must be set before Val, because
            // the Val setter writes lbParam according to them.
            InitializeComponent();
            Reg = reg;
            Bit = bit;
            Val = val;
            StringBuilder sb = new StringBuilder();
            switch (reg)
            {
                case 40803:
                    Min = 1; Max = 4;
                    sb.Append("Схема входа");
                    break;
                case 40804:
                    // Bit counts from 0, so bit 0 gets the caption D1.
                    sb.AppendFormat("Активный сигнал\r\nсрабатывания\r\nвхода D{0}", bit + 1);
                    break;
            }
            lbMess.Text = sb.ToString();
            // Wheel steps go through the same click handlers as the buttons.
            MouseWheel += Change_MouseWheel;
        }
        // возвращает значения по умолчанию
        internal static int DefaultValue(int reg)
        {
            // Register 40803 gives index 2 and value 1. A register outside 40801..40804 throws
            // IndexOutOfRangeException.
            return DefaultTable[reg - 40801];
        }

        internal static byte[] DefaultBytes()
        {
            // Each register takes two bytes, high byte first: entry 2 (register 40803, value 1)
            // becomes 0 in byte 4 and 1 in byte 5.
            byte[] data = new byte[SensTabl.NBYTES];
            for (int i = 0; i < data.Length / 2; i++)
            {
                data[2 * i] = (byte)(DefaultTable[i] >> 8); // старший разряд
                data[2 * i + 1] = (byte)DefaultTable[i]; // младший разряд
            }
            return data;
        }
        #region button/keypress event handlers
        private void btDown_Click(object sender, EventArgs e)
        {
            // For 40804, minus clears the bit: Bit 1 with Val 7 gives 5. For 40803, it steps down
            // but never below Min, so 1 stays 1.
            if (Reg == 40804)
            {
                Val = Val & ~(1 << Bit);
            }
            else if (Val > Min)
            {
                Val = Val - 1;
            }
        }
        private void btUp_Click(object sender, EventArgs e)
        {
            // For 40804, plus sets the bit: Bit 3 with Val 5 gives 13. For 40803, it steps up but
            // stops at Max, so 4 stays 4.
            if (Reg == 40804)
            {
                Val = Val | (1 << Bit);
            }
            else if (Val < Max)
            {
                Val = Val + 1;
            }
        }
        private void Change_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see these keys before the focused button does, and Handled
            // keeps that button from acting on them as well.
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
        private void Change_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marks the arrows and numpad plus and minus as input keys, so they reach
            // Change_KeyDown instead of moving focus. It is attached to the form and to all four
            // buttons.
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
        private void Change_MouseWheel(object sender, MouseEventArgs e)
        {
            // Only the sign of Delta counts, so each wheel event moves one step whatever its size.
            // A zero Delta does nothing.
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

/*
 * Edits one system register of the controller by stepping an integer value. The constructor stores
 * the register and shows the value, then picks a caption, limits and step for that register. The
 * plus/minus buttons, the arrow/plus/minus keys and the mouse wheel all go through btDown_Click
 * and btUp_Click, which clamp the value and write it back through Val; Val's setter redraws
 * lbParam. The static DefaultValue and DefaultBytes read a factory table indexed from register
 * 41101, and DefaultBytes packs it high byte first into bytes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TTR01U25.Properties;

namespace TTR01U25
{
    public class SettForm : Form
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
            btDown = new Button();
            btUp = new Button();
            lbMess = new Label();
            lbParam = new Label();
            GroupBox gb = new GroupBox();
            gb.SuspendLayout();
            this.SuspendLayout();
            //
            // btNo
            //
            btNo.BackColor = Color.WhiteSmoke;
            btNo.DialogResult = DialogResult.Cancel;
            btNo.ImageKey = "stop.png";
            btNo.Location = new Point(147, 219);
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
            btYes.ImageKey = "checked.png";
            btYes.Location = new Point(75, 219);
            btYes.Name = "btYes";
            btYes.Size = new Size(66, 33);
            btYes.TabIndex = 30;
            btYes.Text = "Да";
            btYes.UseVisualStyleBackColor = false;
            //
            // gb
            //
            gb.Controls.Add(btDown);
            gb.Controls.Add(btUp);
            gb.Controls.Add(lbMess);
            gb.Controls.Add(lbParam);
            gb.Location = new Point(11, 9);
            gb.Name = "gb";
            gb.Size = new Size(268, 192);
            gb.TabIndex = 32;
            gb.TabStop = false;
            gb.Text = "Параметр системы";
            //
            // btDown
            //
            btDown.BackColor = Color.WhiteSmoke;
            btDown.BackgroundImageLayout = ImageLayout.Center;
            btDown.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            btDown.Image = Resources.minus;
            btDown.Location = new Point(19, 147);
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
            btUp.Location = new Point(213, 147);
            btUp.Name = "btUp";
            btUp.Size = new Size(36, 30);
            btUp.TabIndex = 1;
            btUp.UseVisualStyleBackColor = false;
            btUp.Click += new EventHandler(btUp_Click);
            //
            // lbMess
            //
            lbMess.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            lbMess.Location = new Point(19, 16);
            lbMess.Name = "lbMess";
            lbMess.Size = new Size(230, 128);
            lbMess.TabIndex = 7;
            lbMess.Text = "lbName";
            lbMess.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lbParam
            //
            lbParam.BackColor = Color.WhiteSmoke;
            lbParam.BorderStyle = BorderStyle.FixedSingle;
            lbParam.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            lbParam.Location = new Point(61, 147);
            lbParam.Name = "lbParam";
            lbParam.Size = new Size(146, 30);
            lbParam.TabIndex = 1;
            lbParam.TextAlign = ContentAlignment.MiddleCenter;
            //
            // SettForm
            //
            AcceptButton = btYes;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            CancelButton = btNo;
            ClientSize = new Size(291, 260);
            this.Controls.Add(btNo);
            this.Controls.Add(btYes);
            this.Controls.Add(gb);
            this.ForeColor = Color.Black;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            this.Name = "SettForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            this.Text = "изменить значение";
            gb.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region по умолчанию установки системы
        /// <summary>
        /// There is one entry per register from 41101 to 41194 in order, 94 entries, and the index
        /// is register − 41101, so each trailing comment names its row's registers. Negative
        /// entries stay ints here and only become two's-complement bytes in DefaultBytes.
        /// </summary>
        private static readonly int[] DefaultTable =
        {
            0,  0,  5,   0,  5, //41101-41105
            0, 60, 60,  50,-64, //41106-41110
            0,  0,-64, -64,-64, //41111-41115
           -64,  4,  0, //41116-41118
           85, 81, 73, 59, 52, 45, 38, 35, //41119-41126
           70, 65, 55, 45, 40, 35, 30, 30, //41127-41134
           81, 79, 68, 63, 57, 54, 50, 37, //41135-41142
            0,  0,-64,  0, //41143-41146
            0, 100, 0, 45, 0, 20, 0, 60, //41147-41154
            255, 20, 0, // 41155-41157
            1, 60, 3, // 41158-41160
            0, 1, 0, // 41161-41163
            0, 0, 0, // 41164-41166
            6144,6144,6144,6144, //41167-41170
            6144,6144,6144,6144, //41171-41174
            6144,6144,6144,6144, //41175-41178
            6144,6144,6144,6144, //41179-41182
            6144,6144,6144,6144, //41183-41186
            6144,6144,6144,6144, //41187-41190
            6144,6144,6144,6144, //41191-41194
        };
        public static int DefaultValue(int reg)
        {
            // Only 41101..41194 are valid; any other register indexes outside DefaultTable and throws
            // IndexOutOfRangeException. Example: 41117 → index 16 → 4.
            return DefaultTable[reg - 41101]; // 41101 -> 0
        }
        #endregion по умолчанию установки системы

        /// <summary>
        /// Builds the default system block of SettTabl.NBYTES bytes, two per register starting at
        /// 41101. Only NBYTES / 2 entries are used, so with an odd NBYTES the last byte stays zero.
        /// </summary>
        internal static byte[] DefaultBytes(string syst)
        {
            byte[] data = new byte[SettTabl.NBYTES];
            int max = SettTabl.NBYTES / 2;
            for (int i = 0; i < max; i++)
            {
                int v = DefaultTable[i];
                // The shift and mask turn negative entries into two's complement: −64 gives 0xFF
                // then 0xC0, and 6144 gives 0x18 then 0x00.
                data[2 * i] = (byte)((v >> 8) & 0xFF); // старший разряд
                data[2 * i + 1] = (byte)(v & 0xFF); // младший разряд
            }
            // Any other syst value, including null, keeps the table unchanged; the comparison is
            // exact and case-sensitive.
            if (syst == "SETB")
            {
                // Byte 33 is the low byte of entry 16 (register 41117), so this gives 6 there
                // instead of the table's 4. The write throws unless NBYTES is at least 34.
                data[33] = 6; // для системы B
            }
            return data;
        }

        /*
         * дополнительный фрагмент для работы с параметром
         * reg
         * min
         * max
         */
        private int Reg { get; set; }
        /// <summary>
        /// Min and Max bound stepping only, and they are set after Val in the constructor, so the
        /// initial value is shown without being clamped.
        /// </summary>
        private int Min { get; set; }
        private int Max { get; set; }
        /// <summary>
        /// Amount added or subtracted per step: 1 unless the register is in the weekly schedule,
        /// where it is 256.
        /// </summary>
        private int Stp { get; set; }
        /// <summary>
        /// Used only to format register 41151 through SettTabl.ModPToString.
        /// </summary>
        private string BaseName { get; set; }

        /// <summary>
        /// Raw value behind Val; Val is internal, so the stepped value can be read after the dialog
        /// closes.
        /// </summary>
        private int _val;
        internal int Val 
        {
            get { return _val; }
            // Every step passes through here, so the display always follows the value; nothing
            // here checks Min or Max, and range handling lives in the click handlers.
            set 
            { 
                _val = value;
                string s = "";
                // A register not listed here leaves s empty, which blanks lbParam.
                switch (Reg)
                {
                    case 41151: // Mode
                        s = SettTabl.ModPToString(value, BaseName);
                        break;
                    case 41152: // Prusk
                        s = _val.ToString();
                        break;
                    case 41153: // Ostanov
                        s = _val.ToString();
                        break;
                    case 41154: // Restart
                        s = SettTabl.VoffToString(value);
                        break;
                    case 41155: // CounRestart
                        s = SettTabl.NrstToString(value);
                        break;
                    case 41156: // Raboch
                        s = _val.ToString();
                        break;

                    case 41167: // day 1 on 1
                    case 41168: // day 1 of 1
                    case 41169: // day 1 on 2
                    case 41170: // day 1 of 2
                    case 41171: // day 2 on 1
                    case 41172: // day 2 of 1
                    case 41173: // day 2 on 2
                    case 41174: // day 2 of 2
                    case 41175: // day 3 on 1
                    case 41176: // day 3 of 1
                    case 41177: // day 3 on 2
                    case 41178: // day 3 of 2
                    case 41179: // day 4 on 1
                    case 41180: // day 4 of 1
                    case 41181: // day 4 on 2
                    case 41182: // day 4 of 2
                    case 41183: // day 5 on 1
                    case 41184: // day 5 of 1
                    case 41185: // day 5 on 2
                    case 41186: // day 5 of 2
                    case 41187: // day 6 on 1
                    case 41188: // day 6 of 1
                    case 41189: // day 6 on 2
                    case 41190: // day 6 of 2
                    case 41191: // day 7 on 1
                    case 41192: // day 7 of 1
                    case 41193: // day 7 on 2
                    case 41194: // day 7 of 2
                        s = SettTabl.WeekToString(value);
                        break;
                }
                lbParam.Text = s;
            }
        }
        //
        // базовый конструктор
        //
        public SettForm(int reg, int val, string name, MainForm form)
        {
            // This must run first because the Val setter writes lbParam.
            InitializeComponent();
            BaseName = name;
            // Reg is assigned before Val because the setter's switch picks the formatter from Reg.
            Reg = reg;
            Val = val;
            Stp = 1; // по умолчанию
            StringBuilder sb = new StringBuilder();
            // A register with no case here keeps Min and Max at 0 and gets an empty caption.
            switch (reg)
            {
                // 41151 Мode - Режим работы насосов
                case 41151:
                    sb.Append("Режим работы насосов");
                    Min = 0; Max = 6;
                    break;
                // 41152 Prusk - Время разгона насоса (ожидания срабатывания АВР), сек.
                case 41152:
                    sb.Append("Время разгона насоса (ожидания срабатывания АВР), сек.");
                    Min = 0; Max = 180;
                    break;
                // 41153 Ostanov - Время торможения насоса, сек.
                case 41153:
                    sb.Append("Время торможения насоса, сек.");
                    Min = 0; Max = 60;
                    break;
                // 41154 Restart – Период перезапуска, мин
                case 41154:
                    sb.Append("Период перезапуска, мин");
                    Min = 10; Max = 240;
                    break;
                // 41155 CounRestart – Максимальное количество перезапусков
                case 41155:
                    sb.Append("Максимальное количество перезапусков");
                    Min = 1; Max = 20;
                    break;
                // 41156 Raboch – Время работы насоса при прогоне, сек
                case 41156:
                    sb.Append("Время работы насоса при прогоне, сек");
                    Min = 10; Max = 240;
                    break;
                // недельное расписание: 4 регистра на каждый день
                case 41167:
                case 41168:
                case 41169:
                case 41170:
                case 41171:
                case 41172:
                case 41173:
                case 41174:
                case 41175:
                case 41176:
                case 41177:
                case 41178:
                case 41179:
                case 41180:
                case 41181:
                case 41182:
                case 41183:
                case 41184:
                case 41185:
                case 41186:
                case 41187:
                case 41188:
                case 41189:
                case 41190:
                case 41191:
                case 41192:
                case 41193:
                case 41194:
                    // Turns the register into an index 0..27 within the weekly block; Reg still
                    // holds the original register, so only the caption uses this local.
                    reg -= 41167;
                    // There are four registers per day: index / 4 + 1 picks the day name, bit 0 of
                    // index % 4 chooses ВКЛ or ВЫКЛ, and bit 1 chooses 1 or 2. Example: 41174 → 7
                    // → day index 2, and 7 % 4 = 3 gives ВЫКЛ 2.
                    string dw = CurrTabl.WeekDay[reg / 4 + 1];
                    string vklvykl = ((reg % 4) & 1) == 0 ? "ВКЛ" : "ВЫКЛ";
                    int nas = ((reg % 4) & 2) == 0 ? 1 : 2;
                    sb.AppendFormat("Время переключения\r\nна режим в {0}\r\n {1} {2}", dw, vklvykl, nas);
                    // With step 256 the value goes from 0 to 6144 in 24 presses. A value that is
                    // not a multiple of 256 keeps its remainder until it is clamped at a limit:
                    // 300 → 44 → 0.
                    Min = 0; Max = 6144; Stp = 256;
                    break;
            }
            lbMess.Text = sb.ToString();
            // KeyPreview, set in InitializeComponent, lets the form see keys before the focused
            // button does; the buttons' PreviewKeyDown keeps the arrows from moving the focus.
            MouseWheel += Change_MouseWheel;
            KeyDown += Change_KeyDown;
            PreviewKeyDown += Change_PreviewKeyDown;
            foreach (Control c in new Control[] { btYes, btNo, btUp, btDown }) c.PreviewKeyDown += Change_PreviewKeyDown;
        }
        /// <summary>
        /// Subtracts Stp and clamps at Min, except for the registers listed below.
        /// </summary>
        private void btDown_Click(object sender, EventArgs e)
        {
            int v = Val - Stp;
            switch (Reg)
            {
                case 41154: // Restart – Период перезапуска, мин
                case 41165:
                case 41166:
                    // For 41154, dropping below Min goes to 0 rather than Min: 10 → 9 → 0. From 0,
                    // the matching case in btUp_Click jumps back to 10.
                    if (v < Min)
                    {
                        v = 0;
                        break;
                    }
                    goto default;
                case 41155: // CounRestart – Максимальное количество перезапусков
                    // From 255, one step down gives 254, which is above Max 20, so the value
                    // returns to 20.
                    if (v > Max)
                    {
                        v = Max;
                        break;
                    }
                    goto default;
                default:
                    if (v < Min) v = Min;
                    break;
            }
            Val = v;
        }
        /// <summary>
        /// Adds Stp and clamps at Max, with the exceptions below.
        /// </summary>
        private void btUp_Click(object sender, EventArgs e)
        {
            int v = Val + Stp;
            switch (Reg)
            {
                case 41115:
                case 41116:
                case 41145:
                case 41154: // Restart – Период перезапуска, мин
                case 41165:
                case 41166:
                    // A value below Min is raised straight to Min, so 41154 at 0 goes to 10 in one
                    // step; values at or above Min go on to the Max clamp.
                    if (v < Min)
                    {
                        v = Min;
                        break;
                    }
                    goto default;
                case 41155: // CounRestart – Максимальное количество перезапусков
                    // For 41155, stepping past Max goes to 255 rather than Max: 20 → 255. Further
                    // presses stay at 255 because 256 is again above Max.
                    if (v > Max)
                    {
                        v = 255; // maximum uint8
                        break;
                    }
                    goto default;
                default:
                    if (v > Max) v = Max;
                    break;
            }
            Val = v;
        }
        /// <summary>
        /// Handled stops the key from also acting on the focused button.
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
        /// Without IsInputKey, the arrow keys would move focus between buttons instead of raising
        /// KeyDown.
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
        /// Each wheel event is one step, whatever the size of Delta; a zero Delta does nothing.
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
    }
}

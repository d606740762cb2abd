/*
 * Shows and edits one row of sensor settings: an input-scheme value, a word whose low six bits are
 * the states of inputs D1–D6, and time data handled by timeCtrl. Init_Data must run first, since
 * it creates the single-row table every other method reads. From_Bytes and From_DataTable clear
 * the labels and the row, then refill both. Pressing a tagged label stores its Tag in ChangeTag,
 * and a double-click or the context-menu item then opens SensForm for that value and sends the
 * result through mainForm.WriteSingle. GetBytes and TextParam read back from the same row.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace TTR01U25
{
    public partial class SensTabl : UserControl
    {
        #region FIELDS & CONST
        /// <summary>
        /// Set by Init_Data; used only to send an edited value back through WriteSingle.
        /// </summary>
        MainForm mainForm = null;
        /// <summary>
        /// After Init_Data it always holds exactly one row, which every Rows[0] access here relies
        /// on.
        /// </summary>
        DataTable dataTable = null;
        /// <summary>
        /// Tag of the last label pressed. lb_MouseDown sets it before the double-click or menu
        /// click, so change_Click knows which label started the edit. It stays 0 until a label is
        /// pressed.
        /// </summary>
        int ChangeTag = 0;

        internal static int NBYTES = 8;
        #endregion

        #region EVENTS & DATA ACCESSORS

  
        public SensTabl()
        {
            InitializeComponent();
        } //initialization

        #region DataTable methods
        /// <summary>
        /// Returns a copy, so callers cannot change the row this control shows.
        /// </summary>
        public DataTable Get_DataTable()
        {
            return dataTable.Copy();
        }

        /// <summary>
        /// Leaves one fresh row with every column DBNull, so the later "as int?" reads give null
        /// until an Update method fills them.
        /// </summary>
        DataRow ClearData()
        {
            dataTable.Rows.Clear();
            DataRow rView = dataTable.NewRow();
            dataTable.Rows.Add(rView);
            return rView;
        }
        #endregion


        public void Init_Data(MainForm form, string tableName)
        {
            this.mainForm = form;
            this.dataTable = new DataTable(tableName);
            dataTable.Columns.Add(new DataColumn("Time", typeof(string), null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Hash", typeof(int), null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Ninp", typeof(int), null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Dinp", typeof(int), null, MappingType.Attribute));
            ClearData();
            ClearView();
        }

        /// <summary>
        /// Starts from SensForm.DefaultBytes. For configuration 0 only, it puts Ninp into bytes 4–5
        /// and Dinp into bytes 6–7, high byte first, e.g. Dinp 0x0123 gives bytes[6]=0x01 and
        /// bytes[7]=0x23. A null column keeps the default bytes.
        /// </summary>
        public byte[] GetBytes(int conf)
        {
            byte[] bytes = SensForm.DefaultBytes();

            if (conf == 0)//запись параметров идет только для конфигурации 0
            {
                int? tmp = dataTable.Rows[0]["Ninp"] as int?;
                if (tmp != null)
                {
                    bytes[4] = (byte)(tmp >> 8);
                    bytes[5] = (byte)(tmp); 
                }

                tmp = dataTable.Rows[0]["Dinp"] as int?;
                if (tmp != null)
                {
                    bytes[6] = (byte)(tmp >> 8);
                    bytes[7] = (byte)(tmp);
                }
            }

            return bytes;
        }

        /// <summary>
        /// When NotError is false, the view and the row stay cleared. Otherwise it reads 16-bit
        /// values at offsets 4 and 6, the same offsets GetBytes writes, and bit 0 of byte 3 goes to
        /// timeCtrl.
        /// </summary>
        public void From_Bytes(bool NotError, byte[] bbb)
        {
            //уничтожить прежний вид и датаРяд
            ClearView();
            DataRow rView = ClearData(); //установить обновленный DataRow     

            if (NotError)
            {
                timeCtrl.UpdateView(rView, TimeCtrl.FromBytes(bbb), bbb[3] & 1);

                UpdateNinp(rView, BELE.be2u16(bbb, 4));
                UpdateDinp(rView, BELE.be2u16(bbb, 6));
            }
        }

        public void From_DataTable(DataTable table)
        {
            //уничтожить прежний вид и датаРяд
            ClearView();
            DataRow rView = ClearData();//установить обновленный DataRow

            // Only the first row is read, so the table must have at least one row. A DBNull column
            // gives null and leaves that label blank.
            DataRow rFrom = table.Rows[0]; //сохраненные данные

            //timeCtrl
            timeCtrl.UpdateView(rView, rFrom["Time"] as string, rFrom["Hash"] as int?);

            UpdateNinp(rView, rFrom["Ninp"] as int?);
            UpdateDinp(rView, rFrom["Dinp"] as int?);

        }
        #endregion

        #region VIEW

        /// <summary>
        /// Blanks only labels with a Tag, which are the value labels; the caption labels have no
        /// Tag and keep their text.
        /// </summary>
        void ClearView()
        {
            timeCtrl.ClearView();

            //дополнительная информация
            foreach (Control con in Controls)
            {
                if (con is Label)
                {
                    Label label = con as Label;
                    if (label.Tag != null)
                        label.Text = null;
                }
            }
        }

        private void UpdateNinp(DataRow row, int? Ninp)
        {
            if (Ninp != null)
            {
                int _Ninp = Ninp.Value;
                row["Ninp"] = _Ninp;
                lbNinp.Text = NinpToString(_Ninp);
            }
        }

        /// <summary>
        /// Each label shows one bit: D1 is bit 0 through D6 at bit 5. For example, Dinp 0x05 shows
        /// "ЗАМЫК" for D1 and D3 and "РАЗМЫК" for the others. Higher bits are stored but not shown.
        /// </summary>
        private void UpdateDinp(DataRow row, int? Dinp)
        {
            if (Dinp != null)
            {
                int _Dinp = Dinp.Value;
                row["Dinp"] = _Dinp;

                lbDin1.Text = DinpToString(_Dinp & 0x1);
                lbDin2.Text = DinpToString(_Dinp & 0x2);
                lbDin3.Text = DinpToString(_Dinp & 0x4);
                lbDin4.Text = DinpToString(_Dinp & 0x8);
                lbDin5.Text = DinpToString(_Dinp & 0x10);
                lbDin6.Text = DinpToString(_Dinp & 0x20);
            }
        }

        public static string NinpToString(int d)
        {
            return d.ToString();
        }

        /// <summary>
        /// Callers pass a masked bit, so any nonzero value, such as 0x20, counts as set.
        /// </summary>
        public static string DinpToString(int d)
        {
            if (d == 0) return "РАЗМЫК";
            else return "ЗАМЫК";
        }
        #endregion

        #region Обработчики событий

        private void lb_MouseDown(object sender, MouseEventArgs e)
        {
            Control con = sender as Control;
            ChangeTag = Convert.ToInt32(con.Tag);
        }

        private void change_Click(object sender, EventArgs e)//изменить регистр
        {
            ChangeReg(ChangeTag);
        }

        /// <summary>
        /// Maps the pressed label's Tag to a register and bit. 40803 passes through as Ninp. Each D
        /// tag becomes register 40804 with the bit taken from its leading digit, e.g. 43804 gives
        /// bit 2.
        /// </summary>
        void ChangeReg(int reg)
        {
            int bit = 0;
            string name = "";
            switch (reg)
            {
                case 40803: name = "Ninp"; break;
                case 41804: name = "Dinp"; bit = 0; reg = 40804; break;
                case 42804: name = "Dinp"; bit = 1; reg = 40804; break;
                case 43804: name = "Dinp"; bit = 2; reg = 40804; break;
                case 44804: name = "Dinp"; bit = 3; reg = 40804; break;
                case 45804: name = "Dinp"; bit = 4; reg = 40804; break;
                case 46804: name = "Dinp"; bit = 5; reg = 40804; break;
            }

            int? oldVal = dataTable.Rows[0][name] as int?;
            // When the stored value is null, SensForm.DefaultValue supplies the starting value.
            SensForm form = new SensForm(reg, bit, oldVal != null ? oldVal.Value : SensForm.DefaultValue(reg));

            // Only a Yes result is written. This method does not update the row or the labels
            // itself.
            if (DialogResult.Yes == form.ShowDialog())
            {
                mainForm.WriteSingle(reg, form.Val);
            }
        }
        #endregion

        #region Дополнительная информация

        /// <summary>
        /// Lines for a null Ninp or Dinp are left out. The Time line is always written, and a
        /// DBNull Time prints as empty text.
        /// </summary>
        internal string TextParam()
        {
            StringBuilder sb = new StringBuilder();
            DataRow rView = dataTable.Rows[0];
            int? data;
            //Общая информация
            sb.AppendLine("Датчики:                        " + dataTable.Rows[0]["Time"].ToString());
            // 1. Дискретные входы
            sb.AppendLine(" Дискретные входы:");

            data = rView["Ninp"] as int?;
            if (data != null) sb.AppendLine(" -Схема входа:                  " + SensTabl.NinpToString(data.Value));

            data = rView["Dinp"] as int?;
            if (data != null)
            {
                sb.AppendLine(" -Вход D1:                      " + SensTabl.DinpToString(data.Value & 1));
                sb.AppendLine(" -Вход D2:                      " + SensTabl.DinpToString(data.Value & (1 << 1)));
                sb.AppendLine(" -Вход D3:                      " + SensTabl.DinpToString(data.Value & (1 << 2)));
                sb.AppendLine(" -Вход D4:                      " + SensTabl.DinpToString(data.Value & (1 << 3)));
                sb.AppendLine(" -Вход D5:                      " + SensTabl.DinpToString(data.Value & (1 << 4)));
                sb.AppendLine(" -Вход D6:                      " + SensTabl.DinpToString(data.Value & (1 << 5)));

            }
            return sb.ToString();
        }
        #endregion
    }
}

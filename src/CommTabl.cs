/*
 * Shows a device's link settings (address, baud code, Modbus mode and pause) and keeps them in a
 * one-row DataTable. Init_Data must run first, since it creates that table and stores the MainForm
 * used for writes. From_Bytes and From_DataTable both clear the view and reset the row, then pass
 * each value to an Update helper that sets the label text and stores the value in the row.
 * Pressing a value label records the register number held in its Tag. A double-click or the
 * "изменить" menu item then opens CommForm for that register and sends a confirmed value through
 * mainForm.WriteSingle.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace TTR01U25
{
    public partial class CommTabl : UserControl
    {
        public CommTabl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Копия внутреннего набора данных.
        /// </summary>
        internal DataTable Get_DataTable()
        {
            // Returns a copy of the table and its data, so edits the caller makes to the result do
            // not reach the displayed row.
            return dataTable.Copy();
        }

        /// <summary>
        /// Очистка отображаемых строк.
        /// </summary>
        DataRow ClearData()
        {
            // Every other member reads Rows[0], so the table holds exactly one row after this
            // call. Fields that are never set stay DBNull, and the "as int?" reads turn them into
            // null.
            dataTable.Rows.Clear();
            DataRow row = dataTable.NewRow();
            dataTable.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// Register number taken from the Tag of the last label pressed (40603 to 40606). It stays
        /// 0 until a label is pressed.
        /// </summary>
        int ChangeTag = 0;

        /// <summary>
        /// Создание внутренней таблицы данных.
        /// </summary>
        internal void Init_Data(MainForm form, string tableName)
        {
            mainForm = form;
            dataTable = new DataTable(tableName);
            // With MappingType.Attribute, each value is written as an XML attribute of the row
            // element when the table is serialized.
            dataTable.Columns.Add(new DataColumn("Time", typeof(string), null, System.Data.MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Hash", typeof(int), null, System.Data.MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Addr", typeof(int), null, System.Data.MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Bode", typeof(int), null, System.Data.MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Mode", typeof(int), null, System.Data.MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Tout", typeof(int), null, System.Data.MappingType.Attribute));
            ClearData();
            ClearView();
        }

        /// <summary>
        /// From_Bytes reads bit 0 of byte 3 and 16-bit values at offsets 4, 6, 8 and 10, the last
        /// ending at byte 11, which fits a block of this size.
        /// </summary>
        internal static int NBYTES = 12;

        /// <summary>
        /// Перемещение данных из массива байт в нутреннюю таблицу данных, и отображение.
        /// </summary>
        internal void From_Bytes(bool NotError, byte[] bbb)
        {
            ClearView();
            DataRow row = ClearData();
            // On error the view and row are left empty and bbb is not read.
            if (NotError)
            {
                timeCtrl.UpdateView(row, TimeCtrl.FromBytes(bbb), bbb[3] & 1);
                UpdateAddr(row, BELE.be2u16(bbb, 4));
                UpdateBode(row, BELE.be2u16(bbb, 6));
                UpdateMode(row, BELE.be2u16(bbb, 8));
                UpdateTout(row, BELE.be2u16(bbb, 10));
            }
        }

        /// <summary>
        /// Перемещение данных из набора данных таблицы в графический объект
        /// </summary>
        internal void From_DataTable(DataTable table)
        {
            ClearView();
            DataRow row = ClearData();
            // Only the first row is used, so the table needs at least one row and these column
            // names. A DBNull or non-int field gives null, and that label stays blank.
            DataRow source = table.Rows[0];
            timeCtrl.UpdateView(row, source["Time"] as string, source["Hash"] as int?);
            UpdateAddr(row, source["Addr"] as int?);
            UpdateBode(row, source["Bode"] as int?);
            UpdateMode(row, source["Mode"] as int?);
            UpdateTout(row, source["Tout"] as int?);
        }

        /// <summary>
        /// Обнулить отображение.
        /// </summary>
        private void ClearView()
        {
            lbAddr.Text = "";
            lbBode.Text = "";
            lbMode.Text = "";
            lbTout.Text = "";
            timeCtrl.ClearView();
            // The pause label and its caption are shown by default. UpdateMode hides them unless
            // the mode is 1, so when no mode is known they stay visible.
            lbTout.Visible = fnTout.Visible = true;
        }

        /// <summary>
        /// Обновить значение адреса.
        /// </summary>
        private void UpdateAddr(DataRow row, int? addr)
        {
            if (addr != null)
            {
                int u = addr.Value;
                // D3 pads to three digits, e.g. 5 becomes "005".
                lbAddr.Text = String.Format("{0:D3}", u);
                row["Addr"] = u;
            }
        }

        /// <summary>
        /// Обновить параметр уарта.
        /// </summary>
        private void UpdateBode(DataRow row, int? uart)
        {
            if (uart != null)
            {
                int u = uart.Value;
                lbBode.Text = BodeToString(u);
                row["Bode"] = u;
            }
        }

        /// <summary>
        /// Обновить режим Modbus.
        /// </summary>
        private void UpdateMode(DataRow row, int? mode)
        {
            if (mode != null)
            {
                int u = mode.Value;
                lbMode.Text = ModeToString(u);
                // The pause applies only to mode 1 (ASCII); any other value displays as RTU.
                lbTout.Visible = fnTout.Visible = (u == 1);
                row["Mode"] = u;
            }
        }

        private void UpdateTout(DataRow row, int? tout)
        {
            if (tout != null)
            {
                int u = tout.Value;
                lbTout.Text = u.ToString();
                row["Tout"] = u;
            }
        }

         internal static string BodeToString(int u)
        {
            StringBuilder sb = new StringBuilder();
            // The baud code indexes a fixed list, e.g. 2 gives "9600"; any code outside 0 to 3
            // shows "??".
            switch (u)
            {
                case 0:
                    sb.Append("115200"); break;
                case 1:
                    sb.Append("19200"); break;
                case 2:
                    sb.Append("9600"); break;
                case 3:
                    sb.Append("2400"); break;
                default: sb.Append("??"); break;
            }
            return sb.ToString();
        }

        internal static string ModeToString(int m)
        {
            return (m == 1) ? "ASCII" : "RTU";
        }

        /// <summary>
        /// Опрос нажатия кнопки мыши.
        /// </summary>
        private void lb_MouseDown(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            // The Tag strings set in the designer convert directly, e.g. "40604" becomes 40604.
            ChangeTag = Convert.ToInt32(c.Tag);
        }

        /// <summary>
        /// Действие: "изменить" из контекстного меню.
        /// </summary>
        private void change_Click(object sender, EventArgs e)
        {
            ChangeReg(ChangeTag);
        }

        /// <summary>
        /// Запрос нового значения из панели.
        /// </summary>
        private void ChangeReg(int reg)
        {
            string csname = "";
            switch (reg)
            {
                case 40603: csname = "Addr"; break;
                case 40604: csname = "Bode"; break;
                case 40605: csname = "Mode"; break;
                case 40606: csname = "Tout"; break;
            }
            // A blank field gives null, so the dialog starts from CommForm.DefaultValue(reg)
            // instead of the shown value.
            int? ov = dataTable.Rows[0][csname] as int?;
            CommForm f = new CommForm(reg, ov.HasValue? ov.Value: CommForm.DefaultValue(reg));
            // Only a Yes result sends f.Val to the register. The display is not changed here.
            if (DialogResult.Yes == f.ShowDialog())
            {
                mainForm.WriteSingle(reg, f.Val);
            }
        }
        /// <summary>
        /// Отображение для копирования.
        /// </summary>
        public string TextParam()
        {
            StringBuilder sb = new StringBuilder();
            DataRow row= dataTable.Rows[0];
            int? val;
            // A DBNull time prints as an empty string.
            sb.AppendLine("Параметры связи:                "
                + dataTable.Rows[0]["Time"].ToString()
                );
            if ((val = row["Addr"] as int?) != null)
            {
                sb.AppendLine(" -Адрес Modbus:                 " + String.Format("{0:D3}", val.Value));
            }
            if ((val = row["Bode"] as int?) != null)
            {
                sb.AppendLine(" -Скорость связи, бит/сек:      " + BodeToString(val.Value));
            }
            if ((val = row["Mode"] as int?) != null)
            {
                sb.AppendLine(" -Режим Modbus:                 " + ModeToString(val.Value));
            }
            // At this point val still holds the mode, or null, so the pause line is added only
            // when a nonzero mode is present.
            if (val.HasValue && val.Value != 0) // ASCII
            {
                if ((val = row["Tout"] as int?) != null)
                {
                    sb.AppendLine(" -Пауза пакета, сек:            " + val.Value.ToString());
                }
            }
            return sb.ToString();
        }
    }
}

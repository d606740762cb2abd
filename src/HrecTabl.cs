/*
 * A WinForms control that shows hourly archive records in a read-only grid and keeps the same data
 * in a DataTable. Raw record buffers come in through AddRecord, or whole tables through
 * From_DataTable. Each accepted record becomes one DataTable row, and UpdateGridView then renders
 * that row as display text in the grid. Init_Data must run first, because dataTable stays null
 * until it does. Deleting rows, trimming to a date range from the context menu, and exporting
 * through ToExcel all work on dataTable. The static formatters turn packed bit fields into the
 * text used by both the grid and the spreadsheet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace TTR01U25
{
    public class HrecTabl : UserControl
    {// вкладка tabl
        /// <summary>
        /// Set in Init_Data; ToExcel uses it only to get the folder for the saved workbook.
        /// </summary>
        private MainForm mainForm;
        /// <summary>
        /// Schema set in Init_Data with 14 columns in a fixed order; From_DataTable and the range
        /// filter copy columns by index, so that order must not change.
        /// </summary>
        private DataTable dataTable;
        // дата самой новой записи, используется для 
        // фильтрации початых и сдвинутых записей
        private int DT = 0;

        private IContainer components;
        private DataGridView gridView;
        private ContextMenuStrip context;
        private ToolStripMenuItem tsMenuItem;
        private DataGridViewTextBoxColumn cNrec;
        private DataGridViewTextBoxColumn cTime;
        private DataGridViewTextBoxColumn cModA;
        private DataGridViewTextBoxColumn cPmp1;
        private DataGridViewTextBoxColumn cPmp2;
        private DataGridViewTextBoxColumn cModB;
        private DataGridViewTextBoxColumn cPmp3;
        private DataGridViewTextBoxColumn cPmp4;
        private DataGridViewTextBoxColumn cDinp;
        private DataGridViewTextBoxColumn cOutp;
        private DataGridViewTextBoxColumn cFlag;
        private DataGridViewTextBoxColumn Chip;

        /// <summary>
        /// NHREC is the byte length of one record buffer that AddRecord reads (offsets 0..31).
        /// NHHDR is not used in this class.
        /// </summary>
        public static int NHHDR=8, NHREC=32;
        /// <summary>
        /// Upper bound for the row scan in gridView_UserDeletedRow.
        /// </summary>
        public static int NRECS=1920;

        public HrecTabl()
        {
            InitializeComponent();

            // Indices follow the column order set by AddRange in InitializeComponent: 2 and 5 are
            // the mode columns and 10 is the events column.
            gridView.Columns[2].ToolTipText = gridView.Columns[5].ToolTipText = ModsToolTipText;
            gridView.Columns[10].ToolTipText = EvnsToolTipText;
        }

        public DataTable Get_DataTable()
        {
            // Returns a copy, so a caller that edits the result does not change the rows shown
            // here.
            return dataTable.Copy();
        }

        public void Clear()
        {
            dataTable.Rows.Clear();
            gridView.Rows.Clear();
            DT = 0;
        }

        public static string ModsToolTipText = 
            "Зафиксированные режимы работы и события контура за период времени:\r\n" +
            "АВТН - насосы в автоматическом режиме,\r\n"+
            "СУХХ - авария по датчику сухого хода,\r\n" +
            "РЗРВ - включение резервного насоса,\r\n"+
            "АВАР - авария по неисправности насосов,\r\n"+
            "ВЫКЛ - режим выключения насосов,\r\n"+
            "ОТКЛ - отключение насоса по входу";

        public static string EvnsToolTipText =
            "Аппаратные события за период времени:\r\n" +
            "СБРС - перезагрузка модуля,\r\n" +
            "ВРЕМ - коррекция времени,\r\n" +
            "КНПК - срабатывание кнопок модуля,\r\n" + 
            "ЧАСЫ - отказ часов,\r\n" + 
            "НАСТ - отказ настроек модуля,\r\n" +
            "ОАЦП - отказ измерителя,\r\n" +
            "НПИТ - низкое питание.";

        /// <summary>
        /// Column order is Date, Nrec, Time, ModA, ModB, Dinp, Dout, Flgs, Pmp1..Pmp4, Conf, Chip.
        /// This is the order the 14-column index copies rely on, and it differs from the grid
        /// column order.
        /// </summary>
        public void Init_Data(MainForm form, string tableName)
        {
            mainForm = form;

            dataTable = new DataTable(tableName);
            dataTable.Columns.Add(new DataColumn("Date", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Nrec", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Time", typeof(string),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("ModA", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("ModB", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Dinp", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Dout", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Flgs", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Pmp1", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Pmp2", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Pmp3", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Pmp4", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Conf", typeof(int),
                null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Chip", typeof(int),
                null, MappingType.Attribute));
        }

        /// <summary>
        /// The Conf byte packs contour A in its high nibble and contour B in its low nibble. Any
        /// nonzero cont selects B, because ConfToString masks the low nibble itself. With no rows,
        /// conf stays -1; masking that gives 15, which has no case, so the result is an empty
        /// string.
        /// </summary>
        public string Get_Conf(int cont)
        {
            int conf = -1;

            if (dataTable.Rows.Count > 0)
            {
                int? t = dataTable.Rows[0]["Conf"] as int?;
                if (t.HasValue) conf = t.Value;
            }
            if (cont == 0) conf >>= 4;

            return ConfToString(conf);
        }

        /// <summary>
        /// The source table must have at least 14 columns in Init_Data's order. A row whose values
        /// fail the int casts in UpdateGridView raises an error, which is caught and shown in a
        /// message box while the loop goes on to the next row.
        /// </summary>
        public void From_DataTable(DataTable table)
        {

            Clear();

            DataRow row;
            // копируем записи
            foreach (DataRow rec in table.Rows)
            {
                row = dataTable.NewRow();
                for (int i = 0; i < 14; i++)
                {
                    row[i] = rec[i];
                }

                try
                {
                    dataTable.Rows.Add(row);
                    UpdateGridView(row);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "ошибка загрузки данных");
                }
            }
        }

        /// <summary>
        /// Cell order must match the grid columns, not the DataTable columns. Nrec is stored
        /// zero-based and shown one-based in 4 digits, so Nrec 6 shows "0007". Conf is split as in
        /// Get_Conf. Every field read here is cast to int or string, so a row must hold non-null
        /// values.
        /// </summary>
        public void UpdateGridView(DataRow row)
        {
            string[] cells = new string[] { 
                string.Format( "{0:D4}", (int)row["Nrec"]+1),
                (string)row["Time"],
                ModsToString( (int)row["ModA"], ((int)row["Conf"])>>4 ),
                PumpToString((int)row["Pmp1"]),
                PumpToString((int)row["Pmp2"]),
                ModsToString( (int)row["ModB"], ((int)row["Conf"]) & 0x0f ),
                PumpToString((int)row["Pmp3"]),
                PumpToString((int)row["Pmp4"]),
                DinpToString((int)row["Dinp"]),
                DoutToString((int)row["Dout"]),
                FlgsToString((int)row["Flgs"]),
                TmprToString((int)row["Chip"])
                };
            DataGridViewRow newRow = new DataGridViewRow();
            newRow.CreateCells(gridView, cells);
            gridView.Rows.Add(newRow);
            // Scrolls the grid so the newly added row is visible.
            gridView.FirstDisplayedCell =
                gridView.Rows[gridView.Rows.Count - 1].Cells[0];
        }

        /// <summary>
        /// A buffer is accepted only if its last byte is zero and its big-endian date at offset 0
        /// is not later than the previous accepted date. Rows therefore end up newest first, and
        /// tsMenuItem_Click relies on this. Multi-byte fields are read big-endian through BELE at
        /// the offsets below, and byte 15 goes through TmprToInt.
        /// </summary>
        public void AddRecord(int recNum, byte[] bbb)
        {
            if (bbb[NHREC - 1] == 0)
            {
                Int32 dt = BELE.be2i32(bbb, 0);

                if (DT == 0)
                {// это первая добавляемая запись
                    DT = dt;
                }

                // Equal dates pass, so consecutive records with the same date are all kept.
                if (dt <= DT)
                {// дата не должна превышать даты предыдущей записи
                    DT = dt; // обновим дату предыдущей записи

                    DataRow row = dataTable.NewRow();

                    row["Date"] = dt;
                    row["Nrec"] = recNum;
                    row["Time"] = TimeToString(dt);
                    row["ModA"] = BELE.be2u16(bbb, 24);
                    row["ModB"] = BELE.be2u16(bbb, 26);
                    row["Dinp"] = (int)bbb[28];
                    row["Dout"] = (int)bbb[29];
                    row["Flgs"] = (int)bbb[30];
                    row["Pmp1"] = BELE.be2u16(bbb, 16);
                    row["Pmp2"] = BELE.be2u16(bbb, 18);
                    row["Pmp3"] = BELE.be2u16(bbb, 20);
                    row["Pmp4"] = BELE.be2u16(bbb, 22);
                    row["Conf"] = (int)bbb[14];
                    row["Chip"] = TmprToInt(bbb[15]);

                    try
                    {
                        dataTable.Rows.Add(row);
                        UpdateGridView(row);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "ошибка загрузки данных");
                    }
                }
            }
        }
        /// <summary>
        /// Byte 0 maps to -64, the value TmprToString shows as "---"; byte 100 maps to 36.
        /// </summary>
        public static int TmprToInt(Byte t)
        {// -64 признак того что датчик темературы кристалла отсуствует
            return t - 64;
        }

        private void gridView_UserDeletingRow(object sender, 
            DataGridViewRowCancelEventArgs e)
        {// запретим удалять строки без номера записи
            // The first cell holds the one-based text such as "0007", which Convert.ToInt32 parses
            // to 7.
            int k = Convert.ToInt32(e.Row.Cells[0].Value);
            if (k <= 0) e.Cancel = true;
        }

        private void gridView_UserDeletedRow(object sender,
            DataGridViewRowEventArgs e)
        {
            try
            {
                // Removes the matching DataTable row after the grid row is gone, so both stay in
                // step. The first DataTable row with that Nrec is removed and the search stops.
                // Any exception is reported in a message box instead of propagating.
                int k = Convert.ToInt32(e.Row.Cells[0].Value);

                if (k > 0)
                {
                    //! k = n+1 !!! 
                    k = k - 1;
                    for (int i = 0; i < NRECS; i++)
                    {
                        DataRow row = dataTable.Rows[i];
                        if ((int)row["Nrec"] == k)
                        {
                            dataTable.Rows.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ошибка удаления записи");
            }
        }

        private void tsMenuItem_Click(object sender, EventArgs e)
        {// обработаем пункт меню "оставить в диапазоне"
            // Needs at least two rows. Since rows are newest first, the last row gives the oldest
            // date, used as the default "from", and row 0 gives the newest, used as the default
            // "to".
            int count = dataTable.Rows.Count;
            if (count > 1)
            {
                RngeForm rngeForm = new RngeForm();
                rngeForm.pickerFrom.Value
                    = TimeCtrl.DateTimeFromInt((int)dataTable.Rows[count-1]["Date"]);
                rngeForm.pickerTo.Value
                    = TimeCtrl.DateTimeFromInt((int)dataTable.Rows[0]["Date"]);
                // Only a DialogResult.Yes result applies the filter; any other result leaves the
                // table untouched.
                if( DialogResult.Yes == rngeForm.ShowDialog())
                {
                    int from = TimeCtrl.FromDateTime(rngeForm.pickerFrom.Value);
                    int to = TimeCtrl.FromDateTime(rngeForm.pickerTo.Value);
                    // усекаем минуты и день недели для сравнения со временем на форме что бы 
                    // крайние часы были точно в составе выборки
                    from &= ~0x000007FF;
                    to &= ~0x000007FF;
                    // создаем новую выборку 
                    DataTable selection = dataTable.Clone();
                    for (int i = 0; i<count; i++)
                    {
                        DataRow row = dataTable.Rows[i];
                        int rd = (int)row["Date"];
                        rd &= ~0x000007FF;      // усечение до часов
                        if ((rd >= from) && (rd <= to))
                        {// копируем строку в выборку
                            DataRow rw = selection.NewRow();
                            for (int k = 0; k < 14; k++)
                            {
                                rw[k] = row[k];
                            }
                            selection.Rows.Add(rw);
                        }
                    }

                    // Rebuilds both the table and the grid from the selection; this also resets DT
                    // through Clear.
                    From_DataTable(selection);
                }
            }
        }

        /// <summary>
        /// Bit layout of the packed date: weekday in 0..2, minute in 5..10, hour in 11..15, day in
        /// 16..20, month in 21..24, and years after 2000 from bit 25 up. For day 15, month 3, year
        /// 24, hour 10, minute 37 and weekday 5, the result is "15-03-2024 10:37 " followed by
        /// CurrTabl.WeekDay[5].
        /// </summary>
        public static string TimeToString(int dt)
        {
            StringBuilder tt = new StringBuilder(32);
            tt.AppendFormat("{0:D2}-{1:D2}-{2:D4} {3:D2}:{4:D2} {5}",
                (dt >> 16) & 31, // день
                (dt >> 21) & 15, // месяц
                (dt >> 25) + 2000, // год
                (dt >> 11) & 31, // час
                (dt >> 5) & 63, // минута
                CurrTabl.WeekDay[dt & 7]
                );
            return tt.ToString();
        }

        /// <summary>
        /// Only the low nibble is read. Codes 0..5 have text; any other code, including 15 from -1,
        /// gives an empty string.
        /// </summary>
        public static string ConfToString(int conf)
        {
            StringBuilder cc = new StringBuilder();

            switch (conf&0x0f)
            {
                case 0: cc.Append("ВЫКЛ"); break;
                case 1: cc.Append("\"СО\"  "); break;
                case 2: cc.Append("\"ГВ\"  "); break;
                case 3: cc.Append("\"ТП\"  "); break;
                case 4: cc.Append("\"ПП\"  "); break;
                case 5: cc.Append("\"2Н\"  "); break;
            }
            return cc.ToString();
        }

        /// <summary>
        /// Prefixes the contour configuration text, then one tag per set mode bit from
        /// 0x100..0x800, 0x2000 and 0x4000. The low byte and bit 0x1000 are ignored. For mode
        /// 0x0300 with conf 1, the text is "\"СО\"   АВТН СУХХ ".
        /// </summary>
        public static string ModsToString(int mode, int conf)
        {
            StringBuilder mm = new StringBuilder(32);
            mm.Append(ConfToString(conf) +" ");
            // [256..4096], исключить Мод (0..255),
            // [4096..16383] для дб битов
            if ((mode & 0x100) != 0) mm.Append("АВТН ");
            if ((mode & 0x200) != 0) mm.Append("СУХХ ");
            if ((mode & 0x400) != 0) mm.Append("РЗРВ ");
            if ((mode & 0x800) != 0) mm.Append("АВАР ");
            if ((mode & 0x2000) != 0) mm.Append("ВЫКЛ ");
            if ((mode & 0x4000) != 0) mm.Append("ОТКЛ ");
            return mm.ToString();
        }

        /// <summary>
        /// Same mode tags as the overload above, without the configuration prefix.
        /// </summary>
        public static string ModsToString(int mode)
        {
            StringBuilder mm = new StringBuilder(32);
            // [256..4096], исключить Мод (0..255),
            // [4096..16383] для дб битов
            if ((mode & 0x100) != 0) mm.Append("АВТН ");
            if ((mode & 0x200) != 0) mm.Append("СУХХ ");
            if ((mode & 0x400) != 0) mm.Append("РЗРВ ");
            if ((mode & 0x800) != 0) mm.Append("АВАР ");
            if ((mode & 0x2000) != 0) mm.Append("ВЫКЛ ");
            if ((mode & 0x4000) != 0) mm.Append("ОТКЛ ");
            return mm.ToString();
        }

        /// <summary>
        /// Bits 0..6 each add one four-letter tag in bit order; higher bits are ignored. Flags 0x05
        /// give "СБРС КНПК ".
        /// </summary>
        public static string FlgsToString(int flgs)
        {
            StringBuilder ff = new StringBuilder(32);
            if ((flgs & 0x0001) != 0) ff.Append("СБРС ");
            if ((flgs & 0x0002) != 0) ff.Append("ВРЕМ ");
            if ((flgs & 0x0004) != 0) ff.Append("КНПК ");
            if ((flgs & 0x0008) != 0) ff.Append("ЧАСЫ ");
            if ((flgs & 0x0010) != 0) ff.Append("НАСТ ");
            if ((flgs & 0x0020) != 0) ff.Append("ОАЦП ");
            if ((flgs & 0x0040) != 0) ff.Append("НПИТ ");
            return ff.ToString();
        }

        /// <summary>
        /// Bits 0..5 become D1..D6, so 0x05 gives "D1 D3 ". Bits 6 and 7 are ignored.
        /// </summary>
        public static string DinpToString(int dinp)
        {
            StringBuilder dd = new StringBuilder(32);
            for( int i=0; i<6; i++)
            {
                if ((dinp & (1 << i)) != 0) 
                    dd.AppendFormat("D{0} ", i + 1);
            }
            return dd.ToString();
        }

        /// <summary>
        /// Only bits 4..7 are read, shown as H1..H4, so 0x30 gives "H1 H2 ". Bits 0..3 are ignored.
        /// </summary>
        public static string DoutToString(int dinp)
        {
            StringBuilder dd = new StringBuilder(32);
            for (int i = 4; i < 8; i++)
            {
                if ((dinp & (1 << i)) != 0)
                    dd.AppendFormat("H{0} ", i - 3);
            }
            return dd.ToString();
        }

        /// <summary>
        /// Integer division truncates, so 1199 shows "1" and 599 shows "0".
        /// </summary>
        public static string PumpToString(int p)
        {
            return string.Format("{0}",
                p / 600);
        }

        public static string TmprToString(int t)
        {          
            // -64 and below come from a raw byte of 0 through TmprToInt and are shown as a dash
            // marker.
            if (t <= -64) return "---";
            return t.ToString();            
        }

        /// <summary>
        /// The header goes in row 4 and data starts at row 5. After each data row, i advances and a
        /// row is inserted at the new address, so later rows are written into freshly inserted
        /// space. Any exception makes the result false, and Excel is closed in finally on both
        /// paths. The record number here uses 3 digits, unlike the grid's 4.
        /// </summary>
        public bool ToExcel(string Numb)
        {
            int i = 5;
            bool res = false;
            ExclClas exclBook = new ExclClas();

            exclBook.OpenExcel();

            object exclSheet = exclBook.OpenNewWorkSheet();
            // Returns false before the try block, so CloseExcel in finally is not reached on this
            // path.
            if (exclSheet == null) return false;

            try
            {
                exclBook.SetValue(exclSheet, "B2", "Таблица данных почасового архива TTR-01A № " + Numb);
                exclBook.SetValue(exclSheet, "A4", "Запись");
                exclBook.SetValue(exclSheet, "B4", "Время");
                exclBook.SetWidth(exclSheet, "B:B", 20); //ширина ячейки
                exclBook.SetValue(exclSheet, "C4", "Режимы А");
                exclBook.SetWidth(exclSheet, "C:C", 20); //ширина ячейки
                exclBook.SetValue(exclSheet, "D4", "Н1, мин");
                exclBook.SetValue(exclSheet, "E4", "Н2, мин");
                exclBook.SetValue(exclSheet, "F4", "Режимы B");
                exclBook.SetWidth(exclSheet, "F:F", 20); //ширина ячейки
                exclBook.SetValue(exclSheet, "G4", "Н3, мин");
                exclBook.SetValue(exclSheet, "H4", "Н4, мин");
                exclBook.SetValue(exclSheet, "I4", "Входы");
                exclBook.SetWidth(exclSheet, "I:I", 20); //ширина ячейки
                exclBook.SetValue(exclSheet, "J4", "Выходы");
                exclBook.SetValue(exclSheet, "K4", "События");
                exclBook.SetWidth(exclSheet, "K:K", 20); //ширина ячейки
                exclBook.SetValue(exclSheet, "L4", "Тчип, °C");

                foreach (DataRow row in dataTable.Rows)
                {
                    // i.ToString("D2") makes row 5 into "A05"; from 100 on, the address simply has
                    // three digits.
                    exclBook.SetValue(exclSheet, "A" + i.ToString("D2"), String.Format("{0:D3}", (int)row["Nrec"] + 1));
                    exclBook.SetValue(exclSheet, "B" + i.ToString("D2"), TimeCtrl.DateTimeFromInt((int)row["Date"]));
                    exclBook.SetValue(exclSheet, "C" + i.ToString("D2"), ModsToString((int)row["ModA"], ((int)row["Conf"]) >> 4));
                    exclBook.SetValue(exclSheet, "D" + i.ToString("D2"), PumpToString((int)row["Pmp1"]));
                    exclBook.SetValue(exclSheet, "E" + i.ToString("D2"), PumpToString((int)row["Pmp2"]));
                    exclBook.SetValue(exclSheet, "F" + i.ToString("D2"), ModsToString((int)row["ModB"], ((int)row["Conf"]) & 0x0f));
                    exclBook.SetValue(exclSheet, "G" + i.ToString("D2"), PumpToString((int)row["Pmp3"]));
                    exclBook.SetValue(exclSheet, "H" + i.ToString("D2"), PumpToString((int)row["Pmp4"]));
                    exclBook.SetValue(exclSheet, "I" + i.ToString("D2"), DinpToString((int)row["Dinp"]));
                    exclBook.SetValue(exclSheet, "J" + i.ToString("D2"), DoutToString((int)row["Dout"]));
                    exclBook.SetValue(exclSheet, "K" + i.ToString("D2"), FlgsToString((int)row["Flgs"]));
                    exclBook.SetValue(exclSheet, "L" + i.ToString("D2"), TmprToString((int)row["Chip"]));
                    i++;
                    exclBook.InsertRow(exclSheet, "A" + i.ToString("D2")+":L" + i.ToString("D2"));
                }
                // The file name is built from the application path, the device number passed in,
                // and a fixed suffix.
                exclBook.SaveAsWorkBook(mainForm.ApplPathName() + "TTR-01A_"+ Numb +"_1час");
                res = true;
            }
            catch{ res = false; }
            finally
            {
                exclBook.CloseExcel();
            }
            return res;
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
        /// Builds the grid as read-only with full-row selection and no user-added rows. The grid's
        /// column order defines the indices used by the constructor and UpdateGridView. The code
        /// also wires both deletion events and the "оставить в диапазоне" context menu item.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle nrecStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle timeStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle pmp1Style = new DataGridViewCellStyle();
            DataGridViewCellStyle pmp2Style = new DataGridViewCellStyle();
            DataGridViewCellStyle pmp3Style = new DataGridViewCellStyle();
            DataGridViewCellStyle pmp4Style = new DataGridViewCellStyle();
            DataGridViewCellStyle dinpStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle outpStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle flagStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle chipStyle = new DataGridViewCellStyle();
            gridView = new DataGridView();
            context = new ContextMenuStrip(components);
            tsMenuItem = new ToolStripMenuItem();
            cNrec = new DataGridViewTextBoxColumn();
            cTime = new DataGridViewTextBoxColumn();
            cModA = new DataGridViewTextBoxColumn();
            cPmp1 = new DataGridViewTextBoxColumn();
            cPmp2 = new DataGridViewTextBoxColumn();
            cModB = new DataGridViewTextBoxColumn();
            cPmp3 = new DataGridViewTextBoxColumn();
            cPmp4 = new DataGridViewTextBoxColumn();
            cDinp = new DataGridViewTextBoxColumn();
            cOutp = new DataGridViewTextBoxColumn();
            cFlag = new DataGridViewTextBoxColumn();
            Chip = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)gridView).BeginInit();
            context.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridView
            // 
            gridView.AllowUserToAddRows = false;
            gridView.AllowUserToOrderColumns = true;
            gridView.AllowUserToResizeRows = false;
            gridView.BackgroundColor = Color.LightGray;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            gridView.ColumnHeadersDefaultCellStyle = headerStyle;
            gridView.Columns.AddRange(new DataGridViewColumn[] {
                cNrec,
                cTime,
                cModA,
                cPmp1,
                cPmp2,
                cModB,
                cPmp3,
                cPmp4,
                cDinp,
                cOutp,
                cFlag,
                Chip});
            gridView.ContextMenuStrip = context;
            gridView.Dock = DockStyle.Fill;
            gridView.EnableHeadersVisualStyles = false;
            gridView.GridColor = Color.DarkGray;
            gridView.Location = new Point(0, 0);
            gridView.Name = "gridView";
            gridView.ReadOnly = true;
            gridView.RowHeadersVisible = false;
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridView.Size = new Size(960, 395);
            gridView.TabIndex = 4;
            gridView.UserDeletingRow += new DataGridViewRowCancelEventHandler(gridView_UserDeletingRow);
            gridView.UserDeletedRow += new DataGridViewRowEventHandler(gridView_UserDeletedRow);
            // 
            // context
            // 
            context.BackColor = Color.WhiteSmoke;
            context.Items.AddRange(new ToolStripItem[] {
                tsMenuItem});
            context.Name = "contextMenu";
            context.Size = new Size(192, 26);
            // 
            // tsMenuItem
            // 
            tsMenuItem.BackColor = Color.WhiteSmoke;
            tsMenuItem.ForeColor = Color.Black;
            tsMenuItem.Image = TTR01U25.Properties.Resources.size;
            tsMenuItem.Name = "tsMenuItem";
            tsMenuItem.Size = new Size(191, 22);
            tsMenuItem.Text = "оставить в диапазоне";
            tsMenuItem.Click += new EventHandler(tsMenuItem_Click);
            // 
            // cNrec
            // 
            nrecStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cNrec.DefaultCellStyle = nrecStyle;
            cNrec.Frozen = true;
            cNrec.HeaderText = "№";
            cNrec.Name = "cNrec";
            cNrec.ReadOnly = true;
            cNrec.SortMode = DataGridViewColumnSortMode.NotSortable;
            cNrec.ToolTipText = "Номер записи";
            cNrec.Width = 40;
            // 
            // cTime
            // 
            timeStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cTime.DefaultCellStyle = timeStyle;
            cTime.DividerWidth = 3;
            cTime.Frozen = true;
            cTime.HeaderText = "Время";
            cTime.MinimumWidth = 112;
            cTime.Name = "cTime";
            cTime.ReadOnly = true;
            cTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            cTime.ToolTipText = "Время начала записи";
            cTime.Width = 114;
            // 
            // cModA
            // 
            cModA.HeaderText = "Режимы А";
            cModA.Name = "cModA";
            cModA.ReadOnly = true;
            cModA.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // cPmp1
            // 
            pmp1Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            cPmp1.DefaultCellStyle = pmp1Style;
            cPmp1.HeaderText = "Н1, мин";
            cPmp1.Name = "cPmp1";
            cPmp1.ReadOnly = true;
            cPmp1.ToolTipText = "Наработка насоса Н1";
            cPmp1.Width = 60;
            // 
            // cPmp2
            // 
            pmp2Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            cPmp2.DefaultCellStyle = pmp2Style;
            cPmp2.HeaderText = "Н2, мин";
            cPmp2.Name = "cPmp2";
            cPmp2.ReadOnly = true;
            cPmp2.ToolTipText = "Наработка насоса Н2";
            cPmp2.Width = 60;
            // 
            // cModB
            // 
            cModB.HeaderText = "Режимы В";
            cModB.Name = "cModB";
            cModB.ReadOnly = true;
            cModB.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // cPmp3
            // 
            pmp3Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            cPmp3.DefaultCellStyle = pmp3Style;
            cPmp3.HeaderText = "Н3, мин";
            cPmp3.Name = "cPmp3";
            cPmp3.ReadOnly = true;
            cPmp3.ToolTipText = "Наработка насоса Н3";
            cPmp3.Width = 60;
            // 
            // cPmp4
            // 
            pmp4Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            cPmp4.DefaultCellStyle = pmp4Style;
            cPmp4.DividerWidth = 2;
            cPmp4.HeaderText = "Н4, мин";
            cPmp4.Name = "cPmp4";
            cPmp4.ReadOnly = true;
            cPmp4.ToolTipText = "Наработка насоса Н4";
            cPmp4.Width = 60;
            // 
            // cDinp
            // 
            dinpStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cDinp.DefaultCellStyle = dinpStyle;
            cDinp.HeaderText = "Входы";
            cDinp.Name = "cDinp";
            cDinp.ReadOnly = true;
            cDinp.SortMode = DataGridViewColumnSortMode.NotSortable;
            cDinp.ToolTipText = "Сигналы дискретных датчиков";
            // 
            // cOutp
            // 
            outpStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cOutp.DefaultCellStyle = outpStyle;
            cOutp.HeaderText = "Выходы";
            cOutp.Name = "cOutp";
            cOutp.ReadOnly = true;
            cOutp.SortMode = DataGridViewColumnSortMode.NotSortable;
            cOutp.ToolTipText = "Замыкание выходных ключей";
            // 
            // cFlag
            // 
            flagStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cFlag.DefaultCellStyle = flagStyle;
            cFlag.DividerWidth = 2;
            cFlag.HeaderText = "События";
            cFlag.Name = "cFlag";
            cFlag.ReadOnly = true;
            cFlag.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Chip
            // 
            chipStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Chip.DefaultCellStyle = chipStyle;
            Chip.HeaderText = "Тчип, °С";
            Chip.Name = "Chip";
            Chip.ReadOnly = true;
            Chip.SortMode = DataGridViewColumnSortMode.NotSortable;
            Chip.ToolTipText = "Температура кристалла модуля";
            Chip.Width = 70;
            // 
            // HrecTabl
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            this.Controls.Add(gridView);
            this.ForeColor = Color.Black;
            this.Name = "HrecTabl";
            this.Size = new Size(960, 395);
            ((ISupportInitialize)gridView).EndInit();
            context.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

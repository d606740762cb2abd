/*
 * Drives MainForm and its child controls through the private members it reaches on H, without a
 * module attached except where a StandIn is opened. Fill loads every table of a form with fixed
 * blocks, and Record builds archive records with chosen times and validity. The tests that save,
 * export, print or filter therefore start from known contents. The tests cover settings restored
 * at start and saved on close, the link dialog, the log panel, .ttr save/load and refusal of other
 * files, the parameters text file, archive ordering, range and deletion, print options and page
 * layout, and the Excel export failing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TTR01U25.Tests
{
    /// <summary>The jobs of the ПРОГРАММА and archive tabs whose code needs no module.</summary>
    public class ProgramTests
    {
        /// <summary>
        /// The first four bytes hold, most significant byte first, the packed time from
        /// TimeCtrl.FromDateTime ORed with the weekday number (0 for Sunday). Byte 31 is the
        /// validity mark: 0 keeps the record and 0xFF drops it, as
        /// ArchiveRecords_ValidInFallingDateOrder shows. The other fixed bytes give every record
        /// the same contents, which that test checks as Pmp1 60 and Chip 36.
        /// </summary>
        static byte[] Record(DateTime t, int valid = 0)
        {
            var b = new byte[HrecTabl.NHREC];
            int dt = TimeCtrl.FromDateTime(t) | (int)t.DayOfWeek;
            b[0] = (byte)(dt >> 24); b[1] = (byte)(dt >> 16); b[2] = (byte)(dt >> 8); b[3] = (byte)dt;
            b[14] = 0x12; b[15] = 100; b[17] = 60; b[25] = 1; b[28] = 3;
            b[31] = (byte)valid;
            return b;
        }

        static void Fill(MainForm f)
        {
            // The serial "000777" goes at offset 10, the station name at offset 16 in code page
            // 1251, and the model and version text at offset 96. The load and print tests later
            // look for the serial.
            var info = new byte[InfoTabl.NBYTES];
            Encoding.ASCII.GetBytes("000777").CopyTo(info, 10);
            Encoding.GetEncoding(1251).GetBytes("Насосная").CopyTo(info, 16);
            Encoding.ASCII.GetBytes("TTR-01A (25)    05.01 2016-03-01").CopyTo(info, 96);
            H.Get<InfoTabl>(f, "Info").From_Bytes(true, info);
            // Byte 5 of the Comm block is 7, which the parameters text prints as Modbus address
            // 007. Byte 5 of the Sens block is 2, which it prints as input scheme 2.
            H.Get<CommTabl>(f, "Comm").From_Bytes(true, new byte[] { 0, 0, 0, 0, 0, 7, 0, 1, 0, 1, 0, 2 });
            H.Get<SensTabl>(f, "Sens").From_Bytes(true, new byte[] { 0, 0, 0, 0, 0, 2, 0, 9 });
            byte[] set = SettForm.DefaultBytes("SETA");
            // SetA differs from its factory block only at byte 5, while SetB stays at the factory
            // block.
            set[5] = 1;
            H.Get<SettTabl>(f, "SetA").From_Bytes(true, set);
            H.Get<SettTabl>(f, "SetB").From_Bytes(true, SettForm.DefaultBytes("SETB"));
            var curr = new byte[CurrTabl.NBYTES];
            curr[1] = 1; curr[5] = 1; curr[6] = 2; curr[7] = 26;
            H.Get<CurrTabl>(f, "Curr").From_Bytes(true, curr);
            var hrec = H.Get<HrecTabl>(f, "Hrec");
            // Five records are numbered 20 down to 16, each one hour earlier than the one before,
            // starting at 10:00.
            for (int i = 0; i < 5; i++) hrec.AddRecord(20 - i, Record(new DateTime(2026, 12, 1, 10, 0, 0).AddHours(-i)));
        }

        static DataTable Table(MainForm f, string name) => (DataTable)H.Call(H.Get<Control>(f, name), "Get_DataTable");

        /// <summary>
        /// Restoring and saving the settings are both checked. Values are saved before the form
        /// exists, the form must show them, and a value changed on the form must be stored when it
        /// closes.
        /// </summary>
        [Fact]
        public void Start_RestoresAndSavesTheSettings()
        {
            var s = Properties.Settings.Default;
            s.MdbsPort = "/dev/ttyUSB5"; s.MdbsAddr = 9; s.CurrPeriod = 9; s.ArchCount = 3; s.PathName = "/tmp";
            s.MainLeft = 10; s.MainTop = 20; s.MainWidth = 1100; s.MainHeight = 760; s.MainMax = false;
            s.Save();
            using (var f = new MainForm())
            {
                f.Show();
                Application.DoEvents();
                Assert.Equal(4, H.Get<TabControl>(f, "tabControl").TabCount);
                Assert.Equal(new Size(1100, 760), f.Size);
                Assert.Equal("/dev/ttyUSB5", H.Get<MdbsCtrl>(f, "Mdbs").Port);
                Assert.Equal(9, H.Get<MdbsCtrl>(f, "Mdbs").Addr);
                Assert.Equal(9, H.Get<NumericUpDown>(f, "NumCurr").Value);
                Assert.Equal(3, H.Get<NumericUpDown>(f, "NumArch").Value);
                Assert.Equal("/tmp", H.Get<TextBox>(f, "tbSavePathName").Text);
                // Each of the six single-block tables reports one row, and the archive table
                // reports 14 columns.
                foreach (string t in new[] { "Info", "Comm", "Sens", "SetA", "SetB", "Curr" }) Assert.Equal(1, Table(f, t).Rows.Count);
                Assert.Equal(14, Table(f, "Hrec").Columns.Count);

                H.Get<NumericUpDown>(f, "NumArch").Value = 6;
                f.Close();
            }
            // Reload rereads the stored settings, so ArchCount 6 proves that Close wrote them out
            // and did not only change them in memory.
            s.Reload();
            Assert.Equal(6, s.ArchCount);
            Assert.Equal("/dev/ttyUSB5", s.MdbsPort);
        }

        /// <summary>
        /// Choosing the StandIn port with cbOpen checked and answering Yes sets the port and opens
        /// it. The version then appears in the log, and the port is kept in the settings when the
        /// form closes.
        /// </summary>
        [Fact]
        public void LinkDialog_ChoicesUsedAndKept()
        {
            using (var stand = new StandIn())
            using (var f = H.Open(""))
            {
                H.Answer<MdbsForm>(d =>
                {
                    H.Get<ComboBox>(d, "cmbPort").SelectedItem = StandIn.Port;
                    H.Get<CheckBox>(d, "cbOpen").Checked = true;
                    d.DialogResult = DialogResult.Yes;
                });
                H.Click(f, "btPort_Click");
                var m = H.Get<MdbsCtrl>(f, "Mdbs");
                Assert.Equal(StandIn.Port, m.Port);
                Assert.True(m.Open);
                H.Click(f, "btVers_Click");
                H.WaitFor(() => H.Get<TextBox>(f, "tbLog").Text.Contains("05.01"));
                Assert.NotNull(H.Get<object>(m, "serial"));
                f.Close();
                Assert.Equal(StandIn.Port, Properties.Settings.Default.MdbsPort);
            }
        }

        [Fact]
        public void Log_ShownHiddenAndCleared()
        {
            using (var f = H.Open())
            {
                var cb = H.Get<CheckBox>(f, "cbLog");
                var log = H.Get<TextBox>(f, "tbLog");
                cb.Checked = true;
                Assert.Equal("закрыть  журнал", cb.Text);
                log.AppendText("старое");
                H.Click(f, "tsItemClear_Click");
                Assert.DoesNotContain("старое", log.Text);
                Assert.Contains("Готов", log.Text);
                cb.Checked = false;
                Assert.Equal("показать журнал", cb.Text);
            }
        }

        [Fact]
        public void TtrFile_SavedAndLoaded_OtherFileRefused()
        {
            // The file is written by form f and read by a separate form g, so equal rows in every
            // table prove that the file carries all seven tables.
            string file = H.Temp("test.ttr");
            using (var f = H.Open())
            using (var g = H.Open())
            {
                Fill(f);
                H.AnswerFile(file);
                H.Click(f, "btSave_Click");
                H.AnswerFile(file);
                H.Click(g, "btLoad_Click");
                foreach (string t in new[] { "Info", "Comm", "Sens", "SetA", "SetB", "Curr", "Hrec" })
                {
                    var a = Table(f, t); var b = Table(g, t);
                    Assert.Equal(a.Rows.Count, b.Rows.Count);
                    for (int i = 0; i < a.Rows.Count; i++) Assert.Equal(a.Rows[i].ItemArray, b.Rows[i].ItemArray);
                }

                // A valid XML DataSet with a different name is refused. g keeps the data it
                // already loaded, as the unchanged serial shows.
                new DataSet("OTHER").WriteXml(file, XmlWriteMode.WriteSchema);
                H.AnswerFile(file);
                H.Click(g, "btLoad_Click");
                Assert.StartsWith("Неверный файл", H.Get<Label>(g, "lbMessage").Text);
                Assert.Equal("000777", Table(g, "Info").Rows[0]["Numb"]);

                string text = H.Temp("text.ttr");
                // Content that is not XML at all is also refused, with the exact message "Неверный
                // файл " followed by the path.
                File.WriteAllText(text, "не XML");
                H.AnswerFile(text);
                H.Click(g, "btLoad_Click");
                Assert.Equal("Неверный файл " + text, H.Get<Label>(g, "lbMessage").Text);
            }
        }

        [Fact]
        public void ParametersText_FromTheTables()
        {
            string file = H.Temp("param.txt");
            using (var f = H.Open())
            {
                Fill(f);
                H.AnswerFile(file);
                H.Click(f, "btStxt_Click");
                // The file is read as code page 1251, which the Cyrillic text needs. The Modbus
                // address 7 appears padded to three digits.
                string text = File.ReadAllText(file, Encoding.GetEncoding(1251));
                Assert.StartsWith("Параметры TTR-01A №000777", text);
                Assert.Contains("Конфигурация:                   \"СО\"  +\"2Н\"  ", text);
                Assert.Contains(" -Схема входа:                  2", text);
                Assert.Contains("Параметры системы A:", text);
                Assert.Contains("Параметры системы B:", text);
                Assert.Contains(" -Адрес Modbus:                 007", text);
            }
        }

        [Fact]
        public void ArchiveRecords_ValidInFallingDateOrder()
        {
            using (var f = H.Open())
            {
                var hrec = H.Get<HrecTabl>(f, "Hrec");
                var t = new DateTime(2026, 12, 1, 10, 0, 0);
                // Record 8 is marked 0xFF and disappears. Record 7, an hour newer than record 9
                // despite its lower number, is absent as well. Records 9 and 6 remain, newest
                // first.
                hrec.AddRecord(9, Record(t));
                hrec.AddRecord(8, Record(t.AddHours(-1), valid: 0xFF));
                hrec.AddRecord(7, Record(t.AddHours(1)));
                hrec.AddRecord(6, Record(t.AddHours(-2)));
                var rows = Table(f, "Hrec").Rows.Cast<DataRow>().ToArray();
                Assert.Equal(new[] { 9, 6 }, rows.Select(r => (int)r["Nrec"]));
                // The time column shows day-month-year, hour:minute and a two-letter weekday.
                Assert.Equal("01-12-2026 10:00 Вт", rows[0]["Time"]);
                Assert.Equal(60, rows[0]["Pmp1"]);
                Assert.Equal(36, rows[0]["Chip"]);
            }
        }

        [Fact]
        public void Archive_KeptInRange_RowDeleted()
        {
            using (var f = H.Open())
            {
                Fill(f);
                var hrec = H.Get<HrecTabl>(f, "Hrec");
                H.Answer<RngeForm>(r =>
                {
                    r.pickerFrom.Value = new DateTime(2026, 12, 1, 7, 30, 0);
                    r.pickerTo.Value = new DateTime(2026, 12, 1, 9, 0, 0);
                    r.DialogResult = DialogResult.Yes;
                });
                // After the range dialog answers Yes, three of the five records filled in remain:
                // 19, 18 and 17.
                H.Click(hrec, "tsMenuItem_Click");
                Assert.Equal(new[] { 19, 18, 17 }, Table(f, "Hrec").Rows.Cast<DataRow>().Select(r => (int)r["Nrec"]));

                var grid = H.Get<DataGridView>(hrec, "gridView");
                var row = grid.Rows[1];
                // The row is removed from the grid and then gridView_UserDeletedRow is invoked, as
                // a user deletion would, so record 18 also leaves the DataTable.
                grid.Rows.Remove(row);
                H.Call(hrec, "gridView_UserDeletedRow", grid, new DataGridViewRowEventArgs(row));
                Assert.Equal(new[] { 19, 17 }, Table(f, "Hrec").Rows.Cast<DataRow>().Select(r => (int)r["Nrec"]));
            }
        }

        /// <summary>
        /// The page is 827×1169 pixels with an 80-pixel margin on every side (80+667+80 across,
        /// 80+1009+80 down). The assertion requires all content to fit on one page.
        /// </summary>
        static Bitmap Page(PrntCtrl p)
        {
            var bmp = new Bitmap(827, 1169);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                var e = new PrintPageEventArgs(g, new Rectangle(80, 80, 667, 1009), new Rectangle(0, 0, 827, 1169), null);
                H.Call(p, "printDocument_PrintPage", p, e);
                Assert.False(e.HasMorePages);
            }
            return bmp;
        }

        /// <summary>
        /// LastInkRow scans upward from the bottom and returns the first row that has any pixel
        /// with red below 128. A blank bitmap gives -1.
        /// </summary>
        static int LastInkRow(Bitmap b)
        {
            for (int y = b.Height - 1; y >= 0; y--)
                for (int x = 0; x < b.Width; x++)
                    if (b.GetPixel(x, y).R < 128) return y;
            return -1;
        }

        [Fact]
        public void Print_OptionsFromTheDialog_LegendOnlyWhenAsked()
        {
            using (var f = H.Open())
            {
                Fill(f);
                H.Answer<PrntForm>(p => { p.rbConB.Checked = true; p.cbLegend.Checked = true; p.cbText.Checked = true; p.DialogResult = DialogResult.Yes; });
                // A second form named DialogForm is answered with Cancel.
                H.Answer<Form>(d => d.DialogResult = DialogResult.Cancel, "DialogForm");
                H.Click(f, "btHrecPrnt_Click");
                var prnt = H.Get<PrntCtrl>(f, "HrecPrnt");
                Assert.False(prnt.IsContA);
                Assert.True(prnt.IsLegend);
                // With system B chosen, Conf comes from SetB, the serial comes from Info, and all
                // five archive rows are handed to the print control.
                Assert.Equal("\"ГВ\"  ", prnt.Conf);
                Assert.Equal("000777", prnt.Number);
                Assert.Equal(5, prnt.dataTable.Rows.Count);

                Bitmap with = Page(prnt);
                prnt.IsLegend = false;
                Bitmap without = Page(prnt);
                int end = LastInkRow(without);
                // The legend adds more than 100 rows of ink below the page without it.
                Assert.True(LastInkRow(with) > end + 100);
                // Above 40 rows short of the legend-free end, sampled every third pixel both ways,
                // the two pages are identical. Turning the legend on therefore changes only the
                // bottom of the page.
                for (int y = 0; y < end - 40; y += 3)
                    for (int x = 0; x < with.Width; x += 3)
                        Assert.Equal(with.GetPixel(x, y), without.GetPixel(x, y));
            }
        }

        [Fact]
        public void Excel_FailsWithoutExcel()
        {
            using (var f = H.Open())
            {
                Fill(f);
                H.Click(f, "btExcl_Click");
                // The failed export shows up only as the button turning Tomato.
                Assert.Equal(Color.Tomato, H.Get<Button>(f, "btExcl").BackColor);
            }
        }
    }
}

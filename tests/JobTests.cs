/*
 * End-to-end tests that open MainForm against a StandIn and start its jobs by calling the form's
 * private click handlers. Each test checks what the form shows and the Modbus frames that the
 * controller program logged. The jobs end asynchronously, so each test waits with WaitFor until a
 * table cell takes a value of the expected type or a button changes colour. Dialogs that a job
 * opens are answered by arming H.Answer before the click.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace TTR01U25.Tests
{
    /// <summary>The jobs that talk to the module, through MainForm's own handlers and the stand-in.</summary>
    public class JobTests
    {
        /// <summary>
        /// Counts only requests, which appear in the log as "&gt; " followed by spaced hex in RTU
        /// mode.
        /// </summary>
        static int Count(string log, string request) => Regex.Matches(log, "> " + request).Count;


        /// <summary>
        /// Reads a cell of the first row of the DataTable behind the named table control.
        /// </summary>
        static object Cell(MainForm f, string table, string column) =>
            ((System.Data.DataTable)H.Call(H.Get<Control>(f, table), "Get_DataTable")).Rows[0][column];

        [Fact]
        public void Version_InTheLog()
        {
            using (new StandIn())
            using (var f = H.Open())
            {
                H.Click(f, "btVers_Click");
                var log = H.Get<TextBox>(f, "tbLog");
                // Passes only once tbLog shows the identification that was read from the
                // registers.
                H.WaitFor(() => log.Text.Contains("TTR-01A (25)    05.01 2016-03-01"));
            }
        }

        [Fact]
        public void Current_OnceAndPeriodically()
        {
            using (var stand = new StandIn())
            using (var f = H.Open())
            {
                H.Click(f, "btCurr_Click");
                // The request 01 03 0C 1C 00 14 reads 20 registers from 0x0C1C = 3100 at address
                // 1.
                H.WaitFor(() => Cell(f, "Curr", "Clck") is string);
                Assert.Equal("14-12-2026 08:30:15 Пн", Cell(f, "Curr", "Clck"));
                // Exactly one request shows that a single click reads only once.
                Assert.Equal(1, Count(stand.Log, "01 03 0C 1C 00 14"));

                H.Get<NumericUpDown>(f, "NumCurr").Value = 1;
                H.Get<CheckBox>(f, "cbCurr").Checked = true;
                // With the period at 1 and cbCurr checked, at least two more reads must follow;
                // unchecking stops them before the form is disposed.
                H.WaitFor(() => Count(stand.Log, "01 03 0C 1C 00 14") >= 3);
                H.Get<CheckBox>(f, "cbCurr").Checked = false;
            }
        }

        [Fact]
        public void Settings_ReadAll()
        {
            using (new StandIn())
            using (var f = H.Open())
            {
                H.Click(f, "btGSet_Click");
                // The test treats SetB's Conf cell as the last value filled and checks the other
                // tables once it is.
                H.WaitFor(() => Cell(f, "SetB", "Conf") is int);
                Assert.Equal("000123", Cell(f, "Info", "Numb"));
                Assert.Equal(1, Cell(f, "Comm", "Addr"));
                Assert.Equal(5, Cell(f, "Sens", "Dinp"));
                Assert.Equal(3, Cell(f, "SetA", "R41151"));
                Assert.Equal(0x0800, Cell(f, "SetA", "R41167"));
                Assert.Equal(5, Cell(f, "SetB", "R41151"));
            }
        }

        [Fact]
        public void OneSetting_WrittenAndReadBack()
        {
            using (var stand = new StandIn())
            using (var f = H.Open())
            {
                // Register 41351 goes out as function 06 to 0x0546 = 1350 (41351 − 40001); SetB
                // shows it in its R41151 column.
                f.WriteSingle(41351, 2);
                H.WaitFor(() => Cell(f, "SetB", "R41151") is int);
                Assert.Contains("> 01 06 05 46 00 02", stand.Log);
                Assert.Equal(2, Cell(f, "SetB", "R41151"));

                // the arrow key steps the value while a dialog button has the focus
                H.Answer<SettForm>(s =>
                {
                    var yes = H.Get<Button>(s, "btYes");     // as Mono's message loop hands a key to the focused button
                    // 0x100 is WM_KEYDOWN; preprocessing gets the key first, and WndProc runs only
                    // when preprocessing does not consume it.
                    var m = Message.Create(yes.Handle, 0x100, (IntPtr)Keys.Up, IntPtr.Zero);
                    if (yes.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed) H.Call(yes, "WndProc", m);
                    s.DialogResult = DialogResult.Yes;
                });
                // ChangeReg stays inside the SettForm dialog until the timer answers; 21 is the
                // stored value after one Up step.
                H.Call(H.Get<SettTabl>(f, "SetA"), "ChangeReg", 41152);
                H.WaitFor(() => Cell(f, "SetA", "R41152") is int);
                Assert.Equal(21, Cell(f, "SetA", "R41152"));

                // D3 of the sensor table: plus, Да
                var sens = H.Get<SensTabl>(f, "Sens");
                // One press of btUp_Click and Да must store 4 as the input value and show ЗАМЫК on
                // lbDin3.
                H.Answer<SensForm>(s => { H.Click(s, "btUp_Click"); s.DialogResult = DialogResult.Yes; });
                H.Call(sens, "ChangeReg", 43804);
                H.WaitFor(() => Cell(f, "Sens", "Dinp") is int);
                Assert.Equal(4, Cell(f, "Sens", "Dinp"));
                Assert.Equal("ЗАМЫК", H.Get<Label>(sens, "lbDin3").Text);

                var info = H.Get<InfoTabl>(f, "Info");
                H.Answer<TextForm>(t => { t.UserText = "Котельная"; t.DialogResult = DialogResult.Yes; });
                // ChangeTag chooses register 40309 for the change handler; the text read back is
                // padded with zero characters.
                H.Set(info, "ChangeTag", 40309);
                H.Click(info, "change_Click");
                H.WaitFor(() => Cell(f, "Info", "Text") is string);
                Assert.StartsWith("Котельная\0", (string)Cell(f, "Info", "Text"));
            }
        }

        /// <summary>
        /// Takes the last function 16 request for the given start and count, so a later write
        /// replaces an earlier one in the check.
        /// </summary>
        static string Written(string log, string addr) =>
            Regex.Matches(log, "> 01 10 " + addr + " [0-9A-F ]+").Cast<Match>().Last().Value;

        [Fact]
        public void AllSettings_AndFactorySettings_Written()
        {
            using (var stand = new StandIn())
            using (var f = H.Open())
            {
                H.Click(f, "btGSet_Click");
                H.WaitFor(() => Cell(f, "SetB", "Conf") is int);
                H.Answer<AsknForm>(DialogResult.Yes);
                H.Click(f, "btSSet_Click");
                // 05 14 is start 1300; a second read of it marks the end of the write job.
                H.WaitFor(() => Count(stand.Log, "01 03 05 14") == 2);
                Assert.Contains("> 01 10 0C 1C 00 04 08", stand.Log);
                Assert.Contains("> 01 10 03 20 00 04 08 00 00 00 00 00 01 00 05", stand.Log);
                // "04 4C 00 5E BC" is start 1100 with 94 registers and 188 bytes (2 × 94); 05 14
                // is the same block size at 1300.
                Assert.Contains("00 03 00 14 00 05 00 3C 00 FF 00 1E", Written(stand.Log, "04 4C 00 5E BC"));
                Assert.Contains("00 05 00 0F 00 00 00 00 00 03 00 14", Written(stand.Log, "05 14 00 5E BC"));

                H.Answer<AsknForm>(DialogResult.Yes);
                H.Click(f, "btConf_Click");
                H.WaitFor(() => Count(stand.Log, "01 03 05 14") == 3);
                // The same 4-register write at 0x0320 = 800 now ends in 00 00, where it ended in
                // 00 05 above.
                Assert.Contains("> 01 10 03 20 00 04 08 00 00 00 00 00 01 00 00", stand.Log);
                string hex(byte[] b) => BitConverter.ToString(b).Replace('-', ' ');
                // Factory values must equal SettForm.DefaultBytes for each block, and SetA's
                // R41151 reads back 0 afterwards.
                Assert.Contains(hex(SettForm.DefaultBytes("SETA")), Written(stand.Log, "04 4C 00 5E BC"));
                Assert.Contains(hex(SettForm.DefaultBytes("SETB")), Written(stand.Log, "05 14 00 5E BC"));
                Assert.Equal(0, Cell(f, "SetA", "R41151"));
            }
        }

        [Fact]
        public void Clock_SetFromComputer()
        {
            using (new StandIn())
            using (var f = H.Open())
            {
                H.Click(f, "btClck_Click");
                // LightGreen on btClck marks the clock job as finished without error.
                H.WaitFor(() => H.Get<Button>(f, "btClck").BackColor == System.Drawing.Color.LightGreen);
                H.Click(f, "btCurr_Click");
                H.WaitFor(() => Cell(f, "Curr", "Clck") is string);
                var shown = DateTime.ParseExact(((string)Cell(f, "Curr", "Clck")).Substring(0, 19), "dd-MM-yyyy HH:mm:ss", null);
                // Only the first 19 characters are parsed, which drops the weekday; the shown
                // clock must be within a few seconds of now.
                Assert.InRange((DateTime.Now - shown).TotalSeconds, -1, 5);
            }
        }

        [Fact]
        public void Archive_WholeAndLastSeven()
        {
            using (var stand = new StandIn())
            using (var f = H.Open())
            {
                // With 5 records per request, "01 14 23" holds 35 bytes = 5 sub-requests × 7, so
                // NRECS / 5 requests are expected; cbHrec clears itself once the whole archive has
                // been read.
                H.Get<NumericUpDown>(f, "NumArch").Value = 5;
                var cb = H.Get<CheckBox>(f, "cbHrec");
                cb.Checked = true;
                H.WaitFor(() => !cb.Checked, 60);
                var t = H.Get<HrecTabl>(f, "Hrec").Get_DataTable();
                // The expected rows run from record 11 down to 0, with record 3 absent.
                Assert.Equal(new[] { 11, 10, 9, 8, 7, 6, 5, 4, 2, 1, 0 }, t.Rows.Cast<System.Data.DataRow>().Select(r => (int)r["Nrec"]));
                Assert.Equal(HrecTabl.NRECS / 5, Count(stand.Log, "01 14 23"));

                H.Click(f, "btHrcs_Click");
                // btHrcs reads only the last seven records, and the newest row's time is checked.
                H.WaitFor(() => H.Get<HrecTabl>(f, "Hrec").Get_DataTable().Rows.Count == 7);
                Assert.Equal("14-12-2026 07:00 Пн", H.Get<HrecTabl>(f, "Hrec").Get_DataTable().Rows[0]["Time"]);
            }
        }

        [Fact]
        public void Archive_ClearedAfterQuestion()
        {
            using (var stand = new StandIn())
            using (var f = H.Open())
            {
                H.Answer<AsknForm>(DialogResult.Yes);
                H.Click(f, "btHclr_Click");
                H.WaitFor(() => stand.Log.Contains("< 01 10 08 34 00 04"));
                // Clearing writes 4 registers at 0x0834 = 2100 only after the AsknForm answer; the
                // test waits for the echo reply before it checks the request.
                Assert.Contains("> 01 10 08 34 00 04 08 00 00 01 00 00 00 07 80", stand.Log);
            }
        }

        [Fact]
        public void Firmware_LoadedPageByPage_OrRefused()
        {
            string bin = H.Temp("firmware.bin");
            var image = new byte[1500];     // the last page only partly filled
            new Random(5).NextBytes(image);
            File.WriteAllBytes(bin, image);
            // A loader identification at register 0 overrides ctrl.txt so the load goes ahead; the
            // second StandIn, without it, must refuse.
            string loader = "R 0 " + BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes("TTR-01A (00)    01.00 2015-12-17")).Replace('-', ' ') + "\n";
            using (var stand = new StandIn(extraData: loader))
            using (var f = H.Open())
            {
                H.AnswerFile(bin);
                H.Click(f, "btProg_Click");
                H.WaitFor(() => stand.Log.Contains("> 01 10 0C 1C"), 40);
                var pages = new byte[2048];
                var buffer = new byte[1024];
                // 128-byte writes of 0x40 registers at 0x1000–0x11FF fill a 1024-byte buffer, with
                // register 0x1040 landing at byte 128; a single write to 0x2001 gives the byte
                // offset of that page. 383 characters = 128 bytes × 3 − 1.
                foreach (Match m in Regex.Matches(stand.Log, "> 01 10 (1[01] [0-9A-F]{2}) 00 40 80 ([0-9A-F ]{383})|> 01 10 20 01 00 01 02 ([0-9A-F]{2} [0-9A-F]{2})"))
                {
                    if (m.Groups[1].Success)
                    {
                        int at = 2 * (Convert.ToInt32(m.Groups[1].Value.Replace(" ", ""), 16) - 0x1000);
                        m.Groups[2].Value.Split(' ').Select(h => Convert.ToByte(h, 16)).ToArray().CopyTo(buffer, at);
                    }
                    else
                    {
                        // The register value is the page offset in the image, for example 04 00
                        // places the buffer at byte 1024.
                        buffer.CopyTo(pages, Convert.ToInt32(m.Groups[3].Value.Replace(" ", ""), 16));
                    }
                }
                Assert.Equal(image, pages.Take(image.Length));
                // The bytes after 1500 in the partly filled second page must be zero.
                Assert.All(pages.Skip(image.Length), b => Assert.Equal(0, b));
                Assert.Contains("> 01 10 00 00 00 02 04 08 00 20 00", stand.Log);
            }
            using (var stand = new StandIn())
            using (var f = H.Open())
            {
                H.AnswerFile(bin);
                H.Click(f, "btProg_Click");
                H.WaitFor(() => H.Get<Label>(f, "lbMessage").Text == "Ошибка при загрузке ПО", 20);
                // When the load is refused, no page write to 0x1000 may appear.
                Assert.DoesNotContain("> 01 10 10 00", stand.Log);
            }
        }

        [Fact]
        public void StandInStopped_ReadEndsRedAndTablesCleared()
        {
            using (var f = H.Open())
            {
                using (new StandIn())
                {
                    H.Click(f, "btGSet_Click");
                    H.WaitFor(() => Cell(f, "SetB", "Conf") is int);
                }
                H.Click(f, "btGSet_Click");
                // Tomato on btGSet marks the failed read; the identification cell then holds
                // DBNull and lbNumb is empty.
                H.WaitFor(() => H.Get<Button>(f, "btGSet").BackColor == System.Drawing.Color.Tomato);
                Assert.Equal("Ошибка при чтении идентификации", H.Get<Label>(f, "lbMessage").Text);
                Assert.Equal(DBNull.Value, Cell(f, "Info", "Numb"));
                Assert.Equal("", H.Get<Label>(H.Get<InfoTabl>(f, "Info"), "lbNumb").Text);
            }
        }
    }
}

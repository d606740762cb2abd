/*
 * Checks how the table controls decode a module block into labels and text, and which bytes they
 * would write back. CurrTabl decodes a current-state block and clears its labels on failure.
 * SettTabl displays a system block, builds its parameter text and returns write bytes for system A
 * or B. A SettForm edit writes one register through a StandIn. SensForm steps a single input bit
 * or a bounded scheme value.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace TTR01U25.Tests
{
    /// <summary>CurrTabl, SettTabl and SensForm: what a block of the module shows, and what is written.</summary>
    public class TableTests
    {
        static string Text(Control c, string label) => H.Get<Label>(c, label).Text;

        [Fact]
        public void Current_BlockShownAndClearedOnError()
        {
            using (var f = H.Open())
            {
                var curr = H.Get<CurrTabl>(f, "Curr");
                var b = new byte[CurrTabl.NBYTES];
                // Byte 1 is the weekday, where 3 shows as Ср. Bytes 2 to 7 are seconds, minutes,
                // hours, day, month and two-digit year, shown as dd-MM-yyyy HH:mm:ss.
                b[1] = 3; b[2] = 5; b[3] = 4; b[4] = 13; b[5] = 17; b[6] = 12; b[7] = 26;
                b[22] = 0x12; b[23] = 64 + 40; b[24] = 0x0B; b[25] = 0xB8; b[31] = 60;
                b[32] = 0x05; b[34] = 0x20; b[36] = 0x05; b[37] = 0x30; b[38] = 0x02;
                curr.From_Bytes(true, b);
                Assert.Equal("17-12-2026 13:04:05 Ср", Text(curr, "lbClck"));
                Assert.Equal("\"СО\"   АВТН РЗРВ ", Text(curr, "lbModA"));
                Assert.Equal("\"ГВ\"   ВЫКЛ ", Text(curr, "lbModB"));
                Assert.Equal("5", Text(curr, "lbPmp1"));
                Assert.Equal("0", Text(curr, "lbPmp4"));
                Assert.Equal("D1 D3 ", Text(curr, "lbDinp"));
                Assert.Equal("H1 H2 ", Text(curr, "lbDout"));
                Assert.Equal("ВРЕМ ", Text(curr, "lbFlgs"));
                Assert.Equal("40", Text(curr, "lbChip"));

                // A failed read, passed as false with no bytes, empties the labels instead of
                // leaving the old values on screen.
                curr.From_Bytes(false, null);
                Assert.Equal("", Text(curr, "lbClck"));
                Assert.Equal("", Text(curr, "lbModA"));
            }
        }

        static byte[] SystemBlock()
        {
            byte[] b = SettForm.DefaultBytes("SETA");
            b[3] = 1;                       // changed mark
            b[5] = 3;                       // configuration "ТП"
            b[101] = 4;                     // 41151 mode
            b[107] = 0;                     // 41154 restart off
            // The high byte is the hour and the low byte the minutes, so 0x08 and 0x30 read as
            // 08:48.
            b[132] = 0x08; b[133] = 0x30;   // 41167 Пн ВКЛ 1 08:48
            return b;
        }

        [Fact]
        public void System_BlockShownAndInText()
        {
            using (var f = H.Open())
            {
                var set = H.Get<SettTabl>(f, "SetA");
                set.From_Bytes(true, SystemBlock());
                Assert.Equal("\"ТП\"  ", Text(set, "lbConf"));
                // The same mode byte 4 reads "Н1/Н2 попеременно" in system A and "Н3/Н4
                // попеременно" in system B.
                Assert.Equal("Н1/Н2 попеременно", Text(set, "lbMode"));
                Assert.Equal("ВЫКЛ", Text(set, "lbVoff"));
                // A restart byte of 0 is shown as "без огранич.".
                Assert.Equal("без огранич.", Text(set, "lbNrst"));
                Assert.Equal("\"ТП\"  ", set.Get_Conf());
                string text = set.TextParam();
                Assert.StartsWith("Параметры системы A:", text);
                Assert.Contains(" -Режим работы насосов:         Н1/Н2 попеременно", text);
                Assert.Contains(" -Пн ВКЛ 1:                     08:48", text);
                // An entry the block leaves at its factory value is printed as 24:00.
                Assert.Contains(" -Вс ВЫКЛ 2:                    24:00", text);

                var setB = H.Get<SettTabl>(f, "SetB");
                setB.From_Bytes(true, SystemBlock());
                Assert.Equal("Н3/Н4 попеременно", Text(setB, "lbMode"));
                Assert.StartsWith("Параметры системы B:", setB.TextParam());
            }
        }

        [Fact]
        public void System_BytesToWrite_ShownOrFactory()
        {
            using (var f = H.Open())
            {
                var set = H.Get<SettTabl>(f, "SetB");
                // Before any block is shown, the bytes to write are system B's factory block.
                Assert.Equal(SettForm.DefaultBytes("SETB"), set.GetBytes(0));
                set.From_Bytes(true, SystemBlock());
                byte[] expected = SystemBlock();
                expected[3] = 0;                // the stamp is not written back
                expected[33] = 6;               // system B's own factory value under a register not shown
                Assert.Equal(expected, set.GetBytes(0));
                // With 5 as the argument, GetBytes returns the factory block even though a block
                // is shown.
                Assert.Equal(SettForm.DefaultBytes("SETB"), set.GetBytes(5));
            }
        }

        [Fact]
        public void System_B_WritesItsOwnRegister()
        {
            using (var stand = new StandIn())
            using (var f = H.Open())
            {
                var set = H.Get<SettTabl>(f, "SetB");
                set.From_Bytes(true, SystemBlock());
                // btUp raises the 41167 time by one hour, from 0x0830 to 0x0930.
                H.Answer<SettForm>(s => { H.Click(s, "btUp_Click"); s.DialogResult = DialogResult.Yes; });
                H.Call(set, "ChangeReg", 41167);
                // The test waits for a read reply with byte count 0xBC (188) and then checks the
                // write. That write is function 06 to unit 1 at register address 0x0556, carrying
                // 0x0930.
                H.WaitFor(() => stand.Log.Contains("< 01 03 BC"));
                Assert.Contains("> 01 06 05 56 09 30", stand.Log);
            }
        }

        [Fact]
        public void Sensor_BitOfOneInputAndSchemeLimits()
        {
            // Index 2 makes the form edit bit 2 only. Up sets it, so 0x21 becomes 0x25 and the
            // label shows ЗАМЫК. Down clears it, and a second down leaves 0x21 unchanged.
            var d3 = new SensForm(40804, 2, 0x21);
            H.Click(d3, "btUp_Click");
            Assert.Equal(0x25, d3.Val);
            Assert.Equal("ЗАМЫК", H.Get<Label>(d3, "lbParam").Text);
            H.Click(d3, "btDown_Click");
            H.Click(d3, "btDown_Click");
            Assert.Equal(0x21, d3.Val);
            Assert.Equal("РАЗМЫК", H.Get<Label>(d3, "lbParam").Text);

            var scheme = new SensForm(40803, 0, SensForm.DefaultValue(40803));
            // The scheme value stops at 1 going down and at 4 after ten steps up.
            H.Click(scheme, "btDown_Click");
            Assert.Equal(1, scheme.Val);
            for (int i = 0; i < 10; i++) H.Click(scheme, "btUp_Click");
            Assert.Equal(4, scheme.Val);

            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 1, 0, 0 }, SensForm.DefaultBytes());
        }
    }
}

/*
 * Shows one snapshot of the module's current values as a column of captioned fields. Init_Data
 * must run first: it builds the DataTable with a string clock column and integer columns, then
 * shows empty fields. From_Bytes decodes a module reply into the row, From_DataTable copies a
 * saved row back in, and Get_DataTable hands out a copy for saving. Every path goes through
 * ClearData, which leaves exactly one row, and then UpdateView, which fills each tagged label from
 * that row through the HrecTabl formatters.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace TTR01U25
{
    /// <summary>
    /// Текущие значения модуля: часы модуля (байты 0-7) и запись текущего часа, разложенная
    /// как запись часового архива (байты 8-39).
    /// </summary>
    public class CurrTabl : UserControl
    {
        private DataTable dataTable;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbClck;
        private System.Windows.Forms.Label lbModA;
        private System.Windows.Forms.Label lbPmp1;
        private System.Windows.Forms.Label lbPmp2;
        private System.Windows.Forms.Label lbModB;
        private System.Windows.Forms.Label lbPmp3;
        private System.Windows.Forms.Label lbPmp4;
        private System.Windows.Forms.Label lbDinp;
        private System.Windows.Forms.Label lbDout;
        private System.Windows.Forms.Label lbFlgs;
        private System.Windows.Forms.Label lbChip;

        /// <summary>
        /// Length of the reply that From_Bytes decodes; it reads offsets 1 to 38 of it.
        /// </summary>
        internal static int NBYTES = 40;

        /// <summary>
        /// Index 0 is empty so day numbers 1-7 index directly; From_Bytes masks with 7, so a day
        /// value of 0 shows as blank.
        /// </summary>
        public static string[] WeekDay = new string[] { "", "Пн", "Вт", "Ср", "Чт", "Пт", "Сб", "Вс" };

        public CurrTabl()
        {
            InitializeComponent();
        }

        public DataTable Get_DataTable()
        {
            // A copy, so the caller cannot change the row behind the labels.
            return dataTable.Copy();
        }

        private DataRow ClearData()
        {
            dataTable.Rows.Clear();
            DataRow row = dataTable.NewRow();
            dataTable.Rows.Add(row);
            return row;
        }

        public void Init_Data(MainForm form, string tableName)
        {
            dataTable = new DataTable(tableName);
            dataTable.Columns.Add(new DataColumn("Clck", typeof(string), null, MappingType.Attribute));
            foreach (string name in new string[] { "ModA", "ModB", "Conf", "Pmp1", "Pmp2", "Pmp3", "Pmp4", "Dinp", "Dout", "Flgs", "Chip" })
            {
                dataTable.Columns.Add(new DataColumn(name, typeof(int), null, MappingType.Attribute));
            }
            UpdateView(ClearData());
        }

        public void From_Bytes(bool NotError, byte[] bbb)
        {
            DataRow row = ClearData();
            // On error the new row keeps DBNull in every column, and UpdateView then blanks all
            // fields.
            if (NotError)
            {
                // Seconds at byte 2, minutes 3, hour 4, day 5, month 6, two-digit year 7; e.g.
                // bytes 5..7 = 9, 3, 25 give 09-03-2025.
                row["Clck"] = String.Format("{0:D2}-{1:D2}-{2:D4} {3:D2}:{4:D2}:{5:D2} {6}",
                    bbb[5], bbb[6], bbb[7] + 2000, bbb[4], bbb[3], bbb[2], WeekDay[bbb[1] & 7]);
                // Conf holds the mode setting for A in its high nibble and for B in its low
                // nibble; ValueToString splits them.
                row["Conf"] = (int)bbb[22];
                row["Chip"] = HrecTabl.TmprToInt(bbb[23]);
                row["Pmp1"] = BELE.be2u16(bbb, 24);
                row["Pmp2"] = BELE.be2u16(bbb, 26);
                row["Pmp3"] = BELE.be2u16(bbb, 28);
                row["Pmp4"] = BELE.be2u16(bbb, 30);
                row["ModA"] = BELE.be2u16(bbb, 32);
                row["ModB"] = BELE.be2u16(bbb, 34);
                row["Dinp"] = (int)bbb[36];
                row["Dout"] = (int)bbb[37];
                row["Flgs"] = (int)bbb[38];
            }
            UpdateView(row);
        }

        public void From_DataTable(DataTable table)
        {
            DataRow row = ClearData();
            // ItemArray copies by position, so table must have the column order Init_Data builds
            // and at least one row.
            row.ItemArray = table.Rows[0].ItemArray;
            UpdateView(row);
        }

        /// <summary>
        /// Надписи с Tag показывают столбец таблицы с тем же именем; без данных они пусты.
        /// </summary>
        private void UpdateView(DataRow row)
        {
            foreach (Control con in Controls)
            {
                if (con.Tag != null)
                {
                    // Clck is a string only after a successful decode, so DBNull there blanks
                    // every label before any int cast is tried.
                    con.Text = (row["Clck"] is string) ? ValueToString((string)con.Tag, row) : "";
                }
            }
        }

        private static string ValueToString(string name, DataRow row)
        {
            switch (name)
            {
                case "Clck": return (string)row["Clck"];
                // E.g. Conf 0x31 passes 3 with ModA and 1 with ModB.
                case "ModA": return HrecTabl.ModsToString((int)row["ModA"], ((int)row["Conf"]) >> 4);
                case "ModB": return HrecTabl.ModsToString((int)row["ModB"], ((int)row["Conf"]) & 0x0f);
                case "Dinp": return HrecTabl.DinpToString((int)row["Dinp"]);
                case "Dout": return HrecTabl.DoutToString((int)row["Dout"]);
                case "Flgs": return HrecTabl.FlgsToString((int)row["Flgs"]);
                case "Chip": return HrecTabl.TmprToString((int)row["Chip"]);
            }
            // The only remaining tags are Pmp1 to Pmp4.
            return HrecTabl.PumpToString((int)row[name]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.Label fnClck = new System.Windows.Forms.Label();
            this.lbClck = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnModA = new System.Windows.Forms.Label();
            this.lbModA = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnPmp1 = new System.Windows.Forms.Label();
            this.lbPmp1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnPmp2 = new System.Windows.Forms.Label();
            this.lbPmp2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnModB = new System.Windows.Forms.Label();
            this.lbModB = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnPmp3 = new System.Windows.Forms.Label();
            this.lbPmp3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnPmp4 = new System.Windows.Forms.Label();
            this.lbPmp4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnDinp = new System.Windows.Forms.Label();
            this.lbDinp = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnDout = new System.Windows.Forms.Label();
            this.lbDout = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnFlgs = new System.Windows.Forms.Label();
            this.lbFlgs = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnChip = new System.Windows.Forms.Label();
            this.lbChip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // fnClck
            // 
            fnClck.AutoSize = true;
            fnClck.Location = new System.Drawing.Point(20, 27);
            fnClck.Name = "fnClck";
            fnClck.Text = "Время модуля";
            // 
            // lbClck
            // 
            this.lbClck.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbClck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbClck.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbClck.Location = new System.Drawing.Point(160, 20);
            this.lbClck.Name = "lbClck";
            this.lbClck.Size = new System.Drawing.Size(420, 28);
            this.lbClck.Tag = "Clck";
            this.lbClck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fnModA
            // 
            fnModA.AutoSize = true;
            fnModA.Location = new System.Drawing.Point(20, 63);
            fnModA.Name = "fnModA";
            fnModA.Text = "Режимы А";
            // 
            // lbModA
            // 
            this.lbModA.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbModA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbModA.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbModA.Location = new System.Drawing.Point(160, 56);
            this.lbModA.Name = "lbModA";
            this.lbModA.Size = new System.Drawing.Size(420, 28);
            this.lbModA.Tag = "ModA";
            this.lbModA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fnPmp1
            // 
            fnPmp1.AutoSize = true;
            fnPmp1.Location = new System.Drawing.Point(20, 99);
            fnPmp1.Name = "fnPmp1";
            fnPmp1.Text = "Наработка Н1, мин";
            // 
            // lbPmp1
            // 
            this.lbPmp1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbPmp1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPmp1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbPmp1.Location = new System.Drawing.Point(160, 92);
            this.lbPmp1.Name = "lbPmp1";
            this.lbPmp1.Size = new System.Drawing.Size(420, 28);
            this.lbPmp1.Tag = "Pmp1";
            this.lbPmp1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fnPmp2
            // 
            fnPmp2.AutoSize = true;
            fnPmp2.Location = new System.Drawing.Point(20, 135);
            fnPmp2.Name = "fnPmp2";
            fnPmp2.Text = "Наработка Н2, мин";
            // 
            // lbPmp2
            // 
            this.lbPmp2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbPmp2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPmp2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbPmp2.Location = new System.Drawing.Point(160, 128);
            this.lbPmp2.Name = "lbPmp2";
            this.lbPmp2.Size = new System.Drawing.Size(420, 28);
            this.lbPmp2.Tag = "Pmp2";
            this.lbPmp2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fnModB
            // 
            fnModB.AutoSize = true;
            fnModB.Location = new System.Drawing.Point(20, 171);
            fnModB.Name = "fnModB";
            fnModB.Text = "Режимы В";
            // 
            // lbModB
            // 
            this.lbModB.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbModB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbModB.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbModB.Location = new System.Drawing.Point(160, 164);
            this.lbModB.Name = "lbModB";
            this.lbModB.Size = new System.Drawing.Size(420, 28);
            this.lbModB.Tag = "ModB";
            this.lbModB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fnPmp3
            // 
            fnPmp3.AutoSize = true;
            fnPmp3.Location = new System.Drawing.Point(20, 207);
            fnPmp3.Name = "fnPmp3";
            fnPmp3.Text = "Наработка Н3, мин";
            // 
            // lbPmp3
            // 
            this.lbPmp3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbPmp3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPmp3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbPmp3.Location = new System.Drawing.Point(160, 200);
            this.lbPmp3.Name = "lbPmp3";
            this.lbPmp3.Size = new System.Drawing.Size(420, 28);
            this.lbPmp3.Tag = "Pmp3";
            this.lbPmp3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fnPmp4
            // 
            fnPmp4.AutoSize = true;
            fnPmp4.Location = new System.Drawing.Point(20, 243);
            fnPmp4.Name = "fnPmp4";
            fnPmp4.Text = "Наработка Н4, мин";
            // 
            // lbPmp4
            // 
            this.lbPmp4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbPmp4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPmp4.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbPmp4.Location = new System.Drawing.Point(160, 236);
            this.lbPmp4.Name = "lbPmp4";
            this.lbPmp4.Size = new System.Drawing.Size(420, 28);
            this.lbPmp4.Tag = "Pmp4";
            this.lbPmp4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fnDinp
            // 
            fnDinp.AutoSize = true;
            fnDinp.Location = new System.Drawing.Point(20, 279);
            fnDinp.Name = "fnDinp";
            fnDinp.Text = "Входы";
            // 
            // lbDinp
            // 
            this.lbDinp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbDinp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDinp.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbDinp.Location = new System.Drawing.Point(160, 272);
            this.lbDinp.Name = "lbDinp";
            this.lbDinp.Size = new System.Drawing.Size(420, 28);
            this.lbDinp.Tag = "Dinp";
            this.lbDinp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fnDout
            // 
            fnDout.AutoSize = true;
            fnDout.Location = new System.Drawing.Point(20, 315);
            fnDout.Name = "fnDout";
            fnDout.Text = "Выходы";
            // 
            // lbDout
            // 
            this.lbDout.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbDout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDout.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbDout.Location = new System.Drawing.Point(160, 308);
            this.lbDout.Name = "lbDout";
            this.lbDout.Size = new System.Drawing.Size(420, 28);
            this.lbDout.Tag = "Dout";
            this.lbDout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fnFlgs
            // 
            fnFlgs.AutoSize = true;
            fnFlgs.Location = new System.Drawing.Point(20, 351);
            fnFlgs.Name = "fnFlgs";
            fnFlgs.Text = "События";
            // 
            // lbFlgs
            // 
            this.lbFlgs.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbFlgs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbFlgs.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbFlgs.Location = new System.Drawing.Point(160, 344);
            this.lbFlgs.Name = "lbFlgs";
            this.lbFlgs.Size = new System.Drawing.Size(420, 28);
            this.lbFlgs.Tag = "Flgs";
            this.lbFlgs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fnChip
            // 
            fnChip.AutoSize = true;
            fnChip.Location = new System.Drawing.Point(20, 387);
            fnChip.Name = "fnChip";
            fnChip.Text = "Тчип, °С";
            // 
            // lbChip
            // 
            this.lbChip.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbChip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbChip.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbChip.Location = new System.Drawing.Point(160, 380);
            this.lbChip.Name = "lbChip";
            this.lbChip.Size = new System.Drawing.Size(420, 28);
            this.lbChip.Tag = "Chip";
            this.lbChip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurrTabl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(fnClck);
            this.Controls.Add(this.lbClck);
            this.Controls.Add(fnModA);
            this.Controls.Add(this.lbModA);
            this.Controls.Add(fnPmp1);
            this.Controls.Add(this.lbPmp1);
            this.Controls.Add(fnPmp2);
            this.Controls.Add(this.lbPmp2);
            this.Controls.Add(fnModB);
            this.Controls.Add(this.lbModB);
            this.Controls.Add(fnPmp3);
            this.Controls.Add(this.lbPmp3);
            this.Controls.Add(fnPmp4);
            this.Controls.Add(this.lbPmp4);
            this.Controls.Add(fnDinp);
            this.Controls.Add(this.lbDinp);
            this.Controls.Add(fnDout);
            this.Controls.Add(this.lbDout);
            this.Controls.Add(fnFlgs);
            this.Controls.Add(this.lbFlgs);
            this.Controls.Add(fnChip);
            this.Controls.Add(this.lbChip);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "CurrTabl";
            this.Size = new System.Drawing.Size(1008, 534);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

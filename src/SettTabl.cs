/*
 * Shows one pump system's parameter block and keeps it in a one-row DataTable. Every child control
 * with a Tag stands for one register and gets a column named "R" plus that tag. Init_Data must run
 * first, because it creates the table that all the other methods read through Rows[0]. The row is
 * filled by From_Bytes, which decodes a block read from the controller, or by From_DataTable,
 * which loads a saved copy. GetBytes packs the values back into a block for writing.
 * Double-clicking a value, or using its menu item, opens SettForm and writes the new value through
 * MainForm.WriteSingle, moving system B's registers 200 higher.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace TTR01U25
{
    /// <summary>
    /// Параметры насосной системы A (регистры 41101-41194) или B (41301-41394).
    /// Надписи хранят в Tag регистр в нумерации системы A, как ожидает SettForm.
    /// </summary>
    public class SettTabl : UserControl
    {
        /// <summary>
        /// Used both to write registers and as the owner passed to SettForm.
        /// </summary>
        private MainForm mainForm;
        private DataTable dataTable;
        /// <summary>
        /// Set by lb_MouseDown. When the context menu item is clicked, the sender is the menu item
        /// and not the label, so the handler reads the register from here.
        /// </summary>
        private int ChangeTag;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip context;
        private System.Windows.Forms.ToolTip toolTip;
        private TimeCtrl timeCtrl;
        private System.Windows.Forms.Label lbConf;
        private System.Windows.Forms.Label lbMode;
        private System.Windows.Forms.Label lbPrsk;
        private System.Windows.Forms.Label lbOstn;
        private System.Windows.Forms.Label lbVoff;
        private System.Windows.Forms.Label lbNrst;
        private System.Windows.Forms.Label lbRbch;

        /// <summary>
        /// Registers 41101..41194 are 94 registers of two bytes each, 188 bytes in all. The last
        /// schedule cell, 41194, sits at bytes 186 and 187.
        /// </summary>
        internal static int NBYTES = 188;

        public SettTabl()
        {
            InitializeComponent();
            // недельное расписание: 4 регистра на каждый день, с 41167
            string[] head = { "ВКЛ 1", "ВЫКЛ 1", "ВКЛ 2", "ВЫКЛ 2" };
            // The column headers have no Tag, so the loops that go over tagged controls skip them.
            for (int i = 0; i < 4; i++)
            {
                Label fn = new Label();
                fn.Location = new System.Drawing.Point(370 + i * 60, 12);
                fn.Size = new System.Drawing.Size(58, 16);
                fn.Text = head[i];
                fn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                Controls.Add(fn);
            }
            for (int day = 0; day < 7; day++)
            {
                Label fn = new Label();
                fn.Location = new System.Drawing.Point(335, 30 + day * 30);
                fn.Size = new System.Drawing.Size(32, 26);
                // WeekDay is indexed from 1, so row 0 takes entry 1.
                fn.Text = CurrTabl.WeekDay[day + 1];
                fn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                Controls.Add(fn);
                for (int i = 0; i < 4; i++)
                {
                    Label lb = new Label();
                    lb.BackColor = System.Drawing.Color.WhiteSmoke;
                    lb.BorderStyle = BorderStyle.FixedSingle;
                    lb.ContextMenuStrip = context;
                    lb.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
                    lb.Location = new System.Drawing.Point(370 + i * 60, 30 + day * 30);
                    lb.Size = new System.Drawing.Size(58, 26);
                    // Seven days of four cells give tags 41167..41194. For example, day 2 with
                    // cell 1 gives 41167 + 8 + 1 = 41176.
                    lb.Tag = (41167 + day * 4 + i).ToString();
                    lb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    lb.DoubleClick += new EventHandler(change_Click);
                    lb.MouseDown += new MouseEventHandler(lb_MouseDown);
                    Controls.Add(lb);
                }
            }
        }

        public DataTable Get_DataTable()
        {
            // Returns a copy, so the caller can change or keep it without touching the row behind
            // the view.
            return dataTable.Copy();
        }

        private DataRow ClearData()
        {
            // Keeps exactly one row, with every cell DBNull until a value is stored.
            dataTable.Rows.Clear();
            DataRow row = dataTable.NewRow();
            dataTable.Rows.Add(row);
            return row;
        }

        public void Init_Data(MainForm form, string tableName)
        {
            mainForm = form;
            dataTable = new DataTable(tableName);
            // Time, Hash and Conf come first; the register columns follow in Controls order, for
            // example R41151.
            dataTable.Columns.Add(new DataColumn("Time", typeof(string), null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Hash", typeof(int), null, MappingType.Attribute));
            dataTable.Columns.Add(new DataColumn("Conf", typeof(int), null, MappingType.Attribute));
            foreach (Control con in Controls)
            {
                if (con.Tag != null)
                {
                    dataTable.Columns.Add(new DataColumn("R" + con.Tag, typeof(int), null, MappingType.Attribute));
                }
            }
            ClearData();
            ClearView();
        }

        /// <summary>
        /// When NotError is false, the view and the row are left empty. Each register is read
        /// big-endian at offset 2 × (tag − 41101): 41151 comes from bytes 100 and 101, and Conf
        /// (register 41103) from bytes 4 and 5.
        /// </summary>
        public void From_Bytes(bool NotError, byte[] bbb)
        {
            ClearView();
            DataRow row = ClearData();
            if (NotError)
            {
                timeCtrl.UpdateView(row, TimeCtrl.FromBytes(bbb), bbb[3] & 1);
                UpdateConf(row, BELE.be2u16(bbb, 4));
                foreach (Control con in Controls)
                {
                    if (con.Tag != null)
                    {
                        UpdateReg(row, con, BELE.be2u16(bbb, 2 * (Convert.ToInt32(con.Tag) - 41101)));
                    }
                }
            }
        }

        public void From_DataTable(DataTable table)
        {
            ClearView();
            DataRow row = ClearData();
            // Expects at least one row and the same column names. The casts with "as int?" turn
            // DBNull into null, so saved blanks stay blank.
            DataRow source = table.Rows[0];
            timeCtrl.UpdateView(row, source["Time"] as string, source["Hash"] as int?);
            UpdateConf(row, source["Conf"] as int?);
            foreach (Control con in Controls)
            {
                if (con.Tag != null)
                {
                    UpdateReg(row, con, source["R" + con.Tag] as int?);
                }
            }
        }

        private void ClearView()
        {
            timeCtrl.ClearView();
            lbConf.Text = null;
            foreach (Control con in Controls)
            {
                if (con.Tag != null) con.Text = null;
            }
        }

        private void UpdateConf(DataRow row, int? conf)
        {
            if (conf != null)
            {
                row["Conf"] = conf.Value;
                lbConf.Text = HrecTabl.ConfToString(conf.Value);
            }
        }

        private void UpdateReg(DataRow row, Control con, int? val)
        {
            // A null value leaves the cell DBNull and the label cleared by ClearView.
            if (val != null)
            {
                row["R" + con.Tag] = val.Value;
                con.Text = RegToString(Convert.ToInt32(con.Tag), val.Value);
            }
        }

        private string RegToString(int reg, int val)
        {
            // Mode 41151 is named after the pumps of this table's system. A 41154 value of 0 shows
            // as ВЫКЛ, and a 41155 value of 255 shows as unlimited. Schedule registers show as
            // hh:mm, and all others as a plain number.
            switch (reg)
            {
                case 41151: return ModPToString(val, dataTable.TableName);
                case 41154: return VoffToString(val);
                case 41155: return NrstToString(val);
            }
            return (reg >= 41167) ? WeekToString(val) : val.ToString();
        }

        internal string Get_Conf()
        {
            int? conf = dataTable.Rows[0]["Conf"] as int?;
            return (conf != null) ? HrecTabl.ConfToString(conf.Value) : "";
        }

        /// <summary>
        /// Заводские значения, а для конфигурации 0 поверх них показанные значения.
        /// </summary>
        internal byte[] GetBytes(int conf)
        {
            // With any conf other than 0, only the factory values are returned. With conf 0,
            // stored values overwrite them, and a null value keeps the factory bytes.
            byte[] bytes = SettForm.DefaultBytes(dataTable.TableName);
            if (conf == 0)
            {
                DataRow row = dataTable.Rows[0];
                PutReg(bytes, 41103, row["Conf"] as int?);
                foreach (Control con in Controls)
                {
                    if (con.Tag != null)
                    {
                        PutReg(bytes, Convert.ToInt32(con.Tag), row["R" + con.Tag] as int?);
                    }
                }
            }
            return bytes;
        }

        private static void PutReg(byte[] bytes, int reg, int? val)
        {
            if (val != null)
            {
                // High byte first: 41152 with value 300 puts 1 in byte 102 and 44 in byte 103.
                bytes[2 * (reg - 41101)] = (byte)(val >> 8);
                bytes[2 * (reg - 41101) + 1] = (byte)val;
            }
        }

        public static string ModPToString(int mode, string name)
        {
            // Table SETB names its pumps Н3 and Н4; any other name uses Н1 and Н2. Modes outside
            // 0..6 show as "??".
            string n1 = (name == "SETB") ? "Н3" : "Н1";
            string n2 = (name == "SETB") ? "Н4" : "Н2";
            switch (mode)
            {
                case 0: return "ВЫКЛ";
                case 1: return "только " + n1;
                case 2: return "только " + n2;
                case 3: return n1 + " и " + n2;
                case 4: return n1 + "/" + n2 + " попеременно";
                case 5: return n1 + ", резерв " + n2;
                case 6: return n2 + ", резерв " + n1;
            }
            return "??";
        }

        public static string VoffToString(int v)
        {
            return (v == 0) ? "ВЫКЛ" : v.ToString();
        }

        public static string NrstToString(int v)
        {
            return (v == 255) ? "без огранич." : v.ToString();
        }

        public static string WeekToString(int v)
        {
            // The high byte gives hours and the low byte minutes: 0x0730 gives "07:48".
            return String.Format("{0:D2}:{1:D2}", v >> 8, v & 0xFF);
        }

        private void lb_MouseDown(object sender, MouseEventArgs e)
        {
            Control con = sender as Control;
            // MouseDown fires before the context menu opens and before a double-click, so both
            // handlers see the register of the label that was pressed.
            ChangeTag = Convert.ToInt32(con.Tag);
        }

        private void change_Click(object sender, EventArgs e)
        {
            ChangeReg(ChangeTag);
        }

        private void ChangeReg(int reg)
        {
            int? val = dataTable.Rows[0]["R" + reg] as int?;
            // When nothing has been read for this register, the dialog starts from the factory
            // value.
            SettForm f = new SettForm(reg, val.HasValue ? val.Value : SettForm.DefaultValue(reg), dataTable.TableName, mainForm);
            if (DialogResult.Yes == f.ShowDialog())
            {
                // Tags use system A numbers, so system B writes 200 higher: 41151 becomes 41351.
                mainForm.WriteSingle((dataTable.TableName == "SETB") ? reg + 200 : reg, f.Val);
            }
        }

        /// <summary>
        /// Отображение для копирования.
        /// </summary>
        internal string TextParam()
        {
            StringBuilder sb = new StringBuilder();
            DataRow row = dataTable.Rows[0];
            sb.AppendLine(((dataTable.TableName == "SETB") ? "Параметры системы B:" : "Параметры системы A:")
                + "            " + row["Time"].ToString());
            if (row["Conf"] is int) sb.AppendLine(" -Конфигурация:                 " + Get_Conf());
            foreach (Control con in Controls)
            {
                int? val = (con.Tag != null) ? row["R" + con.Tag] as int? : null;
                if (val != null)
                {
                    int reg = Convert.ToInt32(con.Tag);
                    // Registers below 41167 take their name from the tooltip. Schedule names come
                    // from the tag: 41176 is offset 9, which gives day WeekDay[3]; the tag is
                    // even, so ВЫКЛ; and 9 % 4 / 2 + 1 = 1.
                    string name = (reg < 41167) ? toolTip.GetToolTip(con)
                        : CurrTabl.WeekDay[(reg - 41167) / 4 + 1] + " " + ((reg % 2 == 1) ? "ВКЛ " : "ВЫКЛ ") + ((reg - 41167) % 4 / 2 + 1);
                    // Names are padded to 32 characters, so the values line up in a column.
                    sb.AppendLine((" -" + name + ":").PadRight(32) + RegToString(reg, val.Value));
                }
            }
            return sb.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each value label carries its system A register in Tag and shares the context menu,
        /// change_Click and lb_MouseDown. The fn labels have no Tag, and the tooltip text set here
        /// is the name TextParam prints.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripMenuItem tsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.context = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timeCtrl = new TTR01U25.TimeCtrl();
            System.Windows.Forms.Label fnConf = new System.Windows.Forms.Label();
            this.lbConf = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnMode = new System.Windows.Forms.Label();
            this.lbMode = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnPrsk = new System.Windows.Forms.Label();
            this.lbPrsk = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnOstn = new System.Windows.Forms.Label();
            this.lbOstn = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnVoff = new System.Windows.Forms.Label();
            this.lbVoff = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnNrst = new System.Windows.Forms.Label();
            this.lbNrst = new System.Windows.Forms.Label();
            System.Windows.Forms.Label fnRbch = new System.Windows.Forms.Label();
            this.lbRbch = new System.Windows.Forms.Label();
            this.context.SuspendLayout();
            this.SuspendLayout();
            // 
            // fnConf
            // 
            fnConf.AutoSize = true;
            fnConf.Location = new System.Drawing.Point(12, 76);
            fnConf.Name = "fnConf";
            fnConf.Text = "Конфигурация";
            // 
            // lbConf
            // 
            this.lbConf.BackColor = System.Drawing.Color.Gainsboro;
            this.lbConf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbConf.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbConf.Location = new System.Drawing.Point(180, 70);
            this.lbConf.Name = "lbConf";
            this.lbConf.Size = new System.Drawing.Size(130, 26);
            this.lbConf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fnMode
            // 
            fnMode.AutoSize = true;
            fnMode.Location = new System.Drawing.Point(12, 110);
            fnMode.Name = "fnMode";
            fnMode.Text = "Режим работы насосов";
            // 
            // lbMode
            // 
            this.lbMode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbMode.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbMode.Location = new System.Drawing.Point(180, 104);
            this.lbMode.Name = "lbMode";
            this.lbMode.Size = new System.Drawing.Size(130, 26);
            this.lbMode.ContextMenuStrip = this.context;
            this.lbMode.Tag = "41151";
            this.lbMode.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbMode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            this.toolTip.SetToolTip(this.lbMode, "Режим работы насосов");
            this.lbMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fnPrsk
            // 
            fnPrsk.AutoSize = true;
            fnPrsk.Location = new System.Drawing.Point(12, 144);
            fnPrsk.Name = "fnPrsk";
            fnPrsk.Text = "Время разгона насоса, сек";
            // 
            // lbPrsk
            // 
            this.lbPrsk.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbPrsk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPrsk.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbPrsk.Location = new System.Drawing.Point(180, 138);
            this.lbPrsk.Name = "lbPrsk";
            this.lbPrsk.Size = new System.Drawing.Size(130, 26);
            this.lbPrsk.ContextMenuStrip = this.context;
            this.lbPrsk.Tag = "41152";
            this.lbPrsk.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbPrsk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            this.toolTip.SetToolTip(this.lbPrsk, "Время разгона насоса, сек");
            this.lbPrsk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fnOstn
            // 
            fnOstn.AutoSize = true;
            fnOstn.Location = new System.Drawing.Point(12, 178);
            fnOstn.Name = "fnOstn";
            fnOstn.Text = "Время торможения насоса, сек";
            // 
            // lbOstn
            // 
            this.lbOstn.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbOstn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbOstn.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbOstn.Location = new System.Drawing.Point(180, 172);
            this.lbOstn.Name = "lbOstn";
            this.lbOstn.Size = new System.Drawing.Size(130, 26);
            this.lbOstn.ContextMenuStrip = this.context;
            this.lbOstn.Tag = "41153";
            this.lbOstn.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbOstn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            this.toolTip.SetToolTip(this.lbOstn, "Время торможения насоса, сек");
            this.lbOstn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fnVoff
            // 
            fnVoff.AutoSize = true;
            fnVoff.Location = new System.Drawing.Point(12, 212);
            fnVoff.Name = "fnVoff";
            fnVoff.Text = "Период перезапуска, мин";
            // 
            // lbVoff
            // 
            this.lbVoff.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbVoff.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbVoff.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbVoff.Location = new System.Drawing.Point(180, 206);
            this.lbVoff.Name = "lbVoff";
            this.lbVoff.Size = new System.Drawing.Size(130, 26);
            this.lbVoff.ContextMenuStrip = this.context;
            this.lbVoff.Tag = "41154";
            this.lbVoff.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbVoff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            this.toolTip.SetToolTip(this.lbVoff, "Период перезапуска, мин");
            this.lbVoff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fnNrst
            // 
            fnNrst.AutoSize = true;
            fnNrst.Location = new System.Drawing.Point(12, 246);
            fnNrst.Name = "fnNrst";
            fnNrst.Text = "Количество перезапусков";
            // 
            // lbNrst
            // 
            this.lbNrst.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbNrst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNrst.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbNrst.Location = new System.Drawing.Point(180, 240);
            this.lbNrst.Name = "lbNrst";
            this.lbNrst.Size = new System.Drawing.Size(130, 26);
            this.lbNrst.ContextMenuStrip = this.context;
            this.lbNrst.Tag = "41155";
            this.lbNrst.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbNrst.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            this.toolTip.SetToolTip(this.lbNrst, "Количество перезапусков");
            this.lbNrst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fnRbch
            // 
            fnRbch.AutoSize = true;
            fnRbch.Location = new System.Drawing.Point(12, 280);
            fnRbch.Name = "fnRbch";
            fnRbch.Text = "Время прогона насоса, сек";
            // 
            // lbRbch
            // 
            this.lbRbch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbRbch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRbch.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbRbch.Location = new System.Drawing.Point(180, 274);
            this.lbRbch.Name = "lbRbch";
            this.lbRbch.Size = new System.Drawing.Size(130, 26);
            this.lbRbch.ContextMenuStrip = this.context;
            this.lbRbch.Tag = "41156";
            this.lbRbch.DoubleClick += new System.EventHandler(this.change_Click);
            this.lbRbch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
            this.toolTip.SetToolTip(this.lbRbch, "Время прогона насоса, сек");
            this.lbRbch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // context
            // 
            this.context.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsMenuItem });
            this.context.Name = "context";
            this.context.Size = new System.Drawing.Size(127, 26);
            // 
            // tsMenuItem
            // 
            tsMenuItem.BackColor = System.Drawing.Color.WhiteSmoke;
            tsMenuItem.ForeColor = System.Drawing.Color.Black;
            tsMenuItem.Image = global::TTR01U25.Properties.Resources.tool;
            tsMenuItem.Name = "tsMenuItem";
            tsMenuItem.Size = new System.Drawing.Size(126, 22);
            tsMenuItem.Text = "изменить";
            tsMenuItem.Click += new System.EventHandler(this.change_Click);
            // 
            // timeCtrl
            // 
            this.timeCtrl.BackColor = System.Drawing.Color.LightGray;
            this.timeCtrl.ForeColor = System.Drawing.Color.Black;
            this.timeCtrl.Location = new System.Drawing.Point(12, 6);
            this.timeCtrl.Name = "timeCtrl";
            this.timeCtrl.SettView = false;
            this.timeCtrl.Size = new System.Drawing.Size(306, 58);
            this.timeCtrl.TabIndex = 91;
            // 
            // SettTabl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.timeCtrl);
            this.Controls.Add(fnConf);
            this.Controls.Add(this.lbConf);
            this.Controls.Add(fnMode);
            this.Controls.Add(this.lbMode);
            this.Controls.Add(fnPrsk);
            this.Controls.Add(this.lbPrsk);
            this.Controls.Add(fnOstn);
            this.Controls.Add(this.lbOstn);
            this.Controls.Add(fnVoff);
            this.Controls.Add(this.lbVoff);
            this.Controls.Add(fnNrst);
            this.Controls.Add(this.lbNrst);
            this.Controls.Add(fnRbch);
            this.Controls.Add(this.lbRbch);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "SettTabl";
            this.Size = new System.Drawing.Size(617, 394);
            this.context.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

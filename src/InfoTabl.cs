/*
 * A user control that keeps one row of device info (time, hash flag, edit value, version, number,
 * text, processor ID) in a DataTable and shows it on labels and a TimeCtrl. Init_Data must run
 * first, because it stores the MainForm and builds the table that every other method uses.
 * From_DataTable and From_Bytes each clear the labels and the row, then pass values to the Update
 * helpers, which skip nulls and write to both the row and the labels. Editing the text label sends
 * 80 encoded bytes back through MainForm.WriteMultiple.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Text;
using System.Media;

namespace TTR01U25
{
  public class InfoTabl : UserControl
  {
    private MainForm mainForm;
    private DataTable dataTable;

    /// <summary>
    /// Set by lb_MouseDown from the pressed label's Tag, so change_Click knows which target the
    /// menu or double-click refers to.
    /// </summary>
    private int ChangeTag;

    private Label lbText;
    private Label lbNumb;
    private Label lbVers;

    private Label lbProc;
    private TimeCtrl timeCtrl;

    private ContextMenuStrip context;
    private System.ComponentModel.IContainer components;

    public static int NBYTES = 128;
    
    public InfoTabl()
    {
      InitializeComponent();
      lbProc.Visible = false;
    }
    
    public DataTable Get_DataTable() 
    {
      // Callers get a copy, so changing it does not touch the displayed row.
      return dataTable.Copy();
    }


    /// <summary>
    /// Leaves exactly one empty row, since every reader uses Rows[0]; its fields stay DBNull until
    /// an Update helper fills them.
    /// </summary>
    private DataRow ClearData() 
    {
      dataTable.Rows.Clear();
      DataRow row = dataTable.NewRow();
      dataTable.Rows.Add(row);
      return row;
    }

    public void Init_Data(MainForm form, string tableName) 
    {
      mainForm = form;
      
      dataTable = new DataTable(tableName);
      dataTable.Columns.Add(new DataColumn("Time", typeof(string), null, MappingType.Attribute));
      dataTable.Columns.Add(new DataColumn("Hash", typeof(int), null, MappingType.Attribute));
      dataTable.Columns.Add(new DataColumn("Edit", typeof(int), null, MappingType.Attribute));
      dataTable.Columns.Add(new DataColumn("Vers", typeof(string), null, MappingType.Attribute));
      dataTable.Columns.Add(new DataColumn("Numb", typeof(string), null, MappingType.Attribute));
      dataTable.Columns.Add(new DataColumn("Text", typeof(string), null, MappingType.Attribute));
      dataTable.Columns.Add(new DataColumn("Proc", typeof(string), null, MappingType.Attribute));
      // инициализация начинки таблицы как однострочной
      
      ClearData();
      ClearView();
    }

    public void From_DataTable(DataTable table) 
    {
      ClearView();
      DataRow row = ClearData();
      // Only the first source row is read, and a source with no rows throws. DBNull cast with "as"
      // gives null, so a missing value is skipped rather than stored.
      DataRow tRow = table.Rows[0];
      // чтение по именам без учета последовательности и полного соответствия
      // работает только на одной строке   
      UpdateEdit(row, tRow["Edit"] as int?);
      UpdateVers(row, tRow["Vers"] as string);
      UpdateNumb(row, tRow["Numb"] as string);
      UpdateText(row, tRow["Text"] as string);
      timeCtrl.UpdateView(row, tRow["Time"] as string, tRow["Hash"] as int?);
    }

    public void From_Bytes(bool NotError, byte[] bbb) 
    {
      ClearView();
      DataRow row = ClearData();
      // When NotError is false, the view and row stay blank. Layout: bit 0 of byte 3 is the hash
      // flag, Edit is at 8, Numb is 6 bytes at 10, Text is 80 bytes at 16, and Vers is 32 bytes at
      // 96, so bbb needs at least 128 bytes.
      if (NotError)
      {
        timeCtrl.UpdateView(row, TimeCtrl.FromBytes(bbb), bbb[3] & 1);
        UpdateEdit(row, BELE.be2u16(bbb, 8));
        UpdateVers(row, BytesToString(bbb, 96, 32));
        UpdateNumb(row, BytesToString(bbb, 10, 6));
        UpdateText(row, BytesToString(bbb, 16, 80));
      }
    }

    private void ClearView() 
    {
      timeCtrl.ClearView();
      lbVers.Text = lbNumb.Text = lbText.Text = null;
    }

    
    private void UpdateEdit(DataRow row, int? Edit) 
    {
      if (Edit != null) 
      {
        row["Edit"] = Edit.Value;
      }
    }
    
    private void UpdateVers(DataRow row, string str) 
    {
      if (str != null) 
      {
        row["Vers"] = str;
        lbVers.Text = str;
      }
    }
    
    private void UpdateNumb(DataRow row, string str) 
    {
      if (str != null) 
      {
        row["Numb"] = str;
        lbNumb.Text = str;
        // For example, Numb "123456" sets the window title to "№123456".
        mainForm.UpdateWindowText('№' + str);
      }
    }

    private void UpdateText(DataRow row, string str) 
    {
      if (str != null) 
      {
        row["Text"] = str;
        lbText.Text = str;
      }
    }
    
    private void UpdateProc(DataRow row, string str) 
    {
      if (str != null) 
      {
        row["Proc"] = str;
        lbProc.Text = "ID:" + str;
      }
    }


    public static string BytesToString(byte[] bbb, int i, int n) 
    {
      // Code page 1251 is also used when change_Click encodes text, so text round-trips the same.
      // Zero padding decodes as '\0' characters.
      Encoding enc = Encoding.GetEncoding(1251);
      return enc.GetString(bbb, i, n);
    }

    /// <summary>
    /// Formats the three little-endian words at offsets 128, 132 and 136 as eight-digit hex, each
    /// preceded by a space, so it needs 140 bytes.
    /// </summary>
    private string ProcToString(byte[] bbb) 
    {
      StringBuilder sb = new StringBuilder();
      uint tmp = BELE.le2u32(bbb, 128);
      sb.Append(" ");
      sb.Append(tmp.ToString("X8"));
      sb.Append(" ");
      tmp = BELE.le2u32(bbb, 132);
      sb.Append(tmp.ToString("X8"));
      sb.Append(" ");
      tmp = BELE.le2u32(bbb, 136);
      sb.Append(tmp.ToString("X8"));
      return sb.ToString();
    }

    
    private void lb_MouseDown(object sender, MouseEventArgs e) 
    {
      Control lb = sender as Control;
      // A label without a Tag gives 0 here, which change_Click ignores.
      ChangeTag = Convert.ToInt32(lb.Tag);
    }
    
    private void change_Click(object sender, EventArgs e) 
    {
      switch (ChangeTag) 
      {
      case 40309: 
        TextForm form = new TextForm();
        form.UserText = dataTable.Rows[0]["Text"] as string;
        if (DialogResult.Yes == form.ShowDialog()) 
        {
          // Text is cut or zero-padded to exactly 80 bytes to match the Text field width; a 5-byte
          // string is followed by 75 zeros.
          byte[] data = new byte [80];
          byte[] bytes = Encoding.GetEncoding(1251).GetBytes(form.UserText);
          Array.Copy(bytes, data, Math.Min(bytes.Length, data.Length));
          mainForm.WriteMultiple(ChangeTag, data);
        }
        break;
      default: break;
      }
    }

    public string Get_Numb() 
    {
      // An unset field returns "", because DBNull converts to an empty string.
      return dataTable.Rows[0]["Numb"].ToString();
    }

    public string Get_Text() 
    {
      return dataTable.Rows[0]["Text"].ToString();
    }
       
    public string Get_Vers() 
    {
      return dataTable.Rows[0]["Vers"].ToString();
    }



    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) components.Dispose();
      base.Dispose(disposing);
    }


    /// <summary>
    /// Only lbText has a Tag and the context menu, so it is the only field that can be edited.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.Label fnText = new Label();
      System.Windows.Forms.Label fnNumb = new Label();
      System.Windows.Forms.Label fnVers = new Label();
      lbText = new System.Windows.Forms.Label();
      lbNumb = new System.Windows.Forms.Label();
      lbVers = new System.Windows.Forms.Label();
      lbProc = new System.Windows.Forms.Label();
      context = new ContextMenuStrip(components);
      System.Windows.Forms.ToolStripMenuItem change = new System.Windows.Forms.ToolStripMenuItem();
      this.timeCtrl = new TTR01U25.TimeCtrl();
      this.context.SuspendLayout();
      this.SuspendLayout();
      // 
      // fnText
      // 
      fnText.AutoSize = true;
      fnText.Location = new System.Drawing.Point(15, 105);
      fnText.Name = "fnText";
      fnText.Size = new System.Drawing.Size(37, 13);
      fnText.TabIndex = 40;
      fnText.Text = "Текст";
      // 
      // fnNumb
      // 
      fnNumb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      fnNumb.AutoSize = true;
      fnNumb.Location = new System.Drawing.Point(157, 55);
      fnNumb.Name = "fnNumb";
      fnNumb.Size = new System.Drawing.Size(97, 13);
      fnNumb.TabIndex = 39;
      fnNumb.Text = "Заводской номер";
      // 
      // fnVers
      // 
      fnVers.AutoSize = true;
      fnVers.Location = new System.Drawing.Point(13, 6);
      fnVers.Name = "fnVers";
      fnVers.Size = new System.Drawing.Size(63, 13);
      fnVers.TabIndex = 36;
      fnVers.Text = "Версия ПО";
      // 
      // lbText
      // 
      this.lbText.BackColor = System.Drawing.Color.WhiteSmoke;
      this.lbText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lbText.ContextMenuStrip = this.context;
      this.lbText.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.lbText.Location = new System.Drawing.Point(12, 120);
      this.lbText.Name = "lbText";
      this.lbText.Size = new System.Drawing.Size(249, 239);
      this.lbText.TabIndex = 37;
      this.lbText.Tag = "40309";
      this.lbText.DoubleClick += new System.EventHandler(this.change_Click);
      this.lbText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_MouseDown);
      // 
      // lbNumb
      // 
      this.lbNumb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lbNumb.BackColor = System.Drawing.Color.Gainsboro;
      this.lbNumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lbNumb.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.lbNumb.Location = new System.Drawing.Point(154, 70);
      this.lbNumb.Name = "lbNumb";
      this.lbNumb.Size = new System.Drawing.Size(107, 32);
      this.lbNumb.TabIndex = 38;
      this.lbNumb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lbVers
      // 
      this.lbVers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lbVers.BackColor = System.Drawing.Color.Gainsboro;
      this.lbVers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lbVers.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
      this.lbVers.Location = new System.Drawing.Point(12, 20);
      this.lbVers.Name = "lbVers";
      this.lbVers.Size = new System.Drawing.Size(249, 24);
      this.lbVers.TabIndex = 35;
      this.lbVers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lbProc
      // 
      this.lbProc.AutoSize = true;
      this.lbProc.Location = new System.Drawing.Point(82, 5);
      this.lbProc.Name = "lbProc";
      this.lbProc.Size = new System.Drawing.Size(21, 13);
      this.lbProc.TabIndex = 41;
      this.lbProc.Text = "ID:";
      // 
      // context
      // 
      this.context.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { change });
      this.context.Name = "context";
      this.context.Size = new System.Drawing.Size(127, 26);
      // 
      // change
      // 
      change.BackColor = System.Drawing.Color.WhiteSmoke;
      change.ForeColor = System.Drawing.Color.Black;
      change.Image = global::TTR01U25.Properties.Resources.tool;
      change.Name = "tsMenuItem";
      change.Size = new System.Drawing.Size(126, 22);
      change.Text = "изменить";
      change.Click += new System.EventHandler(this.change_Click);
      // 
      // timeCtrl
      // 
      this.timeCtrl.BackColor = System.Drawing.Color.LightGray;
      this.timeCtrl.ForeColor = System.Drawing.Color.Black;
      this.timeCtrl.Location = new System.Drawing.Point(12, 362);
      this.timeCtrl.Name = "timeCtrl";
      this.timeCtrl.SettView = false;
      this.timeCtrl.Size = new System.Drawing.Size(324, 58);
      this.timeCtrl.TabIndex = 42;
      // 
      // InfoTabl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.LightGray;
      this.Controls.Add(fnText);
      this.Controls.Add(this.timeCtrl);
      this.Controls.Add(fnNumb);
      this.Controls.Add(this.lbText);
      this.Controls.Add(this.lbNumb);
      this.Controls.Add(fnVers);
      this.Controls.Add(this.lbVers);
      this.Controls.Add(this.lbProc);
      this.ForeColor = System.Drawing.Color.Black;
      this.Name = "InfoTabl";
      this.Size = new System.Drawing.Size(274, 429);
      this.context.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

  }
}

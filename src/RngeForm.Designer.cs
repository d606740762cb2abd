using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TTR01U25
{
  public partial class RngeForm : Form
  {
    // ==================================================================
    private IContainer components;
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
          this.lbMess = new System.Windows.Forms.Label();
          this.label2 = new System.Windows.Forms.Label();
          this.label1 = new System.Windows.Forms.Label();
          this.pickerTo = new System.Windows.Forms.DateTimePicker();
          this.pickerFrom = new System.Windows.Forms.DateTimePicker();
          this.btNo = new System.Windows.Forms.Button();
          this.btYes = new System.Windows.Forms.Button();
          this.SuspendLayout();
          // 
          // lbMess
          // 
          this.lbMess.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
          this.lbMess.Location = new System.Drawing.Point(15, 15);
          this.lbMess.Name = "lbMess";
          this.lbMess.Size = new System.Drawing.Size(246, 64);
          this.lbMess.TabIndex = 57;
          this.lbMess.Text = "Оставить записи во временном диапазоне";
          this.lbMess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // label2
          // 
          this.label2.AutoSize = true;
          this.label2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
          this.label2.Location = new System.Drawing.Point(25, 140);
          this.label2.Name = "label2";
          this.label2.Size = new System.Drawing.Size(31, 18);
          this.label2.TabIndex = 55;
          this.label2.Text = "ДО";
          // 
          // label1
          // 
          this.label1.AutoSize = true;
          this.label1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
          this.label1.Location = new System.Drawing.Point(25, 79);
          this.label1.Name = "label1";
          this.label1.Size = new System.Drawing.Size(30, 18);
          this.label1.TabIndex = 56;
          this.label1.Text = "ОТ";
          // 
          // pickerTo
          // 
          this.pickerTo.CalendarFont = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
          this.pickerTo.CalendarForeColor = System.Drawing.Color.Black;
          this.pickerTo.CalendarMonthBackground = System.Drawing.Color.WhiteSmoke;
          this.pickerTo.CalendarTitleBackColor = System.Drawing.Color.LightGray;
          this.pickerTo.CalendarTitleForeColor = System.Drawing.Color.LightSkyBlue;
          this.pickerTo.CalendarTrailingForeColor = System.Drawing.Color.Gray;
          this.pickerTo.CustomFormat = "  dd MMMM yyy  ddd HH ч.";
          this.pickerTo.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
          this.pickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
          this.pickerTo.Location = new System.Drawing.Point(18, 161);
          this.pickerTo.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
          this.pickerTo.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
          this.pickerTo.Name = "pickerTo";
          this.pickerTo.Size = new System.Drawing.Size(243, 25);
          this.pickerTo.TabIndex = 52;
          this.pickerTo.Value = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
          // 
          // pickerFrom
          // 
          this.pickerFrom.CalendarFont = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
          this.pickerFrom.CalendarForeColor = System.Drawing.Color.Black;
          this.pickerFrom.CalendarMonthBackground = System.Drawing.Color.WhiteSmoke;
          this.pickerFrom.CalendarTitleBackColor = System.Drawing.Color.LightGray;
          this.pickerFrom.CalendarTitleForeColor = System.Drawing.Color.LightSkyBlue;
          this.pickerFrom.CalendarTrailingForeColor = System.Drawing.Color.Gray;
          this.pickerFrom.CustomFormat = "  dd MMMM yyy  ddd HH ч.";
          this.pickerFrom.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
          this.pickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
          this.pickerFrom.Location = new System.Drawing.Point(18, 100);
          this.pickerFrom.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
          this.pickerFrom.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
          this.pickerFrom.Name = "pickerFrom";
          this.pickerFrom.Size = new System.Drawing.Size(243, 25);
          this.pickerFrom.TabIndex = 51;
          this.pickerFrom.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
          // 
          // btNo
          //
          this.btNo.BackColor = System.Drawing.Color.WhiteSmoke;
          this.btNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.btNo.Location = new System.Drawing.Point(141, 225);
          this.btNo.Name = "btNo";
          this.btNo.Size = new System.Drawing.Size(66, 33);
          this.btNo.TabIndex = 54;
          this.btNo.Text = "Нет";
          this.btNo.UseVisualStyleBackColor = false;
          // 
          // btYes
          //
          this.btYes.BackColor = System.Drawing.Color.WhiteSmoke;
          this.btYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
          this.btYes.Location = new System.Drawing.Point(69, 225);
          this.btYes.Name = "btYes";
          this.btYes.Size = new System.Drawing.Size(66, 33);
          this.btYes.TabIndex = 53;
          this.btYes.Text = "Да";
          this.btYes.UseVisualStyleBackColor = false;
          // 
          // RngeForm
          // 
          this.AcceptButton = this.btYes;
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackColor = System.Drawing.Color.LightGray;
          this.CancelButton = this.btNo;
          this.ClientSize = new System.Drawing.Size(277, 273);
          this.Controls.Add(this.lbMess);
          this.Controls.Add(this.label2);
          this.Controls.Add(this.label1);
          this.Controls.Add(this.pickerTo);
          this.Controls.Add(this.pickerFrom);
          this.Controls.Add(this.btNo);
          this.Controls.Add(this.btYes);
          this.ForeColor = System.Drawing.Color.Black;
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
          this.Name = "RngeForm";
          this.ShowInTaskbar = false;
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
          this.Text = "RngeForm";
          this.ResumeLayout(false);
          this.PerformLayout();

    }

    private System.Windows.Forms.Label lbMess;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    internal System.Windows.Forms.DateTimePicker pickerTo;
    internal System.Windows.Forms.DateTimePicker pickerFrom;
    private System.Windows.Forms.Button btNo;
    private System.Windows.Forms.Button btYes;
  }
}

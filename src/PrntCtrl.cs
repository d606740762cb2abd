/*
 * Prints an hourly archive table from dataTable through a print dialog followed by a print
 * preview. Print resets the page and row counters and opens the preview, which drives
 * printDocument; its PrintPage handler calls PrintTable once per page. PrintTable draws a title
 * block on the first page or a page-number header on later pages, then column headings, then rows
 * from PrintRow onward until the page fills, and returns true while more remains. PrintRow is
 * shared across pages: values below 10000 index table rows, and 10000 to 10015 step through the
 * optional legend lines. Conf, Number, UserText, IsContA and IsLegend are read while drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;

namespace TTR01U25
{
	public class PrntCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Drawing.Printing.PrintDocument	printDocument;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
		/// <summary>
		/// Must be filled before printing, with columns Time, ModA, ModB, Pmp1 to Pmp4, Dinp and
		/// Flgs; PrintTable casts these cells directly.
		/// </summary>
		public DataTable dataTable = null;
		/// <summary>
		/// Zero-based index of the page being drawn; zero selects the first-page title block.
		/// </summary>
		int PrintPage = 0;
		/// <summary>
		/// Cursor kept between PrintPage calls: a table row index below 10000, then 10000 plus the
		/// legend line number.
		/// </summary>
		int PrintRow = 0;

		public PrntCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrntCtrl));
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.SuspendLayout();
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// printPreviewDialog
			// 
			this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog.Document = this.printDocument;
			this.printPreviewDialog.Enabled = true;
			this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
			this.printPreviewDialog.Name = "printPreviewDialog";
			this.printPreviewDialog.ShowIcon = false;
			this.printPreviewDialog.UseAntiAlias = true;
			this.printPreviewDialog.Visible = false;
			// 
			// PrntCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "PrntCtrl";
			this.ResumeLayout(false);
		}
		#endregion

		public string Conf{get; set;}
		public string Number{get; set;}
		public string UserText{get; set;}

		/// <summary>
		/// True prints ModA, Pmp1, Pmp2 and the 'A' labels; false prints ModB, Pmp3, Pmp4 and the
		/// 'B' labels.
		/// </summary>
		public bool IsContA{get; set;}
		/// <summary>
		/// When true, the legend lines are printed after the table and the print-time footer.
		/// </summary>
		public bool IsLegend{get; set;}

		public void Print()
		{
			PrintDialog pd = new PrintDialog();
			// The dialog writes the chosen printer settings into printDocument, which the preview
			// shares.
			pd.Document = printDocument;

			pd.UseEXDialog = true;

			if(DialogResult.OK == pd.ShowDialog())
			{
				// Counters start from zero so the preview renders from the first page and first
				// row.
				PrintPage = 0;
				PrintRow = 0;

				// ParentForm is dereferenced, so the control has to sit on a form when Print is
				// called.
				printPreviewDialog.Icon = ParentForm.Icon;
				// The preview is 40 pixels narrower and shorter than the parent form.
				printPreviewDialog.Size = ParentForm.Size - new System.Drawing.Size(40, 40);
				printPreviewDialog.StartPosition = FormStartPosition.CenterParent;
				printPreviewDialog.ShowDialog();
			}
			pd.Dispose();
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			bool toPrint = PrintTable(e.Graphics, e.PageBounds);

			// Resetting after the last page lets the same document be rendered again, as happens
			// when printing from the preview window.
			if(!toPrint)
			{
				PrintPage = 0;
				PrintRow = 0;
			}
			e.HasMorePages = toPrint;
		}
		/// <summary>
		/// Draws one page into rect and returns true when another page is needed. It advances
		/// PrintPage and PrintRow as it goes, so the next call continues where this one stopped.
		/// </summary>
		private bool PrintTable(System.Drawing.Graphics g, System.Drawing.Rectangle rect)
		{
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            bool toPrint = false;

            Pen pen = Pens.Black;
            Brush brush = Brushes.Black;
            StringBuilder s = new StringBuilder(16);
            
            using (format)
            using (Font tabFont = new Font ("Arial", 10))
            using (Font fnt = new Font ("Arial", 8))
            {
                RectangleF rR = new RectangleF();
                // Height of one line in the 8-point font; every row, gap and bottom margin below
                // is a multiple of it.
                SizeF szF = g.MeasureString("Arial", fnt);

                if(PrintPage == 0)
                {
                    // The left margin is 3.1 × 25.4 = 78.74 units; the width also removes 1.55 ×
                    // 25.4 = 39.37 units on the right.
                    rR.X = 3.1f * 25.4f;
                    rR.Y = szF.Height;
                    rR.Width = rect.Width - 3.1f * 25.4f - 1.55f * 25.4f;
                    rR.Height = 59.055f;
                    g.DrawString("ТАБЛИЦА ДАННЫХ ЧАСОВОГО АРХИВА", tabFont, brush, rR, format);
                    rR.Y += 0.775f * 25.4f;
                    g.DrawString("МОДУЛЯ TTR-01A №" + Number, tabFont, brush, rR, format);
                    rR.Y += 59.055f;
					szF = g.MeasureString("Конфигурация ", fnt);
					rR.Height = szF.Height;
                    format.Alignment = StringAlignment.Near;
                    // The user text line is printed only when set, and it pushes the configuration
                    // line down by one line.
                    if(this.UserText != null)
                    {
                        g.DrawString(this.UserText, fnt, brush, rR, format);
                        rR.Y += szF.Height;
                    }

                    s.Length = 0;
                    s.AppendFormat("Конфигурация {0}, Система {1}", this.Conf, this.IsContA ? 'A' : 'B');
                    g.DrawString(s.ToString(), fnt, brush, rR, format);
                    rR.Y += szF.Height;

                    rR.X = rect.X + 3.1f * 25.4f;
                    rR.Width = rect.Width - 3.1f * 25.4f - 1.55f * 25.4f;

                }
                else
                {
                    rR.X = 3.1f * 25.4f;
                    rR.Y = szF.Height;
                    rR.Width = rect.Width - 3.1f * 25.4f - 1.55f * 25.4f;
                    rR.Height = szF.Height;
                    // Later pages get only a right-aligned header; PrintPage+1 makes the second
                    // page read "стр.2".
                    format.Alignment = StringAlignment.Far;
                    g.DrawString(string.Format("TTR-01A №{0} стр.{1}", this.Number, this.PrintPage+1), fnt, brush, rR, format);
                    rR.Y += szF.Height;
                }



                // The table section runs until PrintRow reaches 10000; after that, only the legend
                // part below is drawn, so a page can start directly with legend lines.
                if(PrintRow < 10000)
                {
                    const float sxTim = 118.11f;
                    const float sxMod = 204.724f;
                    const float sxPmp = 59.055f;
                    const float sxBit = 78.74f;
                    // The events column takes whatever width the five fixed columns leave: they
                    // total 519.684, so a 700-unit row gives it 180.316.
                    float sxSpc = (rR.Width - sxTim - sxMod - sxPmp - sxPmp - sxBit);

                    rR.Y += szF.Height;

					// Первая горизонтальная
                    g.DrawLine(pen, rR.X, rR.Y, rR.Right, rR.Y);

					// Вторая горизонтальная
                    g.DrawLine(pen, rR.X, rR.Y + szF.Height*2, rR.Right, rR.Y + szF.Height*2);

                    format.Alignment = StringAlignment.Center;
                    float x = 0;

					// Вертикаль левая
                    g.DrawLine(pen, rR.X,      rR.Y, rR.X     , rR.Y + szF.Height*2);

                    // Выводим заголовки - Время
                    g.DrawString("Время"        , fnt, brush, new RectangleF(rR.X + x, rR.Y, sxTim, szF.Height*2), format);
                    x += sxTim;
                    g.DrawLine(pen, rR.X + x, rR.Y, rR.X + x, rR.Y + szF.Height*2);

                    // Режимы
                    s.Length = 0;
                    s.AppendFormat("Режимы {0}", this.IsContA ? 'A' : 'B');
                    g.DrawString(s.ToString(), fnt, brush, new RectangleF(rR.X + x, rR.Y, sxMod, szF.Height*2), format);
                    x += sxMod;
                    g.DrawLine(pen, rR.X + x, rR.Y, rR.X + x, rR.Y + szF.Height*2);

                    // H1 Насос 1
                    s.Length = 0;
                    s.AppendFormat("H{0}, мин", this.IsContA ? '1' : '3');
                    g.DrawString(s.ToString(), fnt, brush, new RectangleF(rR.X + x, rR.Y, sxPmp, szF.Height*2), format);
                    x += sxPmp;
                    g.DrawLine(pen, rR.X + x, rR.Y, rR.X + x, rR.Y + szF.Height*2);

                    // H2 Насос 2
                    s.Length = 0;
                    s.AppendFormat("H{0}, мин", this.IsContA ? '2' : '4');
                    g.DrawString(s.ToString(), fnt, brush, new RectangleF(rR.X + x, rR.Y, sxPmp, szF.Height*2), format);
                    x += sxPmp;
                    g.DrawLine(pen, rR.X + x, rR.Y, rR.X + x, rR.Y + szF.Height*2);

                    // Входы
                    g.DrawString("Входы", fnt, brush, new RectangleF(rR.X + x, rR.Y, sxBit, szF.Height*2), format);
                    x += sxBit;
                    g.DrawLine(pen, rR.X + x, rR.Y, rR.X + x, rR.Y + szF.Height*2);

                    // События
                    g.DrawString("События", fnt, brush, new RectangleF(rR.X + x, rR.Y, sxSpc, szF.Height*2), format);
                    x += sxSpc;
                    g.DrawLine(pen, rR.X + x, rR.Y, rR.X + x, rR.Y + szF.Height*2);

                    // Rows start a quarter line below the lower rule of the two-line heading box.
                    rR.Y += szF.Height*2.25f;
                    // Continues from the PrintRow left by the previous page; an empty table draws
                    // only the headings.
                    for(;PrintRow < this.dataTable.Rows.Count; )
                    {
                        // Stops when the next row would reach into the bottom two lines of the
                        // page. The row is not consumed, so the next page draws it first under
                        // fresh headings.
                        if(rR.Y + szF.Height > rect.Bottom - szF.Height*2)
                        {
                            toPrint = true;
                            PrintPage++;
                            break;
                        }
                        DataRow dtr = this.dataTable.Rows[PrintRow++];

                        format.Alignment = StringAlignment.Center;

                        x = 0;
                        // The Time cell is cast to string, so that column must hold strings, as
                        // TimeCtrl.UpdateView writes.
                        g.DrawString((string)dtr["Time"], fnt, brush, new RectangleF(rR.X + x, rR.Y, sxTim, szF.Height), format);
                        x += sxTim;
                        format.Alignment = StringAlignment.Near;
                        
                        s.Length = 0;
                        // The leading spaces indent left-aligned text away from the cell's left
                        // edge.
                        s.Append("    ");
                        s.Append(this.IsContA ? HrecTabl.ModsToString((int)dtr["ModA"]) : HrecTabl.ModsToString((int)dtr["ModB"]));
                        g.DrawString(s.ToString(), fnt, brush, new RectangleF(rR.X + x, rR.Y, sxMod, szF.Height), format);
                        x += sxMod;

                        format.Alignment = StringAlignment.Center;
                        
                        s.Length = 0;
                        s.Append (this.IsContA ? HrecTabl.PumpToString((int)dtr["Pmp1"]) : HrecTabl.PumpToString((int)dtr["Pmp3"]));
                        g.DrawString(s.ToString(), fnt, brush, new RectangleF(rR.X + x, rR.Y, sxPmp, szF.Height), format);
                        x += sxPmp;
                        
                        s.Length = 0;
                        s.Append (this.IsContA ? HrecTabl.PumpToString((int)dtr["Pmp2"]) : HrecTabl.PumpToString((int)dtr["Pmp4"]));
                        g.DrawString(s.ToString(), fnt, brush, new RectangleF(rR.X + x, rR.Y, sxPmp, szF.Height), format);
                        x += sxPmp;

                        format.Alignment = StringAlignment.Near;

                        s.Length = 0;
                        s.Append("    ");
                        // Only the chosen system's input bits are kept: 0x15 keeps bits 0, 2 and 4
                        // for A, and 0x2a keeps bits 1, 3 and 5 for B.
                        s.Append(HrecTabl.DinpToString((int)dtr["Dinp"] & (this.IsContA ? 0x15 : 0x2a)));
                        g.DrawString(s.ToString(), fnt, brush, new RectangleF(rR.X + x, rR.Y, sxBit, szF.Height), format);
                        x += sxBit;

                        s.Length = 0;
                        s.Append("    ");
                        s.Append(HrecTabl.FlgsToString((int)dtr["Flgs"]));
                        g.DrawString(s.ToString(), fnt, brush, new RectangleF(rR.X + x, rR.Y, sxSpc, szF.Height), format);
                        x += sxSpc;

                        rR.Y += szF.Height;
                    }
                    
                }

                // Runs once, on the page where the last row fit. Setting PrintRow to 10000 makes
                // later calls skip both the table and this footer.
                if(toPrint == false && PrintRow < 10000)
                {
 					g.DrawLine(pen, rR.X, rR.Y, rR.Right, rR.Y);
                    s.Length = 0;
                    s.Append("Время печати ");
                    // The local clock is read at rendering time, so each rendering, preview or
                    // print, shows its own time.
                    s.Append(System.DateTime.Now.ToString());
                    format.Alignment = StringAlignment.Near;
                    g.DrawString(s.ToString(), fnt, brush, new RectangleF(rR.X, rR.Y, rR.Width, szF.Height*2), format);
                    rR.Y += szF.Height*2;

                    PrintRow = 10000;
                }

                // Sixteen legend lines, numbered 0 to 15 after the 10000 offset. When IsLegend is
                // false, PrintRow stays at 10000 and this loop is skipped.
                while(IsLegend && PrintRow >= 10000 && PrintRow < 10016)
                {
                    // Uses the same bottom check as the table; a legend split across pages resumes
                    // at the same line on the next page, under the page header.
                    if(rR.Y + szF.Height > rect.Bottom - szF.Height*2)
                    {
                        toPrint = true;
                        PrintPage++;
                        break;
                    }
                    s.Length = 0;
                    switch(PrintRow - 10000)
                    {
                        case 0:
                            s.Append("Расшифровка режимов:");
                            break;
                        case 1:
                            s.Append("АВТН - насосы в автоматическом режиме");
                            break;
                        case 2:
                            s.Append("СУХХ - авария по датчику сухого хода");
                            break;
                        case 3:
                            s.Append("РЗРВ - включение резервного насоса");
                            break;
                        case 4:
                            s.Append("АВАР - авария по неисправности насосов");
                            break;
                        case 5:
                            s.Append("ВЫКЛ - режим выключения насосов");
                            break;
                        case 6:
                            s.Append("ОТКЛ - отключение насоса по сигналу Д1/Д2");
                            break;
                        case 8:
                            s.Append("Расшифровка событий:");
                            break;
                        case 9:
                            s.Append("СБРС - перезагрузка модуля");
                            break;
                        case 10:
                            s.Append("ВРЕМ - коррекция времени");
                            break;
                        case 11:
                            s.Append("КНПК - срабатывание кнопок");
                            break;
                        case 12:
                            s.Append("ЧАСЫ - ошибка часов");
                            break;
                        case 13:
                            s.Append("НАСТ - ошибка настроек модуля");
                            break;
                        case 14:
                            s.Append("ОАЦП - ошибка измерителя");
                            break;
                        case 15:
                            s.Append("НПИТ - низкое питание");
                            break;
                    }
                    format.Alignment = StringAlignment.Near;
                    g.DrawString(s.ToString(), fnt, brush, new RectangleF(rR.X, rR.Y, rR.Width, szF.Height), format);
                    rR.Y += szF.Height;
                    PrintRow++;
                }
            }
			// False means this was the last page; the PrintPage handler then resets the counters.
			return toPrint;
		}
	}
}

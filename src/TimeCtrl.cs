/*
 * Shows a record time in a label and converts between DateTime and a packed 32-bit timestamp. The
 * static helpers share one layout: year minus 2000 from bit 25, month in bits 21–24, day in bits
 * 16–20, hour in bits 11–15 and minute in bits 5–10, with the low five bits unused. UpdateView
 * writes the text into a data row's Time column and marks a nonzero Hash by turning the label red.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TTR01U25
{
	public class TimeCtrl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label fnTime;
		private System.Windows.Forms.Label lbTime;
		private System.Windows.Forms.ToolTip toolTip;

		private bool _settView;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public TimeCtrl()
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
			this.components = new System.ComponentModel.Container();
			this.fnTime = new System.Windows.Forms.Label();
			this.lbTime = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// fnTime
			// 
			this.fnTime.AutoSize = true;
			this.fnTime.Location = new System.Drawing.Point(3, 3);
			this.fnTime.Name = "fnTime";
			this.fnTime.Size = new System.Drawing.Size(59, 13);
			this.fnTime.TabIndex = 41;
			this.fnTime.Text = "Изменено";
			// 
			// lbTime
			// 
			this.lbTime.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lbTime.BackColor = System.Drawing.Color.Gainsboro;
			this.lbTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbTime.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
			this.lbTime.Location = new System.Drawing.Point(0, 19);
			this.lbTime.Name = "lbTime";
			this.lbTime.Size = new System.Drawing.Size(232, 25);
			this.lbTime.TabIndex = 40;
			this.lbTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.lbTime, "Время записи блока данных");
			// 
			// TimeCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightGray;
			this.Controls.Add(this.lbTime);
			this.Controls.Add(this.fnTime);
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "TimeCtrl";
			this.Size = new System.Drawing.Size(306, 58);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion


		/// <summary>
		/// Day comes before month in the output; hour field 14 and minute field 30 end the string
		/// with "14:30".
		/// </summary>
		public static string FromDateTimeStamp(int dt)
		{
			string tm = "{0:D2}-{1:D2}-{2:D4} {3:D2}:{4:D2}";
			return string.Format(tm,
				(  dt >>  16)&0x1f,
				(  dt >>  21)&0x0f,
				(2000+(dt >> 25)),
				(  dt >>  11)&0x1f,
				(  dt >>   5)&0x3f
				);
		}

		public static string FromBytes(byte[] bbb)
		{
			int dt = 0;
			// Big-endian: bbb[0] becomes the top byte, so the array needs at least four bytes.
			dt |= bbb[0] << 24;
			dt |= bbb[1] << 16;
			dt |= bbb[2] <<  8;
			dt |= bbb[3] <<  0;
			return FromDateTimeStamp(dt);
		}

		public static System.DateTime DateTimeFromInt(int dt)
		{
			int y = 2000+(dt >> 25);
			int m = (dt >> 21)&0x0f;
			int d = (dt >> 16)&0x1f;
			int hh = (dt >> 11)&0x1f;
			int mm = (dt >> 5)&0x3f;

			System.DateTime result;

			// Fields that do not form a valid date, such as month 0 from a zero stamp, make the
			// constructor throw, and the current time is returned instead.
			try
			{
				result = new System.DateTime(y, m, d, hh, mm, 0);
			}
			catch
			{
				result = System.DateTime.Now;
			}
			return result;
		}

		public static int FromDateTime(System.DateTime dt)
		{

			int	tm = 0;
			// Seconds are dropped, and years before 2000 give a negative year field.
			tm |= (dt.Year -2000) << 25;
			tm |= (dt.Month) << 21;
			tm |= (dt.Day) << 16;
			tm |= (dt.Hour) << 11;
			tm |= (dt.Minute) << 5;

			return tm;
		}

		public void ClearView()
		{
			UpdateView(null, "", null);
		}

		/// <summary>
		/// Null text leaves the label and row text unchanged, and a null hash leaves the default
		/// colour set below. ClearView passes an empty string to blank the label.
		/// </summary>
		public void UpdateView(System.Data.DataRow row, string text, int? hash)
		{
			lbTime.BackColor = Color.Gainsboro;

			if(text != null)
			{
				lbTime.Text = text;
				if(row != null)
				{
					row["Time"] = text;
				}
			}

			if(hash != null)
			{
				int hsh = (int)hash;

				if(row != null) row["Hash"] = hsh; 
				if(hsh != 0)
				{
					lbTime.BackColor = Color.Tomato;
				}
			}
		}

		public bool SettView
		{
			get
			{
				return _settView;
			}
			set
			{
				_settView = value;
				if(value)
				{
					// In settings view, the label moves up beside the caption; otherwise it sits
					// below the caption.
					lbTime.Location = new Point(68, 0);
				}
				else
				{
					lbTime.Location = new Point(0, 19);
				}
				Invalidate();
			}
		}

	}
}

/*
 * Drives a module over a request/response link through the Mdbs control, and shows the results on
 * four tabs: program, current values, settings and hourly archive. Every exchange goes through one
 * of four Mdbs_* request helpers. Each helper allows only one outstanding request through the
 * IsConnect flag and tags the request with a number. The matching Mdbs_EndOf* handler clears the
 * flag and dispatches on that tag to an On* continuation, which may issue the next request, so
 * multi-step jobs run as tag-driven chains. Each step reports through OnResult, which tints a
 * button green or red, and timerResult later restores the neutral colour and the "Готов" status.
 * Port parameters, poll period, batch size, save folder, tab and window bounds are loaded from
 * Properties.Settings on Load and written back on FormClosing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Threading;

namespace TTR01U25
{
   public class MainForm : Form
   {
      /// <summary>
      /// Owns the timers, tooltip and context menu created with it, so disposing it releases them
      /// with the form.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Panel pnlStatus;
      private System.Windows.Forms.Label lbMessage;
      private System.Windows.Forms.TabControl tabControl;
      private System.Windows.Forms.TabPage tabPageProg;
      private System.Windows.Forms.Button btPort;
      private System.Windows.Forms.Button btVers;
      private System.Windows.Forms.Button btProg;
      private System.Windows.Forms.Button btSave;
      private System.Windows.Forms.Button btLoad;
      private System.Windows.Forms.CheckBox cbLog;
      private System.Windows.Forms.Label lbApp;
      private System.Windows.Forms.Panel panelAbout;
      private System.Windows.Forms.Button btSavePathName;
      private System.Windows.Forms.TextBox tbSavePathName;
      private System.Windows.Forms.Label lbSavePathName;
      private System.Windows.Forms.Label lbNumArchCount;
      private System.Windows.Forms.NumericUpDown NumArch;
      private System.Windows.Forms.NumericUpDown NumCurr;
      private System.Windows.Forms.LinkLabel linkMeltafen;
      private System.Windows.Forms.Label lbAbout;
      private System.Windows.Forms.TextBox tbLog;
      private System.Windows.Forms.TabPage tabPageCurr;
      private System.Windows.Forms.CheckBox cbCurr;
      private System.Windows.Forms.Button btCurr;
      private System.Windows.Forms.TabPage tabPageSett;
      private System.Windows.Forms.Button btGSet;
      private System.Windows.Forms.Button btClck;
      private System.Windows.Forms.Label lbSett;
      private System.Windows.Forms.Button btStxt;
      private System.Windows.Forms.Button btConf;
      private System.Windows.Forms.Button btSSet;
      private System.Windows.Forms.TabPage tabPageHrec;
      private System.Windows.Forms.Button btHrecPrnt;
      private System.Windows.Forms.Label lbHrec;
      private System.Windows.Forms.Button btHclr;
      private System.Windows.Forms.Button btExcl;
      private System.Windows.Forms.Button btHrcs;
      private System.Windows.Forms.CheckBox cbHrec;
      private CurrTabl Curr;
      private HrecTabl Hrec;
      /// <summary>
      /// Communication control in the status bar; its EndOf* and OnLogMessage events, wired in
      /// InitializeComponent, are what advance every request chain in this form.
      /// </summary>
      private MdbsCtrl Mdbs;
      private System.Windows.Forms.ContextMenuStrip contextLog;
      private System.Windows.Forms.ToolStripMenuItem версияToolStripMenuItem;
      private System.Windows.Forms.TabControl tabSett;
      private System.Windows.Forms.TabPage tabSetA;
      private System.Windows.Forms.TabPage tabSetB;
      private System.Windows.Forms.TabPage tabModule;
      private System.Windows.Forms.Timer timerResult;
      private System.Windows.Forms.Timer timerCurr;
      private System.Windows.Forms.ToolTip toolTip;
      private System.Windows.Forms.ProgressBar prgsBar;
      private System.Windows.Forms.GroupBox gbInfo;
      private InfoTabl Info;
      private System.Windows.Forms.GroupBox gbSens;
      private SensTabl Sens;
      private System.Windows.Forms.GroupBox gbComm;
      private CommTabl Comm;
      private SettTabl SetA;
      private SettTabl SetB;
      private PrntCtrl HrecPrnt;

      /// <summary>
      /// Disposes the component container first, then lets the base form release its controls and
      /// handle.
      /// </summary>
      protected override void Dispose (bool disposing)
      {
         if (disposing && (components!=null))
         {
            components.Dispose();
         }
         base.Dispose (disposing);
      }

      /// <summary>
      /// Builds the layout. tbLog and panelAbout share the same bounds (0,86, 1008x534), so cbLog
      /// chooses between them by z-order rather than visibility. The context-menu items for current
      /// values and settings reuse btCurr_Click and btGSet_Click. timerResult ticks every 1000 ms;
      /// timerCurr keeps the Timer default interval and only polls a due time.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Windows.Forms.GroupBox gBoxSettings;
         System.Windows.Forms.Label lbCurrPeriodText;
         System.Windows.Forms.GroupBox gBoxAbout;
         System.Windows.Forms.Label lbCurr;
         System.Windows.Forms.PictureBox pictureBoxAbout;
         System.Windows.Forms.ToolStripMenuItem tsItemClear;
         System.Windows.Forms.ToolStripMenuItem tsItemCurr;
         System.Windows.Forms.ToolStripMenuItem tsItemSett;
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
         this.btSavePathName = new System.Windows.Forms.Button();
         this.tbSavePathName = new System.Windows.Forms.TextBox();
         this.lbSavePathName = new System.Windows.Forms.Label();
         this.lbNumArchCount = new System.Windows.Forms.Label();
         this.NumArch = new System.Windows.Forms.NumericUpDown();
         this.NumCurr = new System.Windows.Forms.NumericUpDown();
         this.linkMeltafen = new System.Windows.Forms.LinkLabel();
         this.lbAbout = new System.Windows.Forms.Label();
         this.pnlStatus = new System.Windows.Forms.Panel();
         this.prgsBar = new System.Windows.Forms.ProgressBar();
         this.lbMessage = new System.Windows.Forms.Label();
         this.tabControl = new System.Windows.Forms.TabControl();
         this.tabPageProg = new System.Windows.Forms.TabPage();
         this.btPort = new System.Windows.Forms.Button();
         this.btVers = new System.Windows.Forms.Button();
         this.btProg = new System.Windows.Forms.Button();
         this.btSave = new System.Windows.Forms.Button();
         this.btLoad = new System.Windows.Forms.Button();
         this.cbLog = new System.Windows.Forms.CheckBox();
         this.lbApp = new System.Windows.Forms.Label();
         this.panelAbout = new System.Windows.Forms.Panel();
         this.tbLog = new System.Windows.Forms.TextBox();
         this.contextLog = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.версияToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.tabPageCurr = new System.Windows.Forms.TabPage();
         this.cbCurr = new System.Windows.Forms.CheckBox();
         this.btCurr = new System.Windows.Forms.Button();
         this.tabPageSett = new System.Windows.Forms.TabPage();
         this.tabSett = new System.Windows.Forms.TabControl();
         this.tabModule = new System.Windows.Forms.TabPage();
         this.gbComm = new System.Windows.Forms.GroupBox();
         this.gbSens = new System.Windows.Forms.GroupBox();
         this.gbInfo = new System.Windows.Forms.GroupBox();
         this.tabSetA = new System.Windows.Forms.TabPage();
         this.tabSetB = new System.Windows.Forms.TabPage();
         this.lbSett = new System.Windows.Forms.Label();
         this.btGSet = new System.Windows.Forms.Button();
         this.btClck = new System.Windows.Forms.Button();
         this.btStxt = new System.Windows.Forms.Button();
         this.btConf = new System.Windows.Forms.Button();
         this.btSSet = new System.Windows.Forms.Button();
         this.tabPageHrec = new System.Windows.Forms.TabPage();
         this.lbHrec = new System.Windows.Forms.Label();
         this.btHrecPrnt = new System.Windows.Forms.Button();
         this.btHclr = new System.Windows.Forms.Button();
         this.btExcl = new System.Windows.Forms.Button();
         this.btHrcs = new System.Windows.Forms.Button();
         this.cbHrec = new System.Windows.Forms.CheckBox();
         this.timerResult = new System.Windows.Forms.Timer(this.components);
         this.timerCurr = new System.Windows.Forms.Timer(this.components);
         this.toolTip = new System.Windows.Forms.ToolTip(this.components);
         this.Curr = new TTR01U25.CurrTabl();
         this.Comm = new TTR01U25.CommTabl();
         this.Sens = new TTR01U25.SensTabl();
         this.Info = new TTR01U25.InfoTabl();
         this.SetA = new TTR01U25.SettTabl();
         this.SetB = new TTR01U25.SettTabl();
         this.Hrec = new TTR01U25.HrecTabl();
         this.HrecPrnt = new TTR01U25.PrntCtrl();
         this.Mdbs = new TTR01U25.MdbsCtrl();

         gBoxSettings = new System.Windows.Forms.GroupBox();
         lbCurrPeriodText = new System.Windows.Forms.Label();
         gBoxAbout = new System.Windows.Forms.GroupBox();
         lbCurr = new System.Windows.Forms.Label();
         pictureBoxAbout = new System.Windows.Forms.PictureBox();
         tsItemClear = new System.Windows.Forms.ToolStripMenuItem();
         tsItemCurr = new System.Windows.Forms.ToolStripMenuItem();
         tsItemSett = new System.Windows.Forms.ToolStripMenuItem();
         gBoxSettings.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.NumArch)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.NumCurr)).BeginInit();
         gBoxAbout.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(pictureBoxAbout)).BeginInit();
         this.pnlStatus.SuspendLayout();
         this.tabControl.SuspendLayout();
         this.tabPageProg.SuspendLayout();
         this.panelAbout.SuspendLayout();
         this.contextLog.SuspendLayout();
         this.tabPageCurr.SuspendLayout();
         this.tabPageSett.SuspendLayout();
         this.tabSett.SuspendLayout();
         this.tabModule.SuspendLayout();
         this.gbComm.SuspendLayout();
         this.gbSens.SuspendLayout();
         this.gbInfo.SuspendLayout();
         this.tabSetA.SuspendLayout();
         this.tabSetB.SuspendLayout();
         this.tabPageHrec.SuspendLayout();
         this.SuspendLayout();
         // gBoxSettings
         gBoxSettings.Controls.Add(this.btSavePathName);
         gBoxSettings.Controls.Add(this.tbSavePathName);
         gBoxSettings.Controls.Add(this.lbSavePathName);
         gBoxSettings.Controls.Add(this.lbNumArchCount);
         gBoxSettings.Controls.Add(this.NumArch);
         gBoxSettings.Controls.Add(lbCurrPeriodText);
         gBoxSettings.Controls.Add(this.NumCurr);
         gBoxSettings.Location = new System.Drawing.Point(135, 338);
         gBoxSettings.Name = "gBoxSettings";
         gBoxSettings.Size = new System.Drawing.Size(417, 158);
         gBoxSettings.TabIndex = 5;
         gBoxSettings.TabStop = false;
         gBoxSettings.Text = "Настройки программы";
         // btSavePathName
         this.btSavePathName.Image = global::TTR01U25.Properties.Resources.fldr;
         this.btSavePathName.Location = new System.Drawing.Point(381, 94);
         this.btSavePathName.Name = "btSavePathName";
         this.btSavePathName.Size = new System.Drawing.Size(24, 22);
         this.btSavePathName.TabIndex = 5;
         this.btSavePathName.UseVisualStyleBackColor = true;
         this.btSavePathName.Click += new System.EventHandler(this.btSavePathName_Click);
         // tbSavePathName
         this.tbSavePathName.Location = new System.Drawing.Point(16, 95);
         this.tbSavePathName.Name = "tbSavePathName";
         this.tbSavePathName.Size = new System.Drawing.Size(362, 20);
         this.tbSavePathName.TabIndex = 4;
         // lbSavePathName
         this.lbSavePathName.AutoSize = true;
         this.lbSavePathName.Location = new System.Drawing.Point(18, 79);
         this.lbSavePathName.Name = "lbSavePathName";
         this.lbSavePathName.Size = new System.Drawing.Size(141, 13);
         this.lbSavePathName.TabIndex = 3;
         this.lbSavePathName.Text = "Папка сохранения данных";
         // lbNumArchCount
         this.lbNumArchCount.AutoSize = true;
         this.lbNumArchCount.Location = new System.Drawing.Point(74, 51);
         this.lbNumArchCount.Name = "lbNumArchCount";
         this.lbNumArchCount.Size = new System.Drawing.Size(209, 13);
         this.lbNumArchCount.TabIndex = 3;
         this.lbNumArchCount.Text = "Количество архивных записей в пакете";
         // NumArch
         this.NumArch.BackColor = System.Drawing.Color.WhiteSmoke;
         this.NumArch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.NumArch.ForeColor = System.Drawing.Color.Black;
         this.NumArch.Location = new System.Drawing.Point(16, 49);
         this.NumArch.Maximum = new decimal(new int[] {7, 0, 0, 0});
         this.NumArch.Minimum = new decimal(new int[] {1, 0, 0, 0});
         this.NumArch.Name = "NumArch";
         this.NumArch.Size = new System.Drawing.Size(56, 20);
         this.NumArch.TabIndex = 2;
         this.NumArch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.NumArch.Value = new decimal(new int[] {1, 0, 0, 0});
         // lbCurrPeriodText
         lbCurrPeriodText.AutoSize = true;
         lbCurrPeriodText.Location = new System.Drawing.Point(74, 25);
         lbCurrPeriodText.Name = "lbCurrPeriodText";
         lbCurrPeriodText.Size = new System.Drawing.Size(212, 13);
         lbCurrPeriodText.TabIndex = 1;
         lbCurrPeriodText.Text = "Период запроса текущих значений, сек.";
         // NumCurr
         this.NumCurr.BackColor = System.Drawing.Color.WhiteSmoke;
         this.NumCurr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.NumCurr.ForeColor = System.Drawing.Color.Black;
         this.NumCurr.Location = new System.Drawing.Point(16, 23);
         this.NumCurr.Maximum = new decimal(new int[] {60, 0, 0, 0});
         this.NumCurr.Minimum = new decimal(new int[] {1, 0, 0, 0});
         this.NumCurr.Name = "NumCurr";
         this.NumCurr.Size = new System.Drawing.Size(56, 20);
         this.NumCurr.TabIndex = 0;
         this.NumCurr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.NumCurr.Value = new decimal(new int[] {1, 0, 0, 0});

         // gBoxAbout
         gBoxAbout.Controls.Add(this.linkMeltafen);
         gBoxAbout.Controls.Add(this.lbAbout);
         gBoxAbout.Location = new System.Drawing.Point(135, 12);
         gBoxAbout.Name = "gBoxAbout";
         gBoxAbout.Padding = new System.Windows.Forms.Padding(10);
         gBoxAbout.Size = new System.Drawing.Size(417, 320);
         gBoxAbout.TabIndex = 4;
         gBoxAbout.TabStop = false;
         gBoxAbout.Text = "О программе";
         // linkMeltafen
         this.linkMeltafen.AutoSize = true;
         this.linkMeltafen.Enabled = false;
         this.linkMeltafen.LinkArea = new System.Windows.Forms.LinkArea(0, 23);
         this.linkMeltafen.Location = new System.Drawing.Point(21, 294);
         this.linkMeltafen.Name = "linkMeltafen";
         this.linkMeltafen.Size = new System.Drawing.Size(140, 13);
         this.linkMeltafen.TabIndex = 1;
         this.linkMeltafen.TabStop = true;
         this.linkMeltafen.Text = "инструкция по программе";
         this.linkMeltafen.Visible = false;
         // lbAbout
         this.lbAbout.AutoSize = true;
         this.lbAbout.Location = new System.Drawing.Point(13, 23);
         this.lbAbout.Name = "lbAbout";
         this.lbAbout.Size = new System.Drawing.Size(75, 13);
         this.lbAbout.TabIndex = 0;
         this.lbAbout.Text = "О программе";
         // lbCurr
         lbCurr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         lbCurr.BackColor = System.Drawing.Color.Transparent;
         lbCurr.Font = new System.Drawing.Font("Arial", 48F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         lbCurr.ForeColor = System.Drawing.Color.Gainsboro;
         lbCurr.Location = new System.Drawing.Point(649, 6);
         lbCurr.Name = "lbCurr";
         lbCurr.Size = new System.Drawing.Size(351, 74);
         lbCurr.TabIndex = 18;
         lbCurr.Text = "ТЕКУЩИЕ";
         lbCurr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // pictureBoxAbout
         pictureBoxAbout.Dock = System.Windows.Forms.DockStyle.Left;
         pictureBoxAbout.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAbout.Image")));
         pictureBoxAbout.Location = new System.Drawing.Point(0, 0);
         pictureBoxAbout.Name = "pictureBoxAbout";
         pictureBoxAbout.Size = new System.Drawing.Size(116, 532);
         pictureBoxAbout.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         pictureBoxAbout.TabIndex = 2;
         pictureBoxAbout.TabStop = false;
         // pnlStatus
         this.pnlStatus.Controls.Add(this.prgsBar);
         this.pnlStatus.Controls.Add(this.Mdbs);
         this.pnlStatus.Controls.Add(this.lbMessage);
         this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.pnlStatus.Location = new System.Drawing.Point(0, 654);
         this.pnlStatus.Name = "pnlStatus";
         this.pnlStatus.Size = new System.Drawing.Size(1016, 39);
         this.pnlStatus.TabIndex = 0;
         // prgsBar
         this.prgsBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.prgsBar.ForeColor = System.Drawing.Color.SkyBlue;
         this.prgsBar.Location = new System.Drawing.Point(246, 6);
         this.prgsBar.Name = "prgsBar";
         this.prgsBar.Size = new System.Drawing.Size(709, 26);
         this.prgsBar.TabIndex = 14;
         this.prgsBar.Visible = false;
         // lbMessage
         this.lbMessage.AutoSize = true;
         this.lbMessage.ForeColor = System.Drawing.Color.Black;
         this.lbMessage.Location = new System.Drawing.Point(10, 13);
         this.lbMessage.Name = "lbMessage";
         this.lbMessage.Size = new System.Drawing.Size(36, 13);
         this.lbMessage.TabIndex = 12;
         this.lbMessage.Text = "Готов";
         // tabControl
         this.tabControl.Controls.Add(this.tabPageProg);
         this.tabControl.Controls.Add(this.tabPageCurr);
         this.tabControl.Controls.Add(this.tabPageSett);
         this.tabControl.Controls.Add(this.tabPageHrec);
         this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tabControl.ItemSize = new System.Drawing.Size(80, 26);
         this.tabControl.Location = new System.Drawing.Point(0, 0);
         this.tabControl.Name = "tabControl";
         this.tabControl.SelectedIndex = 0;
         this.tabControl.Size = new System.Drawing.Size(1016, 654);
         this.tabControl.TabIndex = 5;
         // tabPageProg
         this.tabPageProg.BackColor = System.Drawing.Color.WhiteSmoke;
         this.tabPageProg.Controls.Add(this.btPort);
         this.tabPageProg.Controls.Add(this.btVers);
         this.tabPageProg.Controls.Add(this.btProg);
         this.tabPageProg.Controls.Add(this.btSave);
         this.tabPageProg.Controls.Add(this.btLoad);
         this.tabPageProg.Controls.Add(this.cbLog);
         this.tabPageProg.Controls.Add(this.lbApp);
         this.tabPageProg.Controls.Add(this.panelAbout);
         this.tabPageProg.Controls.Add(this.tbLog);
         this.tabPageProg.Location = new System.Drawing.Point(4, 30);
         this.tabPageProg.Name = "tabPageProg";
         this.tabPageProg.Padding = new System.Windows.Forms.Padding(3);
         this.tabPageProg.Size = new System.Drawing.Size(1008, 620);
         this.tabPageProg.TabIndex = 5;
         this.tabPageProg.Text = "ПРОГРАММА";
         this.tabPageProg.ToolTipText = "О Программе/Настройки программы/Журнал обмена";
         // btPort
         this.btPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btPort.BackColor = System.Drawing.Color.Gainsboro;
         this.btPort.Image = global::TTR01U25.Properties.Resources.port;
         this.btPort.Location = new System.Drawing.Point(937, 6);
         this.btPort.Name = "btPort";
         this.btPort.Size = new System.Drawing.Size(65, 74);
         this.btPort.TabIndex = 25;
         this.btPort.Text = "порт связи";
         this.btPort.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btPort.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btPort, "Настройка параметров связи");
         this.btPort.UseVisualStyleBackColor = false;
         this.btPort.Click += new System.EventHandler(this.btPort_Click);
         // btVers
         this.btVers.BackColor = System.Drawing.Color.Gainsboro;
         this.btVers.Image = global::TTR01U25.Properties.Resources.info;
         this.btVers.Location = new System.Drawing.Point(219, 6);
         this.btVers.Name = "btVers";
         this.btVers.Size = new System.Drawing.Size(65, 74);
         this.btVers.TabIndex = 25;
         this.btVers.Text = "запрос версии";
         this.btVers.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btVers.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btVers, "Прочитать строку идентификации модуля");
         this.btVers.UseVisualStyleBackColor = false;
         this.btVers.Click += new System.EventHandler(this.btVers_Click);
         // btProg
         this.btProg.BackColor = System.Drawing.Color.Gainsboro;
         this.btProg.Image = global::TTR01U25.Properties.Resources.binary;
         this.btProg.Location = new System.Drawing.Point(148, 6);
         this.btProg.Name = "btProg";
         this.btProg.Size = new System.Drawing.Size(65, 74);
         this.btProg.TabIndex = 25;
         this.btProg.Text = "обновить ПО";
         this.btProg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btProg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btProg, "Прошивка приложения в модуле");
         this.btProg.UseVisualStyleBackColor = false;
         this.btProg.Click += new System.EventHandler(this.btProg_Click);
         // btSave
         this.btSave.BackColor = System.Drawing.Color.Gainsboro;
         this.btSave.Image = global::TTR01U25.Properties.Resources.disk;
         this.btSave.Location = new System.Drawing.Point(77, 6);
         this.btSave.Name = "btSave";
         this.btSave.Size = new System.Drawing.Size(65, 74);
         this.btSave.TabIndex = 19;
         this.btSave.Text = "запись в файл";
         this.btSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btSave, "Записать все значения в файл");
         this.btSave.UseVisualStyleBackColor = false;
         this.btSave.Click += new System.EventHandler(this.btSave_Click);
         // btLoad
         this.btLoad.BackColor = System.Drawing.Color.Gainsboro;
         this.btLoad.Image = global::TTR01U25.Properties.Resources.folder;
         this.btLoad.Location = new System.Drawing.Point(6, 6);
         this.btLoad.Name = "btLoad";
         this.btLoad.Size = new System.Drawing.Size(65, 74);
         this.btLoad.TabIndex = 18;
         this.btLoad.Text = "чтение из файла";
         this.btLoad.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btLoad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btLoad, "Прочитать все значения из файла");
         this.btLoad.UseVisualStyleBackColor = false;
         this.btLoad.Click += new System.EventHandler(this.btLoad_Click);
         // cbLog
         this.cbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.cbLog.Appearance = System.Windows.Forms.Appearance.Button;
         this.cbLog.BackColor = System.Drawing.Color.Gainsboro;
         this.cbLog.Image = global::TTR01U25.Properties.Resources.text;
         this.cbLog.Location = new System.Drawing.Point(866, 6);
         this.cbLog.Name = "cbLog";
         this.cbLog.Size = new System.Drawing.Size(65, 74);
         this.cbLog.TabIndex = 16;
         this.cbLog.Text = "показать журнал";
         this.cbLog.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.cbLog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.cbLog, "Показать/закрыть журнал обмена данными с модулем");
         this.cbLog.UseVisualStyleBackColor = false;
         this.cbLog.CheckedChanged += new System.EventHandler(this.cbLog_CheckedChanged);
         // lbApp
         this.lbApp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lbApp.BackColor = System.Drawing.Color.Transparent;
         this.lbApp.Font = new System.Drawing.Font("Arial", 48F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lbApp.ForeColor = System.Drawing.Color.Gainsboro;
         this.lbApp.Location = new System.Drawing.Point(381, 7);
         this.lbApp.Name = "lbApp";
         this.lbApp.Size = new System.Drawing.Size(459, 74);
         this.lbApp.TabIndex = 24;
         this.lbApp.Text = "TTR-01A-25 ";
         this.lbApp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // panelAbout
         this.panelAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.panelAbout.BackColor = System.Drawing.Color.LightGray;
         this.panelAbout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.panelAbout.Controls.Add(gBoxSettings);
         this.panelAbout.Controls.Add(gBoxAbout);
         this.panelAbout.Controls.Add(pictureBoxAbout);
         this.panelAbout.Location = new System.Drawing.Point(0, 86);
         this.panelAbout.Name = "panelAbout";
         this.panelAbout.Size = new System.Drawing.Size(1008, 534);
         this.panelAbout.TabIndex = 17;
         // tbLog
         this.tbLog.AcceptsReturn = true;
         this.tbLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.tbLog.BackColor = System.Drawing.Color.Black;
         this.tbLog.ContextMenuStrip = this.contextLog;
         this.tbLog.ContextMenu = null;    // под Mono своё меню TextBox закрывает contextLog
         this.tbLog.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.tbLog.ForeColor = System.Drawing.Color.White;
         this.tbLog.Location = new System.Drawing.Point(0, 86);
         this.tbLog.MaxLength = 2147483645;
         this.tbLog.Multiline = true;
         this.tbLog.Name = "tbLog";
         this.tbLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         this.tbLog.Size = new System.Drawing.Size(1008, 534);
         this.tbLog.TabIndex = 7;
         this.tbLog.WordWrap = false;
         // contextLog
         this.contextLog.BackColor = System.Drawing.Color.WhiteSmoke;
         this.contextLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsItemClear,
            tsItemCurr,
            tsItemSett,
            this.версияToolStripMenuItem});
         this.contextLog.Name = "contextLog";
         this.contextLog.Size = new System.Drawing.Size(137, 92);
         // tsItemClear
         tsItemClear.ForeColor = System.Drawing.Color.Black;
         tsItemClear.Image = global::TTR01U25.Properties.Resources.trash;
         tsItemClear.Name = "tsItemClear";
         tsItemClear.Size = new System.Drawing.Size(136, 22);
         tsItemClear.Text = "очистить";
         tsItemClear.Click += new System.EventHandler(this.tsItemClear_Click);
         // tsItemCurr
         tsItemCurr.ForeColor = System.Drawing.Color.Black;
         tsItemCurr.Image = global::TTR01U25.Properties.Resources.play;
         tsItemCurr.Name = "tsItemCurr";
         tsItemCurr.Size = new System.Drawing.Size(136, 22);
         tsItemCurr.Text = "текущие";
         tsItemCurr.Click += new System.EventHandler(this.btCurr_Click);
         // tsItemSett
         tsItemSett.ForeColor = System.Drawing.Color.Black;
         tsItemSett.Image = global::TTR01U25.Properties.Resources.tool;
         tsItemSett.Name = "tsItemSett";
         tsItemSett.Size = new System.Drawing.Size(136, 22);
         tsItemSett.Text = "параметры";
         tsItemSett.Click += new System.EventHandler(this.btGSet_Click);
         // версияToolStripMenuItem
         this.версияToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
         this.версияToolStripMenuItem.Image = global::TTR01U25.Properties.Resources.info1;
         this.версияToolStripMenuItem.Name = "версияToolStripMenuItem";
         this.версияToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
         this.версияToolStripMenuItem.Text = "версия ПО";
         this.версияToolStripMenuItem.Click += new System.EventHandler(this.btVers_Click);
         // tabPageCurr
         this.tabPageCurr.BackColor = System.Drawing.Color.WhiteSmoke;
         this.tabPageCurr.Controls.Add(this.Curr);
         this.tabPageCurr.Controls.Add(lbCurr);
         this.tabPageCurr.Controls.Add(this.cbCurr);
         this.tabPageCurr.Controls.Add(this.btCurr);
         this.tabPageCurr.Location = new System.Drawing.Point(4, 30);
         this.tabPageCurr.Name = "tabPageCurr";
         this.tabPageCurr.Padding = new System.Windows.Forms.Padding(3);
         this.tabPageCurr.Size = new System.Drawing.Size(1008, 620);
         this.tabPageCurr.TabIndex = 0;
         this.tabPageCurr.Text = "ТЕКУЩИЕ";
         this.tabPageCurr.ToolTipText = "Чтение текущих значений модуля";
         // cbCurr
         this.cbCurr.Appearance = System.Windows.Forms.Appearance.Button;
         this.cbCurr.BackColor = System.Drawing.Color.Gainsboro;
         this.cbCurr.Image = global::TTR01U25.Properties.Resources.down2;
         this.cbCurr.Location = new System.Drawing.Point(77, 6);
         this.cbCurr.Name = "cbCurr";
         this.cbCurr.Size = new System.Drawing.Size(65, 74);
         this.cbCurr.TabIndex = 1;
         this.cbCurr.Text = "чтение период.";
         this.cbCurr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.cbCurr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.cbCurr, "Читать текущие значения периодически");
         this.cbCurr.UseVisualStyleBackColor = false;
         this.cbCurr.CheckedChanged += new System.EventHandler(this.cbCurr_CheckedChanged);
         // btCurr
         this.btCurr.BackColor = System.Drawing.Color.Gainsboro;
         this.btCurr.Image = global::TTR01U25.Properties.Resources.down1;
         this.btCurr.Location = new System.Drawing.Point(6, 6);
         this.btCurr.Name = "btCurr";
         this.btCurr.Size = new System.Drawing.Size(65, 74);
         this.btCurr.TabIndex = 0;
         this.btCurr.Text = "чтение один раз";
         this.btCurr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btCurr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btCurr, "Однократно прочитать текущие значения");
         this.btCurr.UseVisualStyleBackColor = false;
         this.btCurr.Click += new System.EventHandler(this.btCurr_Click);
         // tabPageSett
         this.tabPageSett.BackColor = System.Drawing.Color.WhiteSmoke;
         this.tabPageSett.Controls.Add(this.tabSett);
         this.tabPageSett.Controls.Add(this.lbSett);
         this.tabPageSett.Controls.Add(this.btGSet);
         this.tabPageSett.Controls.Add(this.btClck);
         this.tabPageSett.Controls.Add(this.btStxt);
         this.tabPageSett.Controls.Add(this.btConf);
         this.tabPageSett.Controls.Add(this.btSSet);
         this.tabPageSett.Location = new System.Drawing.Point(4, 30);
         this.tabPageSett.Name = "tabPageSett";
         this.tabPageSett.Padding = new System.Windows.Forms.Padding(3);
         this.tabPageSett.Size = new System.Drawing.Size(1008, 620);
         this.tabPageSett.TabIndex = 1;
         this.tabPageSett.Text = "ПАРАМЕТРЫ";
         this.tabPageSett.ToolTipText = "Чтение/запись параметров работы";
         // tabSett
         this.tabSett.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.tabSett.Controls.Add(this.tabModule);
         this.tabSett.Controls.Add(this.tabSetA);
         this.tabSett.Controls.Add(this.tabSetB);
         this.tabSett.ItemSize = new System.Drawing.Size(61, 26);
         this.tabSett.Location = new System.Drawing.Point(0, 86);
         this.tabSett.Name = "tabSett";
         this.tabSett.SelectedIndex = 0;
         this.tabSett.Size = new System.Drawing.Size(1033, 534);
         this.tabSett.TabIndex = 11;
         this.tabSett.SelectedIndexChanged += new System.EventHandler(this.tabSett_SelectedIndexChanged);
         // tabModule
         this.tabModule.BackColor = System.Drawing.Color.LightGray;
         this.tabModule.Controls.Add(this.gbComm);
         this.tabModule.Controls.Add(this.gbSens);
         this.tabModule.Controls.Add(this.gbInfo);
         this.tabModule.Location = new System.Drawing.Point(4, 30);
         this.tabModule.Name = "tabModule";
         this.tabModule.Padding = new System.Windows.Forms.Padding(3);
         this.tabModule.Size = new System.Drawing.Size(1025, 500);
         this.tabModule.TabIndex = 0;
         this.tabModule.Text = "МОДУЛЬ";
         // gbComm
         this.gbComm.Controls.Add(this.Comm);
         this.gbComm.Location = new System.Drawing.Point(303, 296);
         this.gbComm.Name = "gbComm";
         this.gbComm.Size = new System.Drawing.Size(598, 158);
         this.gbComm.TabIndex = 3;
         this.gbComm.TabStop = false;
         this.gbComm.Text = "Связь";
         // gbSens
         this.gbSens.Controls.Add(this.Sens);
         this.gbSens.Location = new System.Drawing.Point(303, 6);
         this.gbSens.Name = "gbSens";
         this.gbSens.Size = new System.Drawing.Size(598, 220);
         this.gbSens.TabIndex = 2;
         this.gbSens.TabStop = false;
         this.gbSens.Text = "Дискретные входы";
         // gbInfo
         this.gbInfo.Controls.Add(this.Info);
         this.gbInfo.Location = new System.Drawing.Point(6, 6);
         this.gbInfo.Name = "gbInfo";
         this.gbInfo.Size = new System.Drawing.Size(291, 448);
         this.gbInfo.TabIndex = 1;
         this.gbInfo.TabStop = false;
         this.gbInfo.Text = "Идентификация";
         // Info
         this.Info.BackColor = System.Drawing.Color.LightGray;
         this.Info.ForeColor = System.Drawing.Color.Black;
         this.Info.Location = new System.Drawing.Point(6, 19);
         this.Info.Name = "Info";
         this.Info.Size = new System.Drawing.Size(274, 414);
         this.Info.TabIndex = 0;
         // tabSetA
         this.tabSetA.BackColor = System.Drawing.Color.LightGray;
         this.tabSetA.Controls.Add(this.SetA);
         this.tabSetA.Location = new System.Drawing.Point(4, 30);
         this.tabSetA.Name = "tabSetA";
         this.tabSetA.Padding = new System.Windows.Forms.Padding(3);
         this.tabSetA.Size = new System.Drawing.Size(1025, 500);
         this.tabSetA.TabIndex = 1;
         this.tabSetA.Text = "НАСОСЫ А";
         // SetA
         this.SetA.BackColor = System.Drawing.Color.LightGray;
         this.SetA.ForeColor = System.Drawing.Color.Black;
         this.SetA.Location = new System.Drawing.Point(0, 0);
         this.SetA.Name = "SetA";
         this.SetA.Size = new System.Drawing.Size(617, 394);
         this.SetA.TabIndex = 0;
         // tabSetB
         this.tabSetB.BackColor = System.Drawing.Color.LightGray;
         this.tabSetB.Controls.Add(this.SetB);
         this.tabSetB.Location = new System.Drawing.Point(4, 30);
         this.tabSetB.Name = "tabSetB";
         this.tabSetB.Size = new System.Drawing.Size(1025, 500);
         this.tabSetB.TabIndex = 2;
         this.tabSetB.Text = "НАСОСЫ В";
         // SetB
         this.SetB.BackColor = System.Drawing.Color.LightGray;
         this.SetB.ForeColor = System.Drawing.Color.Black;
         this.SetB.Location = new System.Drawing.Point(0, 0);
         this.SetB.Name = "SetB";
         this.SetB.Size = new System.Drawing.Size(617, 385);
         this.SetB.TabIndex = 0;
         // lbSett
         this.lbSett.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lbSett.BackColor = System.Drawing.Color.Transparent;
         this.lbSett.Font = new System.Drawing.Font("Arial", 48F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lbSett.ForeColor = System.Drawing.Color.Gainsboro;
         this.lbSett.Location = new System.Drawing.Point(530, 6);
         this.lbSett.Name = "lbSett";
         this.lbSett.Size = new System.Drawing.Size(472, 74);
         this.lbSett.TabIndex = 10;
         this.lbSett.Text = "ПАРАМЕТРЫ";
         this.lbSett.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // btGSet
         this.btGSet.BackColor = System.Drawing.Color.Gainsboro;
         this.btGSet.Image = global::TTR01U25.Properties.Resources.gear;
         this.btGSet.Location = new System.Drawing.Point(6, 6);
         this.btGSet.Name = "btGSet";
         this.btGSet.Size = new System.Drawing.Size(65, 74);
         this.btGSet.TabIndex = 0;
         this.btGSet.Text = "чтение из модуля";
         this.btGSet.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btGSet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btGSet, "Прочитать настройки из модуля");
         this.btGSet.UseVisualStyleBackColor = false;
         this.btGSet.Click += new System.EventHandler(this.btGSet_Click);
         // btClck
         this.btClck.BackColor = System.Drawing.Color.Gainsboro;
         this.btClck.Image = global::TTR01U25.Properties.Resources.clock;
         this.btClck.Location = new System.Drawing.Point(77, 6);
         this.btClck.Name = "btClck";
         this.btClck.Size = new System.Drawing.Size(65, 74);
         this.btClck.TabIndex = 1;
         this.btClck.Text = "установ. часы";
         this.btClck.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btClck.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btClck, "Синхронизировать часы");
         this.btClck.UseVisualStyleBackColor = false;
         this.btClck.Click += new System.EventHandler(this.btClck_Click);
         // btStxt
         this.btStxt.BackColor = System.Drawing.Color.Gainsboro;
         this.btStxt.Image = global::TTR01U25.Properties.Resources.txtw;
         this.btStxt.Location = new System.Drawing.Point(290, 6);
         this.btStxt.Name = "btStxt";
         this.btStxt.Size = new System.Drawing.Size(65, 74);
         this.btStxt.TabIndex = 2;
         this.btStxt.Text = "парам.\r\nв текст";
         this.btStxt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btStxt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btStxt, "Записать значения параметров в текстовый файл");
         this.btStxt.UseVisualStyleBackColor = false;
         this.btStxt.Click += new System.EventHandler(this.btStxt_Click);
         // btConf
         this.btConf.BackColor = System.Drawing.Color.Gainsboro;
         this.btConf.Image = global::TTR01U25.Properties.Resources.zavod;
         this.btConf.Location = new System.Drawing.Point(219, 6);
         this.btConf.Name = "btConf";
         this.btConf.Size = new System.Drawing.Size(65, 74);
         this.btConf.TabIndex = 2;
         this.btConf.Text = "заводск. значен.";
         this.btConf.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btConf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btConf, "Установить заводские значения параметров");
         this.btConf.UseVisualStyleBackColor = false;
         this.btConf.Click += new System.EventHandler(this.btConf_Click);
         // btSSet
         this.btSSet.BackColor = System.Drawing.Color.Gainsboro;
         this.btSSet.Image = global::TTR01U25.Properties.Resources.sett;
         this.btSSet.Location = new System.Drawing.Point(148, 6);
         this.btSSet.Name = "btSSet";
         this.btSSet.Size = new System.Drawing.Size(65, 74);
         this.btSSet.TabIndex = 2;
         this.btSSet.Text = "запись в модуль";
         this.btSSet.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btSSet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btSSet, "Записать настройки в модуль");
         this.btSSet.UseVisualStyleBackColor = false;
         this.btSSet.Click += new System.EventHandler(this.btSSet_Click);
         // tabPageHrec
         this.tabPageHrec.BackColor = System.Drawing.Color.WhiteSmoke;
         this.tabPageHrec.Controls.Add(this.Hrec);
         this.tabPageHrec.Controls.Add(this.lbHrec);
         this.tabPageHrec.Controls.Add(this.btHrecPrnt);
         this.tabPageHrec.Controls.Add(this.btHclr);
         this.tabPageHrec.Controls.Add(this.btExcl);
         this.tabPageHrec.Controls.Add(this.btHrcs);
         this.tabPageHrec.Controls.Add(this.cbHrec);
         this.tabPageHrec.Controls.Add(this.HrecPrnt);
         this.tabPageHrec.Location = new System.Drawing.Point(4, 30);
         this.tabPageHrec.Name = "tabPageHrec";
         this.tabPageHrec.Padding = new System.Windows.Forms.Padding(3);
         this.tabPageHrec.Size = new System.Drawing.Size(1008, 620);
         this.tabPageHrec.TabIndex = 3;
         this.tabPageHrec.Text = "ЧАСОВОЙ АРХИВ";
         this.tabPageHrec.ToolTipText = "Чтение данных часового архива";
         // Hrec
         this.Hrec.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.Hrec.BackColor = System.Drawing.Color.LightGray;
         this.Hrec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.Hrec.ForeColor = System.Drawing.Color.Black;
         this.Hrec.Location = new System.Drawing.Point(0, 86);
         this.Hrec.Name = "Hrec";
         this.Hrec.Size = new System.Drawing.Size(1008, 534);
         this.Hrec.TabIndex = 22;
         // lbHrec
         this.lbHrec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.lbHrec.BackColor = System.Drawing.Color.Transparent;
         this.lbHrec.Font = new System.Drawing.Font("Arial", 48F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lbHrec.ForeColor = System.Drawing.Color.Gainsboro;
         this.lbHrec.Location = new System.Drawing.Point(618, 6);
         this.lbHrec.Name = "lbHrec";
         this.lbHrec.Size = new System.Drawing.Size(387, 74);
         this.lbHrec.TabIndex = 21;
         this.lbHrec.Text = "ЧАСОВОЙ";
         this.lbHrec.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // btHrecPrnt
         this.btHrecPrnt.BackColor = System.Drawing.Color.Gainsboro;
         this.btHrecPrnt.Image = global::TTR01U25.Properties.Resources.print;
         this.btHrecPrnt.Location = new System.Drawing.Point(148, 6);
         this.btHrecPrnt.Name = "btHrecPrnt";
         this.btHrecPrnt.Size = new System.Drawing.Size(65, 74);
         this.btHrecPrnt.TabIndex = 3;
         this.btHrecPrnt.Text = "печать архива";
         this.btHrecPrnt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btHrecPrnt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btHrecPrnt, "Печать значений часового архива");
         this.btHrecPrnt.UseVisualStyleBackColor = false;
         this.btHrecPrnt.Click += new System.EventHandler(this.btHrecPrnt_Click);
         // HrecPrnt
         this.HrecPrnt.BackColor = System.Drawing.Color.Gainsboro;
         this.HrecPrnt.Conf = null;
         this.HrecPrnt.ForeColor = System.Drawing.Color.Black;
         this.HrecPrnt.IsContA = false;
         this.HrecPrnt.IsLegend = false;
         this.HrecPrnt.Location = new System.Drawing.Point(159, 26);
         this.HrecPrnt.Name = "HrecPrnt";
         this.HrecPrnt.Number = null;
         this.HrecPrnt.Size = new System.Drawing.Size(39, 37);
         this.HrecPrnt.TabIndex = 23;
         this.HrecPrnt.UserText = null;
         // btHclr
         this.btHclr.BackColor = System.Drawing.Color.Gainsboro;
         this.btHclr.Image = global::TTR01U25.Properties.Resources.tclear;
         this.btHclr.Location = new System.Drawing.Point(290, 6);
         this.btHclr.Name = "btHclr";
         this.btHclr.Size = new System.Drawing.Size(65, 74);
         this.btHclr.TabIndex = 5;
         this.btHclr.Text = "очистить архив";
         this.btHclr.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btHclr.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btHclr, "Дать команду на очистку архива в модуле");
         this.btHclr.UseVisualStyleBackColor = false;
         this.btHclr.Click += new System.EventHandler(this.btHclr_Click);
         // btExcl
         this.btExcl.BackColor = System.Drawing.Color.Gainsboro;
         this.btExcl.Image = global::TTR01U25.Properties.Resources.texcel;
         this.btExcl.Location = new System.Drawing.Point(219, 6);
         this.btExcl.Name = "btExcl";
         this.btExcl.Size = new System.Drawing.Size(65, 74);
         this.btExcl.TabIndex = 4;
         this.btExcl.Text = "таблица\r\n в excel";
         this.btExcl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btExcl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btExcl, "Заполнить таблицу в Excel");
         this.btExcl.UseVisualStyleBackColor = false;
         this.btExcl.Click += new System.EventHandler(this.btExcl_Click);
         // btHrcs
         this.btHrcs.BackColor = System.Drawing.Color.Gainsboro;
         this.btHrcs.Image = global::TTR01U25.Properties.Resources.table;
         this.btHrcs.Location = new System.Drawing.Point(77, 6);
         this.btHrcs.Name = "btHrcs";
         this.btHrcs.Size = new System.Drawing.Size(65, 74);
         this.btHrcs.TabIndex = 1;
         this.btHrcs.Text = "последн. 7 запис.";
         this.btHrcs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.btHrcs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.btHrcs, "Прочитать последние записи за один запрос");
         this.btHrcs.UseVisualStyleBackColor = false;
         this.btHrcs.Click += new System.EventHandler(this.btHrcs_Click);
         // cbHrec
         this.cbHrec.Appearance = System.Windows.Forms.Appearance.Button;
         this.cbHrec.BackColor = System.Drawing.Color.Gainsboro;
         this.cbHrec.Image = global::TTR01U25.Properties.Resources.table;
         this.cbHrec.Location = new System.Drawing.Point(6, 6);
         this.cbHrec.Name = "cbHrec";
         this.cbHrec.Size = new System.Drawing.Size(65, 74);
         this.cbHrec.TabIndex = 0;
         this.cbHrec.Text = "чтение архива";
         this.cbHrec.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.cbHrec.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolTip.SetToolTip(this.cbHrec, "Вкл/выкл чтение архивных записей");
         this.cbHrec.UseVisualStyleBackColor = false;
         this.cbHrec.CheckedChanged += new System.EventHandler(this.cbHrec_CheckedChanged);
         // timerResult
         this.timerResult.Interval = 1000;
         this.timerResult.Tick += new System.EventHandler(this.timerResult_Tick);
         // timerCurr
         this.timerCurr.Tick += new System.EventHandler(this.timerCurr_Tick);
         // Mdbs
         this.Mdbs.Addr = 0;
         this.Mdbs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.Mdbs.BackColor = System.Drawing.Color.LightGray;
         this.Mdbs.Baud = 0;
         this.Mdbs.ForeColor = System.Drawing.Color.Black;
         this.Mdbs.IsLogging = false;
         this.Mdbs.Location = new System.Drawing.Point(961, 6);
         this.Mdbs.Mode = 0;
         this.Mdbs.Name = "Mdbs";
         this.Mdbs.Open = false;
         this.Mdbs.Port = null;
         this.Mdbs.Size = new System.Drawing.Size(50, 26);
         this.Mdbs.Stop = 0;
         this.Mdbs.TabIndex = 13;
         this.Mdbs.Tout = 0;
         this.Mdbs.EndOfReadHolding += new System.EventHandler<TTR01U25.MdbsCtrlEventsArg>(this.Mdbs_EndOfReadHolding);
         this.Mdbs.EndOfWriteSingle += new System.EventHandler<TTR01U25.MdbsCtrlEventsArg>(this.Mdbs_EndOfWriteSingle);
         this.Mdbs.EndOfReadRecords += new System.EventHandler<TTR01U25.MdbsCtrlEventsArg>(this.Mdbs_EndOfReadRecords);
         this.Mdbs.EndOfWriteHolding += new System.EventHandler<TTR01U25.MdbsCtrlEventsArg>(this.Mdbs_EndOfWriteHolding);
         this.Mdbs.OnLogMessage += new System.EventHandler<TTR01U25.MdbsMessEventArg>(this.Mdbs_OnLogMessage);
         // Curr
         this.Curr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.Curr.BackColor = System.Drawing.Color.LightGray;
         this.Curr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.Curr.ForeColor = System.Drawing.Color.Black;
         this.Curr.Location = new System.Drawing.Point(0, 86);
         this.Curr.Name = "Curr";
         this.Curr.Size = new System.Drawing.Size(1008, 534);
         this.Curr.TabIndex = 19;
         // Comm
         this.Comm.BackColor = System.Drawing.Color.LightGray;
         this.Comm.ForeColor = System.Drawing.Color.Black;
         this.Comm.Location = new System.Drawing.Point(6, 19);
         this.Comm.Name = "Comm";
         this.Comm.Size = new System.Drawing.Size(466, 134);
         this.Comm.TabIndex = 0;
         // Sens
         this.Sens.BackColor = System.Drawing.Color.LightGray;
         this.Sens.ForeColor = System.Drawing.Color.Black;
         this.Sens.Location = new System.Drawing.Point(6, 19);
         this.Sens.Name = "Sens";
         this.Sens.Size = new System.Drawing.Size(587, 194);
         this.Sens.TabIndex = 0;
         // MainForm
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.WhiteSmoke;
         this.ClientSize = new System.Drawing.Size(1016, 693);
         this.Controls.Add(this.tabControl);
         this.Controls.Add(this.pnlStatus);
         this.ForeColor = System.Drawing.Color.Black;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MinimumSize = new System.Drawing.Size(1024, 720);
         this.Name = "MainForm";
         this.Text = "TTR-01A-25";
         this.Load += new System.EventHandler(this.MainForm_Load);
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
         gBoxSettings.ResumeLayout(false);
         gBoxSettings.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.NumArch)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.NumCurr)).EndInit();
         gBoxAbout.ResumeLayout(false);
         gBoxAbout.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(pictureBoxAbout)).EndInit();
         this.pnlStatus.ResumeLayout(false);
         this.pnlStatus.PerformLayout();
         this.tabControl.ResumeLayout(false);
         this.tabPageProg.ResumeLayout(false);
         this.tabPageProg.PerformLayout();
         this.panelAbout.ResumeLayout(false);
         this.contextLog.ResumeLayout(false);
         this.tabPageCurr.ResumeLayout(false);
         this.tabPageSett.ResumeLayout(false);
         this.tabSett.ResumeLayout(false);
         this.tabModule.ResumeLayout(false);
         this.gbComm.ResumeLayout(false);
         this.gbSens.ResumeLayout(false);
         this.gbInfo.ResumeLayout(false);
         this.tabSetA.ResumeLayout(false);
         this.tabSetB.ResumeLayout(false);
         this.tabPageHrec.ResumeLayout(false);
         this.ResumeLayout(false);
      }
   
      /// <summary>
      /// Countdown slots for OnResult/timerResult: slot i (1..23) belongs to the flag with value
      /// 1&lt;&lt;i and counts ticks until that button returns to grey; slot 0 counts down to
      /// clearing lbMessage.
      /// </summary>
      private int[]  ResultTimers = new int [24];

      /// <summary>
      /// Each member is a single bit whose position is its index in ResultTimers, e.g. BT_GSET =
      /// 0x8 is bit 3. Members are passed one at a time, never combined, because OnResult matches
      /// exact powers of two.
      /// </summary>
      [Flags]
      private enum ResultEnum
      {
         LB_MESS = 0x00001,               // 0 0001
         BT_CURR = 0x00002,               // 0 0002
         BT_CURP = 0x00004,               // 0 0004
         BT_GSET = 0x00008,               // 0 0008
         BT_SSET = 0x00010,               // 0 0010
         BT_CLCK = 0x00020,               // 0 0020
         CB_HREC = 0x00040,               // 0 0040
         BT_HRCS = 0x00080,               // 0 0080
         CB_FREC = 0x00100,               // 0 0100
         BT_HAND = 0x00200,               // 0 0200
         BT_PROG = 0x00400,               // 0 0400
         BT_LOAD = 0x00800,               // 0 0800
         BT_SAVE = 0x01000,               // 0 1000
         BT_EXCL = 0x02000,               // 0 2000
         BT_HCLR = 0x04000,               // 0 4000
         BT_CONF = 0x08000,               // 0 8000
         BT_STXT = 0x10000,               // 0 0001 0000 0000 0000 0000
         BT_VERS = 0x20000,               // 0 0010 0000 0000 0000 0000
         BT_TAMB = 0x40000                // 0 0100 0000 0000 0000 0000
      }

      public MainForm()
      {
         InitializeComponent();
      }
   
      /// <summary>
      /// Fills the About text, restores window and communication settings, then hands each table
      /// control this form and a key; the keys are the same strings btLoad_Click uses to look
      /// tables up in a loaded file.
      /// </summary>
      private void MainForm_Load (Object sender, EventArgs e )
      {
         UpdateWindowText(null);

         lbAbout.Text = 
         "Программа работает с приложением 25 модуля TTR-01A.\r\n"+
         "\r\n"+
         "Версия " + Application.ProductVersion + "\r\n" +
         "\r\n"+
         "Программа позволяет:\r\n"+
         "- получать текущие данные о состоянии прибора;\r\n"+
         "- получать данные о конфигурации модуля TTR-01A;\r\n"+
         "- выполнять коррекцию времени внутренних часов модуля;\r\n"+
         "- изменять оперативные настройки управления;\r\n"+
         "- просматривать данные почасового архива;\r\n"+
         "- сохранять в файле данные для поледующего просмотра;\r\n"+
         "- выполнять обновление программного обеспечения модуля TTR-01A.\r\n"+
         "\r\n"+
         "Связь с модулем по интерфейсу RS-485.\r\n" +
         "\r\n"+
         "Обновления программы и ПО модуля смотрите на www.vendor.example.\r\n";

         // Re-reads the stored settings before any value is taken from them.
         Properties.Settings.Default.Reload();
         // A maximized window ignores the stored bounds entirely.
         if( Properties.Settings.Default.MainMax )
         {
            WindowState = FormWindowState.Maximized;
         }
         else
         {
            int l = Properties.Settings.Default.MainLeft;
            int t = Properties.Settings.Default.MainTop;
            int w = Properties.Settings.Default.MainWidth;
            int h = Properties.Settings.Default.MainHeight;
            // Bounds are applied only when left/top are non-negative and width/height positive;
            // otherwise the designer's start position and size remain.
            if ( l >= 0 && t >= 0 && w > 0 && h > 0 )
            {
               // Location set before Show is only honoured with a Manual start position.
               StartPosition = FormStartPosition.Manual;
               Location = new Point( l, t );
               Size = new Size(w, h);
            }
         }
         Mdbs.Port = Properties.Settings.Default.MdbsPort;
         Mdbs.Baud = Properties.Settings.Default.MdbsBaud;
         Mdbs.Addr = Properties.Settings.Default.MdbsAddr;
         Mdbs.Tout = Properties.Settings.Default.MdbsTout;
         Mdbs.Mode = Properties.Settings.Default.MdbsMode;
         Mdbs.Stop = Properties.Settings.Default.MdbsStop;
         // NumericUpDown.Value throws if the stored value lies outside Minimum..Maximum, here
         // 1..60 for NumCurr and 1..7 for NumArch.
         NumCurr.Value = Properties.Settings.Default.CurrPeriod;
         NumArch.Value = Properties.Settings.Default.ArchCount;
         tabControl.SelectedIndex =  Properties.Settings.Default.TabIndex;
         tbSavePathName.Text = Properties.Settings.Default.PathName;

         // Every table control is initialised only after the stored settings are applied.
         Info.Init_Data(this, "INFO");
         Comm.Init_Data(this, "COMM");
         Sens.Init_Data(this, "SENS");
         SetA.Init_Data(this, "SETA");
         SetB.Init_Data(this, "SETB");
         Hrec.Init_Data(this, "HREC");
         Curr.Init_Data(this, "CURR");
      }

      /// <summary>
      /// Writes all persisted values back and saves them; this runs on every close, including
      /// cancelled ones.
      /// </summary>
      private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
      {
         Properties.Settings.Default.MdbsPort = Mdbs.Port;
         Properties.Settings.Default.MdbsBaud = Mdbs.Baud;
         Properties.Settings.Default.MdbsAddr = Mdbs.Addr;
         Properties.Settings.Default.MdbsTout = Mdbs.Tout;
         Properties.Settings.Default.MdbsMode = Mdbs.Mode;
         Properties.Settings.Default.MdbsStop = Mdbs.Stop;
         Properties.Settings.Default.CurrPeriod = (int)NumCurr.Value;
         Properties.Settings.Default.ArchCount = (int)NumArch.Value;
         Properties.Settings.Default.TabIndex =  tabControl.SelectedIndex;
         Properties.Settings.Default.PathName =  tbSavePathName.Text;

         // When maximized, the bounds stored below are the maximized ones, but at the next load
         // MainMax takes priority and they are not applied.
         Properties.Settings.Default.MainMax = (WindowState == FormWindowState.Maximized);
         Properties.Settings.Default.MainLeft = Location.X;
         Properties.Settings.Default.MainTop  = Location.Y;
         Properties.Settings.Default.MainWidth  = Size.Width;
         Properties.Settings.Default.MainHeight = Size.Height;
         Properties.Settings.Default.Save();
      }

      /// <summary>
      /// Forwards to the Mdbs control's own click handler, so this button and the status-bar
      /// control behave the same.
      /// </summary>
      private void btPort_Click(object sender, EventArgs e)
      {
         Mdbs.MdbsCtrl_Click(this, new EventArgs());
      }

      /// <summary>
      /// Writes only while the log is shown. A null message adds an empty line; otherwise the line
      /// is stamped, e.g. "14:03:07.250 | Запрос версии". Update repaints at once so lines appear
      /// even while the UI thread later sleeps in OnSet_Regs or the programming chain.
      /// </summary>
      private void Log(string msg)
      {
         if( cbLog.Checked )
         {
            StringBuilder sb = new StringBuilder();
            if( msg == null )
            {
               sb.AppendLine();
            }
            else
            {
               sb.AppendLine( DateTime.Now.ToString("HH:mm:ss.fff") + " | " + msg );
            }   
            tbLog.AppendText( sb.ToString() );
            tbLog.Update();
         }
      }

      /// <summary>
      /// Swaps the overlapping log box and About panel by bringing one to the front; opening the
      /// log also clears it and writes the "Готов" line.
      /// </summary>
      private void cbLog_CheckedChanged(object sender, EventArgs e)
      {
         if( cbLog.Checked )
         {
            tbLog.BringToFront();
            cbLog.Text = "закрыть  журнал";
            tsItemClear_Click( this, e );
         }
         else
         {
            panelAbout.BringToFront();
            cbLog.Text = "показать журнал";
         }
      }
    
      /// <summary>
      /// Null text gives "TTR-01A-25 " with a trailing space, as at load.
      /// </summary>
      internal void UpdateWindowText(string text)
      {
         this.Text = "TTR-01A-25 " + text;
      }

      /// <summary>
      /// Keeps the large header label equal to the caption of the selected inner settings tab.
      /// </summary>
      private void tabSett_SelectedIndexChanged(object sender, EventArgs e)
      {
         lbSett.Text = tabSett.TabPages[tabSett.SelectedIndex].Text;
      }

      /// <summary>
      /// Log only writes while cbLog is checked, so the "Готов" line appears only when the log is
      /// open.
      /// </summary>
      private void tsItemClear_Click(object sender, EventArgs e)
      {
         tbLog.Clear();
         Log("Готов");
      }

      internal delegate void SetMessageDelegate(string message);
      
      /// <summary>
      /// When called off the UI thread it re-enters itself through a synchronous Invoke, so the
      /// label and log are touched only on the UI thread. LB_MESS has no button; its OnResult only
      /// restarts the countdown that clears the label.
      /// </summary>
      internal void SetMessage(string message)
      {
         if ( this.InvokeRequired )
         {
            SetMessageDelegate d = new SetMessageDelegate(SetMessage);
            this.Invoke(d, new object[] { message });
         }
         else
         {
            lbMessage.Text = message;
            Log(message);
            OnResult( true, ResultEnum.LB_MESS );
         }
      }

      /// <summary>
      /// Programming tags (80000 and above) turn per-frame logging off; any lower tag turns it back
      /// on, e.g. the clock write after an upload.
      /// </summary>
      private void LogOnTag(int tag)
      {
         Mdbs.IsLogging = (tag < 80000);
      }
      
      /// <summary>
      /// Flags with no case, such as LB_MESS, change no colour.
      /// </summary>
      private void ResultColor(ResultEnum n, Color color)
      {
         switch(n)
         {
            case ResultEnum.BT_CURR:
               btCurr.BackColor = color; return;
            case ResultEnum.BT_CURP:
               cbCurr.BackColor = color; return;
            case ResultEnum.BT_GSET:
               btGSet.BackColor = color; return;
            case ResultEnum.BT_SSET:
               btSSet.BackColor = color; return;
            case ResultEnum.BT_CLCK:
               btClck.BackColor = color; return;
            case ResultEnum.CB_HREC:
               cbHrec.BackColor = color; return;
            case ResultEnum.BT_HRCS:
               btHrcs.BackColor = color; return;
            case ResultEnum.BT_PROG:
               btProg.BackColor = color; return;
            case ResultEnum.BT_LOAD:
               btLoad.BackColor = color; return;
            case ResultEnum.BT_SAVE:
               btSave.BackColor = color; return;
            case ResultEnum.BT_EXCL:
               btExcl.BackColor = color; return;
            case ResultEnum.BT_HCLR:
               btHclr.BackColor = color; return;
            case ResultEnum.BT_CONF:
               btConf.BackColor = color; return;
            case ResultEnum.BT_VERS:
               btVers.BackColor = color; return;
            case ResultEnum.BT_STXT:
               btStxt.BackColor = color; return;
         }
      }

      /// <summary>
      /// Finds the bit index of the flag and arms its slot for 5 ticks; e.g. BT_HRCS = 0x80 gives i
      /// = 7, so ResultTimers[7] = 5 and the button turns grey again after about 5 s. Slot 0 is
      /// rearmed to 4 on every call, so the message is cleared 4 ticks after the latest result.
      /// </summary>
      private void OnResult(bool NotError, ResultEnum etag)
      {
         ResultColor(etag, (NotError) ? Color.LightGreen : Color.Tomato);
         for( int i = 1; i < 24 ; i++ )
         {
            if( (1 << i) == (int)etag )
            {
               ResultTimers[i] = 5;
               break;
            }
         }
         ResultTimers[0] = 4;
         timerResult.Start();
      }

      /// <summary>
      /// A slot above zero is decremented and keeps the timer running; a zero slot has its button
      /// reset to grey on every tick. Once all slots 1..23 were zero at the start of a tick, the
      /// timer stops, a blank line goes to tbLog, the status returns to "Готов" and the progress
      /// bar is hidden.
      /// </summary>
      private void timerResult_Tick(object sender, EventArgs e)
      {
         bool b = true;
         for( int i = 1; i < 24; i++ )
         {
            if( ResultTimers[i] > 0 )
            {
               ResultTimers[i]--;
               b = false;
            }
            else
            {
               ResultColor( ((ResultEnum)(1<<i)), Color.Gainsboro);
            }
         }
         // Short-circuit: slot 0 is decremented only while positive, and the label is cleared
         // exactly on the tick it reaches zero.
         if( ResultTimers[0] > 0 && --ResultTimers[0] == 0 )
         {
            lbMessage.Text = "";
         }
         if( b )
         {
            timerResult.Stop();
            tbLog.AppendText( "\r\n" );
            tbLog.Update();
            lbMessage.Text = "Готов";
            prgsBar.Visible = false;
            GC.Collect();
         }
      }
      //############ Работа с контроллером ############
      private bool IsConnect;
      private void Mdbs_OnLogMessage(object sender, MdbsMessEventArg e)
      {
         Log(e.Message);
      }

      /// <summary>
      /// Read helper; IsConnect allows one request at a time, and a call made while one is
      /// outstanding is dropped with no callback. If the control refuses the request at once, a
      /// failed EndOf* event is raised here, so the tag's continuation still runs and reports the
      /// error.
      /// </summary>
      private void Mdbs_ReadHoldings(int tag, int addr, int Nbts, string message)
      {
         LogOnTag(tag);
         if(! IsConnect )
         {
            IsConnect = true;
            SetMessage(message);
            if( ! Mdbs.Request_ReadHolding( tag, addr, Nbts ) )
            {
               Mdbs_EndOfReadHolding( this,
                     new MdbsCtrlEventsArg(false, tag, null));
            }
         }
      }

      /// <summary>
      /// IsConnect is cleared before dispatch so the continuation can issue the next request.
      /// Answer is a byte array, or null on a synthesized failure; tags not listed are ignored.
      /// </summary>
      private void Mdbs_EndOfReadHolding(object sender, MdbsCtrlEventsArg e)
      {
         IsConnect = false;
         int  tag = e.Tag;
         bool b   = e.NotError;
         byte[] bbb = (byte[])e.Answer;
         switch(tag)
         {
            case 40000 :
               OnRead_Vers( b, bbb); break;
            // Tags of the settings read chain in OnGet_Sett, one per register block.
            case 40300 : case 40600 : case 40800 : 
            case 41100 : case 41300 :
               OnGet_Sett( tag, b, bbb); break;
            case 42100 :
               OnGet_Hhdr( b, bbb); break;
            // 43101 here is the periodic current-values read; the same number on the write side
            // belongs to the clock step of the settings write chain, and the two never meet
            // because they arrive through different events.
            case 43100 : case 43101 :
               OnGet_Curr( tag, b, bbb); break;
            case 44100 : 
               OnGet_Hrcs( b, bbb); break;
            case 80000 : case 80002 : 
               OnJob_Prog(tag, b, bbb); break;
         }
      }


      /// <summary>
      /// Same one-request guard and failure path as Mdbs_ReadHoldings, for a byte block.
      /// </summary>
      private void Mdbs_WriteHoldings(int tag, int addr, byte[] bbb, string message)
      {
         LogOnTag(tag);
         if(! IsConnect )
         {
            IsConnect = true;
            SetMessage(message);
            if( ! Mdbs.Req_WriteHolding( tag, addr, bbb ) )
            {
               Mdbs_EndOfWriteHolding( this,
                     new MdbsCtrlEventsArg(false, tag, null));
            }
         }
      }

      /// <summary>
      /// Tags 1-5 are the ones WriteMultiple/WriteSingle derive from a register number; the rest
      /// continue the settings-write, archive-clear, clock and programming chains.
      /// </summary>
      private void Mdbs_EndOfWriteHolding(object sender, MdbsCtrlEventsArg e)
      {
         IsConnect = false;
         int  tag = e.Tag;
         bool b   = e.NotError;
         switch(tag)
         {
            case 1: case 2: case 3: case 4: case 5:
               OnSet_Regs( tag, b); break;
            case 40801: case 41101: case 41301: case 43101 :
               OnSet_Sett( tag, b); break;
            case 42100 :
               OnSet_Hclr( b); break;
            case 43100 :
               OnSet_Clck( b); break;
            case 80001 : case 80003 : case 80004 : case 80005 :
               OnJob_Prog(tag, b, null); break;
         }
      }

      /// <summary>
      /// Same guard and failure path, for one value.
      /// </summary>
      private void Mdbs_WriteSingle(int tag, int addr, int valu, string message)
      {
         LogOnTag(tag);
         if(! IsConnect )
         {
            IsConnect = true;
            SetMessage(message);
            if( ! Mdbs.Req_WriteSingle( tag, addr, valu ) )
            {
               Mdbs_EndOfWriteSingle( this,
                     new MdbsCtrlEventsArg(false, tag, null));
            }
         }
      }

      /// <summary>
      /// Only the tags 1-5 from WriteSingle are expected here.
      /// </summary>
      private void Mdbs_EndOfWriteSingle(object sender, MdbsCtrlEventsArg e)
      {
         IsConnect = false;
         int  tag = e.Tag;
         bool b   = e.NotError;
         switch(tag)
         {
            case 1: case 2: case 3: case 4: case 5:
               OnSet_Regs( tag, b); break;
         }
      }

      /// <summary>
      /// The three arrays are parallel: entry i gives file, record number and length of the i-th
      /// record to read.
      /// </summary>
      private void Mdbs_ReadRecords(int tag, int [] nFileNum, 
         int [] nRecNum, int [] nRecLeng, string message)
      {
         LogOnTag(tag);
         if(! IsConnect )
         {
            IsConnect = true;
            SetMessage(message);
            if( ! Mdbs.Req_ReadRecords( tag, nFileNum, nRecNum, nRecLeng ) )
            {
               Mdbs_EndOfReadRecords( this,
                     new MdbsCtrlEventsArg(false, tag, null));
            }
         }
      }

      /// <summary>
      /// Answer holds one byte array per requested record, in request order.
      /// </summary>
      private void Mdbs_EndOfReadRecords(object sender, MdbsCtrlEventsArg e)
      {
         IsConnect = false;
         int  tag = e.Tag;
         bool b   = e.NotError;
         switch(tag)
         {
            case 60001 :
               OnGet_Hrec( b, (byte[][])e.Answer );
               break;
         }
      }

      //##########################################
      //------------ запрос версии -----------------------
      private void btVers_Click(object sender, EventArgs e)
      {
         // Opens the log first, because OnRead_Vers shows the answer only through Log.
         cbLog.Checked = true;
         Mdbs_ReadHoldings( 40000, 0, 32, "Запрос версии");
      }

      /// <summary>
      /// Decodes the first 32 bytes with code page 1251 and logs them only when the first character
      /// is 'T'; the button colour reports the link result either way.
      /// </summary>
      private void OnRead_Vers(bool NotError, byte[] bbb)
      {
         if( NotError )
         {
            byte[] tt = new byte[32];
            Array.Copy(bbb, 0, tt, 0 , 32);
            string sTTR = (Encoding.GetEncoding(1251)).GetString(tt);
            if( sTTR[0] == 'T' )
            {
               Log(sTTR);
            }
              
         }
         OnResult( NotError, ResultEnum.BT_VERS );
      }

      //------------ чтение текущих значений -----------
      private void btCurr_Click(object sender, EventArgs e)
      {
         // 43100 marks a one-shot read; 43101 marks a periodic one.
         GetCurr(43100);
      }

      /// <summary>
      /// Both tags read CurrTabl.NBYTES from address 3100, the same address ClockBytes is written
      /// to; only the status text differs.
      /// </summary>
      private void GetCurr(int tag)
      {
         StringBuilder sb = new StringBuilder();
         sb.Append("Чтение текущих значений");
         if( tag == 43101 )
         {
            sb.AppendFormat(" периодически, раз в {0} сек.", (int)NumCurr.Value);
         }
         Mdbs_ReadHoldings(tag, 3100, CurrTabl.NBYTES, sb.ToString());
      }

      /// <summary>
      /// The table gets the error flag too, and the answer is null on failure; the tag decides
      /// whether the one-shot or periodic button is coloured.
      /// </summary>
      private void OnGet_Curr(int tag, bool NotError, byte[] bbb)
      {
         Curr.From_Bytes(NotError, bbb );
         OnResult( NotError, (tag == 43100) ? ( ResultEnum.BT_CURR ) : ( ResultEnum.BT_CURP ));
      }
      // ------------------ периодическое чтение текущих -----------
      private DateTime TimeCurr;
      /// <summary>
      /// Checking reads at once, starts the poll timer and sets the next due time one period ahead;
      /// unchecking stops the timer and clears the status text.
      /// </summary>
      private void cbCurr_CheckedChanged(object sender, EventArgs e)
      {
          if( cbCurr.Checked )
          {
             cbCurr.Image = Properties.Resources.stop;
             cbCurr.Text = "останов. чтения";
             timerCurr.Start();
             GetCurr(43101);
             TimeCurr = DateTime.Now.AddSeconds( (double)NumCurr.Value );
          }
          else
          {
             timerCurr.Stop();
             cbCurr.Image = Properties.Resources.down2;
             cbCurr.Text = "чтение текущих";
             SetMessage("");
          }
      }

      /// <summary>
      /// When the due time has passed, the next one is the old due time with milliseconds dropped
      /// plus the period. E.g. due 10:00:05.300 with a 2 s period becomes 10:00:07.000, so the
      /// schedule stays on whole seconds. A read that finds a request still outstanding is dropped
      /// by the IsConnect guard, but the schedule still advances.
      /// </summary>
      private void timerCurr_Tick(object sender, EventArgs e)
      {
         if( DateTime.Compare(DateTime.Now, TimeCurr) > 0 )
         {
            DateTime dt1 = new DateTime( TimeCurr.Year, TimeCurr.Month, 
                  TimeCurr.Day, TimeCurr.Hour, TimeCurr.Minute, TimeCurr.Second,0);
            TimeCurr = dt1.AddSeconds( (double)NumCurr.Value );
            GetCurr(43101);
         }
      }

      // ------- синхронизация часов часы контроллера с часами компьютера -----
      private byte[] ClockBytes()
      {
         // Byte 0 stays 0. Sunday (DayOfWeek 0) becomes 7, so weekdays run 1 = Monday to 7 =
         // Sunday. The year is stored as its offset from 2000 in one byte.
         byte[] bbb = new byte[8];
         DateTime dt1 = System.DateTime.Now;
         int n = (int)dt1.DayOfWeek;
         if( n == 0 ) n = 7;
         bbb[1] = (byte)(n);
         bbb[2] = (byte)(dt1.Second);
         bbb[3] = (byte)(dt1.Minute);
         bbb[4] = (byte)(dt1.Hour);
         bbb[5] = (byte)(dt1.Day);
         bbb[6] = (byte)(dt1.Month);
         bbb[7] = (byte)(dt1.Year - 2000);
         return bbb;
      }

      /// <summary>
      /// Tag 43100 routes the answer to OnSet_Clck; the same bytes with tag 43101 are the first
      /// step of the settings write chain.
      /// </summary>
      private void btClck_Click(object sender, EventArgs e)
      {
         Mdbs_WriteHoldings(43100, 3100, ClockBytes(), "Установка часов" );
      }

      private void OnSet_Clck(bool NotError)
      {
         OnResult( NotError, ResultEnum.BT_CLCK );
      }

      //##########################################
      //------------ чтение настроек ---------------
      private bool IsWorkingSett;
      /// <summary>
      /// tag is a 40001-based register number; subtracting 40001 gives the address, and address
      /// &gt;&gt; 8 gives the block tag used by OnSet_Regs. E.g. 41105 gives address 1104 and tag 4
      /// (system A); 40601 gives address 600 and tag 2.
      /// </summary>
      public void WriteSingle(int tag, int val)
      {
         tag -= 40001;
         Mdbs_WriteSingle( tag >> 8 , tag, val, "Запись параметра" );
      }

      /// <summary>
      /// Same register-to-tag mapping as WriteSingle, for a block of bytes.
      /// </summary>
      public void WriteMultiple(int tag, byte[] bb)
      {
         tag -= 40001;
         Mdbs_WriteHoldings( tag >> 8 , tag, bb, "Запись параметров" );
      }

      /// <summary>
      /// After a successful write the UI thread waits Tout seconds, then re-reads only the block
      /// the tag names. IsWorkingSett is cleared so OnGet_Sett stops after that one block instead
      /// of running the whole chain.
      /// </summary>
      private void OnSet_Regs(int tag, bool NotError)
      {
         OnResult( NotError, ResultEnum.BT_GSET ); 
         if( !NotError )
         {
            SetMessage("Ошибка при записи параметра");
         }
         else
         {
            this.Cursor = Cursors.WaitCursor;
            Thread.Sleep( 1000*Mdbs.Tout );
            this.Cursor = Cursors.Default;
            IsWorkingSett = false;
            switch(tag)
            {
               case 1 :
                  Mdbs_ReadHoldings(40300, 300, InfoTabl.NBYTES, "Чтение идентификации"); 
                  break;
               case 2 :
                  Mdbs_ReadHoldings(40600, 600, CommTabl.NBYTES, "Чтение настроек связи" ); 
                  break;
               case 3 :
                  Mdbs_ReadHoldings(40800, 800, SensTabl.NBYTES, "Чтение настроек датчиков"); 
                  break;
               case 4 :
                  Mdbs_ReadHoldings(41100, 1100, SettTabl.NBYTES, "Чтение настроек системы A"); 
                  break;
               case 5 :
                  Mdbs_ReadHoldings(41300, 1300, SettTabl.NBYTES, "Чтение настроек системы B"); 
                  break;
            }
         }
      }

      /// <summary>
      /// Starts the full read chain at tag 0; the context menu and the end of every settings write
      /// also come here.
      /// </summary>
      private void btGSet_Click(object sender, EventArgs e)
      {
         IsWorkingSett = true;
         OnGet_Sett(0, true, null); 
      }

      /// <summary>
      /// Chain: 0, then Info 40300, Comm 40600, Sens 40800, SetA 41100, SetB 41300. Each step
      /// passes the result to its table and asks for the next block only on success while
      /// IsWorkingSett is set; an error stops the chain with a message.
      /// </summary>
      private void OnGet_Sett(int tag, bool NotError, byte[] bbb)
      {
         if( !NotError ) 
         {
            IsWorkingSett = false; 
         }
         switch(tag)
         {
            case 0 : 
               Mdbs_ReadHoldings( 40300, 300, InfoTabl.NBYTES, "Чтение идентификации" );
             
               break;
            case 40300 :
               Info.From_Bytes( NotError, bbb ); 
               if( !NotError )
               {
                  SetMessage("Ошибка при чтении идентификации");
               }
               else if( IsWorkingSett )
               {
                  Mdbs_ReadHoldings( 40600, 600, CommTabl.NBYTES, "Чтение настроек связи" );
               }
               break;
            case 40600 : 
               Comm.From_Bytes( NotError, bbb ); 
               if( !NotError )
               {
                  SetMessage("Ошибка при чтении настроек связи");
               }
               else if( IsWorkingSett )
               {
                  Mdbs_ReadHoldings( 40800, 800, SensTabl.NBYTES, "Чтение настроек датчиков" );
               }
               break;
            case 40800 : 
               Sens.From_Bytes( NotError, bbb ); 
               if( !NotError )
               {
                  SetMessage("Ошибка при чтении настроек датчиков");
               }
               else if( IsWorkingSett )
               {
                  Mdbs_ReadHoldings( 41100, 1100, SettTabl.NBYTES, "Чтение настроек системы A" );
               }
               break;
            case 41100 : 
               SetA.From_Bytes( NotError, bbb ); 
               if( !NotError )
               {
                  SetMessage("Ошибка при чтении настроек системы A");
               }
               else if( IsWorkingSett )
               {
                  Mdbs_ReadHoldings( 41300, 1300, SettTabl.NBYTES, "Чтение настроек системы B" );
               }
               break;
            case 41300 : 
               SetB.From_Bytes( NotError, bbb ); 
               if( !NotError )
               {
                  SetMessage("Ошибка при чтении настроек системы B");
               }
               else
               {
                  SetMessage("Настройки прочитаны");
               }
               IsWorkingSett = false;
               break;
         }
         if( !NotError ) 
         {
            IsWorkingSett = false; 
         }
     
         // Tag 0 is only the entry step, so nothing is coloured yet.
         if(tag != 0 ) OnResult( NotError, ResultEnum.BT_GSET );
      }

      //------------ запись установок -------------
      private int Conf;

      /// <summary>
      /// Conf = 0 is passed to every GetBytes call of the write chain and selects the BT_SSET
      /// button for the result.
      /// </summary>
      private void btSSet_Click(object sender, EventArgs e)
      {
         AsknForm f = new AsknForm("Записать в модуль значения настроек датчиков и систем?"+
                                   "\r\n\r\nПри отсутствии величины, записываются заводские значения.");
         if( System.Windows.Forms.DialogResult.Yes == f.ShowDialog() )
         {
            Conf = 0;
            OnSet_Sett( 0, true );
         }
         f.Dispose();
      }

      /// <summary>
      /// Same chain as btSSet_Click with Conf = 5 passed to GetBytes; the result is shown on
      /// BT_CONF.
      /// </summary>
      private void btConf_Click(object sender, EventArgs e)
      {
         AsknForm f = new AsknForm("Записать в модуль"+
         "\r\nзаводские значения"+
         "\r\n"+
         "\r\nнастроек датчиков для схемы входов 1"+
         "\r\nнастроек параметров системы А"+
         "\r\nнастроек параметров системы B" +
         "\r\n");
         if( System.Windows.Forms.DialogResult.Yes == f.ShowDialog() )
         {
            Conf = 5;
            OnSet_Sett( 0, true);
         }
         f.Dispose();
      }

      /// <summary>
      /// Chain: 0, then clock (43101), Sens (40801), SetA (41101), SetB (41301). Each write is
      /// issued only after the previous one succeeded while IsWorkingSett is set. Whenever
      /// IsWorkingSett ends up false, after the last step or any error, btGSet_Click re-reads all
      /// settings so the screen shows what the module holds.
      /// </summary>
      private void OnSet_Sett(int tag, bool NotError)
      {
         switch(tag)
         {
            case 0: 
               IsWorkingSett = true; 
               Mdbs_WriteHoldings(43101, 3100, ClockBytes(), "Установка часов");
               break;
            case 43101 : 
               if( !NotError )
               {
                  SetMessage("Ошибка при установке часов");
               }
               else if( IsWorkingSett )
               {
                  Mdbs_WriteHoldings(40801, 800, Sens.GetBytes(Conf), "Запись настроек датчиков");
               }
               break;
            case 40801 : 
               if( !NotError )
               {
                  SetMessage("Ошибка при записи настроек датчиков");
               }
               else if( IsWorkingSett )
               {
                  Mdbs_WriteHoldings(41101, 1100, SetA.GetBytes(Conf), "Запись настроек системы A");
               }
               break;
            case 41101 : 
               if( !NotError )
               {
                  SetMessage("Ошибка при записи настроек системы A");
               }
               else if( IsWorkingSett )
               {
                  Mdbs_WriteHoldings(41301, 1300, SetB.GetBytes(Conf), "Запись настроек системы B");
               }
               break;
            case 41301 : 
               if( !NotError )
               {
                  SetMessage("Ошибка при записи настроек системы B");
               }
               else
               {
                  SetMessage("Настройки записаны");
               }
               IsWorkingSett = false;
               break;
         }
         if( !NotError ) 
         {
            IsWorkingSett = false; 
         }
         
         // Tag 0 has no result yet; later steps colour the button chosen by Conf.
         if(tag > 0 )OnResult( NotError, (Conf == 0)?( ResultEnum.BT_SSET):( ResultEnum.BT_CONF ));
         if(! IsWorkingSett )btGSet_Click(this, new EventArgs());
      }

      //------------ чтение часового архива  -----------
      private void cbHrec_CheckedChanged(object sender, EventArgs e)
      {
         // Checking starts with the archive header read (tag 42100). Unchecking only changes the
         // text; the running read stops when OnGet_Hrec next sees the box cleared.
         if( cbHrec.Checked )
         {
            cbHrec.Text = "останов. чтения";
            Mdbs_ReadHoldings( 42100, 2100, HrecTabl.NHHDR, "Получение номера последней записи" );
         }
         else
         {
            cbHrec.Text = "чтение архива";
         }
      }

      /// <summary>
      /// Next record number to request; it walks backwards and wraps from 0 to NRECS-1.
      /// </summary>
      private int recCurr;
      /// <summary>
      /// Record at which reading stops: one past the newest index, modulo NRECS.
      /// </summary>
      private int recStop;

      /// <summary>
      /// The newest record index is taken with BELE.be2u16 from offset 6 of the header. E.g. newest
      /// = 5 gives recStop = 6, and batches then walk 5, 4, 3 and so on. The progress bar spans
      /// NRECS, and each batch advances it by the batch size.
      /// </summary>
      private void OnGet_Hhdr( bool NotError, byte[] bbb)
      {
         if( NotError )
         {
            Hrec.Clear();
            this.recCurr = BELE.be2u16(bbb, 6);
            this.recStop = (recCurr + 1) % HrecTabl.NRECS;
            prgsBar.Maximum = HrecTabl.NRECS;
            prgsBar.Minimum = 0;
            prgsBar.Step = HrecArchCount();
            prgsBar.Value = 0;
            prgsBar.Visible = true;
            HrecRequest();
         }
         else
         {
            SetMessage("Ошибка чтения архива");
            cbHrec.Checked = false;
         }
         OnResult( NotError, ResultEnum.CB_HREC );
      }

      /// <summary>
      /// Records per request: NumArch, capped at 7.
      /// </summary>
      private int HrecArchCount()
      {
         int N = (int)NumArch.Value;
         if( N > 7 ) N = 7;
         return N;
      }

      /// <summary>
      /// Requests N records of file 1, 16 long each, numbered downwards from recCurr with wrap.
      /// With recCurr = 1 and N = 3 it asks for 1, 0 and NRECS-1, leaving recCurr = NRECS-2.
      /// </summary>
      private void HrecRequest()
      {
         int N = HrecArchCount();
         int [] nf = new int [N];
         int [] nn = new int [N];
         int [] nl = new int [N];
         for( int i = 0; i < N; i++)
         {
            nf[i] = 1;
            nl[i] = 16;
            nn[i] = recCurr;
            if( --recCurr < 0) recCurr = HrecTabl.NRECS-1;
         }
         Mdbs_ReadRecords( 60001, nf, nn, nl, "Чтение часовых архивных записей" );
      }

      /// <summary>
      /// Rebuilds each record's number from the already-advanced recCurr: (recCurr + N - i) %
      /// NRECS. E.g. after a request for 5, 4, 3 (recCurr now 2, N = 3) it gives 5, 4, 3. Reading
      /// ends after adding recStop, when the box was unchecked, or on an error; answers after
      /// recStop in the same batch are not added.
      /// </summary>
      private void OnGet_Hrec( bool NotError, byte[][] bbb)
      {
         if( NotError )
         {
            bool b = cbHrec.Checked;
            int N = HrecArchCount();
            for( int i = 0; i < N; i++ )
            {
               int n = ( recCurr + N - i ) % HrecTabl.NRECS;
               Hrec.AddRecord( n, bbb[i]);
               if( n == recStop )
               {
                  b = false;
                  break;
               }
            }
            // The progress bar advances one batch even when the batch stopped early.
            prgsBar.PerformStep();
            if( b )
            {
               HrecRequest();
            }
            else
            {
               SetMessage("Чтение часового архива окончено");
               // Unchecking here goes through cbHrec_CheckedChanged, which only resets the
               // caption.
               cbHrec.Checked = false;
               prgsBar.Visible = false;
            }
         }
         else
         {
            SetMessage("Ошибка чтения архивных записей");
            cbHrec.Checked = false;
            prgsBar.Visible = false;
         }
         OnResult( NotError, ResultEnum.CB_HREC );
      }

      /// <summary>
      /// After confirmation, writes a fixed 8-byte command to the header address 2100 with tag
      /// 42100, which EndOfWriteHolding routes to OnSet_Hclr.
      /// </summary>
      private void btHclr_Click(object sender, EventArgs e)
      {
         AsknForm f = new AsknForm("Дать команду на очистку\r\n  часового архива?");
         if( System.Windows.Forms.DialogResult.Yes == f.ShowDialog() )
         {
            byte[] bbb = new byte[8];
            bbb[2] = 1; bbb[6] = 7; bbb[7] = 0x80;
            Mdbs_WriteHoldings(42100, 2100, bbb, "Команда очистки архива");
         }
         f.Dispose();
      }

      /// <summary>
      /// One read of 7 whole records starting at address 4100.
      /// </summary>
      private void btHrcs_Click(object sender, EventArgs e)
      {
         Mdbs_ReadHoldings(44100, 4100, HrecTabl.NHREC*7, "Чтение 7 последних архивных записей" );
      }

      /// <summary>
      /// Splits the answer into 7 slices of NHREC bytes and adds them as records -1 to -7, so these
      /// rows carry negative numbers instead of ring indexes.
      /// </summary>
      private void OnGet_Hrcs( bool NotError, byte[] bbb)
      {
         if( NotError )
         {
            Hrec.Clear();
            for( int i = 0; i < 7; i++ )
            {
               byte[] bb = new byte[HrecTabl.NHREC];
               Array.Copy( bbb, i*HrecTabl.NHREC, bb, 0, HrecTabl.NHREC );
               Hrec.AddRecord( -i-1, bb);
            }
            SetMessage("Записи прочитаны");
         }
         else
         {
            SetMessage("Ошибка чтения архивных записей");
         }
         OnResult( NotError, ResultEnum.BT_HRCS );
      }

      /// <summary>
      /// Only reports the write result; the shown table is left as it is.
      /// </summary>
      private void OnSet_Hclr(bool NotError)
      {
         OnResult( NotError, ResultEnum.BT_HCLR ); 
      }

      /// <summary>
      /// Writes a code-page-1251 text report, overwriting an existing file. The default name and
      /// the first line carry the number from Info.Get_Numb.
      /// </summary>
      private void btStxt_Click(object sender, EventArgs e)
      {
         SaveFileDialog fd = new SaveFileDialog();
         fd.InitialDirectory = ApplPathName();
         fd.Filter = "txt файлы (*.txt)|*.txt|все файлы (*.*)|*.*" ;
         fd.DefaultExt = ".txt" ;
         fd.FileName = "Параметры TTR-01A №" + Info.Get_Numb();
         if ( fd.ShowDialog() == DialogResult.OK )
         {
            using( System.IO.FileStream fs = new System.IO.FileStream(fd.FileName, System.IO.FileMode.Create))
            {
               using( System.IO.StreamWriter wa = new System.IO.StreamWriter(fs, Encoding.GetEncoding(1251)))
               {
                  wa.WriteLine("Параметры TTR-01A №" + Info.Get_Numb());
                  wa.WriteLine("Приложение, версия ПО:          " + Info.Get_Vers() );
                  wa.WriteLine("Конфигурация:                   " + SetA.Get_Conf() + '+' + SetB.Get_Conf() +"\r\n" );
                  wa.WriteLine(Sens.TextParam());
                  wa.WriteLine(SetA.TextParam());
                  wa.WriteLine(SetB.TextParam());
                  wa.WriteLine(Comm.TextParam());
               }
               SetMessage("Записано в " + fd.FileName );
               OnResult( true, ResultEnum.BT_STXT ); 
            }
         }
      }
      
      /// <summary>
      /// Starts the folder dialog at the current save folder and copies the chosen path into the
      /// text box, which FormClosing persists.
      /// </summary>
      private void btSavePathName_Click(object sender, EventArgs e)
      {
         FolderBrowserDialog fld = new FolderBrowserDialog();
         fld.SelectedPath = ApplPathName();
         fld.Description = "Выбрать папку для сохранения файлов";
         if (DialogResult.OK == fld.ShowDialog(this) )
         {
            tbSavePathName.Text = fld.SelectedPath;
         }
      }

      /// <summary>
      /// Text shorter than 3 characters is replaced by the startup folder, and a trailing backslash
      /// is ensured. E.g. "C:" becomes the startup path plus "\", and "C:\data" becomes "C:\data\".
      /// </summary>
      internal string ApplPathName()
      {
         StringBuilder sb = new StringBuilder(tbSavePathName.Text);
         if(sb.Length < 3)
         {
            sb.Length = 0;
            sb.Append(Application.StartupPath);
         }
         if( sb[sb.Length-1] != '\\' )
         {
            sb.Append('\\');
         }
         return sb.ToString();
      }

      //================= запись в файл ==============
      private void  btSave_Click(object sender, EventArgs e)
      {
         // The DataSet name "TTR01U_25v0501" is the marker btLoad_Click checks. Writing the schema
         // lets each table's column types be restored on load.
         SaveFileDialog fd = new SaveFileDialog();
         fd.InitialDirectory = ApplPathName();
         fd.Filter = "ttr файлы (*.ttr)|*.ttr|все файлы (*.*)|*.*" ;
         fd.DefaultExt = ".ttr" ;
         fd.FileName = "TTR-01A №" + Info.Get_Numb();
         if ( fd.ShowDialog() == DialogResult.OK )
         {
            DataSet dss = new DataSet("TTR01U_25v0501");
            dss.Tables.Add( Info.Get_DataTable() );
            dss.Tables.Add( Comm.Get_DataTable() );
            dss.Tables.Add( Sens.Get_DataTable() );
            dss.Tables.Add( SetA.Get_DataTable() );
            dss.Tables.Add( SetB.Get_DataTable() );
            dss.Tables.Add( Curr.Get_DataTable() );
            dss.Tables.Add( Hrec.Get_DataTable() );
            dss.WriteXml( fd.FileName, XmlWriteMode.WriteSchema );
            SetMessage("Записано в " + fd.FileName );
            OnResult( true, ResultEnum.BT_SAVE ); 
         }
      }

      //================= чтение из файла ==============
      private void  btLoad_Click(object sender, EventArgs e)
      {
         // DTD processing is prohibited and external resolution disabled. Content that is not XML
         // yields an empty DataSet whose name fails the marker check below.
         OpenFileDialog fd = new OpenFileDialog();
         fd.InitialDirectory = ApplPathName();
         fd.Filter = "ttr файлы (*.ttr)|*.ttr|все файлы (*.*)|*.*" ;
         fd.DefaultExt = ".ttr" ;
         if ( fd.ShowDialog() == DialogResult.OK )
         {
            DataSet dss = new DataSet();
            System.Xml.XmlReaderSettings xs = new System.Xml.XmlReaderSettings();
            xs.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            xs.XmlResolver = null;
            xs.CheckCharacters = false;      // текст идентификации дополнен нулями
            using( System.Xml.XmlReader xr = System.Xml.XmlReader.Create( fd.FileName, xs ) )
            {
               try { dss.ReadXml( xr, XmlReadMode.ReadSchema ); }
               catch( System.Xml.XmlException ) { dss = new DataSet(); }   // не XML - "Неверный файл"
            }
            // Only files with the expected DataSet name are applied; each table is applied only if
            // it is present, so a file missing some tables updates the rest.
            if( dss.DataSetName == "TTR01U_25v0501" )
            {
               DataTable dt = dss.Tables["INFO"];
               if( dt != null ) Info.From_DataTable(dt);
               dt = dss.Tables["COMM"];
               if( dt != null ) Comm.From_DataTable(dt);
               dt = dss.Tables["SENS"];
               if( dt != null ) Sens.From_DataTable(dt);
               dt = dss.Tables["SETA"];
               if( dt != null ) SetA.From_DataTable(dt);
               dt = dss.Tables["SETB"];
               if( dt != null ) SetB.From_DataTable(dt);
               dt = dss.Tables["CURR"];
               if( dt != null ) Curr.From_DataTable(dt);
               dt = dss.Tables["HREC"];
               if( dt != null ) Hrec.From_DataTable(dt);
               SetMessage("Прочитано из " + fd.FileName );
               OnResult( true, ResultEnum.BT_LOAD ); 
            }
            else
            {
               SetMessage("Неверный файл " + fd.FileName );
               OnResult( false, ResultEnum.BT_LOAD ); 
            }
         }
      }
      //=========== программирование кодом С#-EXE ===========
      private void btProg_Click(object sender, EventArgs e)
      {
         // The file is loaded fully before the chain starts with a version read under tag 80000; a
         // load error colours the button red without any exchange.
         string sFileName = null;
         OpenFileDialog fd = new OpenFileDialog();
         fd.DefaultExt = "bin";
         fd.Filter = "Бинарные файлы|*.bin|Все файлы|*.*";
         sFileName = DialogResult.OK == fd.ShowDialog(this)?fd.FileName:null;
         if (sFileName != null)
         {
            if (LoadFileArray(sFileName))                     // загрузить «массив »из файла
            {
               Mdbs_ReadHoldings( 80000, 0, 32, "Запрос версии");
            }
            else
            {
               SetMessage("Ошибка загрузки файла");
               OnResult( false, ResultEnum.BT_PROG ); 
            }
         }
      }

      /// <summary>
      /// Image being uploaded, zero-padded up to whole 1024-byte pages.
      /// </summary>
      private byte[] FileArray;

      /// <summary>
      /// Rounds the buffer up to a multiple of 1024, e.g. a 2500-byte file gives
      /// (2500+1023)/1024*1024 = 3072 bytes, the last 572 left zero. Open or read errors are shown
      /// in a message box and return false.
      /// </summary>
      private bool LoadFileArray(string sFileName)
      {
         bool b = false;
         if( sFileName != null )
         {
            System.IO.FileStream fsr = null;
            try
            {
               fsr = System.IO.File.OpenRead(sFileName);
               FileArray = new byte[((int)fsr.Length + 1023) / 1024 * 1024];   // до целых страниц по 1024 байт
               fsr.Read(FileArray, 0, (int)fsr.Length);
               b = true;
            }
            catch (Exception s)
            {
               System.Windows.Forms.MessageBox.Show(s.Message);
               b = false;
            }
            finally
            {
               if (fsr != null) fsr.Close();
            }
         }
         else
         {
            FileArray = null;
            b = false;
         }
         return b;
      }

      /// <summary>
      /// Chain: 80000 version, 80001 loader switch, 80002 version again, 80003 128-byte chunks,
      /// 80004 page commit, 80005 start application. Any failure, from the link or a step returning
      /// false, shows an error, restores the cursor and calls Mdbs.EndProg.
      /// </summary>
      private void OnJob_Prog(int tag, bool NotError, byte[] bbb)
      {
         if( NotError )
         {
            switch(tag)
            {
               case 80000 :
                  NotError = OnProg_ISVER1(bbb); break;
               case 80001 :
                  NotError = OnProg_STARTL(); break;
               case 80002 :
                  NotError = OnProg_ISVER2(bbb); break;
               case 80003 :
                  NotError = OnProg_WRBUFF(); break;
               case 80004 :
                  NotError = OnProg_WRPAGE(); break;
               case 80005 :
                  NotError = OnProg_STARTA(); break;
            }
         }

         OnResult( NotError, ResultEnum.BT_PROG ); 
      
         if( !NotError )
         {
            SetMessage("Ошибка при загрузке ПО");
            this.Cursor = Cursors.Default;
            Mdbs.EndProg();
         }
      }

      /// <summary>
      /// Decodes the answer with code page 1251 and compares its first 32 characters with a fixed
      /// loader identification string; the answer must hold at least 32 bytes.
      /// </summary>
      private bool IsLoadVers(byte[] bbb)
      {
         Encoding env = Encoding.GetEncoding(1251);
         string sTTR = (env.GetString(bbb)).Substring(0,32);
         string sLOAD = "TTR-01A (00)    01.00 2015-12-17";
         return ( 0 == String.Compare(sTTR, 0, sLOAD, 0, sLOAD.Length) );
      }

      /// <summary>
      /// Always returns true; when the loader is not active yet, the chain continues through the
      /// tag 80001 write.
      /// </summary>
      private bool OnProg_ISVER1(byte[] bbb)          // версия загрузчика - да/нет
      {
         if( IsLoadVers(bbb) )
         {
            StartProg();
         }
         else                                       
         {                                          // перейти в режим загрузчика
            byte[] b4 = new byte[4];
            b4[0] = 0x08; b4[1] = 0x00;
            b4[2] = 0x20; b4[3] = 0x00;
            Mdbs_WriteHoldings(80001, 0, b4, "Включение режима загрузки" );
         }
         return true;
      }

      /// <summary>
      /// Mdbs.SetProg is called only after the wait, and before the second version read.
      /// </summary>
      private bool OnProg_STARTL()                    // включился режм загрузчика
      {
         this.Cursor = Cursors.WaitCursor;
         SetMessage("Ожидание включения режима загрузки");
         Thread.Sleep(3584);                       // время перезагрузки
         Mdbs.SetProg();
         Mdbs_ReadHoldings( 80002, 0, 32, "Запрос версии");
         return true;
      }

      /// <summary>
      /// A second mismatch returns false, which ends the upload through the error path in
      /// OnJob_Prog.
      /// </summary>
      private bool OnProg_ISVER2(byte[] bbb)          // версия загрузчика - да
      {
         bool b = IsLoadVers(bbb);
         if( b )
         {
            StartProg();
         }
         return  b;
      }
      /// <summary>
      /// Byte offset in FileArray of the current 1024-byte page.
      /// </summary>
      private int AddrPage;
      /// <summary>
      /// Byte offset of the current 128-byte chunk within that page.
      /// </summary>
      private int AddrBuff;

      /// <summary>
      /// Resets the offsets, sizes the progress bar to the padded image and sends the first chunk
      /// of page 0.
      /// </summary>
      private void StartProg()
      {
         prgsBar.Minimum = 0;
         prgsBar.Maximum = FileArray.Length;
         prgsBar.Value = 0;
         prgsBar.Visible = true;
         AddrBuff = 0;
         AddrPage = 0;
         Mdbs_WriteHoldings(80003, 0x1000, get_buff(), "Загрузка ПО" );
      }

      /// <summary>
      /// The 1024-byte padding guarantees every 128-byte copy stays inside FileArray.
      /// </summary>
      private byte[] get_buff()
      {
         byte[] bbb = new byte[128];
         Array.Copy(FileArray, AddrPage+AddrBuff, bbb, 0, 128);
         return bbb;
      }

      /// <summary>
      /// Eight chunks make a page. The write address advances by half the byte offset, 64 per chunk
      /// from 0x1000. When AddrBuff reaches 1024 the page offset is sent to 0x2001, high byte
      /// first; e.g. AddrPage 2048 gives 0x08, 0x00.
      /// </summary>
      private bool OnProg_WRBUFF()                      // буфер прогружен
      {
         AddrBuff += 128;
         prgsBar.Value = AddrPage+AddrBuff;
         if( AddrBuff < 1024 )                        //------------ есть еще буфер
         {
            Mdbs_WriteHoldings(80003, 0x1000 + AddrBuff/2, get_buff(), "Загрузка ПО" );
         }
         else                                   //------------ все буфера прогружены
         {
            byte[] b2 = new byte[2];
            b2[0] = (byte)(AddrPage >> 8);
            b2[1] = (byte)(AddrPage);
            Mdbs_WriteHoldings(80004, 0x2001, b2, "Загрузка ПО" );
         }
         return true;
      }

      /// <summary>
      /// Moves to the next page until the padded image is exhausted; then the tag 80005 write leads
      /// to OnProg_STARTA.
      /// </summary>
      private bool OnProg_WRPAGE()
      {
         AddrBuff = 0;
         AddrPage += 1024;
         prgsBar.Value = AddrPage+AddrBuff;
         if( AddrPage < FileArray.Length)       // переход на следующую страницу
         {
            Mdbs_WriteHoldings(80003, 0x1000, get_buff(), "Загрузка ПО" );
         }
         else                                   // .... все страницы прогружены
         {
            byte[] b4 = new byte[4];
            b4[0] = 0x08; b4[1] = 0x00;
            b4[2] = 0x20; b4[3] = 0x00;
            Mdbs_WriteHoldings(80005, 0, b4, "Запуск приложения");
         }
         return true;
      }

      /// <summary>
      /// Blocks the UI thread for two fixed waits around the final message, ends programming mode,
      /// then sets the module clock; that write uses a tag below 80000, so logging resumes.
      /// </summary>
      private bool OnProg_STARTA()
      {
         Thread.Sleep(3500);                        // время перезагрузки
         SetMessage("Загрузка окончена");
         Thread.Sleep(3500);                        // время перезагрузки
         this.Cursor = Cursors.Default;
         Mdbs.EndProg();
         btClck_Click(this, new EventArgs());
         return true;
      }
 
      //============== печать часового архива  =========
      private void btHrecPrnt_Click(object sender, EventArgs e)
      { 
         PrntForm f = new PrntForm();
         if( System.Windows.Forms.DialogResult.Yes == f.ShowDialog() )
         {
            // The print control gets the current archive table, the configuration for the chosen
            // system (0 for A, 1 otherwise), the legend choice, the module number and, if
            // requested, the identification text.
            HrecPrnt.dataTable = Hrec.Get_DataTable();
            HrecPrnt.Conf = Hrec.Get_Conf( f.rbConA.Checked?0:1);
            HrecPrnt.IsContA = f.rbConA.Checked;
            HrecPrnt.IsLegend = f.cbLegend.Checked;
            HrecPrnt.Number = Info.Get_Numb();
            HrecPrnt.UserText = f.cbText.Checked ? Info.Get_Text():null;
            HrecPrnt.Print();
         }
         f.Dispose();
      }

      private void btExcl_Click(object sender, EventArgs e)
      {
         // Runs synchronously with a wait cursor; the Boolean from Hrec.ToExcel decides the button
         // colour.
         this.Cursor = Cursors.WaitCursor;
         SetMessage("Формирование таблицы Excel");
         bool b = Hrec.ToExcel( Info.Get_Numb() );
         OnResult( b, ResultEnum.BT_EXCL );
         this.Cursor = Cursors.Default;
      }
   }
}

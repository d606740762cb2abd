/*
 * Modbus master of the program: a small control in the status bar that shows the chosen port and
 * opens MdbsForm on a click. Each Req method builds one request (functions 03, 06, 16, 20) and
 * returns false when it cannot be sent (no such port, the port does not open, a request is under
 * way); otherwise a worker thread sends it in RTU (CRC-16) or ASCII (LRC) framing, waits Tout
 * seconds for the reply and the matching EndOf event comes on the UI thread. With Open the port
 * stays open between requests, and so it does from SetProg to EndProg.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TTR01U25
{
    public class MdbsMessEventArg : EventArgs
    {
        public MdbsMessEventArg(string message)
        {
            Message = message;
        }
        public string Message { get; private set; }
    }

    /// <summary>
    /// Result of one request, passed to an EndOf event: Tag comes back as given. Answer is byte[]
    /// for 03, byte[][] for 20 and null for 06 and 16. It is also null when NotError is false.
    /// </summary>
    public class MdbsCtrlEventsArg : EventArgs
    {
        public MdbsCtrlEventsArg(bool notError, int tag, object answer)
        {
            NotError = notError;
            Tag = tag;
            Answer = answer;
        }
        public bool NotError { get; private set; }
        public int Tag { get; private set; }
        public object Answer { get; private set; }
    }

    public class MdbsCtrl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbPort;
        private ToolTip toolTip;

        /// <summary>
        /// Opened by the first request and kept until ClosePort; null means no open port.
        /// </summary>
        private SerialPort serial;
        /// <summary>
        /// Set by Request on the UI thread and cleared only in the posted callback, so a new
        /// request is refused until the previous one's EndOf event is being raised.
        /// </summary>
        private bool IsBusy;
        /// <summary>
        /// While set, the worker thread leaves the port open after each exchange.
        /// </summary>
        private bool IsProg;

        public event EventHandler<MdbsCtrlEventsArg> EndOfReadHolding;
        public event EventHandler<MdbsCtrlEventsArg> EndOfWriteHolding;
        public event EventHandler<MdbsCtrlEventsArg> EndOfWriteSingle;
        public event EventHandler<MdbsCtrlEventsArg> EndOfReadRecords;
        public event EventHandler<MdbsMessEventArg> OnLogMessage;

        public MdbsCtrl()
        {
            InitializeComponent();
        }

        public string Port
        {
            get { return lbPort.Text; }
            set { lbPort.Text = value; }
        }
        public int Baud { get; set; }
        public int Addr { get; set; }
        /// <summary>
        /// 1 selects ASCII framing; any other value means RTU.
        /// </summary>
        public int Mode { get; set; }
        /// <summary>
        /// 1 gives two stop bits; any other value gives one.
        /// </summary>
        public int Stop { get; set; }
        /// <summary>
        /// Seconds Exchange waits for a complete reply.
        /// </summary>
        public int Tout { get; set; }
        public bool Open { get; set; }
        public bool IsLogging { get; set; }

        public void MdbsCtrl_Click(object sender, EventArgs e)
        {
            MdbsForm f = new MdbsForm(Port, Baud, Mode, Stop, Addr, Tout);
            // Puts the dialog's lower right corner at this control's upper right corner, so it
            // opens above the control.
            f.Location = PointToScreen(new System.Drawing.Point(Width - f.Width, -f.Height));
            if (DialogResult.Yes == f.ShowDialog())
            {
                Port = f.Get_Port();
                Baud = f.Get_Bode();
                Mode = f.Get_Mode();
                Stop = f.Get_Stop();
                Addr = f.Get_Addr();
                Tout = f.Get_Tout();
                Open = f.Get_Open();
                // During a request the port is left alone; the new settings take effect only when
                // serial is next created.
                if (!IsBusy) ClosePort();    // новые настройки - со следующего запроса
            }
        }

        /// <summary>
        /// SetProg and EndProg bracket a series of requests, and the port stays open between them.
        /// </summary>
        public void SetProg()
        {
            IsProg = true;
        }

        public void EndProg()
        {
            IsProg = false;
            // If a request is running, its worker closes the port afterwards, since IsProg is now
            // false.
            if (!Open && !IsBusy) ClosePort();
        }

        //------------ запросы -----------------
        public bool Request_ReadHolding(int tag, int addr, int nbytes)
        {
            // Quantity is in registers, so nbytes is halved: nbytes 40 gives 20 = 0x0014, sent as
            // 0x00, 0x14 by the shifts of 9 and 1.
            return Request(tag, EndOfReadHolding, new byte[] { 3, (byte)(addr >> 8), (byte)addr, (byte)(nbytes >> 9), (byte)(nbytes >> 1) });
        }

        public bool Req_WriteHolding(int tag, int addr, byte[] bbb)
        {
            byte[] pdu = new byte[6 + bbb.Length];
            pdu[0] = 16;
            pdu[1] = (byte)(addr >> 8);
            pdu[2] = (byte)addr;
            // Register count is half the byte count, as in the read; the byte count itself goes in
            // pdu[5].
            pdu[3] = (byte)(bbb.Length >> 9);
            pdu[4] = (byte)(bbb.Length >> 1);
            pdu[5] = (byte)bbb.Length;
            Array.Copy(bbb, 0, pdu, 6, bbb.Length);
            return Request(tag, EndOfWriteHolding, pdu);
        }

        public bool Req_WriteSingle(int tag, int addr, int value)
        {
            return Request(tag, EndOfWriteSingle, new byte[] { 6, (byte)(addr >> 8), (byte)addr, (byte)(value >> 8), (byte)value });
        }

        /// <summary>
        /// One sub-request of reference type 6 per entry; records and lengths must be at least as
        /// long as files, and lengths are counted in registers.
        /// </summary>
        public bool Req_ReadRecords(int tag, int[] files, int[] records, int[] lengths)
        {
            byte[] pdu = new byte[2 + 7 * files.Length];
            pdu[0] = 20;
            pdu[1] = (byte)(7 * files.Length);
            for (int i = 0; i < files.Length; i++)
            {
                // Sub-request i starts at byte 2 + 7i, e.g. the second at byte 9.
                int k = 2 + 7 * i;
                pdu[k] = 6;
                pdu[k + 1] = (byte)(files[i] >> 8);
                pdu[k + 2] = (byte)files[i];
                pdu[k + 3] = (byte)(records[i] >> 8);
                pdu[k + 4] = (byte)records[i];
                pdu[k + 5] = (byte)(lengths[i] >> 8);
                pdu[k + 6] = (byte)lengths[i];
            }
            return Request(tag, EndOfReadRecords, pdu);
        }

        private bool Request(int tag, EventHandler<MdbsCtrlEventsArg> done, byte[] pdu)
        {
            // A refused request raises no EndOf event.
            if (IsBusy) return false;
            if (!MdbsForm.IsComExist(Port))
            {
                Log("Нет порта " + Port);
                return false;
            }
            try
            {
                if (serial == null)
                {
                    // Parity none and 8 data bits are fixed; the 20 ms ReadTimeout lets Exchange
                    // read byte by byte and check its own deadline.
                    serial = new SerialPort(Port, Baud, Parity.None, 8, (Stop == 1) ? StopBits.Two : StopBits.One);
                    serial.ReadTimeout = 20;
                    serial.Open();
                }
            }
            catch (Exception ex)
            {
                Log("Порт " + Port + " не открыт: " + ex.Message);
                // Resets serial to null, so the next request tries to open the port again.
                ClosePort();
                return false;
            }
            IsBusy = true;
            // Reading Handle makes sure the window handle exists on the UI thread, so the worker's
            // BeginInvoke has a window to post to.
            IntPtr handle = Handle;     // для BeginInvoke из потока обмена
            byte[] frame = ToFrame(pdu);
            Log("> " + FrameToString(frame));
            Thread thread = new Thread(() =>
            {
                object answer = null;
                bool notError = false;
                try
                {
                    answer = FromAnswer(pdu, Exchange(frame));
                    notError = true;
                }
                catch (Exception ex)
                {
                    Log("Ошибка: " + ex.Message);
                }
                // Runs before the callback is posted, so the port is closed before IsBusy is
                // cleared.
                if (!Open && !IsProg) ClosePort();
                BeginInvoke((MethodInvoker)delegate
                {
                    // Cleared before done runs, so a handler can start the next request from
                    // inside the event.
                    IsBusy = false;
                    if (done != null) done(this, new MdbsCtrlEventsArg(notError, tag, answer));
                });
            });
            thread.IsBackground = true;
            thread.Start();
            return true;
        }

        private void ClosePort()
        {
            if (serial != null)
            {
                // Close errors are ignored; serial is dropped either way so the next Request opens
                // a fresh port.
                try { serial.Close(); } catch (Exception) { }
                serial = null;
            }
        }

        private void Log(string message)
        {
            // Called from the worker thread too; it re-posts itself to the UI thread before
            // raising OnLogMessage.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { Log(message); });
            }
            else if (IsLogging && OnLogMessage != null)
            {
                OnLogMessage(this, new MdbsMessEventArg(message));
            }
        }

        //------------ кадры RTU / ASCII -----------------
        private byte[] ToFrame(byte[] pdu)
        {
            byte[] adu = new byte[pdu.Length + 1];
            adu[0] = (byte)Addr;
            Array.Copy(pdu, 0, adu, 1, pdu.Length);
            if (Mode == 1)
            {
                // ASCII: colon, each byte as two hex digits, LRC, CR LF; address 1 with 03 00 00
                // 00 02 gives :010300000002FA.
                StringBuilder sb = new StringBuilder(":");
                foreach (byte b in adu) sb.Append(b.ToString("X2"));
                sb.Append(Lrc(adu, adu.Length).ToString("X2")).Append("\r\n");
                return Encoding.ASCII.GetBytes(sb.ToString());
            }
            // RTU: CRC appended low byte first.
            int crc = Crc(adu, adu.Length);
            byte[] frame = new byte[adu.Length + 2];
            Array.Copy(adu, frame, adu.Length);
            frame[adu.Length] = (byte)crc;
            frame[adu.Length + 1] = (byte)(crc >> 8);
            return frame;
        }

        private string FrameToString(byte[] frame)
        {
            if (Mode == 1) return Encoding.ASCII.GetString(frame).TrimEnd();
            return BitConverter.ToString(frame).Replace('-', ' ');
        }

        internal static int Crc(byte[] bbb, int n)
        {
            // CRC-16 with start value 0xFFFF and reflected polynomial 0xA001, as Modbus RTU uses.
            int crc = 0xFFFF;
            for (int i = 0; i < n; i++)
            {
                crc ^= bbb[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = ((crc & 1) != 0) ? (crc >> 1) ^ 0xA001 : crc >> 1;
                }
            }
            return crc;
        }

        internal static byte Lrc(byte[] bbb, int n)
        {
            int sum = 0;
            for (int i = 0; i < n; i++) sum += bbb[i];
            // Two's complement of the byte sum, taken modulo 256; a sum of 6 gives 0xFA.
            return (byte)(-sum);
        }

        /// <summary>
        /// Посылка кадра и прием ответа; возвращает адрес и PDU ответа без контрольной суммы.
        /// </summary>
        private byte[] Exchange(byte[] frame)
        {
            // Clears stale input so leftover bytes from an earlier reply are not read as part of
            // this one.
            serial.DiscardInBuffer();
            serial.Write(frame, 0, frame.Length);
            List<byte> rx = new List<byte>();
            DateTime end = DateTime.Now.AddSeconds(Tout);
            while (!IsComplete(rx))
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("нет ответа" + ((rx.Count > 0) ? ", принято " + FrameToString(rx.ToArray()) : ""));
                }
                // ReadByte times out after 20 ms when nothing has arrived; that is swallowed so
                // the loop rechecks the deadline.
                try { rx.Add((byte)serial.ReadByte()); }
                catch (TimeoutException) { }
            }
            byte[] raw = rx.ToArray();
            Log("< " + FrameToString(raw));
            byte[] adu;
            if (Mode == 1)
            {
                string s = Encoding.ASCII.GetString(raw).Trim();
                // A valid trimmed frame is a colon plus an even number of hex digits, so its
                // length is odd. Seven characters is the least: colon, address, function and LRC.
                if (s.Length < 7 || s[0] != ':' || (s.Length & 1) == 0) throw new Exception("неверный кадр ASCII");
                adu = new byte[(s.Length - 1) / 2];
                for (int i = 0; i < adu.Length; i++) adu[i] = Convert.ToByte(s.Substring(1 + 2 * i, 2), 16);
                // The last decoded byte is the LRC of all bytes before it; it is checked and then
                // dropped.
                if (Lrc(adu, adu.Length - 1) != adu[adu.Length - 1]) throw new Exception("ошибка LRC");
                Array.Resize(ref adu, adu.Length - 1);
            }
            else
            {
                // The CRC arrives low byte first; IsComplete ensures at least 5 bytes here.
                if (Crc(raw, raw.Length - 2) != (raw[raw.Length - 2] | (raw[raw.Length - 1] << 8))) throw new Exception("ошибка CRC");
                adu = new byte[raw.Length - 2];
                Array.Copy(raw, adu, adu.Length);
            }
            if (adu[0] != (byte)Addr) throw new Exception("ответ от адреса " + adu[0]);
            return adu;
        }

        private bool IsComplete(List<byte> rx)
        {
            int n = rx.Count;
            if (Mode == 1) return n > 0 && rx[n - 1] == '\n';
            if (n < 3) return false;
            int func = rx[1];
            // Exception reply: address, function with bit 7, code and two CRC bytes, 5 in all.
            if ((func & 0x80) != 0) return n >= 5;
            // Byte 2 counts the data bytes; 40 data bytes need 45 with address, function, count
            // and CRC.
            if (func == 3 || func == 20) return n >= rx[2] + 5;
            // Echo replies to 06 and 16 are 8 bytes.
            return n >= 8;
        }

        /// <summary>
        /// Проверка ответа на соответствие запросу и выделение данных.
        /// </summary>
        private static object FromAnswer(byte[] pdu, byte[] adu)
        {
            int func = pdu[0];
            // An exception reply carries the function with bit 7 set and the exception code in
            // adu[2].
            if (adu.Length > 2 && adu[1] == (func | 0x80)) throw new Exception("исключение " + adu[2]);
            if (adu.Length < 3 || adu[1] != func) throw new Exception("ответ не на запрос");
            switch (func)
            {
                case 3:
                    // Expected byte count is twice the register count from the request: registers
                    // 20 give 40.
                    int nbytes = 2 * ((pdu[3] << 8) | pdu[4]);
                    if (adu[2] != nbytes || adu.Length != nbytes + 3) throw new Exception("ответ не на запрос");
                    byte[] data = new byte[nbytes];
                    Array.Copy(adu, 3, data, 0, nbytes);
                    return data;
                case 20:
                    int count = pdu[1] / 7;
                    byte[][] recs = new byte[count][];
                    // Data starts after address, function and response length; each sub-response
                    // is a length byte (data plus 1 for the type), type 6, then data.
                    int k = 3;
                    for (int i = 0; i < count; i++)
                    {
                        int len = 2 * ((pdu[2 + 7 * i + 5] << 8) | pdu[2 + 7 * i + 6]);
                        if (k + 2 + len > adu.Length || adu[k] != len + 1 || adu[k + 1] != 6) throw new Exception("ответ не на запрос");
                        recs[i] = new byte[len];
                        Array.Copy(adu, k + 2, recs[i], 0, len);
                        k += 2 + len;
                    }
                    return recs;
                default:     // 06 и 16: эхо адреса и значения/количества
                    for (int i = 1; i < 5; i++)
                    {
                        // adu must be address plus five PDU bytes, and request bytes 1-4 (address
                        // and value or quantity) must come back unchanged.
                        if (adu.Length != 6 || adu[i + 1] != pdu[i]) throw new Exception("ответ не на запрос");
                    }
                    return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Closes the port even if the control is disposed while requests are still being
                // made.
                ClosePort();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbPort = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lbPort
            // 
            this.lbPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPort.Font = new System.Drawing.Font("Arial", 6.75F);
            this.lbPort.Name = "lbPort";
            this.lbPort.TabIndex = 0;
            this.lbPort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbPort, "Порт связи с модулем");
            this.lbPort.Click += new System.EventHandler(this.MdbsCtrl_Click);
            // 
            // MdbsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbPort);
            this.Name = "MdbsCtrl";
            this.Size = new System.Drawing.Size(50, 26);
            this.Click += new System.EventHandler(this.MdbsCtrl_Click);
            this.ResumeLayout(false);
        }
    }
}

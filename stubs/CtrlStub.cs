/*
 * Stand-in for the pump controller module, which these machines do not have. It is a Modbus slave
 * on its standard input and output: socat joins it to a serial port in /dev (see start.sh and the
 * README). It holds the holding registers 0-65535 and file 1 of 1920 records of 16 registers
 * (unwritten records read as 0xFF bytes) and answers functions 03, 06, 16 and 20 (reference type 6)
 * from and into that memory; exception 02 for an address out of range, 01 for other functions;
 * frames to another address or with a bad CRC/LRC get no reply. Each request and reply goes to
 * standard error. Start values come from a data file: "R <register> <hex bytes>",
 * "F <record> <hex bytes>", '#' starts a comment.
 *
 * Usage: mono CtrlStub.exe DATAFILE [ADDRESS=1] [rtu|ascii]
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

static class CtrlStub
{
    static readonly ushort[] Regs = new ushort[65536];
    static readonly byte[][] Recs = new byte[1920][];
    static int Addr = 1;
    static bool Ascii;

    static int Main(string[] args)
    {
        for (int i = 0; i < Recs.Length; i++) Recs[i] = Enumerable.Repeat((byte)0xFF, 32).ToArray();
        foreach (string line in File.ReadAllLines(args[0]))
        {
            string[] w = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length < 2) continue;
            int at = int.Parse(w[1]);
            byte[] data = w.Skip(2).Select(h => Convert.ToByte(h, 16)).ToArray();
            if (w[0] == "R")
                for (int i = 0; i + 1 < data.Length; i += 2) Regs[at + i / 2] = (ushort)((data[i] << 8) | data[i + 1]);
            else
                Array.Copy(data, Recs[at], data.Length);
        }
        if (args.Length > 1) Addr = int.Parse(args[1]);
        Ascii = args.Length > 2 && args[2] == "ascii";

        Stream input = Console.OpenStandardInput(), output = Console.OpenStandardOutput();
        var bytes = new BlockingCollection<int>();
        new Thread(() => { int b; while ((b = input.ReadByte()) >= 0) bytes.Add(b); bytes.CompleteAdding(); }) { IsBackground = true }.Start();
        var frame = new List<byte>();
        while (!bytes.IsCompleted)
        {
            // RTU: a frame ends with a pause; ASCII: with LF.
            if (bytes.TryTake(out int b, 30))
            {
                frame.Add((byte)b);
                if (!Ascii || b != '\n') continue;
            }
            if (frame.Count == 0) continue;
            byte[] reply = Answer(frame.ToArray());
            frame.Clear();
            if (reply == null) continue;
            output.Write(reply, 0, reply.Length);
            output.Flush();
        }
        return 0;
    }

    static string Hex(byte[] b) => Ascii ? Encoding.ASCII.GetString(b).Trim() : BitConverter.ToString(b).Replace('-', ' ');

    static int Crc(byte[] b, int n)
    {
        int crc = 0xFFFF;
        for (int i = 0; i < n; i++)
        {
            crc ^= b[i];
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
        }
        return crc;
    }

    static byte Lrc(IEnumerable<byte> b) => (byte)-b.Sum(x => x);

    static byte[] Answer(byte[] raw)
    {
        Console.Error.WriteLine("> " + Hex(raw));
        byte[] adu;
        if (Ascii)
        {
            string s = Encoding.ASCII.GetString(raw).Trim();
            if (s.Length < 7 || s[0] != ':' || s.Length % 2 == 0) return null;
            adu = Enumerable.Range(0, (s.Length - 1) / 2).Select(i => Convert.ToByte(s.Substring(1 + 2 * i, 2), 16)).ToArray();
            if (Lrc(adu.Take(adu.Length - 1)) != adu[adu.Length - 1]) { Console.Error.WriteLine("  LRC error"); return null; }
            Array.Resize(ref adu, adu.Length - 1);
        }
        else
        {
            if (raw.Length < 4 || Crc(raw, raw.Length - 2) != (raw[raw.Length - 2] | raw[raw.Length - 1] << 8)) { Console.Error.WriteLine("  CRC error"); return null; }
            adu = raw.Take(raw.Length - 2).ToArray();
        }
        if (adu[0] != Addr) return null;

        var pdu = Execute(adu);
        pdu.Insert(0, (byte)Addr);
        byte[] reply;
        if (Ascii)
            reply = Encoding.ASCII.GetBytes(":" + string.Concat(pdu.Select(x => x.ToString("X2"))) + Lrc(pdu).ToString("X2") + "\r\n");
        else
        {
            int crc = Crc(pdu.ToArray(), pdu.Count);
            pdu.Add((byte)crc);
            pdu.Add((byte)(crc >> 8));
            reply = pdu.ToArray();
        }
        Console.Error.WriteLine("< " + Hex(reply));
        return reply;
    }

    static int U16(byte[] b, int i) => b[i] << 8 | b[i + 1];

    static List<byte> Execute(byte[] a)
    {
        int func = a[1];
        var r = new List<byte> { a[1] };
        try
        {
            switch (func)
            {
                case 3:
                {
                    int start = U16(a, 2), n = U16(a, 4);
                    if (n < 1 || n > 125 || start + n > 65536) return Error(func, 2);
                    r.Add((byte)(2 * n));
                    for (int i = 0; i < n; i++) { r.Add((byte)(Regs[start + i] >> 8)); r.Add((byte)Regs[start + i]); }
                    return r;
                }
                case 6:
                    Regs[U16(a, 2)] = (ushort)U16(a, 4);
                    r.AddRange(a.Skip(2).Take(4));
                    return r;
                case 16:
                {
                    int start = U16(a, 2), n = U16(a, 4);
                    if (n < 1 || n > 123 || start + n > 65536 || a[6] != 2 * n || a.Length != 7 + 2 * n) return Error(func, 2);
                    for (int i = 0; i < n; i++) Regs[start + i] = (ushort)U16(a, 7 + 2 * i);
                    r.AddRange(a.Skip(2).Take(4));
                    return r;
                }
                case 20:
                {
                    var data = new List<byte>();
                    for (int k = 3; k < 3 + a[2]; k += 7)
                    {
                        int file = U16(a, k + 1), rec = U16(a, k + 3), n = U16(a, k + 5);
                        if (a[k] != 6 || file != 1 || rec >= Recs.Length || n > 16) return Error(func, 2);
                        data.Add((byte)(2 * n + 1));
                        data.Add(6);
                        data.AddRange(Recs[rec].Take(2 * n));
                    }
                    r.Add((byte)data.Count);
                    r.AddRange(data);
                    return r;
                }
            }
        }
        catch (IndexOutOfRangeException) { return Error(func, 3); }
        return Error(func, 1);
    }

    static List<byte> Error(int func, int code) => new List<byte> { (byte)(func | 0x80), (byte)code };
}

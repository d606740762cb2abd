/*
 * Runs MdbsCtrl requests end to end against a StandIn instance and checks what comes back through
 * the completion events. Link builds a controller with fixed line settings, and Run sends one
 * request and collects the event argument it produces. The tests cover RTU holding reads and
 * writes and file-record reads, ASCII framing with logging on both ends, and the failure paths: a
 * unit that does not answer, an exception reply, a second request while one is pending, and a port
 * that does not exist.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace TTR01U25.Tests
{
    /// <summary>MdbsCtrl against the controller stand-in over the socat line.</summary>
    public class LinkTests
    {
        /// <summary>
        /// Link sets logging on so that OnLogMessage fires for the tests that inspect the log. The
        /// ASCII test passes mode 1 to pair with a StandIn opened with "ascii".
        /// </summary>
        static MdbsCtrl Link(int mode = 0, int addr = 1) =>
            new MdbsCtrl { Port = StandIn.Port, Baud = 115200, Addr = addr, Mode = mode, Tout = 1, IsLogging = true };

        /// <summary>
        /// Run attaches one handler to all four completion events, so any request type can be
        /// awaited the same way. The handler is detached again afterwards, so a later request on
        /// the same controller cannot overwrite a result that was already returned.
        /// </summary>
        static MdbsCtrlEventsArg Run(MdbsCtrl m, Func<bool> request)
        {
            MdbsCtrlEventsArg got = null;
            // The closure keeps the last event argument. A non-null value is the signal that the
            // exchange has finished.
            EventHandler<MdbsCtrlEventsArg> h = (s, e) => got = e;
            m.EndOfReadHolding += h; m.EndOfWriteHolding += h; m.EndOfWriteSingle += h; m.EndOfReadRecords += h;
            // The request call only reports whether the request was accepted. The result arrives
            // later through one of the events.
            Assert.True(request());
            H.WaitFor(() => got != null);
            m.EndOfReadHolding -= h; m.EndOfWriteHolding -= h; m.EndOfWriteSingle -= h; m.EndOfReadRecords -= h;
            return got;
        }

        [Fact]
        public void Rtu_ReadWriteAndFileRecords()
        {
            using (new StandIn())
            {
                var m = Link();
                // Tag echoes the first argument, and Answer carries the raw reply bytes, which are
                // decoded here as ASCII text.
                var r = Run(m, () => m.Request_ReadHolding(7, 0, 32));
                Assert.True(r.NotError);
                Assert.Equal(7, r.Tag);
                Assert.StartsWith("TTR-01A (25)", Encoding.ASCII.GetString((byte[])r.Answer));

                // Four bytes written at 5000 fill registers 5000–5001, and 0x0506 at 5002 adds
                // bytes 5 and 6. A 6-byte read from 5000 therefore returns 1,2,3,4,5,6.
                Assert.True(Run(m, () => m.Req_WriteHolding(1, 5000, new byte[] { 1, 2, 3, 4 })).NotError);
                Assert.True(Run(m, () => m.Req_WriteSingle(2, 5002, 0x0506)).NotError);
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, Run(m, () => m.Request_ReadHolding(3, 5000, 6)).Answer);

                // The three arrays hold one entry per record requested, so two entries yield two
                // byte arrays. Index 31 is read below, so each record of 16 returns at least 32
                // bytes.
                var recs = (byte[][])Run(m, () => m.Req_ReadRecords(4, new[] { 1, 1 }, new[] { 11, 3 }, new[] { 16, 16 })).Answer;
                Assert.Equal(2, recs.Length);
                Assert.Equal(0, recs[0][31]);
                Assert.All(recs[1], b => Assert.Equal(0xFF, b));
            }
        }

        [Fact]
        public void Ascii_ReadsAndLogsFrames()
        {
            using (var stand = new StandIn("ascii"))
            {
                var m = Link(mode: 1);
                var log = new List<string>();
                m.OnLogMessage += (s, e) => log.Add(e.Message);
                var r = Run(m, () => m.Request_ReadHolding(1, 600, 12));
                Assert.True(r.NotError);
                Assert.Equal(1, BELE.be2u16((byte[])r.Answer, 4));
                // The third argument is a byte count: 12 bytes become 0006 registers from 0x0258
                // (600). The LRC is 0x9C, because 01+03+02+58+00+06 is 0x64 and its two's
                // complement is 0x9C.
                Assert.Contains("> :0103025800069C", log);
                Assert.Contains("> :0103025800069C", stand.Log);
            }
        }

        [Fact]
        public void Errors_TimeoutExceptionBusyAndMissingPort()
        {
            using (new StandIn())
            {
                var log = new List<string>();
                var m = Link(addr: 2);
                m.OnLogMessage += (s, e) => log.Add(e.Message);
                // Unit address 2 gets no reply. An event still fires, with NotError false, so Run
                // returns.
                Assert.False(Run(m, () => m.Request_ReadHolding(1, 0, 32)).NotError);
                Assert.Contains(log, l => l.Contains("нет ответа"));

                m.Addr = 1;
                // Twenty bytes from 65530 is 10 registers, which runs past 65535, and the reply is
                // exception 2.
                var r = Run(m, () => m.Request_ReadHolding(1, 65530, 20));
                Assert.False(r.NotError);
                Assert.Contains(log, l => l.Contains("исключение 2"));

                // The first request is accepted and the second is refused while it is pending. The
                // wait on IsBusy lets the exchange finish before the using block ends.
                Assert.True(m.Request_ReadHolding(1, 0, 32));
                Assert.False(m.Req_WriteSingle(2, 0, 0));
                H.WaitFor(() => !H.Get<bool>(m, "IsBusy"));
            }
            var gone = Link();
            gone.Port = "/dev/ttyUSB77";
            bool raised = false;
            gone.EndOfReadHolding += (s, e) => raised = true;
            Assert.False(gone.Request_ReadHolding(1, 0, 32));
            // DoEvents pumps pending form messages, so an event posted through the message loop
            // would have arrived before the check.
            System.Windows.Forms.Application.DoEvents();
            Assert.False(raised);
        }
    }
}

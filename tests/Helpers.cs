/*
 * Test helpers that drive MainForm and its dialogs through reflection and pump the WinForms
 * message loop while waiting. StandIn runs the controller program under socat on a pseudo-terminal
 * linked at a fixed /dev path. The assembly attribute runs tests one at a time because they share
 * that path and the temp data file. A test opens a StandIn, opens the form with Open, arms any
 * dialog answer with Answer before clicking the handler that shows the dialog, and then waits with
 * WaitFor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TTR01U25.Tests
{
    static class H
    {
        /// <summary>
        /// Lets tests reach private fields and handlers; lookups search only the object's runtime
        /// type, so a base class's private members are not found.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, All).GetValue(o);
        public static void Set(object o, string name, object value) => o.GetType().GetField(name, All).SetValue(o, value);
        public static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, All).Invoke(o, args);
        /// <summary>
        /// Calls a handler as the event wiring would, with the object itself as sender.
        /// </summary>
        public static void Click(object o, string handler) => Call(o, handler, o, EventArgs.Empty);

        /// <summary>
        /// Polls every 10 ms and runs DoEvents between checks so timers and queued UI work go on on
        /// this thread; it throws after the given seconds.
        /// </summary>
        public static void WaitFor(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException("the job did not end");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Lets the program's own modal dialogs run for a moment, then handles the one that opens.</summary>
        public static void Answer<T>(Action<T> act, string typeName = null) where T : Form
        {
            // Armed before the call that opens a modal dialog, the timer ticks inside that
            // dialog's message loop until a matching visible form is found; it is disposed first,
            // so act runs at most once.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible && (typeName == null || f.GetType().Name == typeName))
                    {
                        timer.Dispose();
                        act((T)f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static void Answer<T>(DialogResult result) where T : Form => Answer<T>(f => f.DialogResult = result);

        /// <summary>Answers the next file dialog with this file, as OK in Mono's own dialog does.</summary>
        public static void AnswerFile(string path) => Answer<Form>(f =>
        {
            // Uses Mono's internal dialog form, its owner field and FileDialog's private fileNames
            // and CleanupOnClose, so the dialog returns the path as if it had been picked.
            object dialog = f.GetType().GetField("owner", All).GetValue(f);
            typeof(FileDialog).GetField("fileNames", All).SetValue(dialog, new[] { path });
            typeof(FileDialog).GetMethod("CleanupOnClose", All).Invoke(dialog, null);
            f.DialogResult = DialogResult.OK;
        }, "DialogForm");

        public static MainForm Open(string port = StandIn.Port)
        {
            var f = new MainForm();
            f.Show();
            Application.DoEvents();
            var m = Get<MdbsCtrl>(f, "Mdbs");
            // Address 1 matches the address StandIn passes to the controller program.
            m.Port = port; m.Baud = 115200; m.Addr = 1; m.Mode = 0; m.Stop = 0; m.Tout = 1; m.Open = false;
            return f;
        }

        public static string Temp(string name) => Path.Combine(Path.GetTempPath(), name);
    }

    /// <summary>The controller stand-in of stubs/, joined by socat to a port in /dev as the README's start command does.</summary>
    sealed class StandIn : IDisposable
    {
        /// <summary>
        /// Because the path is fixed, only one StandIn can run at a time.
        /// </summary>
        public const string Port = "/dev/ttyUSB8";
        readonly Process socat;
        readonly StringBuilder log = new StringBuilder();

        public StandIn(string mode = "rtu", string extraData = "")
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string data = H.Temp("ctrl-test.txt");
            // Lines in extraData come after ctrl.txt, and later lines overwrite the same registers
            // or records, so a test can replace values.
            File.WriteAllText(data, File.ReadAllText(Path.Combine(dir, "ctrl.txt")) + extraData);
            // Removes an old link so the wait below sees only the new one.
            File.Delete(Port);
            socat = Process.Start(new ProcessStartInfo("socat",
                $"pty,raw,echo=0,link={Port} EXEC:\"mono {Path.Combine(dir, "CtrlStub.exe")} {data} 1 {mode}\"")
                { UseShellExecute = false, RedirectStandardError = true });
            // The controller program logs each request as "> " and each reply as "< " on standard
            // error, and Log gathers those lines.
            socat.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            socat.BeginErrorReadLine();
            H.WaitFor(() => File.Exists(Port), 10);
            Thread.Sleep(300);
        }

        public string Log { get { lock (log) return log.ToString(); } }

        public void Dispose()
        {
            // After socat ends, the link is removed so the next StandIn waits for its own.
            socat.Kill();
            socat.WaitForExit();
            File.Delete(Port);
        }
    }
}

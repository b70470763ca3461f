using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HIDLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LandaTec.Tests
{
    // Each test gets a fresh profile folder, a fresh simulated unit and its own compvalues.txt,
    // and the form it opened is closed after it.
    public abstract class FormTest : IDisposable
    {
        public static readonly string Table = AppDomain.CurrentDomain.BaseDirectory + "compvalues.txt";
        protected main_frm f;
        protected FocuserUnit unit;

        protected FormTest()
        {
            // With a new folder, Get returns "" for every name until something is written, and
            // Save creates the folder only on the first write.
            Environment.SetEnvironmentVariable("ASCOM_PROFILE_DIR", Path.Combine(Path.GetTempPath(), "landatec-" + Guid.NewGuid()));
            Environment.SetEnvironmentVariable("HID_SIM_UNPLUGGED", null);
            Environment.SetEnvironmentVariable("HID_SIM_TEMP", null);
            unit = HidDevices.Unit = new FocuserUnit();
            File.WriteAllText(Table, "");
        }

        public void Dispose()
        {
            if (f != null && !f.IsDisposed)
            {
                f.tmrTemp.Enabled = f.tmrCurrent.Enabled = f.tmrSample.Enabled = false;
                f.Dispose();
            }
        }

        protected main_frm Open()
        {
            f = new main_frm();
            f.Show();
            return f;
        }

        protected main_frm Connected()
        {
            Open().btnConnect.PerformClick();
            return f;
        }

        protected static ASCOM.Helper.Profile Profile
        {
            get { return new ASCOM.Helper.Profile { DeviceTypeV = "Focuser" }; }
        }

        protected static string Get(string name)
        {
            return Profile.GetValue("ASCOM.LandaTec.Focuser", name);
        }

        protected static void Set(string name, string value)
        {
            Profile.WriteValue("ASCOM.LandaTec.Focuser", name, value);
        }

        // Calls a control's or timer's protected On<Event>, so the event reaches the handler
        // that the form wired to it.
        protected static void Raise(object target, string onEvent, EventArgs e = null)
        {
            e = e ?? EventArgs.Empty;
            // The overload is chosen by the runtime type of e, so passing MouseEventArgs reaches
            // an On<Event> that takes mouse arguments.
            target.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null)
                .Invoke(target, new object[] { e });
        }

        protected static void Mouse(Control c, string onEvent)
        {
            // Left button, one click, at point (5, 5), with no wheel delta.
            Raise(c, onEvent, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        protected static void Pump(int ms)
        {
            // Loops for about ms milliseconds, handling queued messages such as timer ticks and
            // sleeping 10 ms between passes.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        // Runs act; each modal form that it opens is handed to onShown once, after it has stood
        // open for holdMs, and onShown must close it.
        protected static void Modal(Action<Form> onShown, Action act, int holdMs = 0)
        {
            var firstSeen = new Dictionary<Form, DateTime>();
            var handed = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                // ShowDialog pumps messages, so this tick still runs while act is blocked inside a
                // modal loop, and that lets onShown reach the dialog.
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!open.Modal || !open.Visible || handed.Contains(open)) continue;
                        if (!firstSeen.ContainsKey(open)) firstSeen[open] = DateTime.Now;
                        // handed.Add is true only the first time, which keeps a form that is still
                        // open from being handed over again.
                        if (DateTime.Now >= firstSeen[open].AddMilliseconds(holdMs) && handed.Add(open)) onShown(open);
                    }
                };
                timer.Start();
                act();
            }
        }

        // Runs act, answers every message box it shows and returns their texts.
        protected static List<string> Answer(DialogResult answer, Action act, int holdMs = 0)
        {
            var texts = new List<string>();
            Modal(box =>
            {
                // Reads the private field msgbox_text of the dialog. Setting DialogResult on a
                // modal form closes it, and its ShowDialog call returns that answer.
                texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                box.DialogResult = answer;
            }, act, holdMs);
            return texts;
        }
    }
}

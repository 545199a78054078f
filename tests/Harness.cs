using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using AddinExpress.MSO;
using Microsoft.Win32;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeetingTools.Tests
{
    /// <summary>
    /// Starts the add-in in the stand-in Outlook as example/Program.cs does, on a fresh trial and database,
    /// with the stand-in server behind the proxy and the stand-in browser as the default browser. Its
    /// timer closes message boxes (keeping their texts) and hands each expected dialog to its handler,
    /// posted so that the timer keeps ticking in the dialogs the handler opens.
    /// </summary>
    public class Harness : IDisposable
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "mt_data.xml");
        public static readonly string BrowserLog = Path.Combine(Dir, "browser.log");
        public const string Settings = "Software\\TorteVio\\MeetingToolsForOutlook";
        public readonly List<string> Messages = new List<string>();
        private readonly List<KeyValuePair<Type, Action<Form>>> handlers = new List<KeyValuePair<Type, Action<Form>>>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        public Outlook.Application Outlook;
        public AddinModule Module;

        static Harness()
        {
            Environment.SetEnvironmentVariable("STANDIN_BROWSER_LOG", BrowserLog);
            using (var key = Registry.ClassesRoot.CreateSubKey("htmlfile\\shell\\open\\command"))
                key.SetValue(null, "\"" + Path.Combine(Dir, "browser.sh") + "\" %1");
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Stubs.StandInServer.Start(port, Path.Combine(Dir, "questions.xml"));
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public Harness()
        {
            Registry.CurrentUser.DeleteSubKeyTree("Software\\TorteVio", false);
            Directory.CreateDirectory(Path.GetDirectoryName(Data));
            File.Delete(Data);
            File.Delete(BrowserLog);
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add(Field<string>(form, "msgbox_text"));
                        form.Close();
                        continue;
                    }
                    var handler = handlers.FirstOrDefault(h => h.Key == form.GetType());
                    if (handler.Value != null && handlers.Remove(handler))
                        form.BeginInvoke(handler.Value, form);
                }
            };
            timer.Start();
        }

        /// <summary>Connects a new add-in to the example mailbox, changed by edit first.</summary>
        public void Start(Action<XElement> edit = null)
        {
            var mailbox = XDocument.Load(Path.Combine(Dir, "mailbox.xml"));
            edit?.Invoke(mailbox.Root);
            var file = Path.Combine(Dir, "test-mailbox.xml");
            mailbox.Save(file);
            Outlook = new Outlook.Application(file);
            Module = new AddinModule();
            Module.Connect(Outlook);
        }

        /// <summary>Opens the meeting in an inspector, as the start's "Open meeting" does.</summary>
        public void Open(string subject)
        {
            foreach (Outlook.AppointmentItem item in Outlook.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar).Items)
                if (item.Subject == subject)
                    item.Display();
        }

        public void Click(string control)
        {
            Field<ADXBaseControl>(Module, control).PerformClick();
        }

        /// <summary>The next time a T shows, handle gets it.</summary>
        public void OnDialog<T>(Action<T> handle) where T : Form
        {
            handlers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => handle((T)f)));
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static T Shown<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>Clicks a control that has no PerformClick (a label, a picture, a link).</summary>
        public static void ClickOn(Control control)
        {
            var link = control as LinkLabel;
            if (link != null)
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>Pumps messages until done holds, for at most ten seconds.</summary>
        public static void Pump(Func<bool> done)
        {
            for (var i = 0; i < 1000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Writes the trial's first day into Key 1, as the first start does.</summary>
        public static void SetTrialStart(DateTime day)
        {
            using (var keys = Registry.CurrentUser.OpenSubKey(Settings + "\\Keys", true))
                keys.SetValue("Key 1", TeldaTia.EncDec.Encrypt(day.Day + "-" + day.Month + "-" + day.Year, "00000000-0000-0000-0000-000000000000"));
        }

        public static string Option(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(Settings + "\\Options"))
                return (string)key.GetValue(name);
        }

        public void Dispose()
        {
            timer.Dispose();
            Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
        }
    }
}

// The start: a small stand-in for Outlook's window. It loads the stand-in Outlook from a mailbox file,
// connects the real AddinModule, and shows the add-in's explorer and inspector controls as buttons.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeetingToolsHost
{
    public class HostForm : Form
    {
        /// <summary>
        /// Built from the mailbox file and handed to the add-in when it connects.
        /// </summary>
        private readonly Outlook.Application outlook;
        /// <summary>
        /// Connected only once the form is shown, and disconnected when the form closes.
        /// </summary>
        private readonly MeetingTools.AddinModule module = new MeetingTools.AddinModule();
        private readonly FlowLayoutPanel explorerBar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly FlowLayoutPanel inspectorBar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly ListBox meetings = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Subject" };
        private readonly Label subject = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly TextBox body = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        /// <summary>
        /// Set by the InspectorActivate handler. While it is null, the inspector bar shows only its
        /// title, and the subject and body fields are empty.
        /// </summary>
        private Outlook.AppointmentItem openMeeting;

        public HostForm(string mailboxFile)
        {
            outlook = new Outlook.Application(mailboxFile);
            // Each activation overwrites the field. An inspector whose item is not an appointment
            // sets it back to null.
            outlook.InspectorActivate += inspector => openMeeting = inspector.CurrentItem as Outlook.AppointmentItem;
            // The calendar list is filled only once, here. The click handlers below never refill
            // it.
            foreach (var item in outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar).Items)
                meetings.Items.Add(item);
            var open = new Button { Dock = DockStyle.Bottom, Text = "Open meeting" };
            // With no selection, the null check skips Display, but the bars are still rebuilt.
            open.Click += (s, e) => { (meetings.SelectedItem as Outlook.AppointmentItem)?.Display(); ShowControls(); };
            var deliver = new Button { Dock = DockStyle.Bottom, Text = "Deliver incoming mail" };
            deliver.Click += (s, e) => { outlook.DeliverIncoming(); ShowControls(); };
            var left = new Panel { Dock = DockStyle.Left, Width = 260 };
            left.Controls.AddRange(new Control[] { meetings, open, deliver });
            // Docked controls take their edges in reverse order of adding. The explorer bar takes
            // the top first, then the left panel, then the subject line and the inspector bar
            // below it. The body fills what is left.
            Controls.AddRange(new Control[] { body, inspectorBar, subject, left, explorerBar });
            Text = "Outlook (stand-in) - " + outlook.Session.CurrentUser.Name;
            Width = 900;
            Height = 560;
            // The first ShowControls runs right after Connect, so the bars already show the
            // connected add-in's controls.
            Shown += (s, e) => { module.Connect(outlook); ShowControls(); };
            FormClosed += (s, e) => module.Disconnect();
        }

        /// <summary>Shows each visible control of the visible tabs and bars, and the open meeting.</summary>
        private void ShowControls()
        {
            var components = module.GetContainer().Components.OfType<ADXBaseControl>().ToList();
            Fill(explorerBar, "Explorer:", components.OfType<ADXRibbonTab>().Where(t => t.Ribbons == ADXRibbons.msrOutlookExplorer));
            // A ribbon tab goes to the explorer bar only when its Ribbons value equals
            // msrOutlookExplorer exactly. A tab with any other value, including combined flags,
            // goes here instead.
            Fill(inspectorBar, "Meeting:", openMeeting == null ? Enumerable.Empty<ADXBaseControl>()
                : components.Where(c => c is ADXOlInspectorCommandBar || (c is ADXRibbonTab && c.Ribbons != ADXRibbons.msrOutlookExplorer)));
            subject.Text = openMeeting?.Subject;
            body.Text = openMeeting?.Body;
        }

        private void Fill(FlowLayoutPanel bar, string title, System.Collections.Generic.IEnumerable<ADXBaseControl> tabs)
        {
            // The bar is rebuilt from scratch on each call, starting with its title label.
            bar.Controls.Clear();
            bar.Controls.Add(new Label { Text = title, AutoSize = true });
            foreach (var button in tabs.Where(t => t.Visible).SelectMany(Buttons))
            {
                var control = button;
                // Each button passes its click on to the add-in control. The bars are then
                // rebuilt, because the click may change what is visible or which meeting is open.
                var b = new Button { Text = control.Caption, AutoSize = true };
                // Mono leaves this window disabled when a modal dialog ends by Hide (the attendee list does).
                b.Click += (s, e) => { control.PerformClick(); Enabled = true; ShowControls(); };
                bar.Controls.Add(b);
            }
        }

        /// <summary>
        /// Walks a control tree down to its leaf buttons, following only visible children. A hidden
        /// group therefore hides all its buttons, while a visible tab, then group, then button
        /// yields that button.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<ADXBaseControl> Buttons(ADXBaseControl control)
        {
            if (control is ADXRibbonButton || control is ADXCommandBarButton)
                return new[] { control };
            return control.Controls.Where(c => c.Visible).SelectMany(Buttons);
        }

        [STAThread]
        public static void Main(string[] args)
        {
            // The folder holding browser.sh, questions.xml and the default mailbox.xml.
            var here = AppDomain.CurrentDomain.BaseDirectory;
            // Makes sure the local application data folder exists before the add-in runs.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            // Sets the open command for HTML files, so opening one runs browser.sh with the file
            // path as its argument.
            using (var key = Registry.ClassesRoot.CreateSubKey("htmlfile\\shell\\open\\command"))
                key.SetValue(null, "\"" + Path.Combine(here, "browser.sh") + "\" %1");
            // The server's port comes from the http_proxy variable, which must hold a valid URI or
            // this line throws. The server is disposed once the form's message loop ends.
            using (Stubs.StandInServer.Start(new Uri(Environment.GetEnvironmentVariable("http_proxy")).Port, Path.Combine(here, "questions.xml")))
                Application.Run(new HostForm(args.Length > 0 ? args[0] : Path.Combine(here, "mailbox.xml")));
        }
    }
}

/*
 * Checks add-in startup, shutdown and registration against state the harness keeps: the mailbox
 * XML that Start can edit through a callback, the Data file, the options read by Option, and the
 * registry. A test may call Start several times to simulate restarts, changing stored state such
 * as the trial start or the settings row between calls to see how the next start reacts.
 * CommentsInFile reads the saved file apart from the in-memory Globals.DbComments, so tests can
 * tell what was persisted from what was only loaded.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using AddinExpress.MSO;
using Microsoft.Win32;
using Xunit;

namespace MeetingTools.Tests
{
    public class StartupTests : Harness
    {
        /// <summary>
        /// Loads Data into a fresh DataSet and counts the rows of its "Comment" table. If the file
        /// has no such table, the indexer returns null and the call throws.
        /// </summary>
        private static int CommentsInFile()
        {
            var set = new DataSet();
            set.ReadXml(Data);
            return set.Tables["Comment"].Rows.Count;
        }

        [Fact]
        public void FirstStartCopiesTheDatabaseCollectsResponsesAndStartsTheTrial()
        {
            Start();
            Assert.Equal("Trial version: 30 days left.", Field<Label>(Shown<SplashForm>(), "trialVersionLabel").Text);
            Assert.Equal(new[] { "R1", "R2", "R3" }, Globals.DbComments.Rows.Cast<DataRow>().Select(r => (string)r["Id"]).OrderBy(id => id));
            Assert.Equal(3, CommentsInFile());
            Assert.Equal("1", Option("ShowSplashScreen"));
            Assert.Equal(30, Globals.TrialDaysLeft);
            Assert.False(Globals.IsLicensed);
            // All ribbon tabs and inspector command bars must be visible during the trial. All
            // also returns true on an empty sequence.
            Assert.True(Module.GetContainer().Components.OfType<ADXBaseControl>().Where(c => c is ADXRibbonTab || c is ADXOlInspectorCommandBar).All(c => c.Visible));
        }

        [Fact]
        public void RestartWithoutStoredResponsesStillFindsBothTables()
        {
            // Two starts with an emptied inbox check that both tables are still created when there
            // are no responses, and that no message is shown.
            Start(mailbox => mailbox.Element("inbox").RemoveNodes());
            Start(mailbox => mailbox.Element("inbox").RemoveNodes());
            Assert.NotNull(Globals.DbComments);
            Assert.Equal(1, Globals.DbSettings.Rows.Count);
            Assert.Empty(Messages);
        }

        [Fact]
        public void ResponsesAreNotCollectedTwice()
        {
            Start();
            Start();
            Assert.Equal(3, Globals.DbComments.Rows.Count);
            // The single settings row's Value is moved six months back and saved with its schema,
            // so the next start reads older stored state. The file must still hold three comments,
            // meaning the same responses are not added again.
            Globals.DbSettings.Rows[0]["Value"] = DateTime.Now.AddMonths(-6);
            Globals.DbSet.WriteXml(Data, XmlWriteMode.WriteSchema);
            Start();
            Assert.Equal(3, CommentsInFile());
        }

        [Fact]
        public void AnEndedTrialShowsTheReminderAndHidesTheTabsAndTheCommandBar()
        {
            Start();
            // A trial start 40 days back exceeds the 30 days seen at first start, so TrialDaysLeft
            // drops below 1 and the reminder dialog opens.
            SetTrialStart(DateTime.Today.AddDays(-40));
            var reminded = false;
            OnDialog<TrialReminderForm>(f => { reminded = true; f.Close(); });
            Start();
            Assert.True(reminded);
            Assert.True(Globals.TrialDaysLeft < 1);
            Assert.False(Field<ADXRibbonTab>(Module, "followupRibbonTab").Visible);
            Assert.False(Field<ADXRibbonTab>(Module, "meetingToolsRibbonTab").Visible);
            Assert.False(Field<ADXOlInspectorCommandBar>(Module, "meetingCommandBar").Visible);
        }

        [Fact]
        public void TrialDaysComeFromKey1()
        {
            Start();
            // 30 trial days minus 10 elapsed gives the expected 20.
            SetTrialStart(DateTime.Today.AddDays(-10));
            Start();
            Assert.Equal(20, Globals.TrialDaysLeft);
        }

        [Fact]
        public void TheUiLanguageFollowsOutlooksLanguage()
        {
            // Each Start sets CurrentUICulture from the mailbox's language attribute. The second
            // value resolves to "en".
            Start(mailbox => mailbox.SetAttributeValue("language", "1030"));
            Assert.Equal("da", Thread.CurrentThread.CurrentUICulture.Name);
            Start(mailbox => mailbox.SetAttributeValue("language", "1031"));
            Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
        }

        [Fact]
        public void NewMailStoresAResponseWithABodyAndSkipsOneWithout()
        {
            // R7 has an empty body. After delivery the file grows only from 3 to 4, and R6 is
            // stored with its text, so R7 is skipped.
            Start(mailbox => mailbox.Element("incoming").Add(new XElement("response", new XAttribute("EntryID", "R7"), new XAttribute("MessageClass", "IPM.Schedule.Meeting.Resp.Neg"), new XAttribute("Body", ""))));
            Outlook.DeliverIncoming();
            Assert.Equal(4, CommentsInFile());
            Assert.Equal("Count me in after all.", Globals.DbComments.Select("Id = 'R6'").Single()["Body"]);
        }

        [Fact]
        public void ShutdownSavesTheOptions()
        {
            Start();
            Globals.ShowCommentsInMeetingForm = true;
            Globals.ShowInfoInStatusControl = false;
            // Disconnect is what writes the options, storing true as "1" and false as "0".
            Module.Disconnect();
            Assert.Equal("1", Option("ShowCommentsInMeetingForm"));
            Assert.Equal("0", Option("ShowInfoInStatusControl"));
        }

        [Fact]
        public void RegistrationAddsAndRemovesTheOutlookAddin()
        {
            const string key = "Software\\Microsoft\\Office\\Outlook\\Addins\\MeetingTools.AddinModule";
            AddinModule.AddinRegister(typeof(AddinModule));
            using (var addin = Registry.CurrentUser.OpenSubKey(key))
            {
                // Registration writes LoadBehavior 3 and the friendly name under the per-user
                // Outlook add-ins key, and unregistration deletes that key.
                Assert.Equal(3, addin.GetValue("LoadBehavior"));
                Assert.Equal("MeetingTools", addin.GetValue("FriendlyName"));
            }
            AddinModule.AddinUnregister(typeof(AddinModule));
            Assert.Null(Registry.CurrentUser.OpenSubKey(key));
        }

        [Fact]
        public void OnlyTheOrganizerCanUseTheMeetingButtons()
        {
            Start();
            Open("Quarterly town hall");
            // A non-organizer click yields only the permission message and never shows a
            // FollowUpForm.
            Click("followupButton");
            Assert.Equal(new[] { GlobalResoures.Resources.FollowUpOnlyIfPermissionExist }, Messages);
            Assert.Null(Shown<FollowUpForm>());
        }

        [Fact]
        public void AMeetingWithADistributionListOpensNoDialog()
        {
            Start();
            Open("Project kick-off");
            // Kick-off's recipients include a distribution list, so the button shows
            // ContainsDistList instead of opening SortForm.
            Click("recipientListButton");
            Assert.Equal(new[] { GlobalResoures.Resources.ContainsDistList }, Messages);
            Assert.Null(Shown<SortForm>());
        }
    }
}

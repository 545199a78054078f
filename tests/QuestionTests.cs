/*
 * Exercises the question-list feature of a meeting inspector. Each test registers a dialog handler
 * with OnDialog before clicking a ribbon button, so the handler is already in place when the
 * BrowserForm appears. The constructor starts the add-in and opens "Budget review", so every test
 * begins with that meeting active and its body equal to Body. Tests then check the current item's
 * body, label texts read from the dialog, or the Messages the harness collected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace MeetingTools.Tests
{
    public class QuestionTests : Harness
    {
        private const string Site = "http://www.agenda-helper.example/en/home/";
        private const string MeetingId = "01DA2F3C4B5A69788796A5B4C3D2E1F00112233445AA";
        private const string Body = "Let us go through next year's budget.";

        /// <summary>
        /// xUnit builds a new instance for each fact, so Start and Open run again before every
        /// test.
        /// </summary>
        public QuestionTests()
        {
            Start();
            Open("Budget review");
        }

        [Fact]
        public void ChoosingAQuestionListAppendsItsAnswerLinkToTheMeeting()
        {
            OnDialog<BrowserForm>(f => ClickOn(All(f).OfType<LinkLabel>().First(l => l.Text == "Meeting organisation")));
            Click("questionRibbonButton");
            // Line breaks are normalised to CRLF before comparing: each LF becomes CRLF, and the
            // CR CR that an existing CRLF turns into collapses back, so "\r\n" goes to "\r\r\n"
            // and then "\r\n".
            Assert.Equal(Body + "\r\n" + Site + "answer?meetingid=" + MeetingId + "&list=2", Globals.currentItem.Body.Replace("\n", "\r\n").Replace("\r\r", "\r"));
        }

        [Fact]
        public void TheAnswerLinkGoesToTheMeetingWhoseInspectorIsActive()
        {
            // Opening a second meeting and then returning to Budget review shows that the link
            // lands only in the active inspector, while kickOff keeps its original body.
            Open("Project kick-off");
            var kickOff = Globals.currentItem;
            Open("Budget review");
            OnDialog<BrowserForm>(f => ClickOn(All(f).OfType<LinkLabel>().First(l => l.Text == "Meeting organisation")));
            Click("questionRibbonButton");
            Assert.Contains(Site + "answer?meetingid=" + MeetingId + "&list=2", Globals.currentItem.Body);
            Assert.Equal("Kick-off of the new project.", kickOff.Body);
        }

        [Fact]
        public void ClosingTheQuestionListWithoutChoosingLeavesTheBody()
        {
            OnDialog<BrowserForm>(f => Field<Button>(f, "closeButton").PerformClick());
            Click("questionRibbonButton");
            Assert.Equal(Body, Globals.currentItem.Body);
        }

        [Fact]
        public void StatisticsCountTheAnswersOfThisMeetingOnly()
        {
            using (var client = new WebClient())
            {
                // Two identical choice=2 answers go to this meeting and one choice=1 answer goes
                // to another id, made by replacing each 'A' with 'B'. The expected "Yes: 0" shows
                // that the other meeting's answer is not counted.
                client.DownloadString(Site + "choose?meetingid=" + MeetingId + "&list=3&question=1&choice=2");
                client.DownloadString(Site + "choose?meetingid=" + MeetingId + "&list=3&question=1&choice=2");
                client.DownloadString(Site + "choose?meetingid=" + MeetingId.Replace('A', 'B') + "&list=3&question=1&choice=1");
            }
            var page = new List<string>();
            // The handler copies every label's text before closing the form, so the page can be
            // inspected after the dialog is gone.
            OnDialog<BrowserForm>(f => { page.AddRange(All(f).OfType<Label>().Select(l => l.Text)); f.Close(); });
            Click("answerStatisticsButton");
            var question = page.IndexOf("Were clear decisions made?");
            // The two labels that follow the question text hold its counts. If the question were
            // absent, IndexOf would give -1 and Skip(0) would read the first labels instead.
            Assert.Equal(new[] { "Yes: 0", "No: 2" }, page.Skip(question + 1).Take(2));
        }

        [Fact]
        public void QuestionsAreOnlyForTheOrganizer()
        {
            Open("Quarterly town hall");
            var opened = false;
            // The handler only sets a flag, so opened staying false proves that no BrowserForm
            // appeared for a meeting the user does not organise.
            OnDialog<BrowserForm>(f => opened = true);
            Click("questionRibbonButton");
            Assert.Equal(new[] { GlobalResoures.Resources.UseOnlyIfOrganizer }, Messages);
            Assert.False(opened);
        }
    }
}

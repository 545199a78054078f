/*
 * Exercises the windows the add-in opens for one example meeting: the attendee list, tracking
 * against each attendee's calendar, and follow-up mail. The harness constructor runs first and
 * wipes the registry and data file. The constructor here then starts a fresh add-in with that
 * meeting open. Tests reach private controls through Field and call handlers directly. They read
 * results from grid columns, the clipboard, captured message boxes and console text.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MeetingTools.Tests
{
    public class MeetingDialogTests : Harness
    {
        public MeetingDialogTests()
        {
            Start();
            // xUnit makes a new instance for every test, so each one gets its own add-in and
            // inspector.
            Open("Budget review");
        }

        private static string[] Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[column].Value).ToArray();
        }

        [Fact]
        public void TheAttendeeListShowsEveryResponseAndCopiesTheSelectionUnderTheSubject()
        {
            Click("sortRibbonButton");
            var sort = Shown<SortForm>();
            var grid = Field<DataGridView>(sort, "dataGrid");
            Assert.Equal(new[] { "Adam Accept", "Carl Closed", "Dan Decline", "Nora Noreply", "Olivia Organizer", "Sam Silent", "Tina Tentative" }, Column(grid, "RecipientName"));
            Assert.Equal(new[] { "Accepted", "Not responded", "Declined", "Not responded", "Meeting organizer", "Not responded", "Tentative" }, Column(grid, "MeetingResponseStatus"));

            grid.ClearSelection();
            // The second and third rows are selected. With the subject box ticked, the clipboard
            // starts with the subject and a blank line, then one name per line, hence four lines
            // compared.
            grid.Rows[1].Cells[0].Selected = true;
            grid.Rows[2].Cells[0].Selected = true;
            Field<CheckBox>(sort, "includeSubjectCheckbox").Checked = true;
            Field<Button>(sort, "OKbutton").PerformClick();
            Assert.Equal(new[] { "Budget review", "", "Carl Closed", "Dan Decline" }, Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.None).Take(4));
        }

        [Fact]
        public void HeaderClicksSortAndFlipTheDirectionAndSelectAllToggles()
        {
            Click("sortRibbonButton");
            var sort = Shown<SortForm>();
            var grid = Field<DataGridView>(sort, "dataGrid");
            var header = typeof(SortForm).GetMethod("dataGrid_ColumnHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // Column index 1 with row index -1 is a click on that column's header.
            var click = new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            header.Invoke(sort, new object[] { grid, click });
            // This order and the next one follow the response status: first descending (Tentative,
            // Not responded, Meeting organizer, Declined, Accepted), then ascending. In both, the
            // three not-responded rows keep their name order.
            Assert.Equal(new[] { "Tina Tentative", "Carl Closed", "Nora Noreply", "Sam Silent", "Olivia Organizer", "Dan Decline", "Adam Accept" }, Column(grid, "RecipientName"));
            header.Invoke(sort, new object[] { grid, click });
            Assert.Equal(new[] { "Adam Accept", "Dan Decline", "Olivia Organizer", "Carl Closed", "Nora Noreply", "Sam Silent", "Tina Tentative" }, Column(grid, "RecipientName"));

            var selectAll = Field<Button>(sort, "selectDeselectAllButton");
            selectAll.PerformClick();
            // Columns.Count includes any hidden columns, so select-all must select their cells
            // too.
            Assert.Equal(grid.Rows.Count * grid.Columns.Count, grid.SelectedCells.Count);
            selectAll.PerformClick();
            Assert.Equal(0, grid.SelectedCells.Count);

            // Every cell the user can see is selected: the button clears the selection.
            foreach (DataGridViewRow row in grid.Rows)
                foreach (DataGridViewCell cell in row.Cells)
                    cell.Selected = cell.Visible;
            selectAll.PerformClick();
            Assert.Equal(0, grid.SelectedCells.Count);
        }

        [Fact]
        public void TrackingComparesEachAttendeesCalendarAndSavesDontShowNextTime()
        {
            Click("trackingCommandBarButton");
            var tracking = Shown<DirectSearchForm>();
            Field<CheckBox>(tracking, "dontShowNextTime").Checked = true;
            Field<Button>(tracking, "RunButton").PerformClick();
            // Run searches in the background, so messages are pumped until the completion message
            // box has been caught.
            Pump(() => Messages.Count > 0);

            Assert.Equal(new[] { "Tracking is complete. Differences found: 2." }, Messages);
            var grid = Field<DataGridView>(tracking, "dataGrid");
            // The tracking grid has six rows, without the organizer, in its own order. The fourth
            // and fifth are the two counted differences and the only red rows.
            Assert.Equal(new[] { "Adam Accept", "Tina Tentative", "Dan Decline", "Nora Noreply", "Carl Closed", "Sam Silent" }, Column(grid, "RecipientName"));
            Assert.Equal(new[] { "Accepted", "Tentative", "Not found", "Accepted", "Not found", "Not responded" }, Column(grid, "UserCalendarMeetingResponseStatus"));
            Assert.Equal("Calendar not accessible", grid.Rows[4].Cells["UserCalendarValidationDescription"].Value);
            Assert.Equal(new[] { false, false, false, true, true, false }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.ForeColor == System.Drawing.Color.Red));
            // Control.OnClick on a CheckBox toggles Checked, which filters the grid down to the
            // red rows.
            ClickOn(Field<CheckBox>(tracking, "showOnlyDifferences"));
            Assert.Equal(new[] { "Nora Noreply", "Carl Closed" }, Column(grid, "RecipientName"));
            // Ticking the don't-show box before the run cleared the global and stored "0" under
            // Options.
            Assert.False(Globals.ShowInfoInStatusControl);
            Assert.Equal("0", Option("ShowInfoInStatusControl"));
        }

        [Fact]
        public void ClosingTrackingWhileItRunsReportsNothingAfterwards()
        {
            Click("trackingCommandBarButton");
            var tracking = Shown<DirectSearchForm>();
            var worker = Field<System.ComponentModel.BackgroundWorker>(tracking, "bgWorker");
            var closed = new System.Threading.ManualResetEvent(false);
            var completed = false;
            // Added after the form's own DoWork handler, this holds the worker until the window
            // has closed. The completed handler lets the test wait for the end.
            worker.DoWork += (s, e) => closed.WaitOne(); // the search is still running when the window closes
            worker.RunWorkerCompleted += (s, e) => completed = true;
            Field<Button>(tracking, "RunButton").PerformClick();
            tracking.Close();
            closed.Set();
            Pump(() => completed);
            Assert.True(completed);
            Assert.Empty(Messages);
        }

        [Fact]
        public void TheInfoIconOpensTheExplanationWithoutTheTryNowLink()
        {
            Globals.ShowInfoInStatusControl = false;
            Click("trackingCommandBarButton");
            ClickOn(Field<PictureBox>(Shown<DirectSearchForm>(), "infoPicture"));
            var info = Shown<NoAnswerInfoForm>();
            Assert.False(info.ShowTryNowLink);
            Assert.False(Field<LinkLabel>(info, "tryNowLink").Visible);
        }

        [Fact]
        public void FollowUpWritesToTheAttendeesWithTheChosenResponses()
        {
            var output = new StringWriter();
            // The mail the add-in creates appears as console text, captured by this writer.
            Console.SetOut(output);
            Click("followupButton");
            var followUp = Shown<FollowUpForm>();
            Field<CheckBox>(followUp, "declinedCheckBox").Checked = true;
            Field<Button>(followUp, "OKbutton").PerformClick();
            // Ticking declined adds the declining attendee to the three not-responded ones ticked
            // by default, in tracking-grid order.
            Assert.Contains("Mail to: Dan Decline; Nora Noreply; Carl Closed; Sam Silent" + Environment.NewLine + "Subject: Budget review", output.ToString());
            Assert.Null(Shown<FollowUpForm>());
        }

        [Fact]
        public void AFollowUpChoiceThatFitsNoOneCreatesNoMail()
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Click("followupRibbonButton");
            var followUp = Shown<FollowUpForm>();
            // With not-responded unticked and nothing else ticked, no attendee fits, so only the
            // message appears.
            Field<CheckBox>(followUp, "notRespondedCheckBox").Checked = false;
            Field<Button>(followUp, "OKbutton").PerformClick();
            Assert.Equal(new[] { GlobalResoures.Resources.FollowUpNoRecipients }, Messages);
            Assert.Equal("", output.ToString());
        }
    }
}

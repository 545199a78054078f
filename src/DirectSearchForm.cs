/*
 * Checks, for each attendee of the current Outlook meeting, whether that attendee's own calendar
 * holds the meeting, and lists the attendee's reply beside what their calendar shows.
 * RunButton_Click starts FillGrid, which hands the recipient list to a BackgroundWorker. The
 * worker calls ResolveUserCalendarStatus once per recipient, appending rows to recipientList and
 * reporting progress. When it finishes, the completion handler builds the list of mismatches,
 * binds the grid through UpdateDataGrid and re-enables the form. Calendar results travel between
 * methods as a "description|status" string, built by GetStatusInfo and split again by
 * GetMeetingStatusInfo.
 */
using MeetingTools.GlobalResoures;
using MeetingTools.Properties;
using Microsoft.Office.Interop.Outlook;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MeetingTools
{
    public partial class DirectSearchForm : Form
    {
        /// <summary>
        /// Set true by FillGrid and cleared on a successful finish, on a FillGrid failure, and by
        /// Cancel_Click or FormClosing; while true, closing the form cancels the worker.
        /// </summary>
        private bool inProcess;
        /// <summary>
        /// Filled by the worker thread and read by the UI thread once the worker completes;
        /// FillGrid replaces it with a new list before each run.
        /// </summary>
        List<TrackingStatusClass> recipientList = new List<TrackingStatusClass>();
        /// <summary>
        /// The rows of recipientList whose reply and calendar status disagree; rebuilt only after a
        /// run that completes without error or cancellation.
        /// </summary>
        List<TrackingStatusClass> recipientDiffList = new List<TrackingStatusClass>();
        public List<Recipient> followUpRecipientList = new List<Recipient>();
        public delegate void UpdateTextCallback(string text);

        public delegate void UpdateProcessCallback(int value, int max, string description);

        /// <summary>
        /// Matches the two-argument UpdateProcess overload, so progress updates can be passed to
        /// Control.Invoke.
        /// </summary>
        public delegate void UpdateProcessChangedCallback(int value, string description);

        public delegate void UpdateControlCallback(DirectSearchForm.ProcessStatus startEnd);

        /// <summary>
        /// Passed to Control.Invoke so that grid binding runs on the grid's own thread.
        /// </summary>
        private delegate void UpdateDataGridCallback(List<TrackingStatusClass> recipientList);

        /// <summary>
        /// Selects one half of the "description|status" string: Description is the text before '|',
        /// Status the text after it.
        /// </summary>
        private enum CalendarValidationInfo
        {
            Description = 0,
            Status = 1
        }

        public enum ProcessStatus
        {
            Start = 0,
            End = 1
        }

        private enum ValidationResult
        {
            None = 0,
            MeetingRequestFound = 1,
            MeetingRequestNotFound = 2,
            ConflictingAppointmentFound = 3,
            CalendarNotAccessible = 4,
            UnknownError = 9999
        }

        /// <summary>
        /// The direction of the previous header click; the next click sorts the opposite way.
        /// Because the field starts as Ascending, the first click sorts descending.
        /// </summary>
        private SortOrder sortOrder = SortOrder.Ascending;

        public DirectSearchForm()
        {
            InitializeComponent();
            Utilities.SetLanguage("");
            // The worker's handlers are attached after InitializeComponent, which is what creates
            // bgWorker.
            InitializeBackgroundWorker();
        }

        private void InitializeBackgroundWorker()
        {
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The returned list is the recipientList field itself, so
            // e.Result and the field are the same object.
            e.Result = FillGridProcess((List<Recipient>)e.Argument);
            // A cancelled run still returns its partial list, but setting Cancel means the
            // completion handler takes the Cancelled branch and never reads the result.
            e.Cancel = bgWorker.CancellationPending;
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may have been closed while the worker ran.
            if (IsDisposed)
                return;
            // RunWorkerCompletedEventArgs.Result throws when Error is set or Cancelled is true, so
            // e.Result is read only in the final branch.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                // Leaves the bar where it stopped and shows "Cancelled"; because the value is
                // usually non-zero, this overload also hides the progress panel.
                UpdateProcess(processBar.Value, processBar.Maximum, "Cancelled");
            }
            else
            {
                // A declined reply paired with no calendar entry is expected, so that pair is not
                // counted as a difference. ColorDifferentStatusRows applies the same rule to
                // colour rows red.
                this.recipientDiffList = recipientList.Where(x => (!x.MeetingResponseStatus.Equals(x.UserCalendarMeetingResponseStatus, StringComparison.InvariantCulture)) && !(x.MeetingResponseStatus.Equals(GlobalResoures.Resources.Rejected) && x.UserCalendarMeetingResponseStatus.Equals(GlobalResoures.Resources.NotFound))).ToList();
                dataGrid.Invoke(new UpdateDataGridCallback(UpdateDataGrid), e.Result);
                inProcess = false;
                string recipientCountDiffStr;
                if (recipientDiffList.Count > 0)
                    recipientCountDiffStr = recipientDiffList.Count.ToString();
                else
                    recipientCountDiffStr = GlobalResoures.Resources.NoOneFoundString;
                // Reports how many rows differ, or the "no one found" text when there are none.
                Utilities.TopMostMessageBox.Show(string.Format(GlobalResoures.Resources.TrackingStatusInfo, recipientCountDiffStr), GlobalResoures.Resources.Status, MessageBoxButtons.OK, MessageBoxIcon.Information); 
            }
            // Runs on every path, including error and cancel, so the form's controls are always
            // re-enabled.
            processBar.Invoke(new UpdateControlCallback(UpdateControls), DirectSearchForm.ProcessStatus.End);
        }

        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The form may already be closed when a late progress report arrives.
            if (!IsDisposed)
                processBar.Invoke(new UpdateProcessChangedCallback(UpdateProcess), e.ProgressPercentage, e.UserState);
        }

        private void RunButton_Click(object sender, EventArgs e)
        {
            // Saves the "don't show next time" choice before the info panel is hidden.
            SetDontShowNextTime();
            try
            {
                this.infoPanel.Visible = false;
                this.gridPanel.Visible = true;
                this.RunButton.Enabled = false;
                Cursor = Cursors.WaitCursor;
                // Showing the form and pumping messages first lets the panel swap and the wait
                // cursor appear before the search starts.
                Visible = true;
                System.Windows.Forms.Application.DoEvents();
                // Each click adds another hidden column bound to Index. It goes at the end of the
                // columns, so the four designer columns keep indexes 0 to 3.
                AddIndexColumnToGrid();
                FillGrid();
            }
            catch (System.Exception ex)
            {
                RunButton.Enabled = true;
                Cursor = Cursors.Default;
                foreach (Control c in Controls)
                {
                    c.Enabled = true;
                }
                MessageBox.Show((ex.Message + Environment.NewLine) + ex.StackTrace, GlobalResoures.Resources.ErrorOccurred);
                processPanel.Visible = false;
            }
        }

        /// <summary>
        /// Acts only when the checkbox is visible and checked. It then turns off the global flag
        /// and calls Utilities.SetRegistrySettings, so a later Shown event opens straight to the
        /// grid.
        /// </summary>
        private void SetDontShowNextTime()
        {
            if (dontShowNextTime.Visible)
            {
                if (dontShowNextTime.Checked)
                {
                    Globals.ShowInfoInStatusControl = false;
                    Utilities.SetRegistrySettings();
                }
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            SetDontShowNextTime();
            // Clearing inProcess and requesting cancellation does not wait for the worker. The
            // form closes at once, and the worker stops before its next attendee.
            inProcess = false;
            // CancelAsync only sets CancellationPending, and FillGridProcess checks it between
            // recipients.
            bgWorker.CancelAsync();
            System.Windows.Forms.Application.DoEvents();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void DirectSearchForm_Load(object sender, EventArgs e)
        {
            dataGrid.DefaultCellStyle.SelectionBackColor = Color.Gainsboro;
            dataGrid.DefaultCellStyle.SelectionForeColor = Color.Black;
        }

        /// <summary>
        /// Returns true as soon as the worker has started, not when it finishes; the results arrive
        /// through the completion handler.
        /// </summary>
        private bool FillGrid()
        {
            Debug.Indent();
            var meetingRecipientList = new List<Microsoft.Office.Interop.Outlook.Recipient>();
            try
            {
                inProcess = true;
                // A fresh list per run keeps this run's rows apart from the list the grid is still
                // bound to.
                recipientList = new List<TrackingStatusClass>();
                showOnlyDifferences.Visible = true;
                // Disables every control, including Cancel, while the run lasts.
                UpdateControls(DirectSearchForm.ProcessStatus.Start);
                meetingRecipientList = Globals.GetRecipientList(Globals.currentItem.Recipients);
                Debug.WriteLine("recipientList: " + meetingRecipientList.Count(), "FillGrid");
                // A value of 0 makes the progress panel visible; max is only written to the debug
                // log.
                UpdateProcess(0, meetingRecipientList.Count(), "");
                // Returns at once. If the worker is still busy, this throws and the catch below
                // reports the error.
                bgWorker.RunWorkerAsync(meetingRecipientList);
                return true;
            }
            catch (System.Exception ex)
            {
                inProcess = false;
                // With a non-zero recipient count this also hides the progress panel, because the
                // three-argument UpdateProcess shows it only for 0.
                UpdateProcess(meetingRecipientList.Count(), meetingRecipientList.Count(), GlobalResoures.Resources.ErrorOccurred);
                System.Windows.Forms.MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, GlobalResoures.Resources.ErrorOccurred);
                return false;
            }
            finally
            {
                Debug.Unindent();
            }
        }

        /// <summary>
        /// The initial value "-|NotFound" is overwritten on each call, because
        /// ResolveUserCalendarStatus resets it first.
        /// </summary>
        private List<TrackingStatusClass> FillGridProcess(List<Recipient> meetingRecipientList)
        {
            var MeetingValidationResult = GetStatusInfo(ValidationResult.None);
            var max = meetingRecipientList.Count();
            var count = 0;
            // The MAPI namespace and the organizer are fetched once and shared by every recipient.
            var outNS = Globals.outApp.GetNamespace("MAPI");
            var meetingOrganizer = Globals.GetOrganizer();
            foreach (var recipient in meetingRecipientList)
            {
                // Cancellation is checked only between recipients, so the one in progress always
                // finishes first.
                if (bgWorker.CancellationPending)
                    break;
                ResolveUserCalendarStatus(ref MeetingValidationResult, max, ref count, outNS, meetingOrganizer, recipient);
            }
            return recipientList;
        }

        /// <summary>
        /// Both ref arguments carry state across calls. The result string is reset here so one
        /// recipient's outcome never leaks into the next, and count drives the progress percentage.
        /// </summary>
        private void ResolveUserCalendarStatus(ref string MeetingValidationResult, int max, ref int count, Microsoft.Office.Interop.Outlook.NameSpace outNS, AddressEntry meetingOrganizer, Recipient recipient)
        {
            Debug.Indent();
            Debug.WriteLine(Logger.Header("trace"), "ResolveUserCalendarStatus");
            MeetingValidationResult = "";
            var isOrganizer = false;
            if (meetingOrganizer != null && recipient != null)
            {
                // The organizer is matched by display name, using ordinal string equality.
                isOrganizer = recipient.Name.Equals(meetingOrganizer.Name);
                Debug.WriteLine(Logger.Header("Name organizer '{0}' => '{1}'", recipient.Name, isOrganizer), "ResolveUserCalendarStatus");
            }
            else
                isOrganizer = false;
            // The organizer gets no row but still counts toward progress. isIncluded accepts every
            // status.
            if (!isOrganizer && this.isIncluded(recipient.MeetingResponseStatus))
            {
                try
                {
                    var returnMessage = "";
                    // Opens the recipient's shared default calendar; GetFolder turns any exception
                    // into a null folder plus its message.
                    var calendarFolder = this.GetFolder(outNS, recipient, out returnMessage);
                    if (calendarFolder == null)
                    {
                        // A message means the open threw; a null folder without a message is
                        // treated as not accessible.
                        if (!string.IsNullOrEmpty(returnMessage))
                        {
                            MeetingValidationResult = GetStatusInfo(ValidationResult.UnknownError);
                        }
                        else
                        {
                            MeetingValidationResult = GetStatusInfo(ValidationResult.CalendarNotAccessible);
                        }
                    }
                    else
                    {
                        // Assumed until a matching item is found. It carries no reply, so its
                        // status part is NotFound.
                        MeetingValidationResult = GetStatusInfo(ValidationResult.MeetingRequestNotFound);
                        Debug.WriteLine(Logger.Header("meetingItem.Subject: '{0}'", Globals.currentItem.Subject), "ResolveUserCalendarStatus");
                        var items = calendarFolder.Items;
                        // The items are sorted by Start before IncludeRecurrences is set, which
                        // Outlook needs to expand recurring items in date order. The sort also
                        // makes the early break below valid.
                        items.Sort("[Start]", Type.Missing);
                        items.IncludeRecurrences = true;
                        // Apostrophes are doubled to quote the subject. For example, a subject of
                        // "Team's plan" gives "[Subject] = 'Team''s plan'", and a null subject
                        // gives "[Subject] = ''".
                        var filter = "[Subject] = '" + (Globals.currentItem.Subject ?? "").Replace("'", "''") + "'";
                        var restrictItems = items.Restrict(filter);
                        var name = recipient.Name;
                        for (Microsoft.Office.Interop.Outlook.AppointmentItem item = (AppointmentItem)restrictItems.GetFirst(); item != null; item = (AppointmentItem)restrictItems.GetNext())
                        {
                            // An item counts as the meeting only if both the start time and the
                            // GlobalAppointmentID match; the subject alone is not enough.
                            if (item.Start.Equals(Globals.currentItem.Start) && item.GlobalAppointmentID.Equals(Globals.currentItem.GlobalAppointmentID))
                            {
                                MeetingValidationResult = GetStatusInfo(ValidationResult.MeetingRequestFound, item.ResponseStatus);
                                break;
                            }
                            else if (item.Start.CompareTo(Globals.currentItem.Start) > 0)
                            {
                                break;
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Debug.WriteLine("exception thrown, message: " + ex.Message + ", source: " + ex.Source + ", StackTrace: " + ex.StackTrace, "ResolveUserCalendarStatus");
                    MeetingValidationResult = GetStatusInfo(ValidationResult.UnknownError);
                }
                Debug.WriteLine("Resulting Meeting tracking status: '{0}'", MeetingValidationResult, "ResolveUserCalendarStatus");
                // Index is the row's 1-based position. Organizers are skipped before this point,
                // so the numbering has no gaps.
                this.recipientList.Add(new TrackingStatusClass
                {
                    RecipientName = recipient.Name,
                    MeetingResponseStatus = GetRecipientResponseStatus(recipient.MeetingResponseStatus, isOrganizer),
                    UserCalendarMeetingResponseStatus = GetMeetingStatusInfo(MeetingValidationResult, CalendarValidationInfo.Status),
                    UserCalendarValidationDescription = GetMeetingStatusInfo(MeetingValidationResult, CalendarValidationInfo.Description),
                    Index = recipientList.Count + 1
                });
            }
            ++count;
            // Integer percent of recipients processed, organizers included. For example, 3 of 8
            // gives 3/8*100 = 37.5, truncated to 37, and the last recipient gives 100. An empty
            // list never reaches this line, so max is never 0 here.
            int percent = (int)((float)count / max * 100f);
            // The recipient's name travels as UserState and becomes the progress description.
            bgWorker.ReportProgress(percent, recipient.Name);
            Debug.Unindent();
        }

        /// <summary>
        /// The parameter hides the field of the same name; when "show only differences" is checked,
        /// the difference list is bound instead.
        /// </summary>
        private void UpdateDataGrid(List<TrackingStatusClass> recipientList)
        {
            if (showOnlyDifferences.Checked)
            {
                dataGrid.DataSource = recipientDiffList;
            }
            else
            {
                dataGrid.DataSource = recipientList;
            }
            dataGrid.Refresh();
            // Setting DataSource rebuilds the rows, so the red styling has to be reapplied after
            // every rebinding.
            ColorDifferentStatusRows();
        }

        /// <summary>
        /// Used to set up or finish the progress panel. The panel is visible only when value is 0,
        /// and the label appends "%" to the raw value.
        /// </summary>
        private void UpdateProcess(int value, int max, string description)
        {
            Debug.WriteLine("value: " + value + ", max: " + max + ", description: '" + description + "'", "UpdateProcess");
            this.processBar.Value = value;
            this.processCountLabel.Text = value + "%";
            this.processDescriptionLabel.Text = description;
            this.processPanel.Visible = (value == 0);
        }

        /// <summary>
        /// Receives the worker's percentage. The refreshes repaint the bar and label at once,
        /// without waiting for the next paint cycle.
        /// </summary>
        private void UpdateProcess(int value, string description)
        {
            this.processBar.Value = value;
            this.processCountLabel.Text = value + "%";
            this.processDescriptionLabel.Text = description;
            this.processBar.Refresh();
            this.processDescriptionLabel.Refresh();
        }

        private void UpdateControls(DirectSearchForm.ProcessStatus processStatus)
        {
            Debug.WriteLine("processStatus: '" + processStatus + "'", "UpdateControls");
            Debug.Indent();
            // Only top-level controls are switched; the controls inside the panels follow their
            // parent's Enabled state.
            foreach (Control control in Controls)
                control.Enabled = (processStatus == DirectSearchForm.ProcessStatus.End);
            this.Cursor = processStatus == DirectSearchForm.ProcessStatus.End ? Cursors.Default : Cursors.WaitCursor;
            this.processPanel.Visible = (processStatus == DirectSearchForm.ProcessStatus.Start);
            this.processBar.Visible = (processStatus == DirectSearchForm.ProcessStatus.Start);
            this.processDescriptionLabel.Visible = (processStatus == DirectSearchForm.ProcessStatus.Start);
            this.processCountLabel.Visible = (processStatus == DirectSearchForm.ProcessStatus.Start);
            this.RunButton.Enabled = (processStatus == DirectSearchForm.ProcessStatus.End);
            this.CancelButton.Enabled = (processStatus == DirectSearchForm.ProcessStatus.End);
            Debug.Unindent();
        }

        /// <summary>
        /// Every response status is accepted, so every non-organizer recipient gets a row.
        /// </summary>
        private bool isIncluded(OlResponseStatus responseStatus)
        {
            return true;
        }

        private void AddIndexColumnToGrid()
        {
            var indexColumn = new DataGridViewTextBoxColumn();
            indexColumn.Name = "Index";
            indexColumn.DataPropertyName = "Index";
            indexColumn.HeaderText = "Index";
            indexColumn.Width = 40;
            indexColumn.Visible = false;
            dataGrid.Columns.Add(indexColumn);
        }

        /// <summary>
        /// Inserting at index 1 shifts the later columns right, which changes the indexes used by
        /// the header-click handler.
        /// </summary>
        private void AddTrackingStatusColumnToGrid()
        {
            var trackingStatusColumn = new DataGridViewTextBoxColumn();
            trackingStatusColumn.Name = "MeetingResponseStatus";
            trackingStatusColumn.DataPropertyName = "MeetingResponseStatus";
            trackingStatusColumn.HeaderText = GlobalResoures.Resources.MeetingTrackingStatus;
            trackingStatusColumn.Width = 150;
            trackingStatusColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
            trackingStatusColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            trackingStatusColumn.ReadOnly = true;
            dataGrid.Columns.Insert(1, trackingStatusColumn);
        }

        /// <summary>
        /// The organizer flag overrides the reply. olResponseNone and olResponseNotResponded give
        /// the same text, and any other value gives an empty string.
        /// </summary>
        private string GetRecipientResponseStatus(Microsoft.Office.Interop.Outlook.OlResponseStatus olResponseStatus, bool isOrganizer)
        {
            if (isOrganizer)
            {
                return GlobalResoures.Resources.Organized;
            }
            String result = "";
            switch (olResponseStatus)
            {
                case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseAccepted:
                    result = GlobalResoures.Resources.Accepted;
                    break;
                case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseDeclined:
                    result = GlobalResoures.Resources.Rejected;
                    break;
                case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseNone:
                    result = GlobalResoures.Resources.NotResponded;
                    break;
                case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseNotResponded:
                    result = GlobalResoures.Resources.NotResponded;
                    break;
                case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseOrganized:
                    result = GlobalResoures.Resources.Organized;
                    break;
                case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseTentative:
                    result = GlobalResoures.Resources.Tentative;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Turns "desc|status" into "status (desc)". When there is no '|', "Unknown" stands in for
        /// the status.
        /// </summary>
        private string GetMeetingStatus(string MeetingValidationResult)
        {
            string[] result = MeetingValidationResult.Split('|');
            if (result.Length > 1)
            {
                return result[1] + " (" + result[0] + ")";
            }
            else
            {
                return GlobalResoures.Resources.Unknown + " (" + result[0] + ")";
            }
        }

        /// <summary>
        /// For example, "&lt;request found&gt;|&lt;Accepted&gt;" gives "&lt;request found&gt;" as
        /// the Description and "&lt;Accepted&gt;" as the Status. Without a '|', the Description is
        /// the whole string and the Status is Unknown.
        /// </summary>
        private string GetMeetingStatusInfo(string MeetingValidationResult, CalendarValidationInfo calendarValidationInfo)
        {
            string[] result = MeetingValidationResult.Split('|');
            if (result.Length > 1)
            {
                switch (calendarValidationInfo)
                {
                    case CalendarValidationInfo.Description:
                        return result[0];
                    case CalendarValidationInfo.Status:
                        return result[1];
                    default:
                        return GlobalResoures.Resources.Unknown;
                }
            }
            else
            {
                switch (calendarValidationInfo)
                {
                    case CalendarValidationInfo.Description:
                        return result[0];
                    case CalendarValidationInfo.Status:
                        return GlobalResoures.Resources.Unknown;
                    default:
                        return GlobalResoures.Resources.Unknown;
                }
            }
        }

        /// <summary>
        /// Builds "description|status". With no response status, the status is NotFound, so None
        /// gives "-|NotFound". A response status outside the listed cases adds no '|' part at all.
        /// </summary>
        private string GetStatusInfo(ValidationResult validationResult, OlResponseStatus? olResponseStatus=null)
        {
            String result = "";
            switch (validationResult)
            {
                case ValidationResult.None:
                    result = "-";
                    break;
                case ValidationResult.MeetingRequestFound:
                    result = GlobalResoures.Resources.MeetingRequestFound;
                    break;
                case ValidationResult.MeetingRequestNotFound:
                    result = GlobalResoures.Resources.MeetingRequestNotFound;
                    break;
                case ValidationResult.ConflictingAppointmentFound:
                    result = GlobalResoures.Resources.ConflictingAppointmentFound;
                    break;
                case ValidationResult.CalendarNotAccessible:
                    result = GlobalResoures.Resources.CalendarNotAccessible;
                    break;
                case ValidationResult.UnknownError:
                    result = GlobalResoures.Resources.UnknownValidationResult;
                    break;
                default:
                    break;
            }
            if (olResponseStatus!=null)
            {
                switch (olResponseStatus)
                {
                    case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseAccepted:
                        result += "|" + GlobalResoures.Resources.Accepted;
                        break;
                    case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseDeclined:
                        result += "|" + GlobalResoures.Resources.Rejected;
                        break;
                    case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseNone:
                        result += "|" + GlobalResoures.Resources.NotResponded;
                        break;
                    case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseNotResponded:
                        result += "|" + GlobalResoures.Resources.NotResponded;
                        break;
                    case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseOrganized:
                        result += "|" + GlobalResoures.Resources.Organized;
                        break;
                    case Microsoft.Office.Interop.Outlook.OlResponseStatus.olResponseTentative:
                        result += "|" + GlobalResoures.Resources.Tentative;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                result += "|" + GlobalResoures.Resources.NotFound;
            }
            return result;
        }

        /// <summary>
        /// Any exception is caught and returned as returnMessage along with a null folder.
        /// </summary>
        private MAPIFolder GetFolder(NameSpace outNS, Recipient recipient, out string returnMessage)
        {
            returnMessage = "";
            try
            {
                return outNS.GetSharedDefaultFolder(recipient, OlDefaultFolders.olFolderCalendar);
            }
            catch (System.Exception ex)
            {
                returnMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Each branch binds a new, sorted copy of recipientList, the full list, by the property of
        /// the clicked column (0 to 3 in designer order).
        /// </summary>
        private void dataGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                if (sortOrder == SortOrder.Ascending)
                {
                    dataGrid.DataSource = recipientList.OrderByDescending(x => x.RecipientName).ToList();
                }
                else
                {
                    dataGrid.DataSource = recipientList.OrderBy(x => x.RecipientName).ToList();
                }
            }
            if (e.ColumnIndex == 1)
            {
                if (sortOrder == SortOrder.Ascending)
                {
                    dataGrid.DataSource = recipientList.OrderByDescending(x => x.MeetingResponseStatus).ToList();
                }
                else
                {
                    dataGrid.DataSource = recipientList.OrderBy(x => x.MeetingResponseStatus).ToList();
                }
            }
            if (e.ColumnIndex == 2)
            {
                if (sortOrder == SortOrder.Ascending)
                {
                    dataGrid.DataSource = recipientList.OrderByDescending(x => x.UserCalendarMeetingResponseStatus).ToList();
                }
                else
                {
                    dataGrid.DataSource = recipientList.OrderBy(x => x.UserCalendarMeetingResponseStatus).ToList();
                }
            }
            if (e.ColumnIndex == 3)
            {
                if (sortOrder == SortOrder.Ascending)
                {
                    dataGrid.DataSource = recipientList.OrderByDescending(x => x.UserCalendarValidationDescription).ToList();
                }
                else
                {
                    dataGrid.DataSource = recipientList.OrderBy(x => x.UserCalendarValidationDescription).ToList();
                }
            }
            dataGrid.Refresh();
            ColorDifferentStatusRows();

            // The direction flips only after sorting, so the glyph set below shows the direction
            // just applied.
            if (sortOrder == SortOrder.Ascending)
            {
                sortOrder = SortOrder.Descending;
            }
            else
            {
                sortOrder = SortOrder.Ascending;
            }
            dataGrid.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = sortOrder;
        }

        private void selectDeselectAllButton_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Cancels the worker when the form closes during a run; the worker stops before its next
        /// recipient.
        /// </summary>
        private void DirectSearchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (inProcess)
            {
                inProcess = false;
                bgWorker.CancelAsync();
                System.Windows.Forms.Application.DoEvents();
            }
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Closing with the window's own close box reports Cancel to the caller, just as
                // the Cancel button does.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void chkShowAllToggle_Click(object sender, EventArgs e)
        {
            // Runs the whole search again, replacing recipientList.
            FillGrid();
        }

        private void DirectSearchForm_Shown(object sender, EventArgs e)
        {
            // When the global flag is set, the form opens on the info panel with the checkbox;
            // otherwise it opens on the grid with the info icon.
            this.dontShowNextTime.Visible = Globals.ShowInfoInStatusControl;
            this.infoPanel.Visible = Globals.ShowInfoInStatusControl;
            this.gridPanel.Visible = !Globals.ShowInfoInStatusControl;

            this.processPanel.Visible = false;
            this.infoPicture.Visible = !Globals.ShowInfoInStatusControl;
        }

        /// <summary>
        /// One shared style object turns every mismatching row red, using the same exception for
        /// declined/not-found as the difference list.
        /// </summary>
        private void ColorDifferentStatusRows()
        {
            DataGridViewCellStyle rowRedStyle = new DataGridViewCellStyle();
            rowRedStyle.ForeColor = Color.Red;

            foreach (DataGridViewRow row in dataGrid.Rows)
            {
                if (!row.Cells["MeetingResponseStatus"].Value.ToString().Equals(row.Cells["UserCalendarMeetingResponseStatus"].Value.ToString()))
                {
                    if (!(row.Cells["MeetingResponseStatus"].Value.ToString() == GlobalResoures.Resources.Rejected && row.Cells["UserCalendarMeetingResponseStatus"].Value.ToString() == GlobalResoures.Resources.NotFound))
                    {
                        row.DefaultCellStyle = rowRedStyle;
                    }
                }
            }
        }

        private void showOnlyDifferences_Click(object sender, EventArgs e)
        {
            if (showOnlyDifferences.Checked)
            {
                // Rebinding drops the row styles, so the colouring below has to be reapplied.
                dataGrid.DataSource = recipientDiffList;
            }
            else
            {
                dataGrid.DataSource = recipientList;
            }

            ColorDifferentStatusRows();
        }

        private void dataGrid_SelectionChanged(object sender, EventArgs e)
        {
            // The selection is cleared on every change, so rows never show as selected and the red
            // text stays readable.
            dataGrid.ClearSelection();
        }

        private void infoPicture_Click(object sender, EventArgs e)
        {
            // Opened without blocking the form, with its "try now" link hidden.
            var infoForm = new NoAnswerInfoForm();
            infoForm.ShowTryNowLink = false;
            infoForm.Show();
        }
    }
}

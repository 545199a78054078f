/*
 * Lists the recipients of the current Outlook meeting item in a grid with their response status
 * and, when a database is active, their earlier replies, and copies selected cells to the
 * clipboard. SortForm_Load builds one RecipientClass per recipient into recipientList, binds it
 * and sorts by name. Header clicks bind a freshly sorted copy of that list and flip the shared
 * sortOrder field. OK copies the selection, optionally with the meeting subject above it, and
 * Cancel only hides the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MeetingTools.GlobalResoures;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;

namespace MeetingTools
{
    public class SortForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button CancelButton;
        private Button OKbutton;
        private PictureBox pictureBox1;
        private Panel panel1;
        private Label label3;
        private DataGridView dataGrid;
        private Label label1;
        private Button selectDeselectAllButton;
        private DataGridViewTextBoxColumn RecipientName;
        private DataGridViewTextBoxColumn MeetingResponseStatus;
        private DataGridViewTextBoxColumn Responses;
        private CheckBox includeSubjectCheckbox;

        /// <summary>
        /// Filled once on load in recipient order; SortGrid never reorders it in place but binds a
        /// sorted copy, so each sort starts from this list.
        /// </summary>
        List<RecipientClass> recipientList = new List<RecipientClass>();
        /// <summary>
        /// Holds the direction of the sort now shown and is shared by all columns. It starts
        /// Descending, so the first sort on load runs ascending.
        /// </summary>
        SortOrder sortOrder = SortOrder.Descending;

        public SortForm()
        {
            InitializeComponent();
        }
        
        private void OK_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selected cells nothing is copied and the clipboard keeps its old
                // content.
                if (dataGrid.SelectedCells.Count > 0)
                {
                    // The subject option works on an offscreen copy of the grid so that inserting
                    // rows leaves the visible grid unchanged.
                    if (includeSubjectCheckbox.Checked)
                    {

                        // These start at the last column and last row, then shrink to the
                        // top-left corner of the selection.
                        int cellIndex = 0;
                        int firstColumn = dataGrid.Columns.Count - 1;
                        int firstRow = dataGrid.Rows.Count - 1;

                        DataGridView dgvClipboardCopy = new DataGridView();
                        // The copy stays unbound because rows can't be added or inserted by code
                        // into a grid bound through DataSource, and the steps below insert two
                        // rows.
                        dgvClipboardCopy.DataSource = null;
                        if (dgvClipboardCopy.Columns.Count == 0)
                            foreach (DataGridViewColumn dgvc in dataGrid.Columns)
                                dgvClipboardCopy.Columns.Add(dgvc.Clone() as DataGridViewColumn);

                        for (int i = 0; i < dataGrid.Rows.Count; i++)
                        {
                            DataGridViewRow dr = dataGrid.Rows[i].Clone() as DataGridViewRow;
                            cellIndex = 0;
                            foreach (DataGridViewCell cell in dataGrid.Rows[i].Cells)
                            {
                                dr.Cells[cellIndex].Value = cell.Value;
                                cellIndex++;
                            }
                            dgvClipboardCopy.Rows.Add(dr);
                        }

                        // This second pass mirrors the selection cell by cell. Rows in the copy
                        // still line up with the original because nothing has been inserted yet.
                        for (int i = 0; i < dataGrid.Rows.Count; i++)
                        {
                            cellIndex = 0;
                            foreach (DataGridViewCell cell in dataGrid.Rows[i].Cells)
                            {

                                if (cell.Selected && cell.ColumnIndex < firstColumn)
                                    firstColumn = cell.ColumnIndex;
                                if (cell.Selected && cell.RowIndex < firstRow)
                                    firstRow = cell.RowIndex;

                                dgvClipboardCopy.Rows[i].Cells[cellIndex].Selected = cell.Selected;

                                cellIndex++;
                            }
                        }

                        // Row 0 serves as a template, which is safe because a selected cell
                        // implies at least one row. The blank row is inserted at firstRow and
                        // selected in firstColumn, so an empty line becomes part of the copied
                        // range.
                        DataGridViewRow dgvr = dgvClipboardCopy.Rows[0].Clone() as DataGridViewRow;
                        for (int i = 0; i < dataGrid.Rows[0].Cells.Count; i++)
                        {
                            dgvr.Cells[i].Value = "";
                        }
                        dgvClipboardCopy.Rows.Insert(firstRow, dgvr);
                        dgvClipboardCopy.Rows[firstRow].Cells[firstColumn].Selected = true;
                        // Inserted at the same index firstRow, above the blank row. Example: the
                        // selection starts at row 2, column 1. The subject goes to row 2, column
                        // 1, the blank row moves to row 3, and the original rows move down by two.
                        dgvr = dgvClipboardCopy.Rows[0].Clone() as DataGridViewRow;
                        for (int i = 0; i < dataGrid.Rows[0].Cells.Count; i++)
                        {
                            dgvr.Cells[i].Value = "";
                        }
                        // The subject sits in firstColumn so that it lines up with the left edge
                        // of the selection in the pasted text.
                        dgvr.Cells[firstColumn].Value = Globals.currentItem.Subject;
                        dgvClipboardCopy.Rows.Insert(firstRow, dgvr);
                        dgvClipboardCopy.Rows[firstRow].Cells[firstColumn].Selected = true;
                        dgvClipboardCopy.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                        // GetClipboardContent takes only the selected cells, so the two inserted
                        // rows are copied together with the mirrored selection.
                        DataObject dataObj = dgvClipboardCopy.GetClipboardContent();
                        // Passing true keeps the data on the clipboard after the application
                        // exits.
                        Clipboard.SetDataObject(dataObj, true);
                    }
                    else
                    {
                        // Without the subject option, the visible grid's own selection is copied
                        // directly.
                        dataGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                        DataObject dataObj = dataGrid.GetClipboardContent();
                        Clipboard.SetDataObject(dataObj, true);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message + Environment.NewLine + exception.StackTrace);
            }
            
        }
        private void Cancel_Click(object sender, EventArgs e)
        {
            // Hiding keeps the form and its filled recipientList alive instead of disposing them.
            Hide();
        }
        private void SortForm_Load(object sender, EventArgs e)
        {
            try
            {
                Utilities.SetLanguage("");
                Globals.currentItem.Recipients.ResolveAll();
                var recipients = Globals.GetRecipientList(Globals.currentItem.Recipients);
                foreach (Recipient recipient in recipients)
                {
                    string responseStatus;
                    AddressEntry organizer = Globals.GetOrganizer();
                    // The organizer is matched by display name and gets the organizer label
                    // instead of its response status.
                    if (organizer.Name == recipient.Name)
                        responseStatus = MeetingTools.GlobalResoures.Resources.MeetingOrganizer;
                    else
                        responseStatus = Globals.GetMeetingResponseStatus(recipient.MeetingResponseStatus);
                    recipientList.Add(new RecipientClass { RecipientName = recipient.Name, MeetingResponseStatus = responseStatus, Responses = GetResponses(recipient) });
                }
                dataGrid.DataSource = recipientList;
                // Index 2 is the Responses column as laid out in InitializeComponent, so the reply
                // text is bound but hidden.
                dataGrid.Columns[2].Visible = false;
                // Because sortOrder starts as Descending, this first call orders names ascending
                // and sets sortOrder to Ascending.
                SortGrid(0);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message + Environment.NewLine + exception.StackTrace);
            }
            // This runs even after an error. OK sits on Cancel's line with a 30 pixel gap to its
            // left.
            OKbutton.Top = CancelButton.Top;
            OKbutton.Left = CancelButton.Left - (OKbutton.Width + 30);
        }
        private void dataGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            SortGrid(e.ColumnIndex);
        }
        /// <summary>
        /// Only columns 0 and 1 re-sort; any other index leaves the data as it is but still flips
        /// sortOrder and sets that column's glyph. A status sort always breaks ties by name
        /// ascending. For example, with sortOrder Descending the list is ordered ascending, then
        /// sortOrder becomes Ascending and the glyph shows ascending.
        /// </summary>
        private void SortGrid(int columnIndex)
        {
            if (columnIndex == 0)
            {
                if (sortOrder == SortOrder.Ascending)
                    dataGrid.DataSource = recipientList.OrderByDescending(x => x.RecipientName).ToList();
                else
                    dataGrid.DataSource = recipientList.OrderBy(x => x.RecipientName).ToList();
            }
            if (columnIndex == 1)
            {
                if (sortOrder == SortOrder.Ascending)
                    dataGrid.DataSource = recipientList.OrderByDescending(x => x.MeetingResponseStatus).ThenBy(x => x.RecipientName).ToList();
                else
                    dataGrid.DataSource = recipientList.OrderBy(x => x.MeetingResponseStatus).ThenBy(x => x.RecipientName).ToList();
            }
            dataGrid.Refresh();
            if (sortOrder == SortOrder.Ascending)
                sortOrder = SortOrder.Descending;
            else
                sortOrder = SortOrder.Ascending;
            dataGrid.Columns[columnIndex].HeaderCell.SortGlyphDirection = sortOrder;
        }

        private void selectDeselectAllButton_Click(object sender, EventArgs e)
        {
            // Selects everything unless every visible cell is already selected, in which case it
            // clears the selection.
            if (dataGrid.SelectedCells.Count < dataGrid.Rows.Count * dataGrid.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible))
            {
                // For example, 5 rows and 2 visible columns give 10 cells; with 7 selected,
                // everything gets selected.
                dataGrid.SelectAll();
            }
            else
            {
                dataGrid.ClearSelection();
            }
        }

        /// <summary>
        /// Returns an empty string unless the database is active, the recipient resolves and the
        /// item has a ConversationIndex. It matches rows in Globals.DbComments on the first 44
        /// characters of that index and on the sender name. Two matches give "date1: ⏎body1⏎⏎date2:
        /// ⏎body2⏎": an extra line break separates the entries.
        /// </summary>
        private string GetResponses(Recipient recipient)
        {
            var responses = "";
            if (Globals.IsDatabaseActive)
            {
                if (recipient.Resolve() && Globals.currentItem.ConversationIndex != null)
                {
                    string delimiter = "";
                    var result = Globals.DbComments.AsEnumerable()
                        .Where(row => row.Field<String>("ConversionId") == Globals.currentItem.ConversationIndex.Substring(0, 44) && row.Field<String>("SenderName") == recipient.Name);
                    foreach (DataRow dr in result)
                    {
                        // SentOn is read through its string form and parsed with the current
                        // culture.
                        var responseDate = Convert.ToDateTime(dr["SentOn"].ToString());
                        responses += delimiter + responseDate.ToShortDateString() + ": " + Environment.NewLine + dr["Body"] + Environment.NewLine;
                        delimiter = Environment.NewLine;
                    }
                }
            }
            return responses;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.CancelButton = new Button();
            this.OKbutton = new Button();
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.label3 = new Label();
            this.dataGrid = new DataGridView();
            this.RecipientName = new DataGridViewTextBoxColumn();
            this.MeetingResponseStatus = new DataGridViewTextBoxColumn();
            this.Responses = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.selectDeselectAllButton = new Button();
            this.includeSubjectCheckbox = new CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // CancelButton
            // 
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new EventHandler(this.Cancel_Click);
            // 
            // OKbutton
            // 
            resources.ApplyResources(this.OKbutton, "OKbutton");
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new EventHandler(this.OK_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = MeetingTools.Properties.Resources.paste64;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToOrderColumns = true;
            this.dataGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGrid, "dataGrid");
            this.dataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGrid.BackgroundColor = Color.White;
            this.dataGrid.BorderStyle = BorderStyle.Fixed3D;
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.RecipientName,
            this.MeetingResponseStatus,
            this.Responses});
            this.dataGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGrid.GridColor = Color.LightGray;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.RowTemplate.Height = 24;
            this.dataGrid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGrid_ColumnHeaderMouseClick);
            // 
            // RecipientName
            // 
            this.RecipientName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.RecipientName.DataPropertyName = "RecipientName";
            resources.ApplyResources(this.RecipientName, "RecipientName");
            this.RecipientName.Name = "RecipientName";
            // 
            // MeetingResponseStatus
            // 
            this.MeetingResponseStatus.DataPropertyName = "MeetingResponseStatus";
            resources.ApplyResources(this.MeetingResponseStatus, "MeetingResponseStatus");
            this.MeetingResponseStatus.Name = "MeetingResponseStatus";
            // 
            // Responses
            // 
            this.Responses.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Responses.DataPropertyName = "Responses";
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.Responses.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.Responses, "Responses");
            this.Responses.Name = "Responses";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // selectDeselectAllButton
            // 
            resources.ApplyResources(this.selectDeselectAllButton, "selectDeselectAllButton");
            this.selectDeselectAllButton.Name = "selectDeselectAllButton";
            this.selectDeselectAllButton.UseVisualStyleBackColor = true;
            this.selectDeselectAllButton.Click += new EventHandler(this.selectDeselectAllButton_Click);
            // 
            // includeSubjectCheckbox
            // 
            resources.ApplyResources(this.includeSubjectCheckbox, "includeSubjectCheckbox");
            this.includeSubjectCheckbox.Name = "includeSubjectCheckbox";
            this.includeSubjectCheckbox.UseVisualStyleBackColor = true;
            // 
            // SortForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.includeSubjectCheckbox);
            this.Controls.Add(this.selectDeselectAllButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.CancelButton);
            this.Name = "SortForm";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Load += new EventHandler(this.SortForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// One grid row. Its property names match the DataPropertyName values of the designer columns,
    /// which is how binding fills each column.
    /// </summary>
    internal class RecipientClass
    {
        public string RecipientName { get; set; }
        public string MeetingResponseStatus { get; set; }
        public string UserCalendarMeetingResponseStatus { get; set; }
        public string Responses { get; set; }
    }
}

namespace MeetingTools
{
    partial class DirectSearchForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectSearchForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CancelButton = new System.Windows.Forms.Button();
            this.RunButton = new System.Windows.Forms.Button();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.RecipientName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeetingResponseStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserCalendarMeetingResponseStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserCalendarValidationDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.processPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.processDescriptionLabel = new System.Windows.Forms.Label();
            this.processCountLabel = new System.Windows.Forms.Label();
            this.processBar = new System.Windows.Forms.ProgressBar();
            this.gridPanel = new System.Windows.Forms.Panel();
            this.gridHeadlineLabel = new System.Windows.Forms.Label();
            this.infoPanel = new System.Windows.Forms.Panel();
            this.dontShowNextTime = new System.Windows.Forms.CheckBox();
            this.infoHeadingLabel = new System.Windows.Forms.Label();
            this.ProblemLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.infoImage = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.showOnlyDifferences = new System.Windows.Forms.CheckBox();
            this.infoPicture = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.processPanel.SuspendLayout();
            this.gridPanel.SuspendLayout();
            this.infoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MeetingTools.Properties.Resources.Calendar64;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // CancelButton
            // 
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // RunButton
            // 
            resources.ApplyResources(this.RunButton, "RunButton");
            this.RunButton.ForeColor = System.Drawing.Color.FromArgb(64, 64, 0);
            this.RunButton.Name = "RunButton";
            this.RunButton.UseVisualStyleBackColor = true;
            this.RunButton.Click += new System.EventHandler(this.RunButton_Click);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGrid, "dataGrid");
            this.dataGrid.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RecipientName,
            this.MeetingResponseStatus,
            this.UserCalendarMeetingResponseStatus,
            this.UserCalendarValidationDescription});
            this.dataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.RowTemplate.Height = 24;
            this.dataGrid.RowTemplate.ReadOnly = true;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_ColumnHeaderMouseClick);
            this.dataGrid.SelectionChanged += new System.EventHandler(this.dataGrid_SelectionChanged);
            // 
            // RecipientName
            // 
            this.RecipientName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RecipientName.DataPropertyName = "RecipientName";
            resources.ApplyResources(this.RecipientName, "RecipientName");
            this.RecipientName.Name = "RecipientName";
            this.RecipientName.ReadOnly = true;
            // 
            // MeetingResponseStatus
            // 
            this.MeetingResponseStatus.DataPropertyName = "MeetingResponseStatus";
            resources.ApplyResources(this.MeetingResponseStatus, "MeetingResponseStatus");
            this.MeetingResponseStatus.Name = "MeetingResponseStatus";
            this.MeetingResponseStatus.ReadOnly = true;
            // 
            // UserCalendarMeetingResponseStatus
            // 
            this.UserCalendarMeetingResponseStatus.DataPropertyName = "UserCalendarMeetingResponseStatus";
            resources.ApplyResources(this.UserCalendarMeetingResponseStatus, "UserCalendarMeetingResponseStatus");
            this.UserCalendarMeetingResponseStatus.Name = "UserCalendarMeetingResponseStatus";
            this.UserCalendarMeetingResponseStatus.ReadOnly = true;
            // 
            // UserCalendarValidationDescription
            // 
            this.UserCalendarValidationDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UserCalendarValidationDescription.DataPropertyName = "UserCalendarValidationDescription";
            resources.ApplyResources(this.UserCalendarValidationDescription, "UserCalendarValidationDescription");
            this.UserCalendarValidationDescription.Name = "UserCalendarValidationDescription";
            this.UserCalendarValidationDescription.ReadOnly = true;
            // 
            // processPanel
            // 
            resources.ApplyResources(this.processPanel, "processPanel");
            this.processPanel.BackColor = System.Drawing.Color.Beige;
            this.processPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.processPanel.Controls.Add(this.label1);
            this.processPanel.Controls.Add(this.processDescriptionLabel);
            this.processPanel.Controls.Add(this.processCountLabel);
            this.processPanel.Controls.Add(this.processBar);
            this.processPanel.Name = "processPanel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // processDescriptionLabel
            // 
            resources.ApplyResources(this.processDescriptionLabel, "processDescriptionLabel");
            this.processDescriptionLabel.Name = "processDescriptionLabel";
            // 
            // processCountLabel
            // 
            resources.ApplyResources(this.processCountLabel, "processCountLabel");
            this.processCountLabel.Name = "processCountLabel";
            // 
            // processBar
            // 
            resources.ApplyResources(this.processBar, "processBar");
            this.processBar.Name = "processBar";
            this.processBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // gridPanel
            // 
            resources.ApplyResources(this.gridPanel, "gridPanel");
            this.gridPanel.Controls.Add(this.processPanel);
            this.gridPanel.Controls.Add(this.dataGrid);
            this.gridPanel.Controls.Add(this.gridHeadlineLabel);
            this.gridPanel.Name = "gridPanel";
            // 
            // gridHeadlineLabel
            // 
            resources.ApplyResources(this.gridHeadlineLabel, "gridHeadlineLabel");
            this.gridHeadlineLabel.Name = "gridHeadlineLabel";
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.dontShowNextTime);
            this.infoPanel.Controls.Add(this.infoHeadingLabel);
            this.infoPanel.Controls.Add(this.ProblemLabel);
            this.infoPanel.Controls.Add(this.label4);
            this.infoPanel.Controls.Add(this.label2);
            this.infoPanel.Controls.Add(this.infoImage);
            this.infoPanel.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            this.infoPanel.Name = "infoPanel";
            // 
            // dontShowNextTime
            // 
            resources.ApplyResources(this.dontShowNextTime, "dontShowNextTime");
            this.dontShowNextTime.Name = "dontShowNextTime";
            this.dontShowNextTime.UseVisualStyleBackColor = true;
            // 
            // infoHeadingLabel
            // 
            resources.ApplyResources(this.infoHeadingLabel, "infoHeadingLabel");
            this.infoHeadingLabel.Name = "infoHeadingLabel";
            // 
            // ProblemLabel
            // 
            resources.ApplyResources(this.ProblemLabel, "ProblemLabel");
            this.ProblemLabel.Name = "ProblemLabel";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // infoImage
            // 
            this.infoImage.Image = global::MeetingTools.Properties.Resources.no_answer2;
            resources.ApplyResources(this.infoImage, "infoImage");
            this.infoImage.Name = "infoImage";
            this.infoImage.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::MeetingTools.Properties.Resources.dont_send_response_en;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = true;
            // 
            // showOnlyDifferences
            // 
            resources.ApplyResources(this.showOnlyDifferences, "showOnlyDifferences");
            this.showOnlyDifferences.Name = "showOnlyDifferences";
            this.showOnlyDifferences.UseVisualStyleBackColor = true;
            this.showOnlyDifferences.Click += new System.EventHandler(this.showOnlyDifferences_Click);
            // 
            // infoPicture
            // 
            resources.ApplyResources(this.infoPicture, "infoPicture");
            this.infoPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.infoPicture.Image = global::MeetingTools.Properties.Resources.info16;
            this.infoPicture.InitialImage = global::MeetingTools.Properties.Resources.info16;
            this.infoPicture.Name = "infoPicture";
            this.infoPicture.TabStop = false;
            this.infoPicture.Click += new System.EventHandler(this.infoPicture_Click);
            // 
            // DirectSearchForm
            // 
            this.AcceptButton = this.RunButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.infoPicture);
            this.Controls.Add(this.showOnlyDifferences);
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.RunButton);
            this.Controls.Add(this.infoPanel);
            this.Name = "DirectSearchForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DirectSearchForm_FormClosing);
            this.Load += new System.EventHandler(this.DirectSearchForm_Load);
            this.Shown += new System.EventHandler(this.DirectSearchForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.processPanel.ResumeLayout(false);
            this.gridPanel.ResumeLayout(false);
            this.gridPanel.PerformLayout();
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button RunButton;
        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.Panel processPanel;
        private System.Windows.Forms.Label processDescriptionLabel;
        private System.Windows.Forms.Label processCountLabel;
        private System.Windows.Forms.ProgressBar processBar;
        private System.Windows.Forms.Panel gridPanel;
        private System.Windows.Forms.Label gridHeadlineLabel;
        private System.Windows.Forms.Panel infoPanel;
        private System.Windows.Forms.Label infoHeadingLabel;
        private System.Windows.Forms.Label ProblemLabel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox infoImage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox dontShowNextTime;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private System.Windows.Forms.CheckBox showOnlyDifferences;
        private System.Windows.Forms.PictureBox infoPicture;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecipientName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeetingResponseStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserCalendarMeetingResponseStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserCalendarValidationDescription;
        private System.Windows.Forms.Label label1;
    }
}

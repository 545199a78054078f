/*
 * Shows a start-up window with localized text and, when the add-in is unlicensed, a trial banner
 * that leads to ActivationForm. Load fills the labels from the license state in Globals. Each
 * click handler closes the form; one first starts the default browser with a fixed web address.
 */
using System;
using System.Windows.Forms;
using MeetingTools.GlobalResoures;

namespace MeetingTools
{
    public class SplashForm : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox logo;
        private Label titleLabel;
        private Label subTitleLabel;
        private Label chapterLabel;
        private Button closeButton;
        private Label trialVersionLabel;

        public SplashForm()
        {
            InitializeComponent();
            Utilities.SetLanguage("");
        }

        private void SplashForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        private void SplashForm_Load(object sender, EventArgs e)
        {
            // The banner shows only when unlicensed. TrialDaysLeft above zero is formatted into
            // the status text; zero or below shows the ended text.
            trialVersionLabel.Visible = !Globals.IsLicensed;
            if(Globals.TrialDaysLeft > 0)
                trialVersionLabel.Text = string.Format(MeetingTools.GlobalResoures.Resources.TrialVersionStatus, Globals.TrialDaysLeft);
            else
                trialVersionLabel.Text = MeetingTools.GlobalResoures.Resources.TrialVersionEndedStatus;
            chapterLabel.Text = MeetingTools.GlobalResoures.Resources.SplashContent;
            // DoEvents processes pending messages so the window paints now, before Load returns.
            Visible = true;
            Application.DoEvents();
        }

        #region Click Events
        private void GoToTaskViewButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void WatchVideoButton_Click(object sender, EventArgs e)
        {
            // The browser path comes from Utilities.GetDefaultBrowserPath and the address is
            // passed as its argument.
            var myProcess = new System.Diagnostics.Process
            {
                StartInfo =
                {
                    FileName = Utilities.GetDefaultBrowserPath(),
                    Arguments = "http://www.youtube.com/watch?v=UfEgH01_ojQ&list=PL00EBB672770F1151&feature=mh_lolz"
                }
            };
            myProcess.Start();
            Close();
        }
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void trialVersionLabel_Click(object sender, EventArgs e)
        {
            // The splash closes first, then activation opens as a modal dialog.
            Close();
            var activationForm = new ActivationForm();
            activationForm.ShowDialog();
        }

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
            this.titleLabel = new Label();
            this.subTitleLabel = new Label();
            this.chapterLabel = new Label();
            this.logo = new PictureBox();
            this.closeButton = new Button();
            this.trialVersionLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // subTitleLabel
            // 
            resources.ApplyResources(this.subTitleLabel, "subTitleLabel");
            this.subTitleLabel.Name = "subTitleLabel";
            // 
            // chapterLabel
            // 
            resources.ApplyResources(this.chapterLabel, "chapterLabel");
            this.chapterLabel.Name = "chapterLabel";
            // 
            // logo
            // 
            resources.ApplyResources(this.logo, "logo");
            this.logo.Image = MeetingTools.Properties.Resources.Calendar64;
            this.logo.Name = "logo";
            this.logo.TabStop = false;
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // trialVersionLabel
            // 
            resources.ApplyResources(this.trialVersionLabel, "trialVersionLabel");
            this.trialVersionLabel.BackColor = System.Drawing.Color.SteelBlue;
            this.trialVersionLabel.ForeColor = System.Drawing.Color.White;
            this.trialVersionLabel.Name = "trialVersionLabel";
            this.trialVersionLabel.Click += new EventHandler(this.trialVersionLabel_Click);
            // 
            // SplashForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.trialVersionLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.logo);
            this.Controls.Add(this.chapterLabel);
            this.Controls.Add(this.subTitleLabel);
            this.Controls.Add(this.titleLabel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SplashForm";
            this.FormClosing += new FormClosingEventHandler(this.SplashForm_FormClosing);
            this.Load += new EventHandler(this.SplashForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Lets the user edit the three display options as check boxes. Load copies the current values from
 * Globals into the boxes, and the OK handler copies them back and then calls
 * Utilities.SetRegistrySettings. Both buttons carry a DialogResult, so when the form is shown with
 * ShowDialog either click closes it. Enter and Escape map to OK and Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MeetingTools
{
    /// <summary>
    /// Settings window for the three options. OK stores them in Globals and the registry; Cancel
    /// changes nothing.
    /// </summary>
    public class OptionsForm : Form
    {
        private System.ComponentModel.IContainer components;
        private CheckBox showCommentsCheckBox;
        private CheckBox showInfoCheckBox;
        private CheckBox showSplashCheckBox;
        private Button OKbutton;
        private Button cancelButton;

        public OptionsForm()
        {
            InitializeComponent();
        }

        private void OptionsForm_Load(object sender, EventArgs e)
        {
            showCommentsCheckBox.Checked = Globals.ShowCommentsInMeetingForm;
            showInfoCheckBox.Checked = Globals.ShowInfoInStatusControl;
            showSplashCheckBox.Checked = Globals.ShowSplashScreen;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            Globals.ShowCommentsInMeetingForm = showCommentsCheckBox.Checked;
            Globals.ShowInfoInStatusControl = showInfoCheckBox.Checked;
            Globals.ShowSplashScreen = showSplashCheckBox.Checked;
            // Runs after Globals holds the new values, and before the form closes through its
            // DialogResult.
            Utilities.SetRegistrySettings();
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
            this.showCommentsCheckBox = new CheckBox();
            this.showInfoCheckBox = new CheckBox();
            this.showSplashCheckBox = new CheckBox();
            this.OKbutton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // option check boxes
            // 
            this.showCommentsCheckBox.Location = new Point(16, 16);
            this.showCommentsCheckBox.Size = new Size(340, 24);
            this.showCommentsCheckBox.Text = GlobalResoures.Resources.ShowCommentsInMeetingForm;
            this.showInfoCheckBox.Location = new Point(16, 44);
            this.showInfoCheckBox.Size = new Size(340, 24);
            this.showInfoCheckBox.Text = GlobalResoures.Resources.ShowInfoInStatusControl;
            this.showSplashCheckBox.Location = new Point(16, 72);
            this.showSplashCheckBox.Size = new Size(340, 24);
            this.showSplashCheckBox.Text = GlobalResoures.Resources.ShowSplashScreen;
            // 
            // OKbutton, cancelButton
            // 
            this.OKbutton.DialogResult = DialogResult.OK;
            this.OKbutton.Location = new Point(188, 112);
            this.OKbutton.Size = new Size(80, 26);
            this.OKbutton.Text = GlobalResoures.Resources.OK;
            this.OKbutton.Click += new EventHandler(this.OKbutton_Click);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(276, 112);
            this.cancelButton.Size = new Size(80, 26);
            this.cancelButton.Text = GlobalResoures.Resources.Cancel;
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.OKbutton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(368, 150);
            this.Controls.Add(this.showCommentsCheckBox);
            this.Controls.Add(this.showInfoCheckBox);
            this.Controls.Add(this.showSplashCheckBox);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = GlobalResoures.Resources.OptionsTitle;
            this.Load += new EventHandler(this.OptionsForm_Load);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows the product name, the running assembly's version and a licence line taken from Globals,
 * all filled in when the dialog loads. The Close button or the Escape key dismisses it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace MeetingTools
{
    /// <summary>
    /// Program info: the product, the add-in's version and its licence state.
    /// </summary>
    public class AboutForm : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox logo;
        private Label titleLabel;
        private Label versionLabel;
        private Label licenceLabel;
        private Button closeButton;

        public AboutForm()
        {
            InitializeComponent();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            // The version comes from the executing assembly and is placed into the Version
            // resource's format string.
            versionLabel.Text = string.Format(GlobalResoures.Resources.Version, Assembly.GetExecutingAssembly().GetName().Version);
            // The licensed state wins over the trial state. If TrialDaysLeft is 5, the trial text
            // shows 5. If it is 0 or negative, the trial is reported as ended.
            if (Globals.IsLicensed)
                licenceLabel.Text = GlobalResoures.Resources.Licensed;
            else if (Globals.TrialDaysLeft > 0)
                licenceLabel.Text = string.Format(GlobalResoures.Resources.TrialVersionStatus, Globals.TrialDaysLeft);
            else
                licenceLabel.Text = GlobalResoures.Resources.TrialVersionEndedStatus;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The logo sits on the left and the three labels sit beside it. The version and licence
        /// labels stay empty until Load fills them.
        /// </summary>
        private void InitializeComponent()
        {
            this.logo = new PictureBox();
            this.titleLabel = new Label();
            this.versionLabel = new Label();
            this.licenceLabel = new Label();
            this.closeButton = new Button();
            this.SuspendLayout();
            // 
            // logo
            // 
            this.logo.Image = MeetingTools.Properties.Resources.Calendar128;
            this.logo.Location = new Point(12, 12);
            this.logo.Size = new Size(128, 128);
            this.logo.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // labels
            // 
            this.titleLabel.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
            this.titleLabel.Location = new Point(152, 16);
            this.titleLabel.Size = new Size(260, 28);
            this.titleLabel.Text = GlobalResoures.Resources.ProductName;
            this.versionLabel.Location = new Point(152, 52);
            this.versionLabel.Size = new Size(260, 22);
            this.licenceLabel.Location = new Point(152, 80);
            this.licenceLabel.Size = new Size(260, 40);
            // 
            // closeButton
            // 
            this.closeButton.Location = new Point(332, 148);
            this.closeButton.Size = new Size(80, 26);
            this.closeButton.Text = GlobalResoures.Resources.Close;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // AboutForm
            // 
            this.BackColor = Color.White;
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(424, 186);
            this.Controls.Add(this.logo);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.licenceLabel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = GlobalResoures.Resources.ProductName;
            this.Load += new EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows a fixed-size white tool window with a picture, a localized explanation and a Close button,
 * plus a "Try now" link whose visibility comes from ShowTryNowLink. The Load handler copies that
 * property to the link, so changing it after the form has loaded has no effect. Escape closes the
 * window through CancelButton, just as the Close button does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MeetingTools
{
    /// <summary>
    /// Explains why an attendee can look unanswered to the organizer while their own calendar says
    /// otherwise. The "Try now" link opens tracking for the open meeting.
    /// </summary>
    public class NoAnswerInfoForm : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;
        private Label infoLabel;
        private LinkLabel tryNowLink;
        private Button closeButton;

        public NoAnswerInfoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows or hides the "Try now" link. Set it before the form is shown.
        /// </summary>
        public bool ShowTryNowLink { get; set; } = true;

        private void NoAnswerInfoForm_Load(object sender, EventArgs e)
        {
            tryNowLink.Visible = ShowTryNowLink;
        }

        private void tryNowLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Show, not ShowDialog: the new form stays open after this one closes on the next
            // line.
            new DirectSearchForm().Show();
            Close();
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

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.infoLabel = new Label();
            this.tryNowLink = new LinkLabel();
            this.closeButton = new Button();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = MeetingTools.Properties.Resources.no_answer;
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Size = new Size(200, 120);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // infoLabel
            // 
            this.infoLabel.Location = new Point(224, 12);
            this.infoLabel.Size = new Size(300, 180);
            this.infoLabel.Text = GlobalResoures.Resources.NoAnswerInfo;
            // 
            // tryNowLink
            // 
            this.tryNowLink.AutoSize = true;
            this.tryNowLink.Location = new Point(12, 210);
            this.tryNowLink.Text = GlobalResoures.Resources.TryNow;
            this.tryNowLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.tryNowLink_LinkClicked);
            // 
            // closeButton
            // 
            this.closeButton.Location = new Point(444, 204);
            this.closeButton.Size = new Size(80, 26);
            this.closeButton.Text = GlobalResoures.Resources.Close;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // NoAnswerInfoForm
            // 
            this.BackColor = Color.White;
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(536, 240);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.tryNowLink);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "NoAnswerInfoForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = GlobalResoures.Resources.NoAnswerInfoTitle;
            this.Load += new EventHandler(this.NoAnswerInfoForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

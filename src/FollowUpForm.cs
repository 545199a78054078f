/*
 * Builds a follow-up mail for the meeting in Globals.currentItem. OK goes through its recipients
 * and keeps those, other than the organizer, whose response status matches a ticked box. It then
 * opens a new mail to them with the meeting's subject. If no one matches, a message is shown and
 * the window stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace MeetingTools
{
    /// <summary>
    /// Follow-up window. The organizer ticks which responses to follow up, and OK writes a mail to the
    /// attendees who gave one of them.
    /// </summary>
    public class FollowUpForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private PictureBox pictureBox1;
        private Label infoLabel;
        private CheckBox acceptedCheckBox;
        private CheckBox tentativeCheckBox;
        private CheckBox declinedCheckBox;
        private CheckBox notRespondedCheckBox;
        private Button OKbutton;
        private Button cancelButton;

        public FollowUpForm()
        {
            InitializeComponent();
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            var organizer = Globals.GetOrganizer();
            var names = new List<string>();
            foreach (Recipient recipient in Globals.currentItem.Recipients)
            {
                // The organizer is matched by display name, so any attendee whose name equals the
                // organizer's name is skipped as well.
                if (recipient.Name != organizer.Name && IsChosen(recipient.MeetingResponseStatus))
                    names.Add(recipient.Name);
            }
            if (names.Count == 0)
            {
                MessageBox.Show(GlobalResoures.Resources.FollowUpNoRecipients);
                return;
            }
            var mail = (MailItem)Globals.outApp.CreateItem(OlItemType.olMailItem);
            // Names are joined as "Ann; Bob". A name that appears twice is not removed.
            mail.To = string.Join("; ", names);
            mail.Subject = Globals.currentItem.Subject;
            // Display only opens the mail for editing; it does not send it. The dialog then
            // closes.
            mail.Display();
            Close();
        }

        /// <summary>
        /// Both olResponseNone and olResponseNotResponded map to the not-responded box, which
        /// starts ticked. Any other status, such as olResponseOrganized, is never chosen.
        /// </summary>
        private bool IsChosen(OlResponseStatus responseStatus)
        {
            switch (responseStatus)
            {
                case OlResponseStatus.olResponseAccepted:
                    return acceptedCheckBox.Checked;
                case OlResponseStatus.olResponseTentative:
                    return tentativeCheckBox.Checked;
                case OlResponseStatus.olResponseDeclined:
                    return declinedCheckBox.Checked;
                case OlResponseStatus.olResponseNone:
                case OlResponseStatus.olResponseNotResponded:
                    return notRespondedCheckBox.Checked;
                default:
                    return false;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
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
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.infoLabel = new Label();
            this.acceptedCheckBox = new CheckBox();
            this.tentativeCheckBox = new CheckBox();
            this.declinedCheckBox = new CheckBox();
            this.notRespondedCheckBox = new CheckBox();
            this.OKbutton = new Button();
            this.cancelButton = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.infoLabel);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Size = new Size(360, 80);
            this.pictureBox1.Image = MeetingTools.Properties.Resources.forward64;
            this.pictureBox1.Location = new Point(8, 8);
            this.pictureBox1.Size = new Size(64, 64);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.infoLabel.Location = new Point(80, 8);
            this.infoLabel.Size = new Size(270, 64);
            this.infoLabel.Text = GlobalResoures.Resources.FollowUpInfo;
            // 
            // response check boxes
            // 
            this.acceptedCheckBox.Location = new Point(24, 92);
            this.acceptedCheckBox.Size = new Size(300, 24);
            this.acceptedCheckBox.Text = GlobalResoures.Resources.Accepted;
            this.tentativeCheckBox.Location = new Point(24, 118);
            this.tentativeCheckBox.Size = new Size(300, 24);
            this.tentativeCheckBox.Text = GlobalResoures.Resources.Tentative;
            this.declinedCheckBox.Location = new Point(24, 144);
            this.declinedCheckBox.Size = new Size(300, 24);
            this.declinedCheckBox.Text = GlobalResoures.Resources.Rejected;
            this.notRespondedCheckBox.Checked = true;
            this.notRespondedCheckBox.Location = new Point(24, 170);
            this.notRespondedCheckBox.Size = new Size(300, 24);
            this.notRespondedCheckBox.Text = GlobalResoures.Resources.NotResponded;
            // 
            // OKbutton, cancelButton
            // 
            this.OKbutton.Location = new Point(184, 208);
            this.OKbutton.Size = new Size(80, 26);
            this.OKbutton.Text = GlobalResoures.Resources.OK;
            this.OKbutton.Click += new EventHandler(this.OKbutton_Click);
            this.cancelButton.Location = new Point(272, 208);
            this.cancelButton.Size = new Size(80, 26);
            this.cancelButton.Text = GlobalResoures.Resources.Cancel;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // FollowUpForm
            // 
            this.AcceptButton = this.OKbutton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(360, 244);
            this.Controls.Add(this.acceptedCheckBox);
            this.Controls.Add(this.tentativeCheckBox);
            this.Controls.Add(this.declinedCheckBox);
            this.Controls.Add(this.notRespondedCheckBox);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FollowUpForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = GlobalResoures.Resources.FollowUpTitle;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

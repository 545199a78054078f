/*
 * Takes an activation code from the user and sends it to the activation web service, together with
 * a client code and the version type. On the granted answer it stores both codes in the registry,
 * marks Globals as licensed and closes. Any other answer, or the message of a failed call, is
 * shown to the user and the window stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MeetingTools
{
    /// <summary>
    /// Activation window. The activation code the user types is sent to the licence service with this
    /// installation's client code; only a granted code is stored.
    /// </summary>
    public class ActivationForm : Form
    {
        /// <summary>
        /// The service's answer for a granted code; any other answer says why it was refused.
        /// </summary>
        private const string Granted = "OK";

        private System.ComponentModel.IContainer components;
        private PictureBox logo;
        private Label infoLabel;
        private TextBox activationCodeTextBox;
        private Button activateButton;
        private Button cancelButton;
        /// <summary>
        /// A new GUID is made for each instance of the window, so each opening sends a different
        /// client code. The one stored in the registry is always the one sent with the granted
        /// code.
        /// </summary>
        private readonly string clientCode = Guid.NewGuid().ToString();

        public ActivationForm()
        {
            InitializeComponent();
        }

        private void activateButton_Click(object sender, EventArgs e)
        {
            // Input that is empty or only whitespace stops here, before any call to the service.
            var activationCode = activationCodeTextBox.Text.Trim();
            if (activationCode.Length == 0)
            {
                MessageBox.Show(GlobalResoures.Resources.ActivationCodeMissing, Text);
                return;
            }
            string answer;
            try
            {
                answer = new activationservice.Service().Activate(activationCode, clientCode, Globals.ThisVersionType.ToString());
            }
            catch (System.Exception ex)
            {
                // A failed call is reported like a refusal, with the exception's message in place
                // of the service's reason.
                answer = ex.Message;
            }
            if (answer == Granted)
            {
                // The client code stored here is the same one that was just sent with the granted
                // activation code.
                Utilities.SetRegistryClientLicense(activationCode, clientCode);
                Globals.IsLicensed = true;
                MessageBox.Show(GlobalResoures.Resources.ActivationSucceeded, Text);
                Close();
            }
            else
            {
                // The window stays open, so the user can correct the code and try again.
                MessageBox.Show(string.Format(GlobalResoures.Resources.ActivationRefused, answer), Text);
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
            this.logo = new PictureBox();
            this.infoLabel = new Label();
            this.activationCodeTextBox = new TextBox();
            this.activateButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // logo
            // 
            this.logo.Image = MeetingTools.Properties.Resources.Personal_information64;
            this.logo.Location = new Point(12, 12);
            this.logo.Size = new Size(64, 64);
            this.logo.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // infoLabel, activationCodeTextBox
            // 
            this.infoLabel.Location = new Point(88, 12);
            this.infoLabel.Size = new Size(300, 24);
            this.infoLabel.Text = GlobalResoures.Resources.ActivationCodeMissing;
            this.activationCodeTextBox.Location = new Point(88, 44);
            this.activationCodeTextBox.Size = new Size(300, 24);
            // 
            // activateButton, cancelButton
            // 
            this.activateButton.Location = new Point(220, 92);
            this.activateButton.Size = new Size(80, 26);
            this.activateButton.Text = GlobalResoures.Resources.Activate;
            this.activateButton.Click += new EventHandler(this.activateButton_Click);
            this.cancelButton.Location = new Point(308, 92);
            this.cancelButton.Size = new Size(80, 26);
            this.cancelButton.Text = GlobalResoures.Resources.Cancel;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // ActivationForm
            // 
            this.AcceptButton = this.activateButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(400, 130);
            this.Controls.Add(this.logo);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.activationCodeTextBox);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = GlobalResoures.Resources.ActivationTitle;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

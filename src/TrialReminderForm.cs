/*
 * Shows a fixed-size reminder dialog with three choices: close it, open a checkout page in the
 * browser found through the registry, or run the activation dialog. The layout and text come from
 * the form's resources, and InitializeComponent wires each button to its handler.
 */
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using Microsoft.Win32;
namespace MeetingTools
{
    public class TrialReminderForm : Form
    {
        private IContainer components;
        private Panel panFrame;
        private PictureBox picLogo;
        private Label chapterLabel;
        private Button cmdBuy;
        private Button btnClose;
        private Button cmdRegister;
        
        public TrialReminderForm()
        {
            this.InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdBuy_Click(object sender, EventArgs e)
        {
            var psi = new ProcessStartInfo();
            psi.FileName = GetDefaultBrowserPath();
            psi.Arguments = "https://secure.shareit.com/shareit/checkout.html?productid=300607208&js=-1";
            var process = new Process();
            process.StartInfo = psi;
            process.Start();
            this.Close();
        }

        private static string GetDefaultBrowserPath()
        {
            string urlAssociation = @"htmlfile\shell\open\command";
            RegistryKey browserPathKey =
                Registry.ClassesRoot.OpenSubKey(urlAssociation, false);
            // Reads the default value of the htmlfile open command and takes the text between its
            // first pair of quotes. For example, "\"C:\\b.exe\" -url \"%1\"" yields C:\b.exe.
            return ((string)browserPathKey.GetValue(null, null)).Split('"')[1];
        }

        private void cmdRegister_Click(object sender, EventArgs e)
        {
            try
            {
                Form activationForm = new ActivationForm();
                activationForm.ShowDialog();
                // The reminder closes only if the activation dialog left the program licensed.
                // Otherwise it stays open so the user can pick again.
                if (Globals.IsLicensed)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while running activation is shown to the user as a message
                // box.
                MessageBox.Show(ex.Message);
            }
        }

        private void TrialReminderForm_Load(object sender, EventArgs e)
        {
            Utilities.SetLanguage("");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TrialReminderForm));
            this.panFrame = new Panel();
            this.chapterLabel = new Label();
            this.picLogo = new PictureBox();
            this.btnClose = new Button();
            this.cmdBuy = new Button();
            this.cmdRegister = new Button();
            this.panFrame.SuspendLayout();
            ((ISupportInitialize)this.picLogo).BeginInit();
            this.SuspendLayout();
            // 
            // panFrame
            // 
            resources.ApplyResources(this.panFrame, "panFrame");
            this.panFrame.BackColor = Color.White;
            this.panFrame.Controls.Add(this.chapterLabel);
            this.panFrame.Controls.Add(this.picLogo);
            this.panFrame.Name = "panFrame";
            // 
            // chapterLabel
            // 
            resources.ApplyResources(this.chapterLabel, "chapterLabel");
            this.chapterLabel.Name = "chapterLabel";
            // 
            // picLogo
            // 
            this.picLogo.Image = MeetingTools.Properties.Resources.Calendar32;
            resources.ApplyResources(this.picLogo, "picLogo");
            this.picLogo.Name = "picLogo";
            this.picLogo.TabStop = false;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // cmdBuy
            // 
            resources.ApplyResources(this.cmdBuy, "cmdBuy");
            this.cmdBuy.Name = "cmdBuy";
            this.cmdBuy.UseVisualStyleBackColor = true;
            this.cmdBuy.Click += new EventHandler(this.cmdBuy_Click);
            // 
            // cmdRegister
            // 
            resources.ApplyResources(this.cmdRegister, "cmdRegister");
            this.cmdRegister.Name = "cmdRegister";
            this.cmdRegister.UseVisualStyleBackColor = true;
            this.cmdRegister.Click += new EventHandler(this.cmdRegister_Click);
            // 
            // TrialReminderForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cmdRegister);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cmdBuy);
            this.Controls.Add(this.panFrame);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrialReminderForm";
            this.Load += new EventHandler(this.TrialReminderForm_Load);
            this.panFrame.ResumeLayout(false);
            ((ISupportInitialize)this.picLogo).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Hosts a web view that loads URLstring when the window loads and checks each navigation before it
 * happens. The first navigation whose URL contains the answer path is cancelled, its URL is saved
 * to Globals.answerLink and the window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EO.WebBrowser;

namespace MeetingTools
{
    /// <summary>
    /// Shows the page URLstring in a web view. When the page is about to go to an answer link, the link
    /// is kept in Globals.answerLink and the window closes.
    /// </summary>
    public class BrowserForm : Form
    {
        private System.ComponentModel.IContainer components;
        private EO.WinForm.WebControl webControl;
        private WebView webView;
        private Button closeButton;

        public BrowserForm()
        {
            InitializeComponent();
        }

        public string URLstring { get; set; }

        private void BrowserForm_Load(object sender, EventArgs e)
        {
            // URLstring must be set before the form is shown, because it is read only here on
            // Load.
            webView.Url = URLstring;
        }

        private void webView_BeforeNavigate(object sender, BeforeNavigateEventArgs e)
        {
            if (e.NewUrl.Contains("/home/answer?"))
            {
                e.Cancel = true;
                // A line break is placed before the URL. The value replaces any earlier link
                // rather than being added to it.
                Globals.answerLink = Environment.NewLine + e.NewUrl;
                Close();
            }
        }

        /// <summary>
        /// Closing this way leaves Globals.answerLink holding whatever value it already had.
        /// </summary>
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
            this.webControl = new EO.WinForm.WebControl();
            this.webView = new WebView();
            this.closeButton = new Button();
            this.SuspendLayout();
            // 
            // webControl
            // 
            this.webControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.webControl.Location = new Point(0, 0);
            this.webControl.Size = new Size(640, 440);
            this.webControl.WebView = this.webView;
            this.webView.BeforeNavigate += new BeforeNavigateHandler(this.webView_BeforeNavigate);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.closeButton.Location = new Point(548, 448);
            this.closeButton.Size = new Size(80, 26);
            this.closeButton.Text = GlobalResoures.Resources.Close;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // BrowserForm
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(640, 484);
            this.Controls.Add(this.webControl);
            this.Controls.Add(this.closeButton);
            this.Name = "BrowserForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = GlobalResoures.Resources.ProductName;
            this.Load += new EventHandler(this.BrowserForm_Load);
            this.ResumeLayout(false);
        }
    }
}

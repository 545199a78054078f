// Stand-in for the EO.WebBrowser web view (EO.WebBrowser.WebView, EO.WinForm.WebControl), which is not available here:
// a plain renderer that fetches a page with WebClient and shows its text as Labels and its links as LinkLabels.
using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace EO.WebBrowser
{
    public class BeforeNavigateEventArgs : EventArgs
    {
        internal BeforeNavigateEventArgs(string newUrl)
        {
            NewUrl = newUrl;
        }

        public string NewUrl { get; }
        public bool Cancel { get; set; }
    }

    public delegate void BeforeNavigateHandler(object sender, BeforeNavigateEventArgs e);

    public class WebView
    {
        private string url;
        private string html;
        private EO.WinForm.WebControl host;

        public event BeforeNavigateHandler BeforeNavigate;

        public string Url
        {
            get { return url; }
            set { Navigate(value); }
        }

        internal void Attach(EO.WinForm.WebControl control)
        {
            host = control;
            if (host != null && url != null)
            {
                host.Render(url, html);
            }
        }

        private void Navigate(string newUrl)
        {
            var args = new BeforeNavigateEventArgs(newUrl);
            BeforeNavigate?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }
            try
            {
                // The page is fetched synchronously, so setting Url blocks the caller until the
                // download ends and Url changes only afterwards, unlike EO.WebBrowser, which loads
                // in the background.
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    html = client.DownloadString(newUrl);
                }
            }
            catch (Exception ex)
            {
                html = HttpUtility.HtmlEncode(ex.Message);
            }
            url = newUrl;
            if (host != null)
            {
                host.Render(url, html);
            }
        }
    }
}

namespace EO.WinForm
{
    public class WebControl : Control
    {
        /// <summary>
        /// Comments and head, script and style blocks are dropped before tokenizing, so, unlike in
        /// a browser engine, no script ever runs and no style applies.
        /// </summary>
        private static readonly Regex Hidden = new Regex(@"<!--.*?-->|<(head|script|style)\b.*?</\1\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex Token = new Regex(@"<(/?)([a-zA-Z0-9]+)([^>]*)>|<[^>]*>|[^<]+");
        private static readonly Regex Href = new Regex(@"\bhref\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
        private static readonly Regex LineEnd = new Regex(@"^(br|/p|/li|/h[1-6]|/tr|/div)$", RegexOptions.IgnoreCase);
        private EO.WebBrowser.WebView webView;
        private Panel page;

        public EO.WebBrowser.WebView WebView
        {
            get { return webView; }
            set
            {
                if (webView != null)
                {
                    webView.Attach(null);
                }
                webView = value;
                if (webView != null)
                {
                    webView.Attach(this);
                }
            }
        }

        internal void Render(string pageUrl, string html)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, BackColor = Color.White };
            panel.SuspendLayout();
            var text = new StringBuilder();
            var linkText = new StringBuilder();
            string href = null;
            // Only text, line breaks and a elements with an href survive. Images, forms and layout
            // are dropped, where a browser would render them.
            foreach (Match m in Token.Matches(Hidden.Replace(html ?? "", " ")))
            {
                string name = m.Groups[2].Success ? m.Groups[1].Value + m.Groups[2].Value.ToLowerInvariant() : null;
                if (name == null && !m.Value.StartsWith("<"))
                {
                    (href != null ? linkText : text).Append(m.Value);
                }
                else if (name == "a" && href == null)
                {
                    Match h = Href.Match(m.Groups[3].Value);
                    if (h.Success)
                    {
                        AddLabel(panel, text);
                        href = Resolve(pageUrl, HttpUtility.HtmlDecode(h.Groups[1].Value + h.Groups[2].Value + h.Groups[3].Value));
                        linkText.Clear();
                    }
                }
                else if (name == "/a" && href != null)
                {
                    AddLink(panel, Clean(linkText.ToString()), href);
                    href = null;
                }
                else if (name != null && LineEnd.IsMatch(name))
                {
                    (href != null ? linkText : text).Append('\n');
                }
            }
            if (href != null)
            {
                AddLink(panel, Clean(linkText.ToString()), href);
            }
            AddLabel(panel, text);
            panel.ResumeLayout();
            Panel old = page;
            page = panel;
            SuspendLayout();
            Controls.Add(panel);
            if (old != null)
            {
                Controls.Remove(old);
                // The old page may hold the LinkLabel whose click is being handled right now: dispose it later.
                if (IsHandleCreated)
                {
                    BeginInvoke((Action)old.Dispose);
                }
                else
                {
                    old.Dispose();
                }
            }
            ResumeLayout();
        }

        private void AddLabel(Panel panel, StringBuilder text)
        {
            foreach (string line in text.ToString().Split('\n'))
            {
                string clean = Clean(line);
                if (clean.Length > 0)
                {
                    panel.Controls.Add(new Label { AutoSize = true, Text = clean, MaximumSize = new Size(ClientSize.Width > 100 ? ClientSize.Width - 30 : 0, 0) });
                }
            }
            text.Clear();
        }

        private void AddLink(Panel panel, string text, string target)
        {
            var link = new LinkLabel { AutoSize = true, Text = text.Length > 0 ? text : target };
            link.Links[0].LinkData = target;
            link.LinkClicked += (s, e) =>
            {
                if (webView != null)
                {
                    webView.Url = (string)e.Link.LinkData;
                }
            };
            panel.Controls.Add(link);
        }

        private static string Clean(string text)
        {
            return Regex.Replace(HttpUtility.HtmlDecode(text), @"\s+", " ").Trim();
        }

        private static string Resolve(string pageUrl, string href)
        {
            Uri result;
            Uri baseUri;
            if (Uri.TryCreate(pageUrl, UriKind.Absolute, out baseUri) && Uri.TryCreate(baseUri, href, out result))
            {
                return result.AbsoluteUri;
            }
            return href;
        }
    }
}

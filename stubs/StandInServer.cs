// Stand-in for the product's web site (question lists, answers, answer statistics) and for its licence server
// (SOAP "Activate" at www.activationservice.dorvira.com, which here always refuses). Requests reach it through http_proxy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace Stubs
{
    public class StandInServer : IDisposable
    {
        private const string Soldelia = "http://www.soldelia.biz/";
        private static readonly Regex Route = new Regex(@"^/([^/]+)/home/(questionlist|answer|choose|answerstatistics)/?$", RegexOptions.IgnoreCase);
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, int> counts = new Dictionary<string, int>();
        private List<XElement> lists;
        private Thread thread;

        public static StandInServer Start(int port, string questionsFile)
        {
            var server = new StandInServer();
            server.lists = XDocument.Load(questionsFile).Root.Elements("list").ToList();
            server.listener.Prefixes.Add("http://+:" + port + "/");
            server.listener.Start();
            server.thread = new Thread(server.Serve) { IsBackground = true, Name = "StandInServer" };
            server.thread.Start();
            return server;
        }

        public void Dispose()
        {
            if (listener.IsListening)
            {
                listener.Stop();
            }
            listener.Close();
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join(2000);
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Answer(context, 500, "text/plain", ex.ToString());
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            // The raw URL of a request through a proxy is absolute (http://host/path?query): keep only path and query.
            string raw = context.Request.RawUrl;
            int scheme = raw.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0)
            {
                int slash = raw.IndexOf('/', scheme + 3);
                raw = slash >= 0 ? raw.Substring(slash) : "/";
            }
            int mark = raw.IndexOf('?');
            string path = Uri.UnescapeDataString(mark >= 0 ? raw.Substring(0, mark) : raw);
            var query = ParseQuery(mark >= 0 ? raw.Substring(mark + 1) : "");
            if (context.Request.HttpMethod == "POST")
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                HandleSoap(context, body);
                return;
            }
            Match route = Route.Match(path);
            if (context.Request.HttpMethod != "GET" || !route.Success)
            {
                Answer(context, 404, "text/html", Page("Not found", "<p>The page " + HttpUtility.HtmlEncode(path) + " does not exist.</p>"));
                return;
            }
            string lang = route.Groups[1].Value;
            string action = route.Groups[2].Value.ToLowerInvariant();
            string meeting;
            if (!query.TryGetValue("meetingid", out meeting) || meeting.Length == 0)
            {
                Answer(context, 400, "text/html", Page("Bad request", "<p>No meeting id was given.</p>"));
                return;
            }
            string home = "/" + Uri.EscapeDataString(lang) + "/home/";
            string id = "meetingid=" + Uri.EscapeDataString(meeting);
            var html = new StringBuilder();
            if (action == "questionlist")
            {
                html.Append("<p>Choose a question list:</p><ul>");
                for (int l = 1; l <= lists.Count; l++)
                {
                    html.Append("<li>").Append(Link(home + "answer?" + id + "&list=" + l, Title(lists[l - 1]))).Append("</li>");
                }
                Answer(context, 200, "text/html", Page("Question lists", html.Append("</ul>").ToString()));
                return;
            }
            if (action == "answerstatistics")
            {
                for (int l = 1; l <= lists.Count; l++)
                {
                    html.Append("<h2>").Append(HttpUtility.HtmlEncode(Title(lists[l - 1]))).Append("</h2>");
                    var questions = Questions(lists[l - 1]);
                    for (int q = 1; q <= questions.Count; q++)
                    {
                        html.Append("<p>").Append(HttpUtility.HtmlEncode(Text(questions[q - 1]))).Append("</p><ul>");
                        var choices = Choices(questions[q - 1]);
                        for (int c = 1; c <= choices.Count; c++)
                        {
                            int count;
                            counts.TryGetValue(Key(meeting, l, q, c), out count);
                            html.Append("<li>").Append(HttpUtility.HtmlEncode(choices[c - 1].Value.Trim())).Append(": ").Append(count).Append("</li>");
                        }
                        html.Append("</ul>");
                    }
                }
                Answer(context, 200, "text/html", Page("Answer statistics", html.ToString()));
                return;
            }
            int list = Number(query, "list", lists.Count);
            if (list == 0)
            {
                Answer(context, 404, "text/html", Page("Not found", "<p>There is no such question list.</p>"));
                return;
            }
            var listQuestions = Questions(lists[list - 1]);
            string answerPage = home + "answer?" + id + "&list=" + list;
            if (action == "answer")
            {
                for (int q = 1; q <= listQuestions.Count; q++)
                {
                    html.Append("<p>").Append(HttpUtility.HtmlEncode(Text(listQuestions[q - 1]))).Append("</p><ul>");
                    var choices = Choices(listQuestions[q - 1]);
                    for (int c = 1; c <= choices.Count; c++)
                    {
                        string target = home + "choose?" + id + "&list=" + list + "&question=" + q + "&choice=" + c;
                        html.Append("<li>").Append(Link(target, choices[c - 1].Value.Trim())).Append("</li>");
                    }
                    html.Append("</ul>");
                }
                Answer(context, 200, "text/html", Page(Title(lists[list - 1]), html.ToString()));
                return;
            }
            int question = Number(query, "question", listQuestions.Count);
            int choice = question == 0 ? 0 : Number(query, "choice", Choices(listQuestions[question - 1]).Count);
            if (choice == 0)
            {
                Answer(context, 404, "text/html", Page("Not found", "<p>There is no such question or choice.</p>"));
                return;
            }
            string key = Key(meeting, list, question, choice);
            int old;
            counts.TryGetValue(key, out old);
            counts[key] = old + 1;
            Answer(context, 200, "text/html", Page("Thank you", "<p>Thank you, your answer was recorded.</p><p>" + Link(answerPage, "Back to the questions") + "</p>"));
        }

        private void HandleSoap(HttpListenerContext context, string body)
        {
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim().Trim('"');
            XElement call = null;
            try
            {
                call = XDocument.Parse(body).Descendants(XName.Get("Activate", Soldelia)).FirstOrDefault();
            }
            catch (Exception)
            {
            }
            if (action != Soldelia + "Activate" && call == null)
            {
                Answer(context, 404, "text/html", Page("Not found", "<p>Unknown call.</p>"));
                return;
            }
            string code = call == null ? "" : (string)call.Element(XName.Get("ActivationCode", Soldelia)) ?? "";
            string reason = code.Length == 0
                ? "Refused: no activation code was given."
                : "Refused: the activation code " + code + " is not known to this licence server.";
            Answer(context, 200, "text/xml",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<ActivateResponse xmlns=\"" + Soldelia + "\"><ActivateResult>" + SecurityElement.Escape(reason)
                + "</ActivateResult></ActivateResponse></soap:Body></soap:Envelope>");
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            // Uri.UnescapeDataString keeps a raw '+' (base64 meeting ids) and decodes %2B, %2F, %3D.
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string part in query.Split('&'))
            {
                int eq = part.IndexOf('=');
                if (part.Length > 0)
                {
                    result[Uri.UnescapeDataString(eq >= 0 ? part.Substring(0, eq) : part)] = eq >= 0 ? Uri.UnescapeDataString(part.Substring(eq + 1)) : "";
                }
            }
            return result;
        }

        private static int Number(Dictionary<string, string> query, string name, int max)
        {
            string text;
            int value;
            return query.TryGetValue(name, out text) && int.TryParse(text, out value) && value >= 1 && value <= max ? value : 0;
        }

        private static string Key(string meeting, int list, int question, int choice)
        {
            return meeting + "\n" + list + "\n" + question + "\n" + choice;
        }

        private static string Title(XElement list)
        {
            return (string)list.Attribute("title") ?? "";
        }

        private static string Text(XElement question)
        {
            return (string)question.Attribute("text") ?? "";
        }

        private static List<XElement> Questions(XElement list)
        {
            return list.Elements("question").ToList();
        }

        private static List<XElement> Choices(XElement question)
        {
            return question.Elements("choice").ToList();
        }

        private static string Link(string href, string text)
        {
            return "<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">" + HttpUtility.HtmlEncode(text) + "</a>";
        }

        private static string Page(string title, string body)
        {
            string t = HttpUtility.HtmlEncode(title);
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + t + "</title></head><body><h1>" + t + "</h1>" + body + "</body></html>";
        }

        private static void Answer(HttpListenerContext context, int status, string type, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.ContentEncoding = Encoding.UTF8;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
            context.Response.Close();
        }
    }
}

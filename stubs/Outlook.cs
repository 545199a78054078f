// Stand-in for Microsoft Outlook (Microsoft.Office.Interop.Outlook and the part of Microsoft.Office.Core
// the add-in reads): an in-memory mailbox loaded from an XML file (see example/mailbox.xml). Element
// attributes are Outlook property names; a date is today's midnight plus a time span ("2.10:00" is in two
// days at 10:00, "-1.12:00" is 36 hours before midnight).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Office.Core
{
    public enum MsoAppLanguageID { msoLanguageIDUI = 2 }

    public class LanguageSettings
    {
        internal int UILanguage;

        public int get_LanguageID(MsoAppLanguageID id)
        {
            // The id argument is ignored, so every language id gives the mailbox's one language
            // value, whereas Office returns a separate value for each id.
            return UILanguage;
        }
    }
}

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlResponseStatus { olResponseNone = 0, olResponseOrganized = 1, olResponseTentative = 2, olResponseAccepted = 3, olResponseDeclined = 4, olResponseNotResponded = 5 }
    public enum OlDefaultFolders { olFolderInbox = 6, olFolderCalendar = 9 }
    public enum OlItemType { olMailItem = 0 }
    public enum OlDisplayType { olUser = 0, olDistList = 1 }

    public interface _Application
    {
        NameSpace Session { get; }
        string Version { get; }
        Microsoft.Office.Core.LanguageSettings LanguageSettings { get; }
        NameSpace GetNamespace(string type);
        object CreateItem(OlItemType itemType);
    }

    public class Application : _Application
    {
        internal readonly HashSet<string> People = new HashSet<string>();
        internal readonly Dictionary<string, MAPIFolder> Calendars = new Dictionary<string, MAPIFolder>();
        internal readonly MAPIFolder Inbox = new MAPIFolder();
        private readonly List<MeetingItem> incoming = new List<MeetingItem>();
        private readonly Dictionary<object, Inspector> inspectors = new Dictionary<object, Inspector>();

        public NameSpace Session { get; }
        public string Version { get; private set; }
        public Microsoft.Office.Core.LanguageSettings LanguageSettings { get; } = new Microsoft.Office.Core.LanguageSettings();
        public event Action<Inspector> NewInspector;
        public event Action<Inspector> InspectorActivate;
        public event Action<string> NewMailEx;

        public Application(string mailboxFile)
        {
            var root = XDocument.Load(mailboxFile).Root;
            foreach (var person in root.Elements("person"))
                People.Add((string)person.Attribute("name"));
            Session = new NameSpace(this, (string)root.Attribute("user"));
            Version = (string)root.Attribute("version");
            LanguageSettings.UILanguage = (int)root.Attribute("language");
            foreach (var calendar in root.Elements("calendar"))
            {
                var folder = new MAPIFolder();
                folder.List.AddRange(calendar.Elements("meeting").Select(e => Fill(new AppointmentItem(this), e)));
                Calendars[(string)calendar.Attribute("owner")] = folder;
            }
            Inbox.List.AddRange(root.Elements("inbox").Elements().Select(e => Fill(new MeetingItem(), e)));
            incoming.AddRange(root.Elements("incoming").Elements().Select(e => Fill(new MeetingItem(), e)));
        }

        public NameSpace GetNamespace(string type)
        {
            return Session;
        }

        public object CreateItem(OlItemType itemType)
        {
            // Always a MailItem, whatever item type is asked for.
            return new MailItem();
        }

        /// <summary>Delivers the mailbox's incoming items to the inbox and raises NewMailEx with their EntryIDs.</summary>
        public void DeliverIncoming()
        {
            Inbox.List.AddRange(incoming);
            var ids = string.Join(",", incoming.Select(m => m.EntryID));
            incoming.Clear();
            NewMailEx?.Invoke(ids);
        }

        internal void Open(object item)
        {
            if (!inspectors.ContainsKey(item))
                NewInspector?.Invoke(inspectors[item] = new Inspector { CurrentItem = item });
            InspectorActivate?.Invoke(inspectors[item]);
        }

        private T Fill<T>(T item, XElement e)
        {
            foreach (var attribute in e.Attributes())
            {
                var property = typeof(T).GetProperty(attribute.Name.LocalName);
                var type = property.PropertyType;
                object value = attribute.Value;
                if (type == typeof(DateTime))
                    value = DateTime.Today + TimeSpan.Parse(attribute.Value);
                else if (type.IsEnum)
                    value = Enum.Parse(type, attribute.Value);
                property.SetValue(item, value);
            }
            var appointment = item as AppointmentItem;
            if (appointment != null)
                foreach (var r in e.Elements("recipient"))
                    appointment.Recipients.List.Add(Fill(new Recipient(this), r));
            return item;
        }
    }

    public class NameSpace
    {
        private readonly Application app;

        internal NameSpace(Application app, string user)
        {
            this.app = app;
            CurrentUser = new Recipient(app) { Name = user };
        }

        public Recipient CurrentUser { get; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folder)
        {
            // Any folder other than the inbox gives the current user's calendar.
            return folder == OlDefaultFolders.olFolderInbox ? app.Inbox : app.Calendars[CurrentUser.Name];
        }

        /// <summary>Null for a known user whose calendar is not shared; throws for an unknown one.</summary>
        public MAPIFolder GetSharedDefaultFolder(Recipient recipient, OlDefaultFolders folder)
        {
            // The folder argument is ignored, so only calendars are found. Outlook raises an error
            // where access to the folder is refused, rather than returning null as here.
            if (!recipient.Resolve())
                throw new ArgumentException("The recipient '" + recipient.Name + "' could not be resolved.");
            MAPIFolder calendar;
            app.Calendars.TryGetValue(recipient.Name, out calendar);
            return calendar;
        }

        public object GetItemFromID(string entryID, object storeID)
        {
            // Only meeting items in the inbox are searched and storeID is ignored. A missing ID
            // throws ArgumentException, where Outlook raises a COM error.
            var item = app.Inbox.List.OfType<MeetingItem>().FirstOrDefault(m => m.EntryID == entryID);
            if (item == null)
                throw new ArgumentException("The item '" + entryID + "' was not found.");
            return item;
        }
    }

    public class MAPIFolder
    {
        internal readonly List<object> List = new List<object>();

        public Items Items
        {
            get { return new Items(List); }
        }
    }

    public class Items : IEnumerable
    {
        private readonly List<object> list;
        private int position;

        internal Items(IEnumerable<object> items)
        {
            list = items.ToList();
        }

        /// <summary>
        /// Stored but ignored: recurring meetings are never expanded into occurrences, as Outlook
        /// does when this is true and the items are sorted by Start.
        /// </summary>
        public bool IncludeRecurrences { get; set; }

        /// <summary>Takes filters of the form [Prop] = 'value', joined by OR, with '' for a quote.</summary>
        public Items Restrict(string filter)
        {
            // Only equality clauses are read and each one is ORed, so an AND or any other operator
            // is ignored, unlike Outlook's filter syntax. A filter with no recognized clause
            // yields no items, because Any is false on an empty list.
            var clauses = Regex.Matches(filter, @"\[(\w+)\]\s*=\s*'((?:[^']|'')*)'").Cast<Match>()
                .Select(m => new { Property = m.Groups[1].Value, Value = m.Groups[2].Value.Replace("''", "'") }).ToList();
            return new Items(list.Where(item => clauses.Any(c => Equals(Value(item, c.Property)?.ToString(), c.Value))));
        }

        /// <summary>Sorts on "[Prop]", ascending unless descending is true.</summary>
        public void Sort(string property, object descending)
        {
            var name = property.Trim('[', ']');
            var sorted = list.OrderBy(item => Value(item, name)).ToList();
            if (descending is bool && (bool)descending)
                sorted.Reverse();
            list.Clear();
            list.AddRange(sorted);
        }

        public object GetFirst()
        {
            position = 0;
            return GetNext();
        }

        public object GetNext()
        {
            return position < list.Count ? list[position++] : null;
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }

        private static object Value(object item, string property)
        {
            return item.GetType().GetProperty(property)?.GetValue(item);
        }
    }

    public class AddressEntry
    {
        public string Name { get; set; }
    }

    public class Recipient
    {
        private readonly Application app;

        internal Recipient(Application app)
        {
            this.app = app;
        }

        public string Name { get; set; }
        public OlResponseStatus MeetingResponseStatus { get; set; }
        public OlDisplayType DisplayType { get; set; }

        public AddressEntry AddressEntry
        {
            get { return new AddressEntry { Name = Name }; }
        }

        /// <summary>True for a name the mailbox knows.</summary>
        public bool Resolve()
        {
            return app.People.Contains(Name);
        }
    }

    public class Recipients : IEnumerable
    {
        internal readonly List<Recipient> List = new List<Recipient>();

        public bool ResolveAll()
        {
            return List.All(r => r.Resolve());
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }

    public class AppointmentItem
    {
        private readonly Application app;

        internal AppointmentItem(Application app)
        {
            this.app = app;
        }

        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime Start { get; set; }
        public string GlobalAppointmentID { get; set; }
        public string ConversationIndex { get; set; }
        public string Organizer { get; set; }
        public OlResponseStatus ResponseStatus { get; set; }
        public Recipients Recipients { get; } = new Recipients();

        public AddressEntry GetOrganizer()
        {
            return new AddressEntry { Name = Organizer };
        }

        /// <summary>Opens the item in an inspector, or activates the inspector it is open in (raises the
        /// application's NewInspector for a new one, then InspectorActivate).</summary>
        public void Display()
        {
            app.Open(this);
        }
    }

    public interface _MeetingItem
    {
        string EntryID { get; }
        string MessageClass { get; }
        string SenderName { get; }
        string SenderEmailAddress { get; }
        DateTime ReceivedTime { get; }
        DateTime SentOn { get; }
        string ConversationIndex { get; }
        string Body { get; set; }
    }

    public class MeetingItem : _MeetingItem
    {
        public string EntryID { get; set; }
        public string MessageClass { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public DateTime ReceivedTime { get; set; }
        public DateTime SentOn { get; set; }
        public string ConversationIndex { get; set; }
        public string Body { get; set; }
    }

    public class MailItem
    {
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }

        /// <summary>Shows the new mail on standard output.</summary>
        public void Display()
        {
            Console.WriteLine("Mail to: " + To + Environment.NewLine + "Subject: " + Subject + Environment.NewLine + Body);
        }
    }

    public class Inspector
    {
        public object CurrentItem { get; set; }
    }
}

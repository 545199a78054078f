/*
 * Utility routines for an Outlook add-in: they keep option flags and license keys under a per-user
 * registry key, work out the licensed or trial state, choose the UI culture, find the add-in
 * folder and the default browser, copy meeting-response bodies into the comments table of a
 * DataSet saved as XML, and show message boxes kept in front. State is shared through Globals.
 * GetRegistrySettings creates the registry tree with defaults on first run. The other registry
 * methods expect that tree to exist and report any exception in a message box. The comment
 * collectors need Globals.IsDatabaseActive, outApp, DbComments, DbSettings, DbSet and
 * DatabaseLocation to be set up before they are called.
 */
using System;
using System.Data;
using Microsoft.Win32;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Office.Interop.Outlook;
using System.Threading;
using System.Globalization;
using System.Diagnostics;
using TeldaTia;
using EO.WebBrowser;
using System.Linq;
using System.Security.Policy;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeetingTools
{
    /// <summary>
    /// Static helpers only; no instance state is kept here, and all results are written into
    /// Globals, the registry or the XML database.
    /// </summary>
    public class Utilities
    {
        public static void GetRegistrySettings()
        {
            // Retrieve app settings from registry
            try
            {
                // Key given to EncDec when encrypting the install date; GetLicenseInformation
                // decrypts with its own copy, so the two must stay identical or every install
                // reads as an expired trial.
                string daKey = "00000000-0000-0000-0000-000000000000";
                RegistryKey masterKey;
                RegistryKey mySubKey;
                string regKeys;

                regKeys = "Software\\TorteVio\\MeetingToolsForOutlook";
                RegistryKey mainKey = Registry.CurrentUser.OpenSubKey(regKeys);

                // If Software\\TorteVio\\MeetingToolsForOutlook does not exists create them and keys, values in it
                if (mainKey == null)
                {
                    // First run: builds the whole tree. Key 1 holds the encrypted install date as
                    // day-month-year, joined by '-' and not zero padded, which is the order
                    // GetLicenseInformation splits it back in.
                    RegistryKey parentKey = Registry.CurrentUser.CreateSubKey(regKeys);

                    mySubKey = parentKey.CreateSubKey("Keys");
                    mySubKey.SetValue("Key 1", EncDec.Encrypt(DateTime.Today.Day + "-" + DateTime.Today.Month + "-" + DateTime.Today.Year, daKey));
                    // Empty Key 2 and Key 3 split into one part rather than five, so a fresh
                    // install starts unlicensed.
                    mySubKey.SetValue("Key 2", "");
                    mySubKey.SetValue("Key 3", "");

                    mySubKey = parentKey.CreateSubKey("Options");
                    mySubKey.SetValue("ShowCommentsInMeetingForm", "0");
                    mySubKey.SetValue("ShowInfoInStatusControl", "1");
                    mySubKey.SetValue("ShowSplashScreen", "1");
                }

                // Reopened read-only so both paths, new tree or existing one, read the Options
                // values the same way.
                mainKey = Registry.CurrentUser.OpenSubKey(regKeys);
                masterKey = mainKey.OpenSubKey("Options");

                // Any stored value other than "0" counts as true; a missing value falls back to
                // the default given, so ShowCommentsInMeetingForm defaults to off and the other
                // two to on.
                Globals.ShowCommentsInMeetingForm = !masterKey.GetValue("ShowCommentsInMeetingForm", "0").Equals("0");
                Globals.ShowInfoInStatusControl = !masterKey.GetValue("ShowInfoInStatusControl", "1").Equals("0");
                Globals.ShowSplashScreen = !masterKey.GetValue("ShowSplashScreen", "1").Equals("0");
            }
            catch (System.Exception ex)
            {
                // On failure the Globals flags keep whatever values they already had.
                MessageBox.Show(ex.Message, "Get registry entries");
            }
        }

        public static void SetRegistrySettings()
        {
            // Save application settings in registry
            try
            {
                RegistryKey masterKey;
                // The root is opened read-only, but Options must be opened writable for SetValue;
                // if the tree is missing, OpenSubKey yields null and the resulting exception goes
                // to the message box.
                RegistryKey rkUserRoot = Registry.CurrentUser.OpenSubKey("Software\\TorteVio\\MeetingToolsForOutlook", false);

                masterKey = rkUserRoot.OpenSubKey("Options", true);
                // Booleans are stored as "1" or "0", the same form GetRegistrySettings compares
                // against "0".
                masterKey.SetValue("ShowCommentsInMeetingForm", Convert.ToInt32(Globals.ShowCommentsInMeetingForm).ToString());
                masterKey.SetValue("ShowInfoInStatusControl", Convert.ToInt32(Globals.ShowInfoInStatusControl).ToString());
                masterKey.SetValue("ShowSplashScreen", Convert.ToInt32(Globals.ShowSplashScreen).ToString());
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Set registry entries");
            }
        }

        public static void SetRegistryClientLicense(string ActivationKey, string ClientKey)
        {
            // Save client license keys in registry
            try
            {
                RegistryKey masterKey;
                RegistryKey rkUserRoot = Registry.CurrentUser.OpenSubKey("Software\\TorteVio\\MeetingToolsForOutlook", false);

                masterKey = rkUserRoot.OpenSubKey("Keys", true);

                // These two values are what GetLicenseInformation checks for five dash-separated
                // groups, so the activation and client keys must be passed in that form.
                masterKey.SetValue("Key 2", ActivationKey);
                masterKey.SetValue("Key 3", ClientKey);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Set registry entry");
            }
        }

        // Determines whether this installation if Licensed or not
        public static void GetLicenseInformation()
        {
            // Initial values
            Globals.IsLicensed = false;
            // Starts as unlicensed; the outer catch block depends on IsLicensed already being
            // false when it shows the trial reminder.
            Globals.TrialDaysLeft = 0;
            string daKey = "00000000-0000-0000-0000-000000000000";

            RegistryKey masterKey, mySubKey;
            DateTime regTime;

            try
            {
                // Get specific values from registry
                masterKey = Registry.CurrentUser.OpenSubKey("Software\\TorteVio\\MeetingToolsForOutlook");
                mySubKey = masterKey.OpenSubKey("Keys");
                // Catch invalid keys
                try
                {
                    // Key 1 is decrypted once per field; parts 2, 1 and 0 are year, month and day,
                    // matching the order written at first run. Any decryption, parse or
                    // missing-part failure lands in the inner catch.
                    Int16 yy = Convert.ToInt16(EncDec.Decrypt(mySubKey.GetValue("Key 1").ToString(), daKey).Split(new char[] { '-' }).GetValue(2).ToString());
                    Int16 mm = Convert.ToInt16(EncDec.Decrypt(mySubKey.GetValue("Key 1").ToString(), daKey).Split(new char[] { '-' }).GetValue(1).ToString());
                    Int16 dd = Convert.ToInt16(EncDec.Decrypt(mySubKey.GetValue("Key 1").ToString(), daKey).Split(new char[] { '-' }).GetValue(0).ToString());
                    // The install moment is fixed at 04:00 on the stored day.
                    regTime = new DateTime(yy, mm, dd, 4, 0, 0);
                }
                catch (System.Exception)
                {
                    // An unreadable install date is treated as 31 days ago, so TrialDaysLeft
                    // becomes 30 - 31 = -1 and the trial counts as ended unless the keys below
                    // mark the install as licensed.
                    regTime = DateTime.Now.AddDays(-31);
                }

                // Licensed needs both keys to have exactly five '-' separated groups, neither
                // equal to daKey, and the two different from each other; a missing Key 2 or Key 3
                // throws here and goes to the outer catch.
                if (mySubKey.GetValue("Key 2").ToString().Split(new char[] { '-' }).Length == 5)
                {
                    if (mySubKey.GetValue("Key 3").ToString().Split(new char[] { '-' }).Length == 5
                        && !mySubKey.GetValue("Key 2").Equals(daKey)
                        && !mySubKey.GetValue("Key 3").Equals(daKey)
                        && !mySubKey.GetValue("Key 2").Equals(mySubKey.GetValue("Key 3")))
                    {
                        Globals.IsLicensed = true;
                        Globals.TrialDaysLeft = -1;
                    }
                }

                TimeSpan ts;
                ts = DateTime.Now - regTime;
                // ts.Days counts whole elapsed days with the fraction dropped: 10 days and 6 hours
                // since install gives 30 - 10 = 20 days left, and 30 full days gives 0, which
                // triggers the reminder.
                Globals.TrialDaysLeft = 30 - ts.Days;
                // The reminder is shown only to unlicensed installs with fewer than one day left;
                // ShowDialog blocks the caller until it is closed.
                if (!Globals.IsLicensed && Globals.TrialDaysLeft < 1)
                {
                    System.Windows.Forms.Form reminder = new TrialReminderForm();
                    reminder.ShowDialog();
                }
            }
            catch (System.Exception)
            {
                // Register values not set or contain values which cannot be read correctly, reset isLicensed and trialDaysLeft
                Globals.TrialDaysLeft = 0;
                // Reached when the registry tree or the Keys subkey is missing, or a key value
                // cannot be read; the install is then treated as out of trial.
                MessageBox.Show("Invalid license information. The trial period has ended.", "MeetingTools Add-in Product");
                System.Windows.Forms.Form trialReminder = new TrialReminderForm();
                trialReminder.ShowDialog();
            }
        }

        /// <summary>
        /// Reads the command of the default Web Browser from the registry (HKEY_CLASSES_ROOT).
        /// </summary>
        /// <returns>Full path to the Default Web Browser</returns>
        public static string GetDefaultBrowserPath()
        {
            // Default open command for the htmlfile class under HKEY_CLASSES_ROOT.
            string key = @"htmlfile\shell\open\command";
            RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(key, false);

            string command = (string)subKey.GetValue(null, null);
            // A quoted command yields the text between the first pair of quotes, so
            // "\"C:\\b\\x.exe\" -- \"%1\"" gives C:\b\x.exe; an unquoted command yields everything
            // up to the first space.
            return command.Contains("\"") ? command.Split('"')[1] : command.Split(' ')[0];
        }

        /// <summary>
        /// Determines and sets the proper class library culture based on the
        /// the Microsoft Outlook culture
        /// </summary>
        /// <param name="cultureString"></param>
        public static void SetLanguage(string cultureString)
        {
            try
            {
                // A non-empty culture string decides the language: anything starting with "da", in
                // any case, selects neutral Danish and everything else English. Null or empty
                // falls back to Globals.LCID, where 1030 selects Danish.
                if (!string.IsNullOrEmpty(cultureString))
                {
                    // use ISO 839-1: da-DK  is not supported
                    if (cultureString.ToLower().StartsWith("da"))
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("da");
                    }
                    else
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                    }
                }
                else
                {
                    // LocaleId 1033 is En-Us and 1030 is Danish
                    int localeId = Globals.LCID;

                    // to test this application set the Input language from control Panel
                    if (localeId == 1030)
                    {
                        // Danish 1030 = da-DK
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("da");
                    }
                    else
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                    }
                }

                // Formatting culture follows the UI culture, so dates and numbers match the chosen
                // language.
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture;
                // Later lookups in the shared resource class use this culture.
                GlobalResoures.Resources.Culture = Thread.CurrentThread.CurrentUICulture;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, GlobalResoures.Resources.ErrorOccurred);
            }
        }

        /// <summary>
        /// Same choice for a given thread, for example a worker thread before it starts; only
        /// Globals.LCID is consulted here.
        /// </summary>
        public static void SetLanguage(System.Threading.Thread thread)
        {
            try
            {
                int localeId = Globals.LCID;

                // to test this application set the Input language from control Panel
                if (localeId == 1030)
                {
                    // Danish 1030 = da-DK
                    thread.CurrentUICulture = new CultureInfo("da");
                }
                else
                {
                    thread.CurrentUICulture = new CultureInfo("en");
                }

                thread.CurrentCulture = thread.CurrentUICulture;
                // Resources.Culture is a static setting, so this also changes the resource
                // language seen by every other thread.
                GlobalResoures.Resources.Culture = thread.CurrentUICulture;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, GlobalResoures.Resources.ErrorOccurred);
            }
        }

        /// <summary>
        /// Internal method which gets the location of the MeetingTools Outlook Add-in application
        /// </summary>
        /// <returns></returns>
        internal static string GetThisAppLocation()
        {
            try
            {
                // get location of executing Office application addin (dll file)
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                // CodeBase is a file URI; LocalPath turns it into a file-system path and
                // GetDirectoryName removes the file name, giving the folder of the add-in
                // assembly.
                Uri assemblyDirectory = new Uri(assembly.CodeBase);

                string currentDirectory = System.IO.Path.GetDirectoryName(assemblyDirectory.LocalPath);

                return currentDirectory;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, GlobalResoures.Resources.ErrorOccurred);
                // Callers get an empty string after the error has been shown.
                return "";
            }
        }

        /// <summary>
        /// Method which collects comments. MeetingFinish overs the most comprehensive
        /// details through COM Add-in AddInExpress.AppearanceOutlook.ItemLoad()
        /// </summary>
        /// <param name="entryIDCollection"></param>
        internal static void CollectComments(string entryIDCollection)
        {
            // Does nothing when the database is inactive.
            if (Globals.IsDatabaseActive)
            {
                try
                {
                    NameSpace olns = Globals.outApp.GetNamespace("MAPI");

                    // The input is a comma-separated list of entry IDs; empty pieces, such as
                    // those left by a trailing comma, are skipped.
                    String[] individualEntryIDs = entryIDCollection.Split(',');

                    foreach (string str in individualEntryIDs)
                    {
                        if (!string.IsNullOrEmpty(str))
                        {
                            // Type.Missing lets Outlook search its default store for the entry ID.
                            object item = olns.GetItemFromID(str, Type.Missing);

                            // Only meeting items with a non-empty body become rows; other item
                            // types are ignored.
                            if (item is Outlook._MeetingItem)
                            {
                                Outlook._MeetingItem mi = (Outlook._MeetingItem)item;

                                if (!string.IsNullOrEmpty(mi.Body))
                                {
                                    DataRow dr = Globals.DbComments.NewRow();

                                    dr["Id"] = mi.EntryID;
                                    // Stores the first 44 characters of ConversationIndex; an
                                    // index shorter than that throws, and the catch then skips
                                    // AcceptChanges and the XML write for the whole batch.
                                    dr["ConversionId"] = mi.ConversationIndex.Substring(0, 44);
                                    dr["SenderEmailAddress"] = mi.SenderEmailAddress;
                                    dr["SenderName"] = mi.SenderName;
                                    dr["ReceivedTime"] = mi.ReceivedTime;
                                    dr["SentOn"] = mi.SentOn;
                                    dr["Body"] = mi.Body;

                                    // No check for an existing Id is made here, unlike in
                                    // GrapIncomingCommentsSinceLastRun.
                                    Globals.DbComments.Rows.Add(dr);
                                }
                            }
                        }
                    }
                    // Commit the data to the DataSet
                    Globals.DbComments.AcceptChanges();
                    // Save DataSet to MeetingToolsForOutlook.XML
                    Globals.DbSet.WriteXml(Globals.DatabaseLocation, XmlWriteMode.WriteSchema);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, "Meeting Response Error");
                    return;
                }
            }
        }

        /// <summary>
        /// Method which collects comments. The method collects the comments since the last
        /// time it was run. It is invoked by the timer timerReadComments in MeetingTools
        /// </summary>
        /// <returns></returns>
        internal static string GrapIncomingCommentsSinceLastRun()
        {
            if (Globals.IsDatabaseActive)
            {
                try
                {
                    // Retrive 'LastCollectCommentsDateTime' from database, it is the time which will
                    // be used to limit the comments selected by the Utilities.CollectComments() method
                    // A filtered DataView: Mono has no EnumerableRowCollection.AsDataView.
                    DataTable dt = new DataView(Globals.DbSettings, "Key = 'LastCollectCommentsDateTime'", "", DataViewRowState.CurrentRows).ToTable();
                    // Needs a settings row for LastCollectCommentsDateTime; with none, Rows[0]
                    // throws and the catch reports it without writing anything.
                    DateTime lastTime = Convert.ToDateTime(dt.Rows[0]["Value"].ToString());
                    DateTime mostRecentEntry = lastTime;

                    NameSpace olns = Globals.outApp.GetNamespace("MAPI");
                    MAPIFolder oFolder = olns.GetDefaultFolder(OlDefaultFolders.olFolderInbox);

                    // Limits the Inbox to accepted, tentative and declined meeting responses.
                    Items items = oFolder.Items.Restrict("[MessageClass] = 'IPM.Schedule.Meeting.Resp.Pos' OR [MessageClass] = 'IPM.Schedule.Meeting.Resp.Tent' OR [MessageClass] = 'IPM.Schedule.Meeting.Resp.Neg'");
                    // Newest first, so the loop can stop at the first response that is not newer
                    // than the last run.
                    items.Sort("[ReceivedTime]", true);

                    foreach (object obj in items)
                    {
                        // Items that are not MeetingItem objects come back as null and are
                        // skipped.
                        Outlook.MeetingItem objItem = ResolveOutlookItem(obj);

                        if (objItem != null)
                        {
                            // The first resolved item, which is the newest, sets mostRecentEntry;
                            // after that the value differs from lastTime and is not overwritten.
                            if (mostRecentEntry.Equals(lastTime))
                            {
                                mostRecentEntry = objItem.ReceivedTime;
                            }

                            if (objItem != null)
                            {
                                // Stops at the first item received at or before lastTime. With
                                // lastTime 10:00 and items at 12:00, 11:00 and 10:00, the first
                                // two are stored, the loop breaks at the third, and
                                // mostRecentEntry becomes 12:00.
                                if (lastTime.CompareTo(objItem.ReceivedTime) >= 0)
                                {
                                    break;
                                }

                                if (objItem != null)
                                {
                                    _MeetingItem objMtgItem = objItem;

                                    if (!string.IsNullOrEmpty(objMtgItem.Body))
                                    {
                                        // Looks up the entry ID in the comments table, so
                                        // rescanning the same responses does not add duplicate
                                        // rows.
                                        DataRow dr = Globals.DbComments.Select("Id = '" + objMtgItem.EntryID + "'").FirstOrDefault();

                                        if (dr == null)
                                        {
                                            dr = Globals.DbComments.NewRow();

                                            dr["Id"] = objMtgItem.EntryID;
                                            dr["ConversionId"] = objMtgItem.ConversationIndex.Substring(0, 44);
                                            dr["SenderEmailAddress"] = objMtgItem.SenderEmailAddress;
                                            dr["SenderName"] = objMtgItem.SenderName;
                                            dr["ReceivedTime"] = objMtgItem.ReceivedTime;
                                            dr["SentOn"] = objMtgItem.SentOn;
                                            dr["Body"] = objMtgItem.Body;

                                            Globals.DbComments.Rows.Add(dr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Commit the data to the DataSet
                    Globals.DbComments.AcceptChanges();

                    // check and update settings in database
                    if (mostRecentEntry.CompareTo(lastTime) != 0)
                    {
                        // Update 'LastCollectCommentsDateTime' in database
                        DataRow row = Globals.DbSettings.Select("Key = 'LastCollectCommentsDateTime'").FirstOrDefault();
                        // The stored time moves forward only if the settings row exists; the
                        // DateTime is written into the Value column and read back with
                        // Convert.ToDateTime on the next run.
                        if (row != null)
                        {
                            row["Value"] = mostRecentEntry;
                            Globals.DbSettings.AcceptChanges();
                        }
                    }
                    // Save DataSet to MeetingToolsForOutlook.XML
                    Globals.DbSet.WriteXml(Globals.DatabaseLocation, XmlWriteMode.WriteSchema);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Meeting Response Error");
                }
            }
            // Returns an empty string on every path.
            return "";
        }

        /// <summary>
        /// Try to resolve a MeetingItem
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private static Outlook.MeetingItem ResolveOutlookItem(Object item)
        {
            try
            {
                // An object that is not a MeetingItem makes the cast throw, and null is returned
                // instead.
                return (Outlook.MeetingItem)item;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Opens site as passed as argument
        /// </summary>
        /// <param name="site"></param>
        internal static void OpenSite(string site)
        {
            // Starts the default browser executable with the site as its command-line argument;
            // there is no catch here, so failures in the path lookup or in Start reach the caller.
            Process myProcess = new Process();
            myProcess.StartInfo.FileName = Utilities.GetDefaultBrowserPath();
            myProcess.StartInfo.Arguments = site;
            myProcess.Start();
        }


        /// <summary>
        /// Represents a wrapper class for a MessageBox. The main purpose is to ensure that the dialog will have the top-most behavior. 
        /// </summary>
        public static class TopMostMessageBox
        {
            /// <summary> 
            /// Shows a message box.
            /// </summary>
            /// <param name="message">Text</param>
            /// <returns>DialogResult</returns> 
            public static DialogResult Show(string message)
            {
                // Defaults to an OK button, the Information icon and an empty title.
                return Show(message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            /// <summary> 
            /// Shows a message box.
            /// </summary>
            /// <param name="message">Text</param> 
            /// <param name="title">Title</param>
            /// <returns>DialogResult</returns> 
            public static DialogResult Show(string message, string title)
            {
                // Same defaults, with a caller-supplied title.
                return Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            /// <summary>
            /// Shows a message box.
            /// </summary> 
            /// <param name="message">Text</param> 
            /// <param name="title">Title</param>
            /// <param name="buttons">Message box button</param> 
            /// <param name="icon">Message box icon</param>
            /// <returns>DialogResult</returns>
            public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                // A tiny temporary form serves as the owner of the message box; because the owner
                // is topmost, the box opens above other windows.
                Form topMostForm = new Form();
                // Moves the form off the visible area of the screen.
                topMostForm.Size = new Size(1, 1);
                topMostForm.StartPosition = FormStartPosition.Manual;

                Rectangle rect = SystemInformation.VirtualScreen;
                topMostForm.Location = new Point(rect.Bottom + 10, rect.Right + 10);

                topMostForm.Show();

                // Set the focus to the top most form.
                topMostForm.Focus();

                // Bring this form to the front of the stack. Parent behind Child.
                topMostForm.BringToFront();

                // Set this form to have the top most attribute.
                topMostForm.TopMost = true;

                // Modal: blocks until the user closes the box, and only then is the owner form
                // disposed.
                DialogResult result = MessageBox.Show(topMostForm, message, title, buttons, icon);

                // Clean up.
                topMostForm.Dispose();

                return result;
            }
        }
    }
}

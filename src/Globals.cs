using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;

namespace MeetingTools
{
    /// <summary>
    /// State shared by the module and the dialogs: the Outlook objects, the licence, the options and the
    /// comment database.
    /// </summary>
    public static class Globals
    {
        public enum VersionType
        {
            Entry,
            Basic,
            Pro,
            Full
        }

        public static VersionType ThisVersionType = VersionType.Full;

        public static _Application outApp;
        public static AddressEntry currentUser;
        public static AppointmentItem currentItem;
        public static string answerLink = "";

        public static bool IsLicensed;
        public static int TrialDaysLeft;
        public static int LCID;

        public static bool IsDatabaseActive;
        public static string DatabaseLocation;
        public static DataSet DbSet;
        public static DataTable DbComments;
        public static DataTable DbSettings;

        public static bool ShowCommentsInMeetingForm;
        public static bool ShowInfoInStatusControl;
        public static bool ShowSplashScreen;

        /// <summary>
        /// Stores the UI language id of the host application.
        /// </summary>
        public static void SetLCID(_Application app)
        {
            LCID = app.LanguageSettings.get_LanguageID(MsoAppLanguageID.msoLanguageIDUI);
        }

        /// <summary>
        /// A meeting is open and the current user is its organizer.
        /// </summary>
        public static bool CanUseFeature()
        {
            return currentItem != null && GetOrganizer().Name == currentUser.Name;
        }

        /// <summary>
        /// When the open meeting has a distribution list among its recipients, asks the user to expand it
        /// first and returns true.
        /// </summary>
        public static bool ContainDistList()
        {
            foreach (Recipient recipient in currentItem.Recipients)
            {
                if (recipient.DisplayType == OlDisplayType.olDistList)
                {
                    MessageBox.Show(GlobalResoures.Resources.ContainsDistList);
                    return true;
                }
            }
            return false;
        }

        public static List<Recipient> GetRecipientList(Recipients recipients)
        {
            var result = new List<Recipient>();
            foreach (Recipient recipient in recipients)
                result.Add(recipient);
            return result;
        }

        public static AddressEntry GetOrganizer()
        {
            return currentItem.GetOrganizer();
        }

        /// <summary>
        /// The localized words for a response, as the tracking grid shows them.
        /// </summary>
        public static string GetMeetingResponseStatus(OlResponseStatus olResponseStatus)
        {
            switch (olResponseStatus)
            {
                case OlResponseStatus.olResponseAccepted:
                    return GlobalResoures.Resources.Accepted;
                case OlResponseStatus.olResponseDeclined:
                    return GlobalResoures.Resources.Rejected;
                case OlResponseStatus.olResponseNone:
                case OlResponseStatus.olResponseNotResponded:
                    return GlobalResoures.Resources.NotResponded;
                case OlResponseStatus.olResponseOrganized:
                    return GlobalResoures.Resources.Organized;
                case OlResponseStatus.olResponseTentative:
                    return GlobalResoures.Resources.Tentative;
                default:
                    return "";
            }
        }
    }
}

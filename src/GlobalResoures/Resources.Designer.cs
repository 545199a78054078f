namespace MeetingTools.GlobalResoures {
    /// <summary>
    ///   A strongly typed resource class for the add-in's texts (Resources.resx beside it).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MeetingTools.GlobalResoures.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Accepted {
            get {
                return ResourceManager.GetString("Accepted", resourceCulture);
            }
        }

        internal static string Activate {
            get {
                return ResourceManager.GetString("Activate", resourceCulture);
            }
        }

        internal static string ActivationCodeMissing {
            get {
                return ResourceManager.GetString("ActivationCodeMissing", resourceCulture);
            }
        }

        internal static string ActivationRefused {
            get {
                return ResourceManager.GetString("ActivationRefused", resourceCulture);
            }
        }

        internal static string ActivationSucceeded {
            get {
                return ResourceManager.GetString("ActivationSucceeded", resourceCulture);
            }
        }

        internal static string ActivationTitle {
            get {
                return ResourceManager.GetString("ActivationTitle", resourceCulture);
            }
        }

        internal static string CalendarNotAccessible {
            get {
                return ResourceManager.GetString("CalendarNotAccessible", resourceCulture);
            }
        }

        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        internal static string ConflictingAppointmentFound {
            get {
                return ResourceManager.GetString("ConflictingAppointmentFound", resourceCulture);
            }
        }

        internal static string ContainsDistList {
            get {
                return ResourceManager.GetString("ContainsDistList", resourceCulture);
            }
        }

        internal static string ErrorOccurred {
            get {
                return ResourceManager.GetString("ErrorOccurred", resourceCulture);
            }
        }

        internal static string FollowUpInfo {
            get {
                return ResourceManager.GetString("FollowUpInfo", resourceCulture);
            }
        }

        internal static string FollowUpNoRecipients {
            get {
                return ResourceManager.GetString("FollowUpNoRecipients", resourceCulture);
            }
        }

        internal static string FollowUpOnlyIfPermissionExist {
            get {
                return ResourceManager.GetString("FollowUpOnlyIfPermissionExist", resourceCulture);
            }
        }

        internal static string FollowUpTitle {
            get {
                return ResourceManager.GetString("FollowUpTitle", resourceCulture);
            }
        }

        internal static string Licensed {
            get {
                return ResourceManager.GetString("Licensed", resourceCulture);
            }
        }

        internal static string MeetingOrganizer {
            get {
                return ResourceManager.GetString("MeetingOrganizer", resourceCulture);
            }
        }

        internal static string MeetingRequestFound {
            get {
                return ResourceManager.GetString("MeetingRequestFound", resourceCulture);
            }
        }

        internal static string MeetingRequestNotFound {
            get {
                return ResourceManager.GetString("MeetingRequestNotFound", resourceCulture);
            }
        }

        internal static string MeetingTrackingStatus {
            get {
                return ResourceManager.GetString("MeetingTrackingStatus", resourceCulture);
            }
        }

        internal static string NoAnswerInfo {
            get {
                return ResourceManager.GetString("NoAnswerInfo", resourceCulture);
            }
        }

        internal static string NoAnswerInfoTitle {
            get {
                return ResourceManager.GetString("NoAnswerInfoTitle", resourceCulture);
            }
        }

        internal static string NoOneFoundString {
            get {
                return ResourceManager.GetString("NoOneFoundString", resourceCulture);
            }
        }

        internal static string NotFound {
            get {
                return ResourceManager.GetString("NotFound", resourceCulture);
            }
        }

        internal static string NotResponded {
            get {
                return ResourceManager.GetString("NotResponded", resourceCulture);
            }
        }

        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        internal static string OptionsTitle {
            get {
                return ResourceManager.GetString("OptionsTitle", resourceCulture);
            }
        }

        internal static string Organized {
            get {
                return ResourceManager.GetString("Organized", resourceCulture);
            }
        }

        internal static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }

        internal static string Rejected {
            get {
                return ResourceManager.GetString("Rejected", resourceCulture);
            }
        }

        internal static string ShowCommentsInMeetingForm {
            get {
                return ResourceManager.GetString("ShowCommentsInMeetingForm", resourceCulture);
            }
        }

        internal static string ShowInfoInStatusControl {
            get {
                return ResourceManager.GetString("ShowInfoInStatusControl", resourceCulture);
            }
        }

        internal static string ShowSplashScreen {
            get {
                return ResourceManager.GetString("ShowSplashScreen", resourceCulture);
            }
        }

        internal static string SplashContent {
            get {
                return ResourceManager.GetString("SplashContent", resourceCulture);
            }
        }

        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }

        internal static string Tentative {
            get {
                return ResourceManager.GetString("Tentative", resourceCulture);
            }
        }

        internal static string TrackingStatusInfo {
            get {
                return ResourceManager.GetString("TrackingStatusInfo", resourceCulture);
            }
        }

        internal static string TrialVersionEndedStatus {
            get {
                return ResourceManager.GetString("TrialVersionEndedStatus", resourceCulture);
            }
        }

        internal static string TrialVersionStatus {
            get {
                return ResourceManager.GetString("TrialVersionStatus", resourceCulture);
            }
        }

        internal static string TryNow {
            get {
                return ResourceManager.GetString("TryNow", resourceCulture);
            }
        }

        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }

        internal static string UnknownValidationResult {
            get {
                return ResourceManager.GetString("UnknownValidationResult", resourceCulture);
            }
        }

        internal static string UseOnlyIfOrganizer {
            get {
                return ResourceManager.GetString("UseOnlyIfOrganizer", resourceCulture);
            }
        }

        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
    }
}

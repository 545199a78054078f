namespace MeetingTools
{
    /// <summary>
    /// Row model for the tracking grid. The property names must match the columns' DataPropertyName.
    /// </summary>
    public class TrackingStatusClass
    {
        public string RecipientName { get; set; }
        public string MeetingResponseStatus { get; set; }
        public string UserCalendarMeetingResponseStatus { get; set; }
        public string UserCalendarValidationDescription { get; set; }
        public int Index { get; set; }
    }
}

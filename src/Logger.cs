using System;

namespace MeetingTools
{
    public static class Logger
    {
        /// <summary>
        /// The formatted text behind a time stamp, for the Debug lines.
        /// </summary>
        public static string Header(string format, params object[] args)
        {
            return DateTime.Now.ToString("HH:mm:ss.fff") + " " + string.Format(format, args);
        }
    }
}

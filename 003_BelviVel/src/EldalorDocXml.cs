using System;
using System.Globalization;

namespace BelviVel
{
    /// <summary>
    /// Date format of the project file.
    /// </summary>
    public static class EldalorDocXml
    {
        public static readonly string s_WriteDateTimeFormat = "dd.MM.yyyy HH:mm";

        /// <summary>
        /// Reads the file's own format first, then any text the current culture understands;
        /// anything else gives the current time.
        /// </summary>
        public static DateTime ReadDateFromStringOrNow(string dateString)
        {
            DateTime date;
            if (DateTime.TryParseExact(dateString, s_WriteDateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(dateString, out date))
            {
                return date;
            }
            return DateTime.Now;
        }
    }
}

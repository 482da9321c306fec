/*
 * Parses a string into a nullable DateTime with exact format patterns and returns null instead of
 * throwing when nothing matches. Without a format, every date-time pattern of the current thread's
 * culture is tried, and surrounding whitespace is allowed.
 */
using System;
using System.Globalization;
using System.Threading;

public static class Extensions {
    public static DateTime? toDate(this string dateTimeStr, string[] dateFmt) {
        if (dateFmt == null) {
            dateFmt = Thread.CurrentThread.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns();
        }
        DateTime? result = null;
        DateTime dt;
        if (DateTime.TryParseExact(dateTimeStr, dateFmt, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out dt)) {
            result = dt;
        }
        return result;
    }

    public static DateTime? toDate(this string dateTimeStr, string dateFmt = null) {
        return dateTimeStr.toDate(dateFmt != null ? new string[]{dateFmt} : null);
    }
}

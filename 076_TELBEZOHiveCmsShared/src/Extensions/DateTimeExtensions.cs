/*
 * Compares two DateTime values by the span between them, in seconds or minutes.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Extensions
{
    public static class DateTimeExtensions
    {
        public static bool IsGreaterThan(this DateTime dt1, DateTime dt2)
        {
            // dt1 must be more than one second later, so a 0.5-second lead gives false.
            return (dt1 - dt2).TotalSeconds > 1;
        }

        public static bool DifferenceGreaterThan(this DateTime dt1, DateTime dt2, int minutes)
        {
            return (dt1 - dt2).TotalMinutes >= minutes;
        }
    }
}

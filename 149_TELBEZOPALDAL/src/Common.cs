/*
 * Shared helpers for the data layer: a log writer that adds a timestamp to each line, and DateTime
 * calculations that turn range keywords such as "today" or "last90" into query bounds.
 * GetStartDate and GetDateRange map a keyword to a start date by calling the smaller date helpers.
 * GetDateRange also returns an end bound through its out parameter. The static constructor sets
 * the log file name and clears DebugMode before any member runs.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.DAL
{
    internal static class Common {
            /// <summary>
            /// A relative file name, so the log is created in the process's current working
            /// directory.
            /// </summary>
            private static string OutputFilePath;
[MethodImpl(MethodImplOptions.NoInlining)]
            internal static void WriteToOutputFile(string message) {
// Prefixes the current local time, formatted by the current culture, so each log line carries its
// own timestamp.
message = DateTime.Now.ToString() + " " + message;
try {
if (!File.Exists(OutputFilePath)) {
using (StreamWriter writer = new StreamWriter(OutputFilePath)) {
writer.WriteLine(message);
}
        }
else {
// An existing file is opened for append and shared for reading and writing, so other open handles
// on the log do not block this write.
using (FileStream stream = new FileStream(OutputFilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) {
using (StreamWriter appendWriter = new StreamWriter(stream)) {
appendWriter.WriteLine(message);
}
}
}
} catch {
// Any I/O failure, such as a missing permission, is replaced by this exception with a fixed
// message, and the original exception is not attached.
throw new Exception("Verification of DB schema version failed. Please ensure that you have correct permissions.");
}
}

[MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime GetToday() {
return DateTime.Today;
}
[MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime StartOfYear(this DateTime date) {
return new DateTime(date.Year, 1, 1);
}

[MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime EndOfYear(this DateTime date) {
return new DateTime(date.Year, 12, 31);
}

[MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime StartOfMonth(this DateTime date) {
// Subtracting the day of the month minus one lands on the 1st: 15 March gives AddDays(-14), which
// is 1 March at midnight.
return date.Date.AddDays(1 - date.Day);
}

[MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime StartOfWeek(this DateTime date) {
// DayOfWeek counts Sunday as 0, so weeks start on Sunday; a Wednesday subtracts 3 days.
return date.Date.AddDays(-(int) date.Date.DayOfWeek);
}

[MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime EndOfMonth(this DateTime date) {
// The month's last day, at midnight as EndOfYear gives it; 15 March gives 31 March.
return date.Date.AddDays(DateTime.DaysInMonth(date.Year, date.Month) - date.Day);
}

[MethodImpl(MethodImplOptions.NoInlining)]
            internal static int DaysInMonth(this DateTime date) {
return DateTime.DaysInMonth(date.Year, date.Month);
}

[MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime DaysFromToday(int days) {
return DateTime.Today.AddDays(days);
}

[MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime Yesterday() {
return DateTime.Today.AddDays(-1);
}

[MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime EarliestDate() {
return new DateTime(2016, 1, 1);
}

[MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime GetStartDate(string range)
{
// An unknown keyword keeps DateTime.MinValue, which the repositories take as "no range".
var dateTime3 = DateTime.MinValue;
var mq = range.ToLower();
switch (mq)
{
case "today": dateTime3 = GetToday(); break;
// The week and month keywords start from the UTC date, while today, yesterday and the lastN ranges
// use the local DateTime.Today.
case "thisweek": dateTime3 = StartOfWeek(DateTime.UtcNow); break;
case "thismonth": dateTime3 = StartOfMonth(DateTime.UtcNow); break;
case "yesterday": dateTime3 = Yesterday(); break;
case "lastweek": dateTime3 = StartOfWeek(DateTime.UtcNow); break;
case "last30": dateTime3 = DaysFromToday(-30); break;
case "last60": dateTime3 = DaysFromToday(-60); break;
case "last90": dateTime3 = DaysFromToday(-90); break;
case "last180": dateTime3 = DaysFromToday(-180); break;
case "alltime": dateTime3 = EarliestDate(); break;
}
return dateTime3;
}

[MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime GetDateRange(string range, out DateTime dateTime2)
{
// The end defaults to two minutes past the current UTC time, and only "thismonth" replaces it.
var dateTime1 = DateTime.UtcNow;
dateTime2= dateTime1.AddSeconds(120.0);
range=range.ToLower();
var dateTime3=DaysFromToday(730);
switch(range)
{
case "today":
dateTime3=GetToday();
break;
case "thisweek":
dateTime3=StartOfWeek(DateTime.UtcNow);
break;
case "thismonth":
dateTime3=StartOfMonth(DateTime.UtcNow);
// Replaces the two-minute default end, so on 15 March the range runs from 1 March to 31 March.
dateTime2=EndOfMonth(DateTime.UtcNow);
break;
case "last30":
dateTime3=DaysFromToday(-30);
break;
case "last60":
dateTime3=DaysFromToday(-60);
break;
case "last90":
dateTime3=DaysFromToday(-90);
break;
case "last180":
dateTime3=DaysFromToday(-180);
break;
case "alltime":
dateTime3=EarliestDate();
break;
// Any other keyword gives DateTime.MinValue, which the repositories take as "no range".
default:
dateTime3=DateTime.MinValue;
break;
}
return dateTime3;
}

            [MethodImpl(MethodImplOptions.NoInlining)]
            static Common() {
                DebugMode = false;
                OutputFilePath = "PAL_Validation_Output_File.txt";
            }
            public static bool DebugMode;
            // Message number passed to HandleException when a caller has none of its own.
            internal const string MSGNUM_DEFAULT = "0";
        }
}

/*
 * Turns a TableStatus flag combination into a readable phrase for display.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System.Xml.Serialization;
using TELBEZO.RET.ScheduleXL.Properties;
using Form = System.Windows.Forms.Form;
using Point = System.Drawing.Point;
using System.Windows.Forms;
using Element = Autodesk.Revit.DB.Element;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.RET.ScheduleXL {
    [System.Reflection.Obfuscation( Feature = "renaming", Exclude = true )]
    internal static class TableStatusExtensions {
        internal static string Description( this TableStatus status ) {
            string descr = status.ToString();

            // Only the first state found in the order Unknown, UpToDate, OutOfDate, NotFound is
            // named; if none is set, the enum's own ToString text is kept. EditedByUser is then
            // appended, so UpToDate|EditedByUser gives "Up to date, edited by user".
            if( status.HasFlag( TableStatus.Unknown ) ) {
                descr = "Unknown";
            } else if( status.HasFlag( TableStatus.UpToDate ) ) {
                descr = "Up to date";
            } else if( status.HasFlag( TableStatus.OutOfDate ) ) {
                descr = "Out of date";
            } else if( status.HasFlag( TableStatus.NotFound ) ) {
                descr = "Not found";
            }

            if( status.HasFlag( TableStatus.EditedByUser ) ) {
                descr += ", edited by user";
            }

            return descr;
        }
    }
}

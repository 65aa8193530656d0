/*
 * Declares the shared vocabulary of the schedule add-in: a progress-handler signature and enums
 * for Revit commands, process outcomes and kinds, spreadsheet row kinds, segment kinds and table
 * status. No logic lives here, and only TableStatus is marked as a flag set.
 */
using System;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using TELBEZO.Authentication.Shared;
using TELBEZO.Revit.Shared;
using TELBEZO.Util;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using TELBEZO.Client.Shared;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.RET.ScheduleXL.Properties;

namespace TELBEZO.RET.ScheduleXL
{
    delegate void ProgressEventHandler( object sender, ProgressEventArgs e );

    /// <summary>
    /// Each command has its own bit, from 0x1 to 0x800, with None as 0.
    /// </summary>
    enum AddInRevitCommand
    {
        None = 0x0,
        UpdateSpreadsheet = 0x1,
        UpdateSpreadsheetFrom = 0x2,
        UpdateAllSpreadsheets = 0x4,
        AddSpreadsheet = 0x8,
        RemoveSpreadsheet = 0x10,
        ApplyViewDataChanges = 0x20,
        NotifyUserOfChangeAndUpdateStorage = 0x40,
        AutoUpdateDocumentTables = 0x80,
        RenameView = 0x100,
        ChangeFilePath = 0x200,
        EditPaths = 0x400,
        OverrideGraphicsAndUpdateSpreadsheet = 0x800
    }

    enum ProcessResult
    {
        Cancelled = 0x1,
        Failed = 0x2,
        CompleteWithErrors = 0x4,
        Complete = 0x8
    }

    enum ProcessType
    {
        CreateOrUpdateViews = 0x1,
        UpdateViews = 0x2
    }

    enum RowType
    {
        Data = 0x1,
        Header = 0x2,
        Title = 0x4,
        Undefined = 0x8,
        // Place-holder meaning that the format should be taken from the Title1 cell format from the locally defined
        // style not from the spreadsheet style.
        CustomTitle = 0x10
    }

   public enum SegmentType
    {
        /// <summary>
        /// With no explicit values these start at 0, so Worksheet is 0, NamedRange 1 and Chart 2.
        /// </summary>
        Worksheet,
        NamedRange,
        Chart
    }

   /// <summary>
   /// Marked [Flags] so statuses combine; for example, OutOfDate | EditedByUser is 0x14 and prints
   /// as "OutOfDate, EditedByUser".
   /// </summary>
   [Flags]
   public enum TableStatus
   {
      Unknown = 1,
      UpToDate = 2,
      OutOfDate = 4,
      NotFound = 8,
      EditedByUser = 0x10
   }
}

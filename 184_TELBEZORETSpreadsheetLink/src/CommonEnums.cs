/*
 * Names the fixed choices the spreadsheet link passes around: source of data, launch mode,
 * discipline, cell kind, comparison operator and material kind. Most of these enums reserve -1 for
 * Invalid; SourceType and MaterialType have no such member.
 */
using System;

namespace TELBEZO.RET.SpreadsheetLink
{
    enum SourceType
    {
        Categories = 0,
        Types = 1,
        Schedules = 2,
    };

    enum LaunchType
    {
        /// <summary>
        /// Using -1 keeps Invalid apart from the enum's zero default, so an unset LaunchType reads
        /// as Regular rather than Invalid.
        /// </summary>
        Invalid = -1,
        Regular = 0,
        LoadSettingsFromFileInExpressMode = 1,
        LoadSettingsFromProjectInExpressMode = 2,
    };

    enum CategoryType
    {
        Invalid = -1,
        Architectural = 0,
        Structural = 1,
        Mechanical = 2,
        Electrical = 3,
        Plumbing = 4,
    };

    enum CellType
    {
        Invalid = -1,
        Header = 0,
        Reference = 1,
        Instance = 2,
        Type = 3,
        Blank = 4,
    };

    enum ComparisonOperator
    {
        Invalid = -1,
        Equal = 0,
        DoesNotEqual = 1,
        Contains = 2, 
        DoesNotContain = 3, 
        GreaterThan = 4, 
        GreaterThanOrEqualTo = 5, 
        LessThan = 6, 
        LessThanOrEqualTo = 7,
        TrueFalse = 8,
        BeginsWith = 9,
        DoesNotBeginsWith = 10,
        EndsWith = 11,
        DoesNotEndsWith = 12,
    };

    enum MaterialType
    {
        Other = 0,
        Generic = 1,
        Concrete = 2,
        Steel = 3,
        Wood = 4
    }

}

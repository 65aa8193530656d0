/*
 * Checks a Civil 3D pipe against the design rules overridden on it and records the results in a
 * SpreadsheetGear grid row. CheckPipeRules reads each double parameter of those rules, compares
 * the pipe's rounded slope, cover and 2D length against the matching bounds, and appends warning
 * text to the WARNINGS cell. It can also mark the offending edit cells red and bold, and it shades
 * the in-range edit cells' backgrounds. The static integer fields give the column offsets that
 * this code and the rest of the partial class use to address a row. IsConnectedSelection decides
 * whether the first two selected parts are a pipe and an adjacent structure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Runtime;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;

using SpreadsheetGear;

namespace TELBEZO.CIM.PipeDesigner
{
    partial class SpreadsheetGearFunctions
    {


        /// <summary>
        /// These lists are static, so their contents are shared by every caller in the partial
        /// class and persist until something clears them.
        /// </summary>
        static List<IRange> storageCells = new List<IRange>();
        static List<double> originalSlopes = new List<double>();
        static List<int> updatedRows = new List<int>();

        /// <summary>
        /// CheckPipeRules rounds every measured value to this many places before comparing it with
        /// a rule bound, so a slope of 0.125 is treated as 0.13.
        /// </summary>
        static int roundDecimals = 2;  //number of decimal places used for rounding slopes, covers and lengths
        /// <summary>
        /// The fields from here on are column offsets within a row of the cell range. They are used
        /// as the second index, as in cells[row, WARNINGS].
        /// </summary>
        static int STORAGE_INDEX = 0;
        static int UPLETT = 1;
        static int LOWLETT = 2;
        static int UPINVERT = 3;
        static int LOWINVERT = 4;
        static int HGL = 5;
        static int STATION = 6;
        static int LENGTH = 7;
        static int SIZE = 8;
        static int STRUCTURETYPE = 9;
        static int SLOPE = 10;
        static int RIMELEV = 11;
        static int RIMSTATION = 12;
        static int COVER = 13;
        static int OFFSET = 14;
        static int DROP = 15;
        static int SLOPEEDIT = 16;
        static int UPEDIT = 17;
        static int LENGTHEDIT = 18;
        static int UPSTATIONEDIT = 19;
        static int MINCOVEREDIT = 20;
        static int MAXCOVEREDIT = 21;
        static int DROPEDIT = 22;
        static int WARNINGS = 23;
        static int STRUCTUREEDIT = 26;
        static int DWGRUN = 29;
        static int FLOWEDIT = 12;
        /// <summary>
        /// Read from the string table once, when the class is first initialised.
        /// </summary>
        static string MACROPATH = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3058);

        /// <summary>
        /// The caller must pass an open transaction, because each rule id is opened through it.
        /// Rows are written through the cells range, so row and the column constants must fall
        /// inside that range.
        /// </summary>
        private static void CheckPipeRules(Pipe pipe, PartProperties pipeProperties, double startInvert, double endInvert, int row, IRange cells, Transaction transaction, DesignMethod designMethod, bool highlightErrors)
        {
            // Midpoint values round away from zero, so a slope of -0.125 becomes -0.13 rather than
            // -0.12.
            double slope = Math.Round(pipeProperties.Slope, roundDecimals, MidpointRounding.AwayFromZero);
            // Any bound whose rule parameter is not found stays 0. The range tests at the end then
            // pass only when the measured value is exactly 0.
            double minSlope = 0.0;
            double maxSlope = 0.0;
            double minCover = 0.0;
            double maxCover = 0.0;
            double minLength = 0.0;
            double maxLength = 0.0;
            // Declared outside both loops, so the separator count is never reset. It keeps growing
            // across every parameter and rule processed in this call.
            int separatorCount = 0;
            bool booBreak = false;
            foreach (ObjectId ruleId in pipe.GetOverriddenRuleIds())
            {
                // Each overridden rule is opened read-only. All of its double parameters are
                // scanned, and several of them may match the names below.
                foreach (ParamDouble ruleParam in ((NetworkRule)transaction.GetObject(ruleId, OpenMode.ForRead)).ParamsDouble)
                {
                    // Display names are trimmed and upper-cased before comparison, so differences
                    // in case and surrounding spaces do not matter.
                    if (ruleParam.DisplayName.Trim().ToUpper().Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5904)))
                    {
                        minSlope = ruleParam.Value;
                        // The absolute value is tested here, so a slope of -0.3 fails a lower
                        // bound of 0.5 just as +0.3 would. The signed range test further down uses
                        // the bounds differently.
                        if (Math.Abs(slope) < minSlope)
                        {
                            // Each failure appends to the existing formula text rather than
                            // replacing it. Warnings from earlier rules, and from whatever the
                            // cell held on entry, therefore accumulate.
                            cells[row, WARNINGS].Formula = cells[row, WARNINGS].Formula + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5934);
                            booBreak = true;
                            if (highlightErrors)
                            {
                                cells[row, SLOPEEDIT].Font.Color = Colors.Red;
                                cells[row, SLOPEEDIT].Font.Bold = true;
                            }
                        }
                    }
                    if (ruleParam.DisplayName.Trim().ToUpper().Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5988)))
                    {
                        maxSlope = ruleParam.Value;
                        if (Math.Abs(slope) > maxSlope)
                        {
                            cells[row, WARNINGS].Formula = cells[row, WARNINGS].Formula + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6018);
                            booBreak = true;
                            if (highlightErrors)
                            {
                                cells[row, SLOPEEDIT].Font.Color = Colors.Red;
                                cells[row, SLOPEEDIT].Font.Bold = true;
                            }
                        }
                    }
                    if (ruleParam.DisplayName.Trim().ToUpper().Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6072)))
                    {
                        minCover = ruleParam.Value;
                        // The cover and length checks compare signed values directly. Only the
                        // slope check takes the absolute value.
                        if (Round(pipe.MinimumCover, roundDecimals) < minCover)
                        {
                            cells[row, WARNINGS].Formula = cells[row, WARNINGS].Formula + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6102);
                            booBreak = true;
                            if (highlightErrors)
                            {
                                cells[row, MINCOVEREDIT].Font.Color = Colors.Red;
                                cells[row, MINCOVEREDIT].Font.Bold = true;
                            }
                        }
                    }
                    if (ruleParam.DisplayName.Trim().ToUpper().Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6156)))
                    {
                        maxCover = ruleParam.Value;
                        if (Round(pipe.MaximumCover, roundDecimals) > maxCover)
                        {
                            cells[row, WARNINGS].Formula = cells[row, WARNINGS].Formula + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6186);
                            booBreak = true;
                            if (highlightErrors)
                            {
                                cells[row, MAXCOVEREDIT].Font.Color = Colors.Red;
                                cells[row, MAXCOVEREDIT].Font.Bold = true;
                            }
                        }
                    }
                    if (ruleParam.DisplayName.Trim().ToUpper().Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6240)))
                    {
                        maxLength = ruleParam.Value;
                        if (Round(pipe.Length2D, roundDecimals) > maxLength)
                        {
                            cells[row, WARNINGS].Formula = cells[row, WARNINGS].Formula + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6272);
                            booBreak = true;
                            if (highlightErrors)
                            {
                                cells[row, LENGTHEDIT].Font.Color = Colors.Red;
                                cells[row, LENGTHEDIT].Font.Bold = true;
                            }
                        }
                    }
                    if (ruleParam.DisplayName.Trim().ToUpper().Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6328)))
                    {
                        minLength = ruleParam.Value;
                        if (Round(pipe.Length2D, roundDecimals) < minLength)
                        {
                            cells[row, WARNINGS].Formula = cells[row, WARNINGS].Formula + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6360);
                            booBreak = true;
                            if (highlightErrors)
                            {
                                cells[row, LENGTHEDIT].Font.Color = Colors.Red;
                                cells[row, LENGTHEDIT].Font.Bold = true;
                            }
                        }
                    }
                    // Text returns the cell's displayed value, so the freshly appended warning is
                    // already visible here.
                    string separator = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5880);
                    string warningText = cells[row, WARNINGS].Text;
                    int index = 0;
                    if ((warningText != null) && (warningText != "") & booBreak)
                    {


                        // The search starts at index + 1, so it begins at position 1 and cannot
                        // count a separator at position 0.
                        while ((index = warningText.IndexOf(separator, index + 1)) != -1)
                        {
                            separatorCount += 1;
                        }
                        // Which string is appended depends on whether a separator was already
                        // found. That choice uses the running count, not just the current cell
                        // text.
                        if ((separatorCount) == 0)
                        {
                            cells[row, WARNINGS].Formula = cells[row, WARNINGS].Formula + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5880);
                        }
                        else if (separatorCount > 0)
                        {
                            cells[row, WARNINGS].Formula = cells[row, WARNINGS].Formula + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5888);
                        }
                        // The flag is cleared only when a separator step actually ran, so a later
                        // parameter cannot trigger a second separator for the same warning.
                        booBreak = false;
                    }
                }
            }

            string drx = cells[row, WARNINGS].Formula;
            if (!string.IsNullOrEmpty(drx))
            {
                // Except is a set operation, so blank lines are dropped and duplicate lines count
                // once. For example, "A\nA\n" gives one distinct line and is left untouched, while
                // "A\nB\n" gives two.
                if ((drx.Split('\n').Except(new List<string>() { string.Empty }).ToArray().Length) >= 2)
                {
                    // Whenever there are two or more distinct non-empty lines, the last six
                    // characters of the warning formula are cut off.
                    drx = drx.Substring(0, drx.Length - 6);
                    cells[row, WARNINGS].Formula = drx;
                }
            }

            // When the start invert is higher than the end invert, both slope bounds are negated
            // and swapped before the range test. A min of 0.5 and a max of 10 become -10 and -0.5.
            if ((startInvert > endInvert))
            {
                double negatedMin = minSlope;
                minSlope = -maxSlope;
                maxSlope = -negatedMin;
            }
            // The background is reset only when the slope lies inside the bounds. Out-of-range
            // cells keep whatever background they already had.
            if (slope >= minSlope && slope <= maxSlope)
            {
                if ((designMethod == DesignMethod.Elevations))
                {
                    cells[row, SLOPEEDIT].Interior.Color = Colors.LightGray;
                }
                else
                {
                    cells[row, SLOPEEDIT].Interior.Color = Colors.White;
                }
            }
            // Both cover cells are shaded together, and only when minimum and maximum cover are
            // both within their bounds.
            if (Round(pipe.MinimumCover, roundDecimals) >= minCover && Round(pipe.MaximumCover, roundDecimals) <= maxCover)
            {
                cells[row, MINCOVEREDIT].Interior.Color = Colors.LightGray;
                cells[row, MAXCOVEREDIT].Interior.Color = Colors.LightGray;
            }
            // With minLength 10 and maxLength 120, a rounded length of 85.004 → 85 passes and the
            // length cell is shaded.
            if (Round(pipe.Length2D, roundDecimals) >= minLength && Round(pipe.Length2D, roundDecimals) <= maxLength)
            {
                cells[row, LENGTHEDIT].Interior.Color = Colors.LightGray;
            }
        }

        /// <summary>
        /// Only the first two entries are examined, so any parts after index 1 do not affect the
        /// result.
        /// </summary>
        private static bool IsConnectedSelection(List<Part> parts)
        {
            // Returns false for an empty list or a single part. It also returns false when the
            // pipe and structure are not adjacent in the checked direction.
            bool returnBool = false;
            // More than one part is selected
            if ((parts.Count > 1))
            {
                //And if the first selection is a pipe
                if ((parts[0] as Autodesk.Civil.DatabaseServices.Pipe) is object)
                {

                    //and the second selection matches the End Structure of the Pipe, its downstream
                    if ((parts[1].Id == (parts[0] as Autodesk.Civil.DatabaseServices.Pipe).EndStructureId))
                    {
                        //Downstream Pipe
                        returnBool = true;
                    }
                }
                //Checks if the first selection is the Start Structure of the second selection
                else if ((parts[1] is Autodesk.Civil.DatabaseServices.Pipe) && (parts[0].Id == (parts[1] as Autodesk.Civil.DatabaseServices.Pipe).StartStructureId))
                {
                    //Upstream
                    returnBool = true;
                }
            }
            // When the first part is a pipe, the upstream branch is never tried. The else-if
            // belongs to the pipe test, so a pipe followed by its start structure returns false.
            return returnBool;
        }
    }
}

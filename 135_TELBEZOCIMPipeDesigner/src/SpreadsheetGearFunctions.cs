/*
 * Checks the column order stored in the user settings against the columns a pipe method requires,
 * and replaces it with a fixed default list when the check fails; the main form is notified on
 * both paths. Separately, works out a structure's sump depth inside an ordered list of pipe
 * network parts, where a structure's neighbours in the list are read as pipes. GetSumpDepth calls
 * IsPipeForward on each neighbouring pipe to decide which end of that pipe to read, so both rely
 * on the list following the run part by part. The methods are static and share no fields; the
 * settings object is reached through the same accessor each time.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class SpreadsheetGearFunctions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ValidateColumnOrder(PipeMethod method)
        {

            bool isValid = true;
            String[] requiredColumns;
            // Any method other than the three tested here falls back to the same required array as
            // PipeRun, both here and when the default list is rebuilt below.
            if (method == PipeMethod.PipeRun)
            {
                requiredColumns = Common.JKMDBNCEKNCIMNHNFHAGJHKFOPAHDIFNKKBO;
            }
            else if (method == PipeMethod.PipeCrown)
            {
                requiredColumns = Common.CCCPKIMKMANCBKMJKCEJCHGBJLFGEONILJOB;
            }
            else if (method == PipeMethod.PipeTop)
            {
                requiredColumns = Common.JDMCKIHBKIJIENEOKFBIIKJMJGKDGBBJBPJM;
            }
            else
            {
                requiredColumns = Common.JKMDBNCEKNCIMNHNFHAGJHKFOPAHDIFNKKBO;
            }

            // The null test comes first so that, by short-circuiting, Count and Contains are never
            // called on a null list. A list of the wrong length or one holding an empty string
            // fails at once without entering the loop.
            if (UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder != null && UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Count == requiredColumns.Length && !UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Contains(""))
            {
                List<String> columnOrder = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder;

                // These counters track two column names that are expected to repeat.
                int firstRepeatCount = 0; int secondRepeatCount = 0;
                for (int index = 0; index < requiredColumns.Length; index++)
                {
                    // Only membership is checked, not position, so any ordering that contains
                    // every required name passes this loop. The break stops the counting as well,
                    // but by then the order is already invalid.
                    if (!columnOrder.Contains(requiredColumns[index]))
                    {
                        isValid = false;
                        break;
                    }

                    // The repeat counts are taken over the required array, not over the stored
                    // order.
                    if (requiredColumns[index] == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1756))
                    {
                        firstRepeatCount += 1;
                    }
                    else if (requiredColumns[index] == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1730))
                    {
                        secondRepeatCount += 1;
                    }
                }

                // Each of the two names must appear exactly twice. For example, if one of them
                // appears only once, the order fails even though every other name is present.
                if (firstRepeatCount != 2 || secondRepeatCount != 2)
                {
                    isValid = false;
                }
            }
            else
            {
                isValid = false;
            }

            // A passing order is left exactly as stored, and control returns after the same main
            // form call used on the rebuild path.
            if (isValid)
            {
                MainForm.FEKMEBAJPHODJNJNPDLDABHOLJPOOLIFIMOD();
                return;
            }

            // The rebuild replaces the stored list with a new instance rather than editing it. Its
            // first fifteen entries are the same for every method, and the two names counted above
            // already appear twice among them: second and third, then again as the last two.
            UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder = new List<String>()
                            {
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1708),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1730),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1756),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1788),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1804),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1814),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1826),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1840),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1852),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1870),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1886),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1902),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1928),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1730),
                                fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1756)
                            };

            // This is a method-specific entry. Unrecognised methods get the PipeRun value.
            if (method == PipeMethod.PipeRun)
            {
                UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1940));
            }
            else if (method == PipeMethod.PipeCrown)
            {
                UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2110));
            }
            else if (method == PipeMethod.PipeTop)
            {
                UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2146));
            }
            else
            {
                UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1940));
            }

            // This fixed entry sits between the two method-specific entries, so its position does
            // not depend on the method.
            UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1960));

            // This is the second method-specific entry, with the same fallback rule as the first.
            if (method == PipeMethod.PipeRun)
            {
                UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1974));
            }
            else if (method == PipeMethod.PipeCrown)
            {
                UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2128));
            }
            else if (method == PipeMethod.PipeTop)
            {
                UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2160));
            }
            else
            {
                UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1974));
            }

            // From here on the entries are the same for every method, so the finished list has 24
            // entries in all cases: 15 + 1 + 1 + 1 + 5 + 1.
            UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1994));
            UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2010));
            UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2030));
            UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2052));
            UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2074));

            UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2094));

            // The main form is notified only after the list is complete, so it sees the full
            // rebuilt order.
            MainForm.FEKMEBAJPHODJNJNPDLDABHOLJPOOLIFIMOD();
        }

        /// <summary>
        /// Returns the value read from the adjacent pipe end minus the structure's SumpElevation.
        /// Where two pipes meet the structure, the lower of the two values is used. It stays 0.0
        /// when the structure is the only part in the list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double GetSumpDepth(Autodesk.Civil.DatabaseServices.Structure structure, List<Autodesk.Civil.DatabaseServices.Part> parts)
        {
            double depth = 0.0;
            double firstInvert = 0.0;
            double secondInvert = 0.0;

            // The structure's list position decides which neighbours exist. Neighbours are read at
            // index - 1 and index + 1 and cast to Pipe.
            int index = parts.FindIndex(x => x == structure);
            if (index == 0)
            {
                // When the structure is first and alone in the list, there is no pipe to read and
                // depth remains 0.0.
                if (parts.Count > 1)
                {
                    Pipe nextPipe = parts[index + 1] as Pipe;

                    bool isForward;
                    isForward = IsPipeForward(parts, nextPipe);
                    // A forward next pipe begins at this structure, so its Start end is the one
                    // touching it. A reversed pipe touches it at its End.
                    if (isForward)
                    {
                        firstInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(nextPipe, PipeEnd.Start);
                    }
                    else
                    {
                        firstInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(nextPipe, PipeEnd.End);
                    }
                    // For example, a pipe-end value of 101.2 with a sump of 99.7 gives a depth of
                    // 1.5.
                    depth = firstInvert - structure.SumpElevation;
                }
            }
            else if (index == parts.Count - 1)
            {
                Pipe previousPipe = parts[index - 1] as Pipe;

                // For the last structure only the previous pipe is used. If that pipe is forward,
                // it finishes here, so its End is read.
                bool isForward = IsPipeForward(parts, previousPipe);
                if (isForward)
                {
                    firstInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(previousPipe, PipeEnd.End);
                }
                else
                {
                    firstInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(previousPipe, PipeEnd.Start);
                }
                depth = firstInvert - structure.SumpElevation;
            }
            else
            {
                Pipe previousPipe = parts[index - 1] as Pipe;
                Pipe nextPipe = parts[index + 1] as Pipe;

                // The two neighbours are tested independently, so the four branches cover every
                // pairing of their directions. Each branch picks the end of each pipe that faces
                // this structure.
                bool isForward = IsPipeForward(parts, previousPipe);
                bool isNextForward = IsPipeForward(parts, nextPipe);

                if (isForward && isNextForward)
                {
                    firstInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(previousPipe, PipeEnd.End);
                    secondInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(nextPipe, PipeEnd.Start);
                }
                else if (!isForward && isNextForward)
                {
                    firstInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(previousPipe, PipeEnd.Start);
                    secondInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(nextPipe, PipeEnd.Start);
                }
                else if (isForward && !isNextForward)
                {
                    firstInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(previousPipe, PipeEnd.End);
                    secondInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(nextPipe, PipeEnd.End);
                }
                else if (!isForward && !isNextForward)
                {
                    firstInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(previousPipe, PipeEnd.Start);
                    secondInvert = ADIAHNGEOHHHBJDBGBKPOMEPEHPCHKEIDGID(nextPipe, PipeEnd.End);
                }

                // The lower value sets the depth. For example, 100.4 and 100.1 with a sump of 99.0
                // give 1.1. A sump above both values gives a negative result.
                depth = Math.Min(firstInvert, secondInvert) - structure.SumpElevation;
            }

            return depth;
        }

        /// <summary>
        /// A pipe counts as forward when the structure recorded as its end follows it in the list,
        /// or the structure recorded as its start precedes it. Only the neighbours that exist at
        /// the pipe's position are consulted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsPipeForward(List<Autodesk.Civil.DatabaseServices.Part> parts, Autodesk.Civil.DatabaseServices.Part part)
        {
            bool isForward = false;

            int index = parts.FindIndex(x => x == part);
            // A one-part list is always forward, whatever part is passed.
            if (parts.Count == 1)
            {
                isForward = true;
            }
            else if (index > 0 && index < parts.Count - 1)
            {
                // Either neighbour test is enough on its own, so a middle pipe is forward if just
                // one side matches.
                if (parts[index + 1].ObjectId == (part as Pipe).EndStructureId)
                {
                    isForward = true;
                }
                else if (parts[index - 1].ObjectId == (part as Pipe).StartStructureId)
                {
                    isForward = true;
                }
            }
            else if (index == 0 && parts.Count > 1)
            {
                // At the head of the list only the following part can be compared; parts[0] is the
                // part being tested here.
                if (parts[1].ObjectId == (parts[0] as Pipe).EndStructureId)
                {
                    isForward = true;
                }
            }
            else if (index == parts.Count - 1 && index > 0)
            {
                // At the tail only the preceding part can be compared, against the pipe's start
                // structure.
                if (parts[index - 1].ObjectId == (part as Pipe).StartStructureId)
                {
                    isForward = true;
                }
            }

            // Any case not matched above returns false. This includes a part that is not in a list
            // of two or more parts, since its index of -1 satisfies no branch.
            return isForward;
        }
    }
}

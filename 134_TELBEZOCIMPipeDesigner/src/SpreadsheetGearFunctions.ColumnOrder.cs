/*
 * Works out two things for the pipe table: which columns it shows and how deep a structure's sump
 * sits. ApplyColumnOrder checks the column order saved in UserSettings against the column set for
 * the pipe method. If the saved order does not fit, it rebuilds a default order, and either way it
 * finishes by calling MainForm.ApplyColumnIndexes. CalculateSumpOffset and IsPipeChained both work
 * on an ordered list of parts. They find a structure's neighbouring pipes, use IsPipeChained to
 * decide which end of each pipe touches the structure, and measure the sump depth from that pipe
 * end.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;

using StringResources;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class SpreadsheetGearFunctions
    {
        /// <summary>
        /// Checks the stored column order against the pipe method and resets it when it does not fit.
        /// </summary>
        /// <param name="pipeMethod">The pipe method.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyColumnOrder(PipeMethod pipeMethod)
        {
            bool isOk = true;
            string[] colNames;
            // Any method other than the three named ones falls back to the centerline column set,
            // matching the PipeInvert choice.
            switch (pipeMethod)
            {
                case PipeMethod.PipeInvert:
                    colNames = Common.PIPE_CENTERLINE_COLUMNS;
                    break;

                case PipeMethod.PipeCrown:
                    colNames = Common.PIPE_CROWN_COLUMNS;
                    break;

                case PipeMethod.PipeTop:
                    colNames = Common.PIPE_TOP_COLUMNS;
                    break;

                default:
                    colNames = Common.PIPE_CENTERLINE_COLUMNS;
                    break;
            }
            // The saved order is only considered when it exists, has exactly as many entries as
            // the expected set and holds no empty entry; anything else forces a reset.
            if (UserSettings.GetInstance().ColumnOrder != null &&
                UserSettings.GetInstance().ColumnOrder.Count == colNames.Length &&
                UserSettings.GetInstance().ColumnOrder.Contains("") == false)
            {
                List<string> columns = UserSettings.GetInstance().ColumnOrder;

                int foundInletPipeSizeColCount = 0;
                int foundOutletPipeSizeColCount = 0;

                // Only membership is checked here, not position, so a saved order whose columns
                // have been rearranged is kept as it is.
                for (int i = 0; i < colNames.Length; i++)
                {
                    if (!columns.Contains(colNames[i]))
                    {
                        isOk = false;
                        break;
                    }
                    else
                    {
                        //  make sure that both pipe size columns
                        //  appear twice
                        if (colNames[i] == MenuStrings.GetString(1632)) 
                        {
                            foundInletPipeSizeColCount++;
                        }
                        else if (colNames[i] == MenuStrings.GetString(1606))
                        {
                            foundOutletPipeSizeColCount++;
                        }
                    }
                }

                if ((foundInletPipeSizeColCount != 2) || (foundOutletPipeSizeColCount != 2))
                {
                    isOk = false;
                }
            }
            else
            {
                isOk = false;
            }
            // Both branches end in ApplyColumnIndexes, so the form's indexes always follow
            // whatever order is left in UserSettings.
            if (isOk)
            {   // exit function

                MainForm.ApplyColumnIndexes();

                return;
            }
            // else continue and reset column ordering
            UserSettings.GetInstance().ColumnOrder = new List<string>();
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1584));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1606));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1632));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1664));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1680));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1690));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1702));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1716));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1728));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1746));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1762));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1778));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1804));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1606));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1632));

            // The two method-dependent entries use the same fallback as the switch above: any
            // method that is not named gets the PipeInvert strings 1816 and 1850.
            if (pipeMethod == PipeMethod.PipeInvert)
            {
                UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1816));
            }
            else if (pipeMethod == PipeMethod.PipeCrown)
            {
                UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1986));
            }
            else if (pipeMethod == PipeMethod.PipeTop)
            {
                UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(2022));
            }
            else
            {
                UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1816));
            }
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1836));
            if (pipeMethod == PipeMethod.PipeInvert)
            {
                UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1850));
            }
            else if (pipeMethod == PipeMethod.PipeCrown)
            {
                UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(2004));
            }
            else if (pipeMethod == PipeMethod.PipeTop)
            {
                UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(2036));
            }
            else
            {
                UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1850));
            }
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1870));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1886));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1906));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1928));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1950));
            UserSettings.GetInstance().ColumnOrder.Add(MenuStrings.GetString(1970));

            MainForm.ApplyColumnIndexes();
        }

        /// <summary>
        /// Gets the sump depth.
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <param name="pipes">The pipes.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double CalculateSumpOffset(Structure structure, List<Part> pipes)
        {
            // The structure must be in the list, and its neighbours must be Pipe objects. If the
            // structure is first in a one-element list, no branch sets a value and 0.0 is
            // returned.
            double sumpDepth = 0.0;
            double topOfStructure = 0.0;
            // FindIndex gives -1 when the structure is missing. With a non-empty list that index
            // falls through to the middle branch, where List throws when indexed at -2.
            int structureIndex = pipes.FindIndex(n => n.ObjectId == structure.ObjectId);
            if (structureIndex == 0)
            {
                if (pipes.Count > 1)
                {
                    // For the pipe after the structure, a chained pipe starts at the structure, so
                    // its Start invert is the one that meets it.
                    Pipe pipe1 = pipes[structureIndex + 1] as Pipe;

                    if (IsPipeChained(pipes, pipe1))
                        topOfStructure = GetPipeInvertElevation(pipe1, PipeEnd.Start);
                    else
                        topOfStructure = GetPipeInvertElevation(pipe1, PipeEnd.End);

                    // The depth is the pipe invert minus the sump elevation. An invert of 100.5
                    // over a sump of 98.0 gives 2.5.
                    sumpDepth = topOfStructure - structure.SumpElevation;
                }
            }
            else if (structureIndex == pipes.Count - 1)
            {
                // For the pipe before the structure, a chained pipe ends at the structure, so its
                // End invert is taken.
                Pipe pipe0 = pipes[structureIndex - 1] as Pipe;

                if (IsPipeChained(pipes, pipe0))
                    topOfStructure = GetPipeInvertElevation(pipe0, PipeEnd.End);
                else
                    topOfStructure = GetPipeInvertElevation(pipe0, PipeEnd.Start);

                sumpDepth = topOfStructure - structure.SumpElevation;
            }
            else
            {
                // Looking for shallowest 

                Pipe pipe0 = pipes[structureIndex - 1] as Pipe;
                Pipe pipe1 = pipes[structureIndex + 1] as Pipe;

                // Each flag picks the end touching the structure: End for a chained previous pipe,
                // Start for a chained next pipe, and the opposite ends when a flag is false.
                bool pipe0From = IsPipeChained(pipes, pipe0);
                bool pipe1From = IsPipeChained(pipes, pipe1);

                double pt = 0;
                double pt1 = 0;

                if (pipe0From && pipe1From)
                {
                    pt = GetPipeInvertElevation(pipe0, PipeEnd.End);
                    pt1 = GetPipeInvertElevation(pipe1, PipeEnd.Start);
                }
                else if (!pipe0From && pipe1From)
                {
                    pt = GetPipeInvertElevation(pipe0, PipeEnd.Start);
                    pt1 = GetPipeInvertElevation(pipe1, PipeEnd.Start);
                }
                else if (pipe0From && !pipe1From)
                {
                    pt = GetPipeInvertElevation(pipe0, PipeEnd.End);
                    pt1 = GetPipeInvertElevation(pipe1, PipeEnd.End);
                }
                else if (!pipe0From && !pipe1From)
                {
                    pt = GetPipeInvertElevation(pipe0, PipeEnd.Start);
                    pt1 = GetPipeInvertElevation(pipe1, PipeEnd.End);
                }

                // The shallower connection is the lower invert. Inverts of 101.2 and 100.8 over a
                // sump of 99.0 give min 100.8 and a depth of 1.8.
                topOfStructure = Math.Min(pt, pt1);

                sumpDepth = topOfStructure - structure.SumpElevation;
            }


            return sumpDepth;
        }

        /// <summary>
        /// Determines whether the specified pipe runs from its start structure to its end structure along the parts list.
        /// </summary>
        /// <param name="pipes">The parts list.</param>
        /// <param name="pt">The pipe.</param>
        /// <returns>
        ///   <c>true</c> if the pipe follows the order of the list; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPipeChained(List<Part> pipes, Part pt)
        {
            // The method returns true when the pipe points forward along the list, that is, its
            // start structure comes before it and its end structure after it.
            bool pipeIsFrom = false;
            // When the pipe is missing (index -1) and the list has more than one part, no branch
            // matches and the result is false.
            int structureIndex = pipes.FindIndex(n => n.ObjectId == pt.ObjectId);

            // A single-part list counts as chained without any structure check.
            if (pipes.Count == 1)
                pipeIsFrom = true;
            else if (structureIndex > 0 && structureIndex < pipes.Count - 1)
            {
                // For a pipe in the middle of the list, either neighbour matching is enough, so a
                // pipe whose next part is its end structure is chained even if the previous part
                // differs.
                if (pipes[structureIndex + 1].ObjectId == (pt as Pipe).EndStructureId)
                    pipeIsFrom = true;
                else if (pipes[structureIndex - 1].ObjectId == (pt as Pipe).StartStructureId)
                    pipeIsFrom = true;
            }
            else if (structureIndex == 0 && pipes.Count > 1)
            {
                // This branch reads pipes[0] instead of pt, which is the same part because
                // structureIndex is 0 here.
                if (pipes[1].ObjectId == (pipes[0] as Pipe).EndStructureId)
                    pipeIsFrom = true;
            }
            else if ((structureIndex == pipes.Count - 1) && (structureIndex > 0))
            {
                // The last part has only a previous neighbour, so only its start structure can be
                // compared.
                if (pipes[structureIndex - 1].ObjectId == (pt as Pipe).StartStructureId)
                    pipeIsFrom = true;
            }

            return pipeIsFrom;
        }

    }
}

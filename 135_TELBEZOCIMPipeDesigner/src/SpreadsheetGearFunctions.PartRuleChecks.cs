/*
 * Checks a pipe network's structures and pipes against their Civil 3D rule parameters and writes
 * the findings into one worksheet row per part. CheckStructure and CheckPipe are the entry points.
 * Each builds a PartProperties snapshot when none is passed in, then opens a transaction. If the
 * part overrides its rule set, the transaction goes to the overridden-rule check; otherwise it
 * goes to the regular rule check. For structures, the overridden-rule check finds the structure's
 * place in the ordered parts list and compares each rule parameter with pipe sizes and sump
 * values. Each failed comparison appends a line to the message cell in column
 * MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP and can turn the related value cell red and bold.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Runtime;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class SpreadsheetGearFunctions
    {
        /// <summary>
        /// The message cell is cleared and filled light gray before any check runs. Later steps
        /// append to its Formula with "\n", so without the clear, messages from an earlier run
        /// would pile up in the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckStructure(SpreadsheetGear.IWorksheet worksheet, List<Autodesk.Civil.DatabaseServices.Part> parts, Autodesk.Civil.DatabaseServices.Structure structure,
           int row, DesignMethod designMethod, bool highlight, double sump, double drop, PartProperties properties = null)
        {
            SpreadsheetGear.IRange Cells = worksheet.Cells;

            Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Clear();
            Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Interior.Color = SpreadsheetGear.Colors.LightGray;

            if (properties == null)
            {
                properties = GetStructureProperties(structure, sump, drop);
            }

            // The using block disposes the transaction on both branches, including the early
            // return after the overridden-rule check.
            using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                if (structure.OverrideRuleSet)
                {
                    CheckStructureOverriddenRules(parts, properties, structure, row, Cells, transaction, designMethod, highlight);
                    return;
                }
                CheckStructureRules(parts, properties, structure, row, Cells, transaction, designMethod, highlight);
            }
        }



        /// <summary>
        /// Snapshots a structure into PartProperties: its id, type from Name, description, size,
        /// sump elevation, rim elevation and offset (rounded to 8 places), the sump and drop passed
        /// in, and the rule style name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PartProperties GetStructureProperties(Autodesk.Civil.DatabaseServices.Structure structure, double sump, double drop)
        {
            PartProperties properties = new PartProperties { ObjId = structure.ObjectId };
            properties.SetPartType(structure.Name);
            properties.Description = structure.Description;

            // The size lookup is skipped for part type 101. A failure here is swallowed, so the
            // size stays unset and the check still goes on; the offset read below is guarded the
            // same way.
            try
            {
                if (structure.PartType != (Autodesk.Civil.DatabaseServices.PartType)(101))
                {
                    properties.SetPartSize(structure.PartSizeName);
                }
            }
            catch {  }

            // Invert holds the structure's sump elevation, while Sump stores the caller's sump
            // value separately.
            properties.Invert = Round(structure.SumpElevation, 8);
            properties.RimElev(Round(structure.RimElevation, 8));
            properties.Sump = sump;
            properties.Drop = drop;

            try
            {
                properties.Offset = Round(structure.Offset, 8);
            }
            catch (Exception){        }

            properties.SetRuleStyle(structure.RuleSetStyleName);

            return properties;
        }

        /// <summary>
        /// lId marks that a message was appended since the last admin-separator step. adminElem is
        /// never reset inside the loops, so its count carries over from one rule parameter to the
        /// next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CheckStructureOverriddenRules(List<Autodesk.Civil.DatabaseServices.Part> parts, PartProperties properties, Autodesk.Civil.DatabaseServices.Structure structure,
           int row, SpreadsheetGear.IRange Cells, Transaction transaction, DesignMethod designMethod, bool highlight)
        {
            double apazise = 0;
            double maxjumpheight = 0;
            double remjump = 0;
            double Sump = 0;

            bool lId = false;
            double adminElem = 0;
            double pipeInDiam =0;

            // FindIndex returns -1 when the structure is not in parts. With more than one part,
            // none of the branches below then match, so next stays null and pipeInDiam stays 0.
            int inx = parts.FindIndex(part => part == structure);
            // pipe that leaves this structure downstream
            Pipe next = null;
            // A lone part has no neighbours. pipeInDiam stays 0 and next stays null, so the
            // sump-versus-diameter test is skipped.
            if (parts.Count == 1)
            {
                pipeInDiam = 0;
            }
            // means - this structure is somewhere in the middle of pipes line (through-structure)
            else if ((row > 1 && (inx - 1) >= 0 && inx + 1 < parts.Count) || (structure.ConnectedPartCount > 1 && (inx - 1) >= 0 && (inx + 1) < parts.Count))
            {
                var previous = parts[inx - 1];
                // The "as" cast leaves next null when the following part is not a Pipe, which
                // turns off the sump test below.
                next = parts[inx + 1] as Pipe;

                pipeInDiam = CheckAreaVel(structure, parts, row);
            }
            // only the downstream pipe starts from this structure
            else if ((structure.ConnectedPartCount == 1 && inx == 0) || (structure.ConnectedPartCount > 1 && inx == 0))
            {
                next = parts[inx + 1] as Pipe;
                pipeInDiam = 0;
            }
            // last structure of the line, with only the incoming pipe
            else if ((structure.ConnectedPartCount == 1 && inx == parts.Count) || (structure.ConnectedPartCount > 1 && inx == parts.Count - 1))
            {                
                var previous = parts[inx - 1];
                pipeInDiam = 0;
            }
            // Each overridden rule is opened read-only, and its double parameters are matched by
            // display name after trimming and upper-casing.
            foreach (ObjectId ruleId in structure.GetOverriddenRuleIds())
            {
                foreach (ParamDouble param in ((NetworkRule)transaction.GetObject(ruleId, OpenMode.ForRead)).ParamsDouble)
                {
                    // setting color for sump values in DRR tab
                    if (param.DisplayName.Trim().ToUpper().Equals("MAXIMUM_SUMP_DEPTH"))
                    {
                        apazise = param.Value;

                        if (next != null)
                        {
                            // Both the pipe's inner diameter and the allowed sump depth are scaled
                            // by DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN. Only the diameter side is
                            // rounded, to GFMFJNOLKBMPDKEPOKOIIJLEDDKMOMAPPLKD places, before the
                            // two are compared.
                            if (Round(next.InnerDiameterOrWidth * DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN, GFMFJNOLKBMPDKEPOKOIIJLEDDKMOMAPPLKD) > apazise * DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN)
                            {
                                Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula = Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula + "\n" +
                                   "Actual and Required Sump Depths are not in agreement. (sump depth > pipe diameter)";
                                lId = true;

                                if (highlight == true)
                                {
                                    Cells[row, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].Font.Color = SpreadsheetGear.Colors.Red;
                                    Cells[row, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].Font.Bold = true;
                                }
                            }
                        }
                    }

                    // Jump checks run only for rows after the first. Example: a first structure on
                    // row 2 has pipeInDiam 0, so with a maximum of 0.5 the test 0 < 0.5 adds the
                    // message, unless the structure is the last part in the list.
                    if (param.DisplayName.Trim().ToUpper().Equals("MAXIMUM_JUMP_HEIGHT") && row > 1)
                    {
                        maxjumpheight = param.Value;
                        if (Round(pipeInDiam, GFMFJNOLKBMPDKEPOKOIIJLEDDKMOMAPPLKD) < maxjumpheight && structure.Id != parts[parts.Count - 1].Id)
                        {
                            Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula = Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula + "\n" +
                                "Actual and Required Jump Heights are not in agreement. (jump height > pipe diameter)";
                            lId = true;
                            if (highlight == true)
                            {
                                Cells[row, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Font.Color = SpreadsheetGear.Colors.Red;
                                Cells[row, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Font.Bold = true;
                            }
                        }
                    }
                    // The warning fires when the rounded pipeInDiam exceeds the recommended value.
                    // Unlike the test above, it applies to the last part too, and it highlights
                    // the same column.
                    if (param.DisplayName.Trim().ToUpper().Equals("MAXIMUM_JUMP_HEIGHT_WARNING") && row > 1)
                    {
                        remjump = param.Value;

                        if (Round(pipeInDiam, GFMFJNOLKBMPDKEPOKOIIJLEDDKMOMAPPLKD) > remjump)
                        {
                            Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula = Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula + "\n" +
                                "Actual jump height is greater than recommended jump height.";
                            lId = true;
                            if (highlight == true)
                            {
                                Cells[row, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Font.Color = SpreadsheetGear.Colors.Red;
                                Cells[row, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Font.Bold = true;
                            }
                        }
                    }

                    // setting color for sump values in properties part tab
                    if (param.DisplayName.Trim().ToUpper().Equals("NOMINAL_SUMP_DEPTH"))
                    {
                        Sump = param.Value;

                        // properties.Sump is truncated, not rounded, to two decimals before an
                        // exact comparison. Example: 1.239 becomes 123.9, then the int cast gives
                        // 123, then 1.23. A rule value of 1.23 passes, while 1.24 adds the
                        // message.
                        if ((int)((decimal)properties.Sump * 100) / 100D != Sump)
                        {
                            Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula = Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula + "\n" +
                                "Sump depths are not in agreement.";
                            lId = true;
                            if (highlight == true)
                            {
                                Cells[row, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Font.Color = SpreadsheetGear.Colors.Red;
                                Cells[row, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Font.Bold = true;
                            }
                        }
                    }

                    // This block runs after every parameter, but it acts only when that parameter
                    // appended a message. It counts separators already in the cell's displayed
                    // Text. The search starts at position 1, so a separator at index 0 is not
                    // counted.
                    string adminSeparator = "Admin Error(s): ";
                    string adminList = Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Text;
                    int prm = 0;

                    if (adminList != null && adminList != "" && lId)
                    {
                        while ((prm = adminList.IndexOf(adminSeparator, prm + 1)) != -1) { adminElem++; }
                        // The first flagged parameter appends "Admin Error(s): " as a trailing
                        // line. Later ones find it, increase adminElem, and append "Admin Errors:
                        // " instead. lId is then reset so the next parameter starts fresh.
                        if (adminElem == 0)
                        {
                            Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula = Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula + "\n" + adminSeparator;
                        }
                        else if (adminElem > 0)
                        {
                            Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula = Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula + "\n" + "Admin Errors: ";
                        }

                        lId = false;
                    }
                }
            }

            // for the last structure of the line, trim the tail of the built-in formula
            if (parts.Last() == structure)
            {
                var formStr = Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula;
                if (!string.IsNullOrEmpty(formStr))
                {
                    // count of non-empty lines in the formula
                    int i = Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula.Split('\n').Except(new List<string> { string.Empty }).ToArray().Length;
                    if (i >= 2)
                    {
                        formStr = formStr.Substring(0, formStr.Length - 6);
                        Cells[row, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula = formStr;
                    }
                }
            }
        }
        /// <summary>
        /// Works like CheckStructure for a pipe, with the start and end inverts passed in. This
        /// method does not clear or recolor the message cell itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckPipe(SpreadsheetGear.IWorksheet worksheet, List<Autodesk.Civil.DatabaseServices.Part> parts, Autodesk.Civil.DatabaseServices.Pipe pipe,
           int row, DesignMethod designMethod, bool highlight, double startInvert, double endInvert, PartProperties properties = null)       
        {
            SpreadsheetGear.IRange Cells = worksheet.Cells;

            if (properties == null)
            {
                properties = GetPipeProperties(pipe, startInvert, endInvert);
            }

            using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                if (pipe.OverrideRuleSet)
                {
                    CheckPipeOverriddenRules(pipe, properties, startInvert, endInvert, row, Cells, transaction, designMethod, highlight);
                    return;
                }
                CheckPipeRules(pipe, properties, startInvert, endInvert, row, Cells, transaction, designMethod, highlight);
            }
        }

        /// <summary>
        /// Slope is stored as a percentage of the absolute pipe slope. It is negative when the
        /// start invert lies above the end invert. Example: slope 0.02, start 10, end 9.8 gives -2;
        /// equal inverts give +2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PartProperties GetPipeProperties(Autodesk.Civil.DatabaseServices.Pipe pipe, double startInvert, double endInvert)
        {
            PartProperties properties = new PartProperties { ObjId = pipe.ObjectId };
            properties.SetPartType(pipe.Name);
            properties.DebDes(pipe.PartSizeName);

            properties.Description = pipe.Description;
            properties.SetPartSize(pipe.PartSizeName);

            properties.Invert1 = Round(startInvert, 8);
            double pipeSlope = Math.Abs(pipe.Slope);
            if (startInvert > endInvert)
            {
                properties.Slope = Round((pipeSlope * -100), 8);
            }
            else
            {
                properties.Slope = Round((pipeSlope * 100), 8);
            }

            properties.Invert2 = Round(endInvert, 8);
            // BiBs takes the 2D length. DiDw takes the inner diameter scaled by the same factor
            // used in the structure sump test. All values are rounded to 8 places.
            properties.BiBs = Round(pipe.Length2D, 8);
            properties.DiDw = Round(pipe.InnerDiameterOrWidth * DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN, 8);
            properties.MinimuCo(Round(pipe.MinimumCover, 8));
            properties.MaximuCo(Round(pipe.MaximumCover, 8));
            properties.SetRuleStyle(pipe.RuleSetStyleName);
            return properties;
        }
    }
}

/*
 * Computes and edits per-part attribute values for Civil 3D pipe-network pipes and structures. It
 * turns a pipe's start and end elevations into the level picked in user settings. It expands one
 * source attribute into numbered dynamic attributes, one per slot among each structure's inflowing
 * or outflowing pipes or its allocated catchments. It also reads or writes single pipe and
 * catchment properties. The expansion methods open their own transaction, look only at parts typed
 * Structure, and skip the rest of a structure once anything in it throws. Pipe slots are one-based
 * and catchment slots are zero-based, matching the PipeIndex values the expansion methods assign.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        /// <summary>
        /// Returns null unless the runtime type is exactly Pipe; the typeof comparison does not
        /// match subclasses. For a pipe, it picks start and end levels according to
        /// UserSettings.Default.Measurement and hands them to the overload that takes start and end
        /// values. If the setting matches none of the four branches, both values stay 0.
        /// </summary>
        private static List<decimal> GetAttributeValue(DBObject dbObject, Transaction transaction, List<string> attributeNames)
        {
            if (dbObject.GetType() == typeof(Pipe))
            {
                var pipe = dbObject as Pipe;
                // The position helpers are instance methods, so an otherwise unused instance is
                // created just to call them.
                PartAttribute partAttribute = new PartAttribute();
                double startValue = 0;
                double endValue = 0;
                // Worked levels for centre Z 100.00, InnerHeight 0.60 and WallThickness 0.05: Top
                // gives 100.35 (outer top), Crown 100.30 (inner crown), Invert 99.70 (inner
                // bottom) and Bottom 99.65 (outer bottom).
                if (UserSettings.Default.Measurement == TELBEZO.CIM.PipePlanner.Enums.Measurement.Top)
                {
                    // The nullable results are unwrapped directly; they are null only for a null
                    // pipe, and the type check above has already excluded that.
                    startValue = partAttribute.GetTopStartPosition(pipe).Value + pipe.WallThickness;
                    endValue = partAttribute.GetTopEndPosition(pipe).Value + pipe.WallThickness;
                }
                else if (UserSettings.Default.Measurement == TELBEZO.CIM.PipePlanner.Enums.Measurement.Crown)
                {
                    startValue = partAttribute.GetTopStartPosition(pipe).Value;
                    endValue = partAttribute.GetTopEndPosition(pipe).Value;

                }
                else if (UserSettings.Default.Measurement == TELBEZO.CIM.PipePlanner.Enums.Measurement.Invert)
                {
                    startValue = partAttribute.GetBottomStartPosition(pipe).Value;
                    endValue = partAttribute.GetBottomEndPosition(pipe).Value;
                }
                else if (UserSettings.Default.Measurement == TELBEZO.CIM.PipePlanner.Enums.Measurement.Bottom)
                {
                    startValue = partAttribute.GetBottomStartPosition(pipe).Value - pipe.WallThickness;
                    endValue = partAttribute.GetBottomEndPosition(pipe).Value - pipe.WallThickness;
                }
                return GetAttributeValue(pipe, transaction, startValue, endValue, attributeNames);
            }
            return null;
        }

        /// <summary>
        /// Builds one dynamic attribute per slot among the pipes that flow into (Pipe_In) or out of
        /// (Pipe_Out) each structure in the list. Slots are numbered from 1 per structure, and each
        /// slot is added once. Ids continue from the caller's id.
        /// </summary>
        internal static List<PartAttribute> GetStructureInConnectedPipes(List<PipeNetworkPart> pnp,
            int id, string namePrefix, AttributeGroup attributeGroup, PartAttribute sourceAttribute)
        {
            List<PartAttribute> attributes = new List<PartAttribute>();

            using (Transaction tr = Common.EDTBase().Database.TransactionManager.StartTransaction())
            {

                // Only structures carry connected pipes, so every other network part is ignored.
                List<PipeNetworkPart> networkPartList = pnp.Where(x => x.NetworkPartType == PipeNetworkPartType.Structure).ToList();

                for (int i = 0; i < networkPartList.Count(); i++)
                {
                    // Any exception while reading one structure abandons only that structure; the
                    // list built so far is kept and the loop moves on.
                    try
                    {
                        DBObject dBObject = Common.GetPickedObject(networkPartList[i].NetworkPartId, tr);
                        if (dBObject.GetType() == typeof(Structure))
                        {
                            Structure sObj = (dBObject as Structure);
                            // The slot counter restarts at 1 for each structure, so structures
                            // produce the same names for the same slots.
                            int count = 1;
                            for (int k = 0; k < sObj.ConnectedPipesCount; k++)
                            {
                                ObjectId pipeId = sObj.get_ConnectedPipe(k);
                                tr.GetObject(pipeId, OpenMode.ForRead);
                                // && binds tighter than ||, so a pipe counts when the group is
                                // Pipe_In and it flows in, or when the group is Pipe_Out and it
                                // flows out.
                                if (attributeGroup == AttributeGroup.Pipe_In && sObj.IsConnectedPipeFlowingIn(k)
                                    || attributeGroup == AttributeGroup.Pipe_Out && sObj.IsConnectedPipeFlowingOut(k))
                                {
                                    // This instance only probes the list for duplicates; it is
                                    // never added itself.
                                    PartAttribute attribute = new PartAttribute
                                    {
                                        name = namePrefix + "Structure-" + count.ToString() + ":" + attributeGroup.GetDisplayName() + "-",
                                    };

                                    // Display names use '#' where names use ':'. With prefix "P_"
                                    // and slot 2, the name is "P_Structure-2:<group>-" and the
                                    // display name is "P_Structure-2#<group>-".
                                    var displayName = namePrefix + "Structure-" + count.ToString() + "#" + attributeGroup.GetDisplayName() + "-";

                                    // A candidate is added only when IsStructurePresent matches no
                                    // entry already collected. For example, a structure with two
                                    // inflowing pipes yields slots 1 and 2, and a later one with
                                    // three adds only slot 3.
                                    if (attributes.Where(attribute.IsStructurePresent).ToList().Count() == 0)
                                    {
                                        attributes.Add(new PartAttribute
                                        {
                                            Id = ++id,
                                            Name = attribute.name,
                                            DisplayName = displayName,
                                            AttributeGroup = attributeGroup,
                                            AttributeType = AttributeType.Custom,
                                            IsReadOnly = sourceAttribute.IsReadOnly,
                                            NetworkType = NetworkType.Structure,
                                            PipeIndex = count,
                                            DataType = sourceAttribute.DataType,
                                            IsDynamicAttribute = true
                                        });
                                    }
                                    // The counter advances for every matching pipe, including
                                    // duplicates, so the slot number stays equal to the pipe's
                                    // position among this structure's matching pipes.
                                    count++;
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }
            }

            return attributes;
        }

        /// <summary>
        /// Expands one catchment attribute across the catchments allocated to each structure. For a
        /// double attribute in Cumulative mode it adds a single read-only entry. Otherwise it adds
        /// one entry per catchment slot, skipping slots already present.
        /// </summary>
        internal static List<PartAttribute> GetNetworkCatchments(List<PipeNetworkPart> pnp,
            Autodesk.AutoCAD.ApplicationServices.Document document, int id
            , PartAttribute attribute, CatchmentPropSettings propsSettings)
        {
            List<PartAttribute> attributes = new List<PartAttribute>();
            using (Transaction tr = document.Database.TransactionManager.StartTransaction())
            {

                List<PipeNetworkPart> networkPartList = pnp.Where(x => x.NetworkPartType == PipeNetworkPartType.Structure).ToList();

                for (int i = 0; i < networkPartList.Count(); i++)
                {
                    try
                    {
                        DBObject dBObject = Common.GetPickedObject(networkPartList[i].NetworkPartId, tr);
                        if (dBObject.GetType() == typeof(Structure))
                        {
                            Structure sObj = (dBObject as Structure);
                            Catchments catchmentEntity = new Catchments();

                            List<Catchments> CatchmentList = new List<Catchments>();

                            // Allocated catchments are looked up by the numeric value of the
                            // structure's database handle.
                            CatchmentList = catchmentEntity.GetAllocatedCatchments(sObj.Id.Handle.Value);

                            if (CatchmentList != null && CatchmentList.Count > 0)
                            {
                                for (int j = 0; j < CatchmentList.Count; j++)
                                {
                                    PartAttribute attributes1 = new PartAttribute();
                                    // Both name forms below are built from the key part (Item1)
                                    // and display part (Item2) of the source attribute's display
                                    // name.
                                    var splitDisplayName = attribute.DisplayName.SeperateKeyAndDisplayName();
                                    attributes1.displayName = string.Empty;
                                    // An aggregated value such as a summed area needs only one
                                    // column, so cumulative doubles get a single entry regardless
                                    // of catchment count.
                                    if (attribute.DataType == AttributeDataType.DoubleAttribute && propsSettings == CatchmentPropSettings.Cumulative)
                                    {
                                        // For key "K-A" and label "L", this gives
                                        // "K#A_Catchment-L": dashes in the key become '#', and the
                                        // enum member name "Catchment" is appended.
                                        attributes1.displayName = (splitDisplayName.Item1.Replace("-", "#")+ '_' + AttributeGroup.Catchment.ToString() + "-" + splitDisplayName.Item2).TrimEnd();
                                        if (attributes.Where(attributes1.IsCatchmentPresent).Count() != 0)
                                        {
                                            // An existing cumulative entry ends the catchment loop
                                            // for this structure, so later structures add nothing
                                            // more.
                                            break;
                                        }

                                        attributes.Add(new PartAttribute
                                        {
                                            Id = id + 1,
                                            Name = (attributes1.displayName.SeperateKeyAndDisplayName()).Item1,
                                            DisplayName = attributes1.displayName,
                                            DataType = attribute.DataType,
                                            UnitType = attribute.UnitType,
                                            AttributeGroup = attribute.AttributeGroup,
                                            AttributeType = AttributeType.Custom,
                                            IsReadOnly = true,
                                            NetworkType = NetworkType.Structure,
                                            PipeIndex = j,
                                            IsDynamicAttribute = true
                                        });
                                        // After the single cumulative entry is added, the loop
                                        // stops, so the per-catchment form below is never reached
                                        // in this mode.
                                        break;
                                    }
                                    // Per-catchment names carry the one-based slot. With key
                                    // "K-A", label "L" and j = 0, the result is
                                    // "K#A#1-Catchment-L".
                                    attributes1.displayName = (splitDisplayName.Item1.Replace("-", "#") + '#' + (j + 1).ToString() + "-" + AttributeGroup.Catchment.ToString() + "-" + splitDisplayName.Item2).TrimEnd();

                                    if (attributes.Where(attributes1.IsSingleCatchmentPresent).Count() == 0)
                                    {
                                        attributes.Add(new PartAttribute
                                        {
                                            Id = id + (j + 1),
                                            Name = (attributes1.displayName.SeperateKeyAndDisplayName()).Item1,
                                            DisplayName = attributes1.displayName,
                                            DataType = attribute.DataType,
                                            UnitType = attribute.UnitType,
                                            AttributeGroup = attribute.AttributeGroup,
                                            AttributeType = AttributeType.Custom,
                                            IsReadOnly = attribute.IsReadOnly,
                                            NetworkType = NetworkType.Structure,
                                            PipeIndex = j,
                                            IsDynamicAttribute = true
                                        });
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception) { }

                }
            }

            return attributes;
        }
        #region File Specific Functions
        /// <summary>
        /// Finds the pipeIndex-th pipe (one-based) among the structure's pipes that flow in, or
        /// flow out when flowDirIn is false. For example, with connected pipes [in, out, in],
        /// flowDirIn true and pipeIndex 2, it returns the third connected pipe. It returns null
        /// when fewer pipes match.
        /// </summary>
        private static Pipe GetConnectedPipe(Structure structure, bool flowDirIn, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, int pipeIndex)
        {
            if (structure == null)
            {
                return null;
            }

            // A slot beyond the total number of connected pipes cannot exist in either direction,
            // so the scan is skipped.
            if (pipeIndex > structure.ConnectedPipesCount)
            {
                return null;
            }

            List<Pipe> flowDirInPipeList = new List<Pipe>();
            for (int i = 0; i < structure.ConnectedPartCount; i++)
            {
                // `as Pipe` yields null when the connected object is not a Pipe, and that null is
                // still collected if the direction test passes.
                var pipe = transaction.GetObject(structure.get_ConnectedPipe(i), OpenMode.ForRead) as Pipe;
                if (flowDirIn)
                {
                    if (structure.IsConnectedPipeFlowingIn(i))
                    {
                        flowDirInPipeList.Add(pipe);
                    }
                }
                else
                {
                    if (structure.IsConnectedPipeFlowingOut(i))
                    {
                        flowDirInPipeList.Add(pipe);
                    }
                }

            }

            if (flowDirInPipeList.Count >= pipeIndex)
            {
                return flowDirInPipeList[pipeIndex - 1];
            }

            return null;

        }

        /// <summary>
        /// Opens pipes ForWrite, so the caller can modify the returned pipe. Unlike
        /// GetConnectedPipe, it indexes the filtered list without checking its length, so a
        /// pipeIndex past the matching pipes throws instead of returning null.
        /// </summary>
        private static Pipe GetConnectedPipeAlternateMethod(Structure structure, bool flowDirIn, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, int pipeIndex)
        {
            if (structure == null)
            {
                return null;
            }

            if (pipeIndex > structure.ConnectedPipesCount)
            {
                return null;
            }

            List<Pipe> flowDirInPipeList = new List<Pipe>();
            List<Pipe> flowDirOutPipeList = new List<Pipe>();
            for (int i = 0; i < structure.ConnectedPartCount; i++)
            {
                var pipe = transaction.GetObject(structure.get_ConnectedPipe(i), OpenMode.ForWrite) as Pipe;
                if (flowDirIn)
                {
                    if (structure.IsConnectedPipeFlowingIn(i))
                    {
                        flowDirInPipeList.Add(pipe);
                    }
                }
                else
                {
                    if (structure.IsConnectedPipeFlowingOut(i))
                    {
                        flowDirOutPipeList.Add(pipe);
                    }
                }

            }

            if (flowDirIn)
            {
                return flowDirInPipeList[pipeIndex - 1];
            }
            return flowDirOutPipeList[pipeIndex - 1];
        }

        /// <summary>
        /// A null id returns null without touching the transaction, and `as` returns null when the
        /// id refers to something other than a Structure.
        /// </summary>
        private static Structure GetAttachedStructure(ObjectId structureId, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
        {
            if (structureId == ObjectId.Null)
            {
                return null;
            }

            return transaction.GetObject(structureId, OpenMode.ForRead) as Structure;
        }

        /// <summary>
        /// Treats StartPoint.Z as the pipe's centre and subtracts half the inner height. For
        /// example, 100.00 − 0.60 / 2 gives an inner bottom of 99.70.
        /// </summary>
        private double? GetBottomStartPosition(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            return pipe.StartPoint.Z - pipe.InnerHeight / 2;
        }

        private double? GetBottomEndPosition(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            return pipe.EndPoint.Z - (pipe.InnerHeight / 2);
        }

        /// <summary>
        /// Inner crown: the invert plus the inner height. For example, 99.70 + 0.60
        /// gives 100.30.
        /// </summary>
        private double? GetTopStartPosition(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            double? startPosition = GetBottomStartPosition(pipe);

            if (startPosition != null)
            {
                return startPosition + pipe.InnerHeight;
            }
            return null;


        }
        /// <summary>
        /// No separate null test is needed on endPosition, because lifted nullable addition stays
        /// null when endPosition is null.
        /// </summary>
        private double? GetTopEndPosition(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            double? endPosition = GetBottomEndPosition(pipe);

            return endPosition + pipe.InnerHeight;
        }

        /// <summary>
        /// Returns the raw start-point Z with no half-height offset, unlike GetBottomStartPosition.
        /// </summary>
        private double? GetInvertStartPosition(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            return pipe.StartPoint.Z;
        }

        private double? GetInvertEndPosition(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            return pipe.EndPoint.Z;
        }

        /// <summary>
        /// The start-structure id identifies the upstream structure; an empty string means a null
        /// pipe or no attached structure.
        /// </summary>
        private string GetUpstreamStructure(Pipe pipe, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
        {
            if (pipe == null)
            {
                return string.Empty;
            }
            Structure structure = GetAttachedStructure(pipe.StartStructureId, transaction);
            if (structure != null)
            {
                return structure.Name;
            }
            return string.Empty;
        }


        private string GetDownstreamStructure(Pipe pipe, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
        {
            if (pipe == null)
            {
                return string.Empty;
            }
            Structure structure = GetAttachedStructure(pipe.EndStructureId, transaction);
            if (structure != null)
            {
                return structure.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads one property of the zero-based index-th catchment allocated to the structure,
        /// chosen by words in displayName. Results are rounded to 8 places and returned as text; no
        /// match, a missing value or any exception gives an empty string.
        /// </summary>
        private string GetAttachedCatchment(Structure structure, string displayName, int index)
        {
            if (structure == null)
            {
                return string.Empty;
            }
            Catchments catchment = new Catchments();
            List<Catchments> CatchmentList = new List<Catchments>();
            CatchmentList = catchment.GetAllocatedCatchments(structure.Id.Handle.Value);
            if (CatchmentList != null && CatchmentList.Count > 0)
            {
                try
                {
                    // In Cumulative mode the result covers all catchments, but index must still
                    // fall inside the list.
                    if (CatchmentList.Count <= index)
                    {
                        return string.Empty;
                    }
                    catchment = CatchmentList[index];
                    // Words are tested in the order id, area, toc, and the first match wins. A
                    // display name containing "id" anywhere, as in "width", takes the name branch.
                    if (displayName.ToLower().Contains("id"))
                    {
                        return catchment.CatchmentName;
                    }

                    else if (displayName.ToLower().Contains("area"))
                    {
                        if (UserSettings.Default.CatchmentPropSettings == CatchmentPropSettings.Cumulative)
                        {
                            // Cumulative area sums only catchments that have a time of
                            // concentration. For example, 2.0 with ToC 10 and 1.5 with none gives
                            // 2.0.
                            double cumulativeArea = 0;
                            foreach (var CurrentCatchment in CatchmentList)
                            {
                                if (CurrentCatchment.TimeOfConcentration != null)
                                {
                                    cumulativeArea += CurrentCatchment.Area;
                                }
                            }
                            return Convert.ToString(cumulativeArea.Round(8));
                        }
                        return Convert.ToString(catchment.Area.Round(8));
                    }
                    else if (displayName.ToLower().Contains("toc"))
                    {
                        if (UserSettings.Default.CatchmentPropSettings == CatchmentPropSettings.Cumulative)
                        {
                            // Cumulative time of concentration is the largest rounded value. For
                            // example, 12.5, none and 18.25 give 18.25.
                            double? toConcurrent = null;
                            foreach (var CurrentCatchment in CatchmentList)
                            {
                                if (CurrentCatchment.TimeOfConcentration != null)
                                {
                                    double toC = CurrentCatchment.TimeOfConcentration.Value.Round(8);
                                    if (toConcurrent == null || toC > toConcurrent)
                                    {
                                        toConcurrent = toC;
                                    }
                                }
                            }
                            // When no catchment has a time of concentration, control falls through
                            // to the empty result at the end.
                            if (toConcurrent != null)
                            {
                                return Convert.ToString(toConcurrent.Value.Round(8));
                            }
                        }
                        else if (catchment.TimeOfConcentration != null)
                        {
                            return Convert.ToString(catchment.TimeOfConcentration.Value.Round(8));
                        }
                    }
                    else
                    {
                        if (UserSettings.Default.CatchmentPropSettings == CatchmentPropSettings.Cumulative)
                        {
                            // Cumulative runoff coefficient is the area-weighted mean over every
                            // catchment, whether or not it has a time of concentration. For
                            // example, areas 2 and 3 with coefficients 0.5 and 0.8 give (1.0 +
                            // 2.4) / 5 = 0.68.
                            double totalArea = 0, weightedRunOffCoefficient = 0;
                            foreach (var CurrentCatchment in CatchmentList)
                            {
                                weightedRunOffCoefficient = weightedRunOffCoefficient + CurrentCatchment.Area * CurrentCatchment.RunOffCoefficient;
                                totalArea = totalArea + CurrentCatchment.Area;
                            }
                            // This is double division, so a total area of zero does not throw; 0/0
                            // produces NaN.
                            return Convert.ToString((weightedRunOffCoefficient / totalArea).Round(8));
                        }

                        return Convert.ToString(catchment.RunOffCoefficient.Round(8));

                    }
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Parses the text case-insensitively into FlowDirectionMethodType and assigns it. An
        /// unknown or null string, or a pipe not open for write, makes the parse or the assignment
        /// throw, and the method returns false. Enum.Parse also accepts a numeric string.
        /// </summary>
        private bool SetFlowDirectionMethod(Pipe pipe, string flowDirectionMethod)
        {
            try
            {
                if (pipe != null)
                {
                    FlowDirectionMethodType flowDirectionMethodType
                        = (FlowDirectionMethodType)Enum.Parse(typeof(FlowDirectionMethodType), flowDirectionMethod.ToLower(), true);

                    pipe.FlowDirectionMethod = flowDirectionMethodType;
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Same pattern for HoldOnResizeType: the name is parsed case-insensitively, and any parse
        /// or assignment failure returns false.
        /// </summary>
        private bool SetHoldOnResizeType(Pipe pipe, string holdOnResizeType)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.HoldOnResizeType = (HoldOnResizeType)Enum.Parse(typeof(HoldOnResizeType), holdOnResizeType.ToLower(), true);

                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Each grade-line setter returns true only when the assignment completes. Assigning to a
        /// pipe opened only for read throws, and that is reported as false.
        /// </summary>
        private bool SetHGLUp(Pipe pipe, double value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.HydraulicGradeLineUp = value;
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        private bool SetHGLDown(Pipe pipe, double value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.HydraulicGradeLineDown = value;
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        private bool SetEGLUp(Pipe pipe, double value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.EnergyGradeLineUp = value;
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        private bool SetEGLDown(Pipe pipe, double value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.EnergyGradeLineDown = value;
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }
        #endregion
    }

}

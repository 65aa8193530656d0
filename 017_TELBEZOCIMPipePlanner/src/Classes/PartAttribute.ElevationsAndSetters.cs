/*
 * Builds catchment column definitions for structures, reads pipe elevations, structure names and
 * catchment values, and writes edited values back to Civil 3D pipes and structures. Column
 * building opens its own transaction. The readers and setters instead work on objects and
 * transactions that the caller supplies. The pipe lookups pick the N-th inflowing or outflowing
 * pipe of a structure, using a one-based index. The setters only succeed on objects opened for
 * write, such as those GetPipeWriteMode returns. Catchment values depend on the shared
 * CatchmentPropSettings: ExcludeUnassigned turns the per-catchment values into aggregates across
 * all catchments of a structure.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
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
        /// Returns one column definition per distinct catchment column name found across all
        /// structures in pipeNetworkParts. The template partAttribute supplies the display name,
        /// data type, units and group. Duplicate names are skipped, so the number of numbered
        /// columns equals the largest catchment count on any single structure. For example,
        /// structures with 2 and 3 catchments yield columns 1, 2 and 3.
        /// </summary>
        internal static List<PartAttribute> GetCatchmentAttributes(List<PipeNetworkPart> pipeNetworkParts, Document document, int attributeId, PartAttribute partAttribute, CatchmentPropSettings catchmentPropSettings)
        {
            List<PartAttribute> catchmentAttributes = new List<PartAttribute>();
            // The transaction is only used to open objects for read and is never committed, so
            // disposing it aborts it without changing the drawing.
            using (var ts = document.Database.TransactionManager.StartTransaction())
            {
                var pipeNetwoPartsWithStructures = pipeNetworkParts.Where(x => x.Type == NetworkType.Structure).ToList();
                for (int i = 0; i < pipeNetwoPartsWithStructures.Count; i++)
                {
                    // A failure on one structure is swallowed, so that structure contributes no
                    // columns and the loop moves on to the next one.
                    try
                    {
                        var part = Common.GetDbObjectFromHandleReadMode(pipeNetwoPartsWithStructures[i].NetworkPartId, ts);
                        // Exact type comparison, so an object whose runtime type derives from
                        // Structure is not treated as one here.
                        if (part.GetType() == typeof(Structure))
                        {
                            var structure = part as Structure;
                            Catchments objCatchments = new Catchments();
                            var catchmentList = new List<Catchments>();
                            // Catchments are looked up by the structure's raw handle value rather
                            // than its ObjectId.
                            catchmentList = objCatchments.GetCatchments(structure.Id.Handle.Value);
                            if (catchmentList != null && catchmentList.Count > 0)
                            {
                                #region For each catchment

                                for (int j = 0; j < catchmentList.Count; j++)
                                {
                                    // Item1 and Item2 of the returned tuple become the two halves
                                    // of the column name, placed before and after the catchment
                                    // group label.
                                    var item2 = Extensions.GetMeaningFulColumnInfo(partAttribute.DisplayName);
                                    var columnName = string.Empty;
                                    // With ExcludeUnassigned, numeric attributes are aggregated
                                    // over all catchments, so only one unnumbered, read-only
                                    // column is produced per attribute.
                                    if (partAttribute.DataType == AttributeDataType.DoubleAttribute && catchmentPropSettings == CatchmentPropSettings.ExcludeUnassigned)
                                    {
                                        // Newlines in Item1 become spaces and TrimEnd drops
                                        // trailing whitespace left by an empty Item2. For example,
                                        // Item1 "A" and Item2 "B" give "A \n(Catchment) B".
                                        columnName = (item2.Item1.Replace("\n", " ") + " \n(" + AttributeGroup.Catchment + ") " + item2.Item2).TrimEnd();
                                        var customProps = catchmentAttributes.Where(x => x.DisplayName == columnName).Any();
                                        if (customProps) { break; }
                                        catchmentAttributes.Add(new PartAttribute()
                                        {
                                            Id = attributeId + 1,
                                            Name = Extensions.GetMeaningFulColumnInfo(columnName).Item1,
                                            DisplayName = columnName,
                                            DataType = partAttribute.DataType,
                                            UnitType = partAttribute.UnitType,
                                            AttributeGroup = partAttribute.AttributeGroup,
                                            AttributeType = AttributeType.Custom,
                                            IsReadOnly = true,
                                            NetworkType = NetworkType.Structure,
                                            PipeIndex = j,
                                            IsDynamicAttribute = true
                                        });

                                        // This break leaves the catchment loop after its first
                                        // pass, so the aggregated column is always created with
                                        // PipeIndex 0 and Id attributeId + 1.
                                        break;
                                    }
                                    else
                                    {
                                        // Numbered form. For j = 1, Item1 "A" and Item2 "B" give
                                        // "A 2\n(Catchment) B", a one-based catchment number.
                                        columnName = (item2.Item1.Replace("\n", " ") + " " + (j + 1)  + "\n(" + AttributeGroup.Catchment + ") " + item2.Item2).TrimEnd();
                                    }
                                    // Deduplicating by display name means a later structure with
                                    // fewer or equal catchments adds nothing new.
                                    var customProps1 = catchmentAttributes.Where(x => x.DisplayName == columnName).Count();
                                    if (customProps1 == 0)
                                    {
                                        // Ids are attributeId + 1, attributeId + 2 and so on,
                                        // matching the one-based number in the column name, while
                                        // PipeIndex keeps the zero-based j.
                                        catchmentAttributes.Add(new PartAttribute()
                                        {
                                            Id = attributeId + (j + 1),
                                            Name = Extensions.GetMeaningFulColumnInfo(columnName).Item1,
                                            DisplayName = columnName,
                                            DataType = partAttribute.DataType,
                                            UnitType = partAttribute.UnitType,
                                            AttributeGroup = partAttribute.AttributeGroup,
                                            AttributeType = AttributeType.Custom,
                                            IsReadOnly = partAttribute.IsReadOnly,
                                            NetworkType = NetworkType.Structure,
                                            PipeIndex = j,
                                            IsDynamicAttribute = true
                                        });
                                    }
                                }

                                #endregion For each catchment
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Empty when there are no structures, none have catchments, or every structure failed.
            return catchmentAttributes;
        }

        /// <summary>
        /// Returns the attributeIndex-th (one-based) pipe flowing into the structure when isInPipe
        /// is true, otherwise the one flowing out, opened for read. It returns null when the
        /// structure is null or there are not enough matching pipes.
        /// </summary>
        private static Pipe GetPipeReadMode(Structure structure, bool isInPipe, Transaction ts, int attributeIndex)
        {
            if (structure == null)
            {
                return null;
            }
            // Quick rejection when the index exceeds the total number of connected pipes, whatever
            // their flow direction.
            if (attributeIndex > structure.ConnectedPipesCount)
            {
                return null;
            }
            var filterdPipes = new List<Pipe>();
            // Iterates ConnectedPartCount and checks each slot's flow direction, keeping the
            // matching pipes in connection order.
            for (int i = 0; i < structure.ConnectedPartCount; i++)
            {
                var pipeLocalVariable = ts.GetObject(structure.get_ConnectedPipe(i), OpenMode.ForRead) as Pipe;
                if (isInPipe)
                {
                    if (structure.IsConnectedPipeFlowingIn(i))
                    {
                        filterdPipes.Add(pipeLocalVariable);
                    }
                }
                else
                {
                    if (structure.IsConnectedPipeFlowingOut(i))
                    {
                        filterdPipes.Add(pipeLocalVariable);
                    }
                }
            }

            // Example: 3 connected pipes, 2 flowing in; index 2 returns the second inflowing pipe,
            // while index 3 passes the earlier check but fails here and returns null.
            if (filterdPipes.Count >= attributeIndex)
            {
                return filterdPipes[attributeIndex - 1];
            }
            return null;
        }

        /// <summary>
        /// Write-mode counterpart of GetPipeReadMode. Callers must pass a one-based index within
        /// the matching pipes, because the final lookup has no count check and the list indexer
        /// throws when there are too few.
        /// </summary>
        private static Pipe GetPipeWriteMode(Structure structure, bool isInPipe, Transaction ts, int attributeIndex)
        {
            if (structure == null)
            {
                return null;
            }

            if (attributeIndex > structure.ConnectedPipesCount)
            {
                return null;
            }

            List<Pipe> filterdPipes = new List<Pipe>();
            List<Pipe> filterdPipesOut = new List<Pipe>();

            for (int i = 0; i < structure.ConnectedPartCount; i++)
            {
                // Every connected pipe is opened for write, including those that do not match the
                // requested direction.
                var pipeLocalVariable = ts.GetObject(structure.get_ConnectedPipe(i), OpenMode.ForWrite) as Pipe;
                if (isInPipe && structure.IsConnectedPipeFlowingIn(i))
                {
                    filterdPipes.Add(pipeLocalVariable);
                }

                if (!isInPipe && structure.IsConnectedPipeFlowingOut(i))
                {
                    filterdPipesOut.Add(pipeLocalVariable);
                }
            }

            if (isInPipe)
            {
                return filterdPipes[attributeIndex - 1];
            }
            else
            {
                return filterdPipesOut[attributeIndex - 1];
            }
        }

        /// <summary>
        /// Returns null for ObjectId.Null, and also when the id refers to an object that is not a
        /// Structure.
        /// </summary>
        private static Structure GetStructureReadMode(ObjectId structureId, Transaction ts)
        {
            if (structureId == ObjectId.Null)
            {
                return null;
            }

            return ts.GetObject(structureId, OpenMode.ForRead) as Structure;
        }

        /// <summary>
        /// The invert is the inside bottom: the centerline Z at the start minus half the inner
        /// height. For example, Z 100.0 and InnerHeight 0.6 give 99.7.
        /// </summary>
        private double? GetPipeStartInvertElevation(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            return pipe.StartPoint.Z - (pipe.InnerHeight / 2);
        }

        /// <summary>
        /// Same as the start invert but at EndPoint. Z 50.0 and InnerHeight 1.2 give 49.4.
        /// </summary>
        private double? GetPipeEndInvertElevation(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }
            return pipe.EndPoint.Z - (pipe.InnerHeight / 2);
        }

        /// <summary>
        /// Returns null only for a null pipe. With Z 100.0 and InnerHeight 0.6 the result is 99.7 +
        /// 0.6 = 100.3.
        /// </summary>
        private double? GetPipeStartCrownElevation(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            var startInvertElevation = GetPipeStartInvertElevation(pipe);
            if (startInvertElevation != null)
            {
                // Crown adds InnerHeight to the invert, while the invert subtracts half of
                // InnerHeight.
                return startInvertElevation.Value + pipe.InnerHeight;
            }

            return null;
        }

        private double? GetPipeEndCrownElevation(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            var endInvertElevation = GetPipeEndInvertElevation(pipe);
            // The invert is never null for a non-null pipe, so reading .Value here does not throw.
            return endInvertElevation.Value + pipe.InnerHeight;
        }

        /// <summary>
        /// The centerline elevation is just the Z coordinate of the pipe's start point.
        /// </summary>
        private double? GetPipeStartCenterlineElevation(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            return pipe.StartPoint.Z;
        }

        private double? GetPipeEndCenterlineElevation(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            return pipe.EndPoint.Z;
        }

        /// <summary>
        /// Name of the structure at the pipe's start, or empty when the pipe is null or it has no
        /// start structure.
        /// </summary>
        private string FromStructure(Pipe pipe, Transaction transaction)
        {
            if (pipe == null)
            {
                return string.Empty;
            }

            var structure = GetStructureReadMode(pipe.StartStructureId, transaction);
            if (structure != null)
            {
                return structure.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Same as FromStructure but for the structure at the pipe's end.
        /// </summary>
        private string FromStructureOut(Pipe pipe, Transaction transaction)
        {
            if (pipe == null)
            {
                return string.Empty;
            }

            var structure = GetStructureReadMode(pipe.EndStructureId, transaction);
            if (structure != null)
            {
                return structure.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns one catchment value of the structure as text, chosen by keywords in
        /// attributeName, where idx is the zero-based catchment position. Empty is returned when
        /// the structure is null, it has no catchments, idx is out of range, no value applies, or
        /// anything throws.
        /// </summary>
        private string GetCatchmentAttributeValue(Structure structure, string attributeName, int idx)
        {
            if (structure == null)
            {
                return string.Empty;
            }

            var catchment = new Catchments();
            var catchmentList = catchment.GetCatchments(structure.Id.Handle.Value);
            if (catchmentList != null && catchmentList.Count > 0)
            {
                try
                {
                    // The index is checked before any aggregation, so idx must fall within the
                    // list even in ExcludeUnassigned mode, where the aggregate ignores which
                    // catchment it points at.
                    if (catchmentList.Count <= idx)
                    {
                        return string.Empty;
                    }
                    catchment = catchmentList[idx];
                    // Keywords are tested in order: name, area, concentration, and otherwise
                    // runoff coefficient. A name containing both "name" and "area" therefore
                    // returns the catchment name.
                    if (attributeName.ToLower().Contains("name"))
                    {
                        return catchment.CatchmentName;
                    }
                    else if (attributeName.ToLower().Contains("area"))
                    {
                        // The aggregate area counts only catchments with a time of concentration.
                        // For example, areas 2 and 3 where only the first has one give 2.
                        if (UserSettings.Default.CatchmentPropSettings == CatchmentPropSettings.ExcludeUnassigned)
                        {
                            var totalArea = 0.0;
                            foreach (var catchmentLocal in catchmentList)
                            {
                                if (catchmentLocal.TimeOfConcentration != null)
                                {
                                    totalArea = totalArea + catchmentLocal.Area;
                                }
                            }
                            return Convert.ToString(totalArea.ToRoundOff(8));
                        }
                        return Convert.ToString(catchment.Area.ToRoundOff(8));

                    }
                    else if (attributeName.ToLower().Contains("concentration"))
                    {
                        if (UserSettings.Default.CatchmentPropSettings == CatchmentPropSettings.ExcludeUnassigned)
                        {
                            // Takes the largest time of concentration, each rounded to 8 places
                            // before comparing, and skips catchments without one.
                            double? maxConcentrationVal = null;
                            foreach (var catchmentLocal in catchmentList)
                            {
                                if (catchmentLocal.TimeOfConcentration != null)
                                {
                                    double localConcentration = catchmentLocal.TimeOfConcentration.Value.ToRoundOff(8);
                                    if (maxConcentrationVal == null || localConcentration > maxConcentrationVal.Value)
                                    {
                                        maxConcentrationVal = localConcentration;
                                    }
                                }
                            }
                            // When no catchment has a time of concentration, control falls through
                            // to the empty-string return at the end.
                            if (maxConcentrationVal != null)
                            {
                                return Convert.ToString(maxConcentrationVal.Value.ToRoundOff(8));
                            }
                        }
                        else
                        {
                            if (catchment.TimeOfConcentration != null)
                            {
                                return Convert.ToString(catchment.TimeOfConcentration.Value.ToRoundOff(8));
                            }
                        }
                    }
                    else
                    {
                        // Area-weighted runoff coefficient over all catchments, without the
                        // time-of-concentration filter used for area. Areas 2 and 3 with
                        // coefficients 0.5 and 0.9 give (1.0 + 2.7) / 5 = 0.74.
                        if (UserSettings.Default.CatchmentPropSettings == CatchmentPropSettings.ExcludeUnassigned)
                        {
                            var totalArea = 0.0;
                            var totalCoefficient = 0.0;
                            foreach (var catchmentLocal in catchmentList)
                            {
                                totalCoefficient = totalCoefficient + (catchmentLocal.Area * catchmentLocal.RunOffCoefficient);
                                totalArea = totalArea + catchmentLocal.Area;
                            }

                            return Convert.ToString((totalCoefficient / totalArea).ToRoundOff(8));
                        }
                        return Convert.ToString(catchment.RunOffCoefficient.ToRoundOff(8));
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while reading catchment data is turned into an empty value.
                    return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Parses value as a FlowDirectionMethodType member name, ignoring case. It returns false
        /// for a null pipe, null or unknown text, or a pipe that rejects the assignment.
        /// </summary>
        private bool SetFlowDirection(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    var result = Enum.Parse(typeof(FlowDirectionMethodType), value.ToLower(), true);
                    pipe.FlowDirectionMethod = (FlowDirectionMethodType)result;
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Same parse-and-assign pattern as SetFlowDirection, applied to HoldOnResizeType.
        /// </summary>
        private bool SetHoldOnResizeType(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.HoldOnResizeType = (HoldOnResizeType)Enum.Parse(typeof(HoldOnResizeType), value.ToLower(), true);
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// This and the next three grade-line setters assign the value directly. Each returns false
        /// when the pipe is null or the assignment throws, for instance when the pipe was not
        /// opened for write.
        /// </summary>
        private bool SetHydraulicGradeLineUp(Pipe pipe, double value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.HydraulicGradeLineUp = value;
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        private bool SetHydraulicGradeLineDown(Pipe pipe, double value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.HydraulicGradeLineDown = value;
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        private bool SetEnergyGradeLineUp(Pipe pipe, double value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.EnergyGradeLineUp = value;
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        private bool SetEnergyGradeLineDown(Pipe pipe, double value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.EnergyGradeLineDown = value;
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// The text is converted with ToGetDouble before assignment, and any conversion failure is
        /// caught and reported as false.
        /// </summary>
        private bool SetFlowRate(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.FlowRate = value.ToGetDouble();
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        private bool SetJunctionLoss(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.JunctionLoss = value.ToGetDouble();
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// The cast truncates the parsed double toward zero, so "5.9" would be stored as 5.
        /// </summary>
        private bool SetReturnPeriod(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.ReturnPeriod = (int)value.ToGetDouble();
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Delegates to AttributeUtility.SetCustomPartDataValue, passing units through unchanged,
        /// null by default.
        /// </summary>
        private bool SetPartDataValue(DBObject pipeOrStructure, string value, PartContextType partContextType, string units = null)
        {
            return AttributeUtility.SetCustomPartDataValue(pipeOrStructure, value, partContextType, units);
        }

        /// <summary>
        /// Assigns the structure's rotation directly and returns false when the structure is null
        /// or the assignment throws.
        /// </summary>
        private bool SetRotationAngle(Structure structure, double value)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                structure.Rotation = value;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Renames a pipe or structure, keeping names unique within its network. If another part of
        /// the same kind already has the name, that part is first given a random GUID name. The
        /// transaction must be able to open network parts for write.
        /// </summary>
        private bool SetPartName(DBObject dbObject, Transaction ts, string value)
        {
            if (dbObject == null)
            {
                return false;
            }
            try
            {
                // Exact-type check. Anything that is not exactly a Pipe goes to the structure
                // branch, where a failed cast leads to an exception caught below and a false
                // result.
                if (dbObject.GetType() == typeof(Pipe))
                {
                    var pipe = dbObject as Pipe;
                    var pipeNetwork = ts.GetObject(pipe.NetworkId, OpenMode.ForRead) as Network;
                    var pipeIds = pipeNetwork.GetPipeIds();
                    // Every pipe of the network is opened for write while scanning. Only the first
                    // part with a matching name is renamed, so names are assumed to be unique
                    // already.
                    foreach (ObjectId id in pipeIds)
                    {
                        var pipeLocalVariable = ts.GetObject(id, OpenMode.ForWrite) as Pipe;
                        if (pipeLocalVariable.Name == value)
                        {
                            pipeLocalVariable.Name = Guid.NewGuid().ToString();
                            break;
                        }
                    }
                    // If the target part itself already had this name, it was renamed to a GUID in
                    // the loop and is set back here.
                    pipe.Name = value;
                }
                else
                {
                    var structure = dbObject as Structure;
                    var structureNetwork = ts.GetObject(structure.NetworkId, OpenMode.ForRead) as Network;
                    var structureIds = structureNetwork.GetStructureIds();
                    foreach (ObjectId id in structureIds)
                    {
                        var structureLocalVariable = ts.GetObject(id, OpenMode.ForWrite) as Structure;
                        if (structureLocalVariable.Name == value)
                        {
                            structureLocalVariable.Name = Guid.NewGuid().ToString();
                            break;
                        }
                    }
                    structure.Name = value;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Plain rename with no network-wide uniqueness handling, unlike SetPartName. A non-Pipe
        /// that is not a Structure fails and returns false.
        /// </summary>
        private bool SetName(DBObject dbObject, string value)
        {
            if (dbObject == null)
            {
                return false;
            }
            try
            {
                if (dbObject.GetType() == typeof(Pipe))
                {
                    var pipe = dbObject as Pipe;
                    pipe.Name = value;
                }
                else
                {
                    var structure = dbObject as Structure;
                    structure.Name = value;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the structure's rim elevation directly and returns false when the write throws.
        /// </summary>
        private bool SetInsertionRimElevation(Structure structure, double value)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                structure.RimElevation = value;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the surface adjustment value, and returns false for a null structure or a failed
        /// write.
        /// </summary>
        private bool SetSurfaceAdjustmentValue(Structure structure, double value)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                structure.SurfaceAdjustmentValue = value;
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool SetAutomaticSurfaceAdjustment(Structure structure, string value)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                // Only "true", ignoring case and surrounding whitespace, enables the adjustment.
                // Any other text, such as "yes" or "1", disables it.
                structure.AutomaticRimSurfaceAdjustment = value.ToLower().Trim() == "true";
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool SetSumpElevation(Structure structure, double value)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                // The control mode is switched to elevation first so the sump elevation is the
                // value that governs the sump.
                if (structure.ControlSumpBy != StructureControlSumpType.ElevationSump)
                {
                    structure.ControlSumpBy = StructureControlSumpType.ElevationSump;
                }
                structure.SumpElevation = value;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Switches the sump control to depth before writing the depth converted by ToGetDouble.
        /// Unparsable text ends in the catch and returns false.
        /// </summary>
        private bool SetSumpDepth(Structure structure, string value)
        {
            if (structure == null)
            {
                return false;
            }

            try
            {
                if (structure.ControlSumpBy != StructureControlSumpType.DepthSump)
                {
                    structure.ControlSumpBy = StructureControlSumpType.DepthSump;
                }
                structure.SumpDepth = value.ToGetDouble();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the sump control mode by enum name. Unknown or null text returns false.
        /// </summary>
        private bool SetControlSumpBy(Structure structure, string value)
        {
            if (structure == null)
            {
                return false;
            }

            try
            {
                // The parse ignores case, so the lowercased input matches any enum member name.
                structure.ControlSumpBy = (StructureControlSumpType)Enum.Parse(typeof(StructureControlSumpType), value.ToLower(), true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets or clears a part's reference surface by name. The NONE keyword, matched ignoring
        /// case, clears it. A name that resolves to no surface returns false.
        /// </summary>
        private bool SetRefSurfaceName(DBObject dBObject, Transaction transaction, string value)
        {
            if (dBObject == null)
            {
                return false;
            }
            try
            {
                if (value.Equals(Common.NONE, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (dBObject as Part != null)
                    {
                        (dBObject as Part).RefSurfaceId = ObjectId.Null;
                    }
                    // The NONE branch reports success even when the object is not a Part and
                    // nothing was changed.
                    return true;
                }
                else
                {
                    // Common.GetSurfaceID resolves the name within the given transaction, and a
                    // null id means no match.
                    var surfaceId = Common.GetSurfaceID(value, transaction);
                    if (!surfaceId.IsNull)
                    {
                        if (dBObject as Part != null)
                        {
                            (dBObject as Part).RefSurfaceId = surfaceId;
                        }
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            // Reached when the surface name did not resolve to an id.
            return false;
        }

        /// <summary>
        /// Sets or clears a part's reference alignment by name, as SetRefSurfaceName does for
        /// surfaces. Here success is reported only when the object is a Part that was actually
        /// updated.
        /// </summary>
        private bool SetRefAlignment(DBObject dBObject, Transaction transaction, string value)
        {
            if (dBObject == null)
            {
                return false;
            }
            try
            {
                if (value.Equals(Common.NONE, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (dBObject as Part != null)
                    {
                        (dBObject as Part).RefAlignmentId = ObjectId.Null;
                        // Unlike the surface setter, a non-Part object given NONE falls through
                        // and returns false.
                        return true;
                    }
                }
                else
                {
                    var alignmentId = Common.GetAlignmentID(value, transaction);
                    if (!alignmentId.IsNull)
                    {
                        if (dBObject as Part != null)
                        {
                            (dBObject as Part).RefAlignmentId = alignmentId;
                            return true;
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }
    }
}

/*
 * Reads pipe elevations and pipe-to-structure links from Civil 3D pipe networks, and writes single
 * pipe or structure properties for the PartAttribute class. GetElevationValues picks a start and
 * end elevation from the invert and crown helpers, according to the user's Measurement setting,
 * and passes them to another overload. GetDynamicPipeAttributes opens its own transaction and
 * builds one custom attribute for each numbered inflowing or outflowing pipe slot found on any
 * structure. The Set methods, apart from SetPartDataValue, turn a null target or a failing
 * assignment into a false return instead of an exception.
 */
#region

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

#endregion

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        /// <summary>
        /// Only an object whose runtime type is exactly Pipe is handled; anything else, including a
        /// subclass, returns null. Example with StartPoint.Z 100, InnerHeight 1.2 and WallThickness
        /// 0.1: invert 99.4, crown 100.6, so Top gives 100.7, Crown 100.6, Center 99.4 and Bottom
        /// 99.3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<decimal> GetElevationValues(DBObject dbObject, Transaction transaction, List<string> attributeNames)
        {
            if (dbObject.GetType() == typeof(Pipe))
            {
                var pipe = dbObject as Pipe;
                var item = new PartAttribute();
                // These stay 0 when the setting matches none of the four branches, and the zeros
                // are passed on as they are.
                double startElevation = 0;
                double endElevation = 0;

                if (UserSettings.Default.Measurement == Measurement.Top)
                {
                    // .Value is safe here because the crown helpers return null only for a null
                    // pipe, and the `as` cast cannot fail after the exact type check.
                    startElevation = item.GetStartCrown(pipe).Value + pipe.WallThickness;
                    endElevation = item.GetEndCrown(pipe).Value + pipe.WallThickness;
                }
                else if (UserSettings.Default.Measurement == Measurement.Crown)
                {
                    startElevation = item.GetStartCrown(pipe).Value;
                    endElevation = item.GetEndCrown(pipe).Value;
                }
                else if (UserSettings.Default.Measurement == Measurement.Center)
                {
                    // The Center option uses the same invert values as the Bottom option, just
                    // without subtracting the wall thickness.
                    startElevation = item.GetStartInvert(pipe).Value;
                    endElevation = item.GetEndInvert(pipe).Value;
                }
                else if (UserSettings.Default.Measurement == Measurement.Bottom)
                {
                    startElevation = item.GetStartInvert(pipe).Value - pipe.WallThickness;
                    endElevation = item.GetEndInvert(pipe).Value - pipe.WallThickness;
                }
                return GetElevationValues(pipe, transaction, startElevation, endElevation, attributeNames);
            }

            return null;
        }

        /// <summary>
        /// Structures are scanned in list order, and within each structure pipes are numbered from
        /// 1 in connection order. Only pipes matching the group's direction are counted. Example:
        /// one structure with three inflowing pipes yields Pipe_In slots 1 to 3. A second structure
        /// with two inflowing pipes adds nothing, because its names for slots 1 and 2 already
        /// exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<PartAttribute> GetDynamicPipeAttributes(List<PipeNetworkPart> parts, int lastId,
            string prefix, AttributeGroup attributeGroup, PartAttribute template)
        {
            var list = new List<PartAttribute>();
            // The transaction is only read from and is never committed, so disposing it leaves the
            // drawing unchanged.
            using (var transaction = Common.GetActiveDocument().Database.TransactionManager.StartTransaction())
            {
                //Get Structures only.
                var structuresOnly = parts
                    .Where(x => x.Type == NetworkType.Structure).ToList();

                // Only structure parts can have connected pipes, so pipe parts in the input are
                // skipped.
                for (int i = 0; i < structuresOnly.Count(); i++)
                {
                    // Any failure while reading one structure is swallowed, so the scan continues
                    // with the next structure and that structure contributes no attributes.
                    try
                    {
                        var dbObject = Common.GetDbObject(structuresOnly[i].NetworkPartId, transaction);
                        if (dbObject.GetType() == typeof(Structure))
                        {
                            var structure = dbObject as Structure;
                            // The counter restarts for each structure, so slot numbers are per
                            // structure and not global.
                            var pipeIndex = 1;
                            for (int j = 0; j < structure.ConnectedPipesCount; j++)
                            {
                                transaction.GetObject(structure.GetConnectedPipe(j), OpenMode.ForRead);
                                // Pipe_In keeps pipes flowing into the structure and Pipe_Out
                                // keeps pipes flowing out of it. Any other group matches nothing,
                                // so the list stays empty.
                                if ((attributeGroup == AttributeGroup.Pipe_In && structure.IsConnectedPipeFlowingIn(j)) ||
                                    (attributeGroup == AttributeGroup.Pipe_Out && structure.IsConnectedPipeFlowingOut(j)))
                                {
                                    // The internal name and the display name share the prefix,
                                    // slot number and group description. They differ only in the
                                    // fixed text placed between the number and the description.
                                    var name = prefix + TELBEZO.CIM.PipePlanner.fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(716) + pipeIndex.ToString() + TELBEZO.CIM.PipePlanner.fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15492) + attributeGroup.GetDescription() + TELBEZO.CIM.PipePlanner.fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(754);
                                    var displayName = prefix + TELBEZO.CIM.PipePlanner.fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(716) + pipeIndex.ToString() + TELBEZO
                                                                               .CIM.PipePlanner.fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln
                                                                               .KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(
                                                                                   22976) +
                                                                 attributeGroup.GetDescription() + TELBEZO.CIM.PipePlanner.fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(754);
                                    //Check if attribute is already exist.
                                    if (list.Where(x => x.Name == name).Count() == 0)
                                    {
                                        // lastId is a value parameter, so ids continue from the
                                        // caller's value, but the caller's own variable is not
                                        // advanced. The template supplies only the read-only flag
                                        // and the data type.
                                        list.Add(new PartAttribute
                                        {
                                            Id = ++lastId,
                                            Name = name,
                                            DisplayName = displayName,
                                            AttributeGroup = attributeGroup,
                                            AttributeType = AttributeType.Custom,
                                            IsReadOnly = template.IsReadOnly,
                                            NetworkType = NetworkType.Structure,
                                            PipeIndex = pipeIndex,
                                            DataType = template.DataType,
                                            IsDynamicAttribute = true

                                        });
                                    }
                                    
                                    // The slot counter advances for every matching pipe, even when
                                    // its name was already present, so numbering always follows
                                    // the pipe's position on the structure.
                                    pipeIndex++;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {}
                }
            }
            return list;
        }
        #region GET_CONNECTED_PIPES ------------------------------------------------------------------------------
        /// <summary>
        /// index is 1-based among the pipes matching the requested direction. Requests beyond the
        /// connected pipe count, or beyond the matching pipes found, return null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Pipe GetConnectedPipe(Structure structure, bool flowingIn, Transaction transaction, int index)
        {
            if (structure == null)
            {
                return null;
            }

            if (index > structure.ConnectedPipesCount)
            {
                return null;
            }
            var list = new List<Pipe>();
            // The loop bound is ConnectedPartCount while the guard above uses ConnectedPipesCount.
            // Each entry is opened read-only through the caller's transaction.
            for (var i = 0; i < structure.ConnectedPartCount; i++)
            {
                var pipe = transaction.GetObject(structure.GetConnectedPipe(i), OpenMode.ForRead) as Pipe;
                if (flowingIn)
                {
                    if (structure.IsConnectedPipeFlowingIn(i))
                    {
                        list.Add(pipe);
                    }
                }
                else if (structure.IsConnectedPipeFlowingOut(i))
                {
                    list.Add(pipe);
                }
            }
            // Example: with two inflowing pipes, index 2 returns the second one found and index 3
            // returns null.
            if (list.Count >= index)
            {
                return list[index - 1];
            }

            return null;
        }

        /// <summary>
        /// Works like GetConnectedPipe, but opens every connected pipe for write in the caller's
        /// transaction, including pipes in the other direction. Instead of returning null, an index
        /// beyond the matching pipes throws from the list indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Pipe GetConnectedPipeForWrite(Structure structure, bool flowingIn, Transaction transaction, int index)
        {
            if (structure == null)
            {
                return null;
            }

            if (index > structure.ConnectedPipesCount)
            {
                return null;
            }
            var list = new List<Pipe>();
            var list2 = new List<Pipe>();
            for (var i = 0; i < structure.ConnectedPartCount; i++)
            {
                var pipe = transaction.GetObject(structure.GetConnectedPipe(i), OpenMode.ForWrite) as Pipe;
                if (flowingIn && structure.IsConnectedPipeFlowingIn(i))
                {
                    list.Add(pipe);
                }

                if (!flowingIn && structure.IsConnectedPipeFlowingOut(i))
                {
                    list2.Add(pipe);
                }
            }

            if (flowingIn)
            {
                return list[index - 1];
            }

            return list2[index - 1];
        }
        #endregion

        /// <summary>
        /// Returns null for a null id. The `as` cast also gives null when the id refers to
        /// something that is not a structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Structure GetStructure(ObjectId structureId, Transaction transaction)
        {
            if (structureId == ObjectId.Null)
            {
                return null;
            }

            return transaction.GetObject(structureId, OpenMode.ForRead) as Structure;
        }

        /// <summary>
        /// Invert is the pipe's centreline Z minus half the inner height. Example: Z 100 and
        /// InnerHeight 1.2 give 99.4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double? GetStartInvert(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            return pipe.StartPoint.Z - pipe.InnerHeight / 2.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double? GetEndInvert(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            return pipe.EndPoint.Z - pipe.InnerHeight / 2.0;
        }

        /// <summary>
        /// The crown equals the invert plus the full inner height, which lands back at centreline Z
        /// plus half the height. Example: 99.4 + 1.2 = 100.6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double? GetStartCrown(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            var b = GetStartInvert(pipe);
            if (b != null)
            {
                // Crown adds the inner height to the invert.
                return b + pipe.InnerHeight;
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double? GetEndCrown(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            var b = GetEndInvert(pipe);
            // When the invert is null, nullable arithmetic makes the result null as well, so this
            // matches the explicit check in GetStartCrown.
            return b + pipe.InnerHeight;
        }

        /// <summary>
        /// Returns the raw centreline Z of the pipe end, with no inner-height offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double? GetStartElevation(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            return pipe.StartPoint.Z;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double? GetEndElevation(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }

            return pipe.EndPoint.Z;
        }

        /// <summary>
        /// An empty string stands for a missing pipe, an unset start structure id, or an id that
        /// does not open as a structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetStartStructureName(Pipe pipe, Transaction transaction)
        {
            if (pipe == null)
            {
                return string.Empty;
            }

            var b = GetStructure(pipe.StartStructureId, transaction);
            if (b != null)
            {
                return b.Name;
            }

            return string.Empty;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetEndStructureName(Pipe pipe, Transaction transaction)
        {
            if (pipe == null)
            {
                return string.Empty;
            }

            var b = GetStructure(pipe.EndStructureId, transaction);
            if (b != null)
            {
                return b.Name;
            }

            return string.Empty;
        }
        /// <summary>
        /// The enum parse ignores case, so the lowercasing does not change which member is found. A
        /// null value, or text matching no member, throws inside the try and yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetFlowDirectionMethod(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    FlowDirectionMethodType method = (FlowDirectionMethodType)Enum.Parse(typeof(FlowDirectionMethodType), value.ToLower(), true);
                    pipe.FlowDirectionMethod = method;
                    return true;
                }
            }
            catch (Exception )
            {
            }

            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetHoldOnResize(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    // As with flow direction, an unparseable value leaves HoldOnResizeType
                    // unchanged and returns false.
                    pipe.HoldOnResizeType = (HoldOnResizeType)Enum.Parse(typeof(HoldOnResizeType), value.ToLower(), true);
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }
        /// <summary>
        /// The four grade-line setters write the value directly. Modifying an object opened
        /// read-only throws in AutoCAD, so these rely on the caller having opened the pipe for
        /// write; otherwise the catch turns that into false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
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
            catch (Exception)
            {
            }

            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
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
            catch (Exception )
            {
            }

            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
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
            catch (Exception )
            {
            }

            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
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
            catch (Exception)
            {
            }

            return false;
        }
        /// <summary>
        /// The text-to-number conversion happens inside the try, so a conversion failure also
        /// returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetFlowRate(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.FlowRate = value.ToDoubleValue();
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetJunctionLoss(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    pipe.JunctionLoss = value.ToDoubleValue();
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetReturnPeriod(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    // The double is truncated toward zero, so a parsed 10.9 becomes 10.
                    pipe.ReturnPeriod = (int)value.ToDoubleValue();
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetPartDataValue(DBObject dbObject, string fieldName,
            PartContextType context, string value = null)
        {
            // Unlike the other setters, this adds no null or exception handling of its own. Its
            // result is whatever AttributeUtility returns.
            return AttributeUtility.SetPartDataValue(dbObject, fieldName, context, value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetRotation(Structure structure, double value)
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
            catch (Exception)
            { return false; }
        }
        /// <summary>
        /// Names stay unique within the part's network. The first other part already holding the
        /// requested name is renamed to a fresh GUID string before the new name is assigned. Only
        /// the first clash is renamed, because the loop stops there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetUniqueName(DBObject dbObject, Transaction transaction, string value)
        {
            if (dbObject == null)
            {
                return false;
            }

            try
            {
                // Only an exact Pipe takes this branch. Any other object is treated as a
                // Structure, and if it is not one, the null from the cast throws inside the try
                // and yields false.
                if (dbObject.GetType() == typeof(Pipe))
                {
                    var pipe = dbObject as Pipe;
                    var network = transaction.GetObject(pipe.NetworkId, OpenMode.ForRead) as Network;
                    var pipes = network.GetPipeIds();
                    foreach (ObjectId objectId in pipes)
                    {
                        var pipe2 = transaction.GetObject(objectId, OpenMode.ForWrite) as Pipe;
                        // If the target pipe itself already has this name, it is first renamed to
                        // a GUID and then set back to the value below, so the result is the same.
                        if (pipe2.Name == value)
                        {
                            pipe2.Name = Guid.NewGuid().ToString();
                            break;
                        }
                    }
                    pipe.Name = value;
                }
                else
                {
                    var structure = dbObject as Structure;
                    var network = transaction.GetObject(structure.NetworkId, OpenMode.ForRead) as Network;
                    var pipes = network.GetStructureIds();
                    foreach (ObjectId objectId in pipes)
                    {
                        // Every structure in the network is opened for write while being compared,
                        // not only the one that gets renamed.
                        var str = transaction.GetObject(objectId, OpenMode.ForWrite) as Structure;
                        if (str.Name == value)
                        {
                            str.Name = Guid.NewGuid().ToString();
                            break;
                        }
                    }
                    structure.Name = value;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the name without checking the network for duplicates. An object that is not a Pipe
        /// and not a Structure fails the cast, and the resulting exception yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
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
                    var item = dbObject as Pipe;
                    item.Name = value;
                }
                else
                {
                    var item = dbObject as Structure;
                    item.Name = value;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetRimElevation(Structure structure, double value)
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
        [MethodImpl(MethodImplOptions.NoInlining)]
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
        /// <summary>
        /// The flag is set true only when the trimmed, lowercased input equals the fixed comparison
        /// text. Every other input, including an empty string, sets it false. A null value throws
        /// and returns false, leaving the flag untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetAutomaticRimSurfaceAdjustment(Structure structure, string value)
        {
            if (structure == null)
            {
                return false;
            }

            try
            {
                structure.AutomaticRimSurfaceAdjustment =
                    value.ToLower().Trim() == TELBEZO.CIM.PipePlanner.fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22984);
                return true;
            }
            catch
            {
                return false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetSumpElevation(Structure structure, double value)
        {
            if (structure == null)
            {
                return false;
            }

            try
            {
                // The sump control mode is switched to by-elevation before assigning, so the
                // structure is driven by the new elevation rather than by a depth.
                if (structure.ControlSumpBy != StructureControlSumpType.ByElevation)
                {
                    structure.ControlSumpBy = StructureControlSumpType.ByElevation;
                }

                structure.SumpElevation = value;
                return true;
            }
            catch
            {
                return false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetSumpDepth(Structure structure, string value)
        {
            if (structure == null)
            {
                return false;
            }

            try
            {
                // In the same way, the mode is switched to by-depth before the depth is written.
                // Between them, SetSumpElevation and SetSumpDepth leave the structure in whichever
                // mode was written last.
                if (structure.ControlSumpBy != StructureControlSumpType.ByDepth)
                {
                    structure.ControlSumpBy = StructureControlSumpType.ByDepth;
                }

                structure.SumpDepth = value.ToDoubleValue();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}

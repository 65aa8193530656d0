/*
 * Reads pipe elevations and structure connections from the Civil 3D drawing and writes single
 * attribute values back onto pipes and structures. The elevation helpers derive invert, crown and
 * center from a pipe's end-point Z and inner height. GetPipeDepths picks one pair of elevations by
 * the user's Measurement setting and hands it to GetPipeDepthAtSampleInterval.
 * GetPipeInOutAttributes numbers the pipes flowing into or out of structures as dynamic
 * attributes, and GetConnectedPipe and GetConnectedPipeForWrite resolve such a 1-based number back
 * to a pipe. Each setter changes one property inside the caller's transaction; all but
 * SetCustomPartData catch exceptions and return false instead of throwing.
 */
namespace TELBEZO.CIM.PipePlanner.Classes
{
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.Civil.DatabaseServices;
    using TELBEZO.CIM.PipePlanner.Enums;
    using TELBEZO.Util.CommonDialogs;
    using TELBEZO.Wpf.Shared;
    using TELBEZO.Wpf.Shared.Handles;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows;

    public partial class PartAttribute
    {
        /// <summary>
        /// Puts each message into its own row of a one-column table and shows it in a modal report
        /// dialog owned by the pipe planner edit window. The dialog opens even for an empty list,
        /// with a table that has no columns.
        /// </summary>
        private static void ShowMessages(List<string> messages)

        {
            DataTable dt = new DataTable(Resources.PART_ATTRIBUTES);
            // The single message column is only created when there is at least one row to fill it.
            if (messages.Count > 0)
            {
                dt.Columns.Add(Resources.MESSAGE);
            }
            foreach (string item in messages)
            {
                DataRow dr = dt.NewRow();
                dr[Resources.MESSAGE] = item;
                dt.Rows.Add(dr);
            }
            DataTableReportForm form = new DataTableReportForm(((AddIn)Commands.GetAddIn()).Environment.ApplicationDisplayName, Resources.INFORMATION, dt);
            form.ShowDialog(new Win32WinFormWrapper(PipePlannerEditWindow.GetInstance()));
        }

        /// <summary>
        /// Returns null for anything whose runtime type is not exactly Pipe, because the test
        /// compares types with == and does not use "is". The messages list is passed on so the
        /// sampling step can add to it.
        /// </summary>
        private static List<decimal> GetPipeDepths(DBObject dbObject, Transaction transaction, List<string> messages)
        {
            if (dbObject.GetType() == typeof(Pipe))
            {
                Pipe pipe = dbObject as Pipe;
                PartAttribute partAttribute = new PartAttribute();
                // If Measurement matches none of the four cases, both elevations stay 0 and the
                // depth is sampled against zero.
                double startElevation = 0d;
                double endElevation = 0d;
                // Top and Bottom measure the outer pipe surface: Top adds the wall thickness to
                // the crown, and Bottom subtracts it from the invert. For example, crown 105.5
                // with wall 0.1 gives 105.6.
                if (UserSettings.Default.Measurement == Measurement.Top)
                {
                    // .Value cannot fail here, because the crown and invert helpers return null
                    // only for a null pipe, and pipe is not null in this branch.
                    startElevation = partAttribute.GetStartCrown(pipe).Value + pipe.WallThickness;
                    endElevation = partAttribute.GetEndCrown(pipe).Value + pipe.WallThickness;
                }
                else if (UserSettings.Default.Measurement == Measurement.Crown)
                {
                    startElevation = partAttribute.GetStartCrown(pipe).Value;
                    endElevation = partAttribute.GetEndCrown(pipe).Value;
                }
                else if (UserSettings.Default.Measurement == Measurement.Invert)
                {
                    startElevation = partAttribute.GetStartInvert(pipe).Value;
                    endElevation = partAttribute.GetEndInvert(pipe).Value;
                }
                else if (UserSettings.Default.Measurement == Measurement.Bottom)
                {
                    startElevation = (partAttribute.GetStartInvert(pipe).Value - pipe.WallThickness);
                    endElevation = (partAttribute.GetEndInvert(pipe).Value - pipe.WallThickness);
                }
                return GetPipeDepthAtSampleInterval(pipe, transaction, startElevation, endElevation, messages);
            }
            return null;
        }

        /// <summary>
        /// Builds one attribute per numbered pipe slot. For each structure, the pipes matching the
        /// group (flowing in for Pipe_In, flowing out for Pipe_Out) are numbered 1, 2, … in
        /// connection order. A name is added only once across all structures, so the list ends up
        /// as long as the largest count of matching pipes on any one structure.
        /// </summary>
        public static List<PartAttribute> GetPipeInOutAttributes(List<PipeNetworkPart> pipeNetworkParts, Document document, int attributeId, string propertyName, AttributeGroup attributeGroup, PartAttribute partAttributePipeInOut)
        {
            var list = new List<PartAttribute>();
            // The transaction is only read from and is disposed without Commit, so nothing in the
            // drawing changes.
            using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
            {
                // Pipes are skipped here, because in/out attributes are defined per structure.
                List<PipeNetworkPart> structureParts = pipeNetworkParts.Where(part => part.PartCategory == PartCategory.Structure).ToList();
                for (int partIndex = 0; partIndex < structureParts.Count(); partIndex++)
                {
                    // A failure on one structure skips that structure and keeps the attributes
                    // already collected.
                    try
                    {

                        DBObject dbObject = PipeNetworkUtility.GetDbObjectFromHandleReadMode(structureParts[partIndex].PipeNetworkPartId, document, transaction);
                        if (dbObject.GetType() == typeof(Structure))
                        {
                            Structure structure = dbObject as Structure;
                            // Restarts at 1 for each structure, so the numbers match the 1-based
                            // pipeIndex that GetConnectedPipe expects.
                            int paireIndex = 1;
                            for (int index = 0; index < structure.ConnectedPipesCount; index++)
                            {
                                var connectedPipe = transaction.GetObject(structure.GetConnectedPipe(index), OpenMode.ForRead, false);
                                if ((attributeGroup == AttributeGroup.Pipe_In && structure.IsConnectedPipeFlowingIn(index)) || (attributeGroup == AttributeGroup.Pipe_Out && structure.IsConnectedPipeFlowingOut(index)))
                                {
                                    // The name joins propertyName, the slot number and the group
                                    // text, e.g. propertyName_2_<group text>_. The display name
                                    // uses Resources.D_PIPE as the separator instead of an
                                    // underscore.
                                    var name = propertyName + "_" + paireIndex.ToString() + "_" + ((AttributeGroup)attributeGroup).ReplaceUnderScoreToBlank() + "_";
                                    var dislayName = propertyName + "_" + paireIndex.ToString() + Resources.D_PIPE + ((AttributeGroup)attributeGroup).ReplaceUnderScoreToBlank() + "_";
                                    if (list.Where(attribute => attribute.Name == name).Count() == 0)
                                    {
                                        // Ids continue from attributeId with a pre-increment, so
                                        // the first new attribute gets attributeId + 1. The
                                        // read-only flag and data type come from the template
                                        // attribute.
                                        list.Add(new PartAttribute
                                        {
                                            Id = ++attributeId,
                                            Name = name,
                                            DisplayName = dislayName,
                                            AttributeGroup = attributeGroup,
                                            AttributeType = AttributeType.Custom,
                                            IsReadOnly = partAttributePipeInOut.IsReadOnly,
                                            NetworkType = NetworkType.Structure,
                                            PipeIndex = paireIndex,
                                            DataType = partAttributePipeInOut.DataType,
                                            IsDynamicAttribute = true
                                        });
                                    }
                                    // Counts only matching pipes, so a pipe flowing the other way
                                    // does not use up a slot number.
                                    paireIndex++;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        continue;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// pipeIndex is 1-based. The method collects, in connection order, the pipes flowing in (or
        /// out) and returns the pipeIndex-th one. It returns null when there are fewer matches or
        /// no structure.
        /// </summary>
        private static Pipe GetConnectedPipe(Structure structure, bool isFlowingIn, Transaction transaction, int pipeIndex)
        {
            if (structure == null)
            {
                return null;
            }
            // Early exit when the index exceeds the total number of connected pipes, before
            // anything is opened.
            if (pipeIndex > structure.ConnectedPipesCount)
            {
                return null;
            }
            List<Pipe> listPipe = new List<Pipe>();
            for (int i = 0; i < structure.ConnectedPartCount; i++)
            {
                Pipe pipe = transaction.GetObject(structure.GetConnectedPipe(i), OpenMode.ForRead) as Pipe;
                if (isFlowingIn)
                {
                    if (structure.IsConnectedPipeFlowingIn(i))
                    {
                        listPipe.Add(pipe);
                    }
                }
                else
                {
                    if (structure.IsConnectedPipeFlowingOut(i))
                    {
                        listPipe.Add(pipe);
                    }
                }
            }
            // For example, with two inflowing pipes, pipeIndex 2 returns the second one and
            // pipeIndex 3 returns null.
            if (listPipe.Count >= pipeIndex)
            {
                return listPipe[pipeIndex - 1];
            }
            return null;
        }

        /// <summary>
        /// Same numbering as GetConnectedPipe, but every connected pipe is opened for write, and
        /// the list is indexed without a count check. A pipeIndex of 0, or one above the number of
        /// matching pipes, throws ArgumentOutOfRangeException instead of returning null.
        /// </summary>
        private static Pipe GetConnectedPipeForWrite(Structure structure, bool isFlowingIn, Transaction transaction, int pipeIndex)
        {
            if (structure == null)
            {
                return null;
            }
            if (pipeIndex > structure.ConnectedPipesCount)
            {
                return null;
            }
            List<Pipe> listPipeIn = new List<Pipe>();
            List<Pipe> listPipeOut = new List<Pipe>();
            for (int i = 0; i < structure.ConnectedPartCount; i++)
            {
                Pipe pipe = transaction.GetObject(structure.GetConnectedPipe(i), OpenMode.ForWrite) as Pipe;
                if (isFlowingIn)
                {
                    if (structure.IsConnectedPipeFlowingIn(i))
                    {
                        listPipeIn.Add(pipe);
                    }
                }
                if (!isFlowingIn)
                {
                    if (structure.IsConnectedPipeFlowingOut(i))
                    {
                        listPipeOut.Add(pipe);
                    }
                }
            }
            if (isFlowingIn)
            {
                return listPipeIn[pipeIndex - 1];
            }
            return listPipeOut[pipeIndex - 1];
        }

        /// <summary>
        /// An end with no structure has ObjectId.Null, which gives null here. Anything that is not
        /// a Structure also gives null through the "as" cast.
        /// </summary>
        private static Structure GetStructure(ObjectId structureId, Transaction transaction)
        {
            if (structureId == ObjectId.Null)
            {
                return null;
            }
            return transaction.GetObject(structureId, OpenMode.ForRead) as Structure;
        }

        /// <summary>
        /// Treats the end-point Z as the pipe centerline and takes the invert as center minus half
        /// the inner height. For example, Z 105.0 with inner height 1.0 gives 104.5.
        /// </summary>
        private Nullable<double> GetStartInvert(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }
            return pipe.StartPoint.Z - (pipe.InnerHeight / 2);
        }

        private Nullable<double> GetEndInvert(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }
            return pipe.EndPoint.Z - (pipe.InnerHeight / 2);
        }

        private Nullable<double> GetStartCrown(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }
            var s = GetStartInvert(pipe);
            if (s.HasValue)
            {
                // Crown is the invert plus the inner height. For example, invert 104.5
                // with inner height 1.0 gives 105.5.
                return s.Value + pipe.InnerHeight;
            }
            return null;
        }

        private Nullable<double> GetEndCrown(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }
            // If the end invert were null, the lifted addition would also give null.
            return GetEndInvert(pipe) + pipe.InnerHeight;
        }

        /// <summary>
        /// Returns the raw end-point Z, which is the same centerline value that the invert and
        /// crown formulas start from.
        /// </summary>
        private Nullable<double> GetStartCenter(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }
            return pipe.StartPoint.Z;
        }

        private Nullable<double> GetEndCenter(Pipe pipe)
        {
            if (pipe == null)
            {
                return null;
            }
            return pipe.EndPoint.Z;
        }

        /// <summary>
        /// Returns an empty string both for a null pipe and for a pipe whose start has no
        /// structure, so callers cannot tell these cases apart.
        /// </summary>
        private string GetStartStructureName(Pipe pipe, Transaction transaction)
        {
            if (pipe == null)
            {
                return string.Empty;
            }
            Structure structureStart = GetStructure(pipe.StartStructureId, transaction);
            if (structureStart != null)
            {
                return structureStart.Name;
            }
            return string.Empty;
        }

        private string GetEndStructureName(Pipe pipe, Transaction transaction)
        {
            if (pipe == null)
            {
                return string.Empty;
            }
            Structure structureEnd = GetStructure(pipe.EndStructureId, transaction);
            if (structureEnd != null)
            {
                return structureEnd.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Parses the text as a FlowDirectionMethodType name, ignoring case. An unknown name or a
        /// null value throws inside the try, and the method returns false.
        /// </summary>
        private bool SetFlowDirectionMethod(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    var type = (FlowDirectionMethodType)Enum.Parse(typeof(FlowDirectionMethodType), value.ToLower(), true);
                    pipe.FlowDirectionMethod = type;
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Same parsing as SetFlowDirectionMethod, applied to HoldOnResizeType.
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
        /// This setter and the three grade-line setters that follow take an already converted
        /// double. They return false for a null pipe or when the assignment throws.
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
        /// Converts the text with ToGetDouble. Any exception from the conversion or the assignment
        /// is reported as false.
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

        private bool SetReturnPeriod(Pipe pipe, string value)
        {
            try
            {
                if (pipe != null)
                {
                    // The cast truncates toward zero, so 2.7 becomes a return period of 2.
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
        /// Passes the result of AttributeUtility.SetCustomPartDataValue through unchanged, and has
        /// no try block of its own.
        /// </summary>
        private bool SetCustomPartData(DBObject dbObject, string propertyName, PartContextType partContextType, string value = null)
        {
            var result = AttributeUtility.SetCustomPartDataValue(dbObject, propertyName, partContextType, value);
            return result;
        }

        /// <summary>
        /// Returns false for a null structure or when the assignment throws. The rotation value is
        /// assigned as given, without conversion.
        /// </summary>
        private bool SetRotation(Structure structure, double rotation)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                structure.Rotation = rotation;
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Frees the name within the part's own network before assigning it. The first other part
        /// that already holds the name gets a new GUID as its name. If the part itself holds the
        /// name, it is renamed and then set back. Every part in the network is opened for write
        /// during the search.
        /// </summary>
        private bool SetUniqueName(DBObject dbObject, Transaction transaction, string name)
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
                    var network = transaction.GetObject(pipe.NetworkId, OpenMode.ForRead) as Network;
                    var pipeIds = network.GetPipeIds();
                    foreach (ObjectId pipeId in pipeIds)
                    {
                        // The loop stops at the first match, so only one existing holder of the
                        // name is renamed.
                        var pipeLoop = transaction.GetObject(pipeId, OpenMode.ForWrite) as Pipe;
                        if (pipeLoop.Name == name)
                        {
                            pipeLoop.Name = Guid.NewGuid().ToString();
                            break;
                        }
                    }
                    // The assignment comes after the loop, so the search never renames the target
                    // itself after it has received the new name.
                    pipe.Name = name;
                }
                else
                {
                    var structure = dbObject as Structure;
                    var network = transaction.GetObject(structure.NetworkId, OpenMode.ForRead) as Network;
                    var structureIds = network.GetStructureIds();
                    foreach (ObjectId structureId in structureIds)
                    {
                        var structureLoop = transaction.GetObject(structureId, OpenMode.ForWrite) as Structure;
                        if (structureLoop.Name == name)
                        {
                            structureLoop.Name = Guid.NewGuid().ToString();
                            break;
                        }
                    }
                    structure.Name = name;
                }
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Assigns the name directly, without checking other parts in the network. Use
        /// SetUniqueName when the name must stay unique.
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
                    (dbObject as Pipe).Name = value;
                }
                else
                {
                    (dbObject as Structure).Name = value;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool SetSurfaceAdjustmentValue(Structure structure, double value)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                // Returns false for a null structure or when the assignment throws.
                structure.SurfaceAdjustmentValue = value;
                return true;
            }
            catch
            {
            }
            return false;
        }

        private bool SetAutomaticRimSurfaceAdjustment(Structure structure, string value)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                // Compares the lowercased, trimmed text with Resources.YES. Any other text,
                // including an empty string, turns automatic rim surface adjustment off.
                structure.AutomaticRimSurfaceAdjustment = value.ToLower().Trim() == Resources.YES;
                return true;
            }
            catch
            {
            }
            return false;
        }

        private bool SetSumpElevation(Structure structure, double elevation)
        {
            if (structure == null)
            {
                return false;
            }
            try
            {
                // The structure is first switched to control its sump by elevation, so that the
                // elevation assigned next is the value that defines the sump.
                if (structure.ControlSumpBy != StructureControlSumpType.ByElevation)
                {
                    structure.ControlSumpBy = StructureControlSumpType.ByElevation;
                }
                structure.SumpElevation = elevation;
                return true;
            }
            catch
            {
            }
            return false;
        }
    }
}

/*
 * Writes edited attribute text onto Civil 3D pipe-network objects (pipes, structures and
 * catchments) and formats some pipe values back into text. Most setters return false when the
 * object is null or when anything throws, and true after the assignment. The wrappers that take an
 * object, a transaction, a property name and a value pass their arguments on to a helper and drop
 * the ones it does not take. Name setters keep a name unique: any part of the same kind, or any
 * catchment, that already has the new name is first renamed to a fresh GUID string. Elevation
 * setters divide the entered number by PropUnitConverter.Elevation and then call SetPipeElevation
 * with flags that choose the end and the surface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DataShortcuts;
using Autodesk.Civil.Settings;
using Entity = Autodesk.Civil.DatabaseServices.Entity;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        #region Method
        private bool SetPipeFlowRate(Pipe aPipe, string sValue)
        {
            try
            {
                if (aPipe != null)
                {
                    aPipe.FlowRate = sValue.ToDouble();
                    return true;
                }
            }
            catch (System.Exception) { }
            return false;
        }
        /// <summary>
        /// Same pattern as the flow-rate setter, applied to the junction loss.
        /// </summary>
        private bool SetPipeJunctionLoss(Pipe aPipe, string sValue)
        {
            try
            {
                if (aPipe != null)
                {
                    aPipe.JunctionLoss = sValue.ToDouble();
                    return true;
                }
            }
            catch (System.Exception) { }
            return false;
        }
        /// <summary>
        /// ReturnPeriod takes an integer, so the parsed double is cast with (int), which truncates
        /// toward zero: "10.9" becomes 10 and "-2.5" becomes -2.
        /// </summary>
        private bool SetPipeReturnPeriod(Pipe aPipe, string sValue)
        {
            try
            {
                if (aPipe != null)
                {
                    aPipe.ReturnPeriod = (int)sValue.ToDouble();
                    return true;
                }
            }
            catch (System.Exception) { }
            return false;
        }
        /// <summary>
        /// The result comes entirely from AttributeUtility.SetAttribute; when the caller leaves
        /// value out, null is passed.
        /// </summary>
        private bool ExecuteAttributeAction(DBObject dbObject, string name, PartContextType partContextType, string value = null)
        {
            return AttributeUtility.SetAttribute(dbObject, name, partContextType, value);
        }
        /// <summary>
        /// Writes the double straight into Rotation with no unit conversion, so the caller must
        /// supply the value in the unit Rotation uses.
        /// </summary>
        private bool ExecuteStructureAction(Structure structure, double value)
        {
            if (structure == null) return false;
            try
            {
                structure.Rotation = value;
                return true;
            }
            catch (System.Exception) { return false; }
        }
        /// <summary>
        /// Only an object whose exact type is Pipe takes the pipe branch; every other object is
        /// cast with as Structure. Each branch walks its network's pipe or structure ids, stops at
        /// the first part already named value, renames that part to a GUID and then names the
        /// target. Example: a network holds "P1" and "P2", and "P2" is set to "P1"; the first pipe
        /// becomes a GUID string and the second becomes "P1". If the target already has the name,
        /// it is renamed and then set back.
        /// </summary>
        private bool ExecutePartAction(DBObject partObj, Transaction transaction, string value)
        {
            if (partObj == null)
                return false;

            try
            {
                if (partObj.GetType() == typeof(Pipe))
                {
                    var pipe = partObj as Pipe;
                    foreach (var pipeId in (transaction.GetObject(((Part)pipe).NetworkId,
                                 OpenMode.ForRead) as Network).GetPipeIds())
                    {
                        // Each pipe is opened for write so that a match can be renamed without
                        // being opened a second time.
                        var beAssignPipe = transaction.GetObject(pipeId, OpenMode.ForWrite) as Pipe;
                        if (((Entity)beAssignPipe).Name == value)
                        {
                            ((Entity)beAssignPipe).Name = Guid.NewGuid().ToString();
                            break;
                        }
                    }

                    ((Entity)pipe).Name = value;
                }
                else
                {
                    var structure = partObj as Structure;

                    foreach (var structureId in (transaction.GetObject(((Part)structure).NetworkId,
                                 OpenMode.ForRead) as Network).GetStructureIds())
                    {
                        // Only the first structure with a matching name is renamed; the break
                        // stops the search there.
                        var beAssignStructure = transaction.GetObject(structureId, OpenMode.ForWrite) as Structure;
                        if (((Entity)beAssignStructure).Name == value)
                        {
                            ((Entity)beAssignStructure).Name = Guid.NewGuid().ToString();
                            break;
                        }
                    }

                    ((Entity)structure).Name = value;
                }

                return true;
            }
            catch (System.Exception) { return false; }
        }
        /// <summary>
        /// Unlike ExecutePartAction, this does not check for duplicate names. An object that is
        /// neither a Pipe nor a Structure becomes a null reference after the cast, and the
        /// exception that follows is caught and returned as false.
        /// </summary>
        private bool SetName(DBObject dbObject, string value)
        {
            if (dbObject == null)
                return false;

            try
            {
                if (dbObject.GetType() == typeof(Pipe))
                {
                    ((Entity)(dbObject as Pipe)).Name = value;
                }
                else
                {
                    ((Entity)(dbObject as Structure)).Name = value;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Writes RimElevation directly from the double that the caller passes in.
        /// </summary>
        private bool SetStructureProperties(Structure structure, double value)
        {
            if (structure == null) return false;
            try
            {
                structure.RimElevation = value;

                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// The double overload writes SurfaceAdjustmentValue. The string overload below turns
        /// automatic rim surface adjustment on or off.
        /// </summary>
        private bool ControlStructureRimElevation(Structure structure, double value)
        {
            if (structure == null) return false;
            try
            {
                structure.SurfaceAdjustmentValue = value;

                return true;
            }
            catch { return false; }
        }
        private bool ControlStructureRimElevation(Structure structure, string value)
        {
            if (structure == null) return false;
            try
            {
                // Automatic adjustment is enabled only by "true", checked after lowercasing and
                // trimming, so " TRUE " works. Any other text, such as "yes" or "1", turns it off.
                // A null value throws and gives false.
                structure.AutomaticRimSurfaceAdjustment = value.ToLower().Trim() == "true";

                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// The control mode is switched to Depth before the depth is written, so the sump is
        /// governed by the value being set. The mode is written only when it is not already Depth.
        /// </summary>
        private bool ControlSumpDepth(Structure structure, double value)
        {
            if (structure == null) return false;
            try
            {
                if (structure.ControlSumpBy != StructureControlSumpType.Depth)
                {
                    structure.ControlSumpBy = StructureControlSumpType.Depth;
                }

                structure.SumpDepth = value;

                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Mirrors ControlSumpDepth: it forces Elevation mode, then stores the parsed text as the
        /// sump elevation.
        /// </summary>
        private bool ControlSumpElevation(Structure structure, string value)
        {
            if (structure == null) return false;
            try
            {
                if (structure.ControlSumpBy != StructureControlSumpType.Elevation)
                {
                    structure.ControlSumpBy = StructureControlSumpType.Elevation;
                }

                structure.SumpElevation = value.ToDouble();

                return true;
            }
            catch { return false; }
        }
        private bool RadioButton(Structure structure, string value)
        {
            if (structure == null) return false;
            try
            {
                // Enum.Parse is called with ignoreCase set to true, so any casing of a member name
                // is accepted. Text that names no member of StructureControlSumpType throws, and
                // the method returns false.
                structure.ControlSumpBy = (StructureControlSumpType)Enum.Parse(typeof(StructureControlSumpType), value.ToLower(), true);

                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// The no-selection message, matched without regard to case, clears the reference surface.
        /// Any other text is looked up as a surface through Common.GetSurfaceObjectId, and a null
        /// id there gives false.
        /// </summary>
        private bool ApplyReferenceSurface(DBObject partObj, Transaction transaction, string value)
        {
            if (partObj == null) return false;
            try
            {
                if (value.Equals(Common.NO_SELECT_MESSAGE, StringComparison.InvariantCultureIgnoreCase))
                {
                    // An object that is not a Part is left unchanged, but it still counts as
                    // success in both branches.
                    if (partObj as Part != null)
                        (partObj as Part).RefSurfaceId = ObjectId.Null;

                    return true;
                }

                var val = Common.GetSurfaceObjectId(value, transaction);
                if (!val.IsNull)
                {
                    if (partObj as Part != null)
                        (partObj as Part).RefSurfaceId = val;

                    return true;
                }
                else return false;

            }
            catch { return false; }
        }
        /// <summary>
        /// Unlike ApplyReferenceSurface, an object that is not a Part returns false both when
        /// clearing and when assigning.
        /// </summary>
        private bool ApplyReferenceAlignment(DBObject partObj, Transaction transaction, string value)
        {
            if (partObj == null) return false;
            try
            {
                if (value.Equals(Common.NO_SELECT_MESSAGE, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (partObj as Part != null)
                    {
                        (partObj as Part).RefAlignmentId = ObjectId.Null;
                        return true;
                    }

                    return false;
                }
                else
                {
                    var val = Common.GetAlignmentId(value, transaction);
                    if (!val.IsNull)
                    {
                        if (partObj as Part != null)
                        {
                            (partObj as Part).RefAlignmentId = val;
                            return true;
                        }

                        return false;
                    }
                    else return false;
                }
            }
            catch { return false; }
        }
        /// <summary>
        /// controlRow indexes the list of catchments for this structure, found by its handle value.
        /// An index outside the list throws and gives false. The branch is picked from the
        /// lowercased property name: first "name", then "rc", then "custom". The first match wins,
        /// so a name such as "rcname" goes to the name branch.
        /// </summary>
        private bool SetCatchmentProperties(Structure structure, Transaction transaction, string property, int controlRow, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;
            if (controlRow == -1)
                return false;

            // This instance is only used to call GetAllCatchments; it is replaced by the entry at
            // controlRow.
            Catchments catchment = new Catchments();
            var catchmentList = catchment.GetAllCatchments(structure.Id.Handle.Value);
            if (catchmentList != null && catchmentList.Count > 0)
            {
                try
                {
                    catchment = catchmentList[controlRow];

                    var handle = new Handle(catchment.CatchmentId);
                    // The stored catchment id is a handle value, which the current project
                    // database turns back into an ObjectId. A null result stops the method before
                    // the object is opened.
                    var Id = Common.AutoCADProject().Database.GetObjectId(false, handle, 0);
                    if (Id == ObjectId.Null) return false;

                    var catchmentObj = transaction.GetObject(Id, OpenMode.ForWrite) as Catchment;

                    if (property.ToLower().Contains("name"))
                    {
                        // A rename happens only when the name changes. A catchment in the
                        // project-wide cache that already has the new name is renamed to a GUID
                        // first, so the two never share a name.
                        if (!((Entity)catchmentObj).Name.Equals(value))
                        {
                            var CatchmentThatHasSameName = Common.AllCatchments.FirstOrDefault(x => x.CatchmentName == value);
                            if (CatchmentThatHasSameName != null)
                            {
                                var handleO = new Handle(CatchmentThatHasSameName.CatchmentId);
                                var Ids = Common.AutoCADProject().Database.GetObjectId(false, handleO, 0);
                                if (Ids != ObjectId.Null)
                                {
                                    var catchmentt = transaction.GetObject(Ids, OpenMode.ForWrite) as Catchment;
                                    ((Entity)catchmentt).Name = System.Guid.NewGuid().ToString();
                                }
                            }

                            ((Entity)catchmentObj).Name = value;
                            Common.ProjectModified(true);
                            // The cached entry for this catchment is updated in place so the list
                            // reflects the new name without a full reload.
                            Common.AllCatchments.Where(x => x.StructureId == structure.Id.Handle.Value && x.CatchmentId == catchment.CatchmentId).FirstOrDefault().CatchmentName = value;

                            // The catchment that was renamed to a GUID still has its old name in
                            // the cache, so the whole list is rebuilt from the project.
                            if (CatchmentThatHasSameName != null)
                            {
                                Catchments c = new Catchments();
                                Common.AllCatchments = c.GetAllCatchments(Common.AutoCADProject());
                            }
                        }
                    }
                    else if (property.ToLower().Contains("rc"))
                    {
                        // After the write, the stored coefficient is read back, and the project is
                        // marked as modified only if it now equals the requested value.
                        var val = value.ToDouble();
                        if (catchmentObj.RunoffCoefficient != val)
                        {
                            catchmentObj.RunoffCoefficient = val;
                            if (catchmentObj.RunoffCoefficient == val)
                                Common.ProjectModified(true);
                        }
                    }
                    else if (property.ToLower().Contains("custom"))
                    {
                        // The entered time is divided by the PropUnitConverter.TimeOfConcentration
                        // factor. An Automatic calculation method is switched to Custom before the
                        // time is written, and the project is marked as modified only if the
                        // stored time reads back as equal.
                        var val = (value.ToDouble() / PropUnitConverter.TimeOfConcentration);
                        if (catchmentObj.TimeOfConcentration != val)
                        {
                            if (catchmentObj.TimeOfConcentrationCalculationMethod ==
                                TimeOfConcentrationCalculationMethod.Automatic)
                                catchmentObj.TimeOfConcentrationCalculationMethod = TimeOfConcentrationCalculationMethod.Custom;

                            catchmentObj.TimeOfConcentration = val;

                            if (catchmentObj.TimeOfConcentration == val)
                                Common.ProjectModified(true);
                        }
                    }

                    // This is reached for any property text, including text that matches none of
                    // the three branches.
                    return true;
                }
                catch { return false; }
            }
            else
                return false;
        }
        /// <summary>
        /// This wrapper and those below share one signature of object, transaction, property and
        /// value; the property argument is not passed on.
        /// </summary>
        private bool SetPartName(DBObject partObj, Transaction transaction, string property, string value)
        {
            return ExecutePartAction(partObj, transaction, value);
        }
        private bool SetPartValue(DBObject partObj, Transaction transaction, string property, string value)
        {
            return ApplyPartValue(partObj, transaction, value);
        }
        private bool SetPipeValue(DBObject partObj, Transaction transaction, string property, string value)
        {
            return ApplyPipeValue(partObj as Pipe, value);
        }
        private bool SetReferenceSurface(DBObject partObj, Transaction transaction, string property, string value)
        {
            return ApplyReferenceSurface(partObj, transaction, value);
        }
        private bool SetReferenceAlignment(DBObject partObj, Transaction transaction, string property, string value)
        {
            return ApplyReferenceAlignment(partObj, transaction, value);
        }
        /// <summary>
        /// Only the object, cast to Pipe, is passed on; a non-pipe object arrives as null.
        /// </summary>
        private string GetPipeValue(DBObject partObj, Transaction transaction, string property)
        {
            return ReadPipeValue(partObj as Pipe);
        }
        /// <summary>
        /// Takes the size of Slope and signs it by direction: negative when the start elevation is
        /// above the end. Example: slope 0.02 with start 100.5 and end 100.0 gives "-0.02". Equal
        /// elevations give a positive value. A non-pipe object gives an empty string.
        /// </summary>
        private string GetPipeSlope(DBObject partObj, Transaction transaction, string property)
        {
            var pipe = partObj as Pipe;
            if (pipe != null)
            {
                var slope = Math.Abs(pipe.Slope);
                double? startElevation = GetStartElevation(pipe);
                double? endElevation = GetEndElevation(pipe);
                if (startElevation.Value > endElevation.Value)
                {
                    return (slope * -1d).ToString();
                }

                return (slope * 1d).ToString();
            }

            return string.Empty;
        }
        /// <summary>
        /// Uses the opposite sign to GetPipeSlope. Example: slope 0.02 with start 100.5 and end
        /// 100.0 gives "0.02", and equal elevations give a negative value.
        /// </summary>
        private string GetPipeSlopeReversed(DBObject partObj, Transaction transaction, string property)
        {
            var pipe = partObj as Pipe;
            if (pipe != null)
            {
                var slope = Math.Abs(pipe.Slope);
                double? startElevation = GetStartElevation(pipe);
                double? endElevation = GetEndElevation(pipe);
                if (startElevation.Value > endElevation.Value)
                {
                    return (slope * 1d).ToString();
                }

                return (slope * -1d).ToString();
            }

            return string.Empty;
        }
        /// <summary>
        /// The first two flags choose the target: false,false is the start invert, true,false the
        /// end invert, false,true the start crown and true,true the end crown. The third flag is
        /// false in all four setters.
        /// </summary>
        private bool SetStartInvertElevation(DBObject partObj, Transaction transaction, string property, string value)
        {
            return SetPipeElevation(value.ToDouble() / PropUnitConverter.Elevation, partObj as Pipe, transaction, false, false, false);
        }
        private bool SetEndInvertElevation(DBObject partObj, Transaction transaction, string property, string value)
        {
            return SetPipeElevation(value.ToDouble() / PropUnitConverter.Elevation, partObj as Pipe, transaction, true, false, false);
        }
        /// <summary>
        /// Returns null when there is no elevation, so callers can tell a missing value from zero;
        /// otherwise the value is formatted with ToDisplayString.
        /// </summary>
        private string GetEndInvertElevationText(DBObject partObj, Transaction transaction, string property)
        {
            double? elevation = GetEndInvertElevation(partObj as Pipe);
            if (!elevation.HasValue)
                return null;

            return elevation.GetValueOrDefault().ToDisplayString();
        }
        private bool SetStartCrownElevation(DBObject partObj, Transaction transaction, string property, string value)
        {
            return SetPipeElevation(value.ToDouble() / PropUnitConverter.Elevation, partObj as Pipe, transaction, false, true, false);
        }
        /// <summary>
        /// Same null-or-formatted rule as GetEndInvertElevationText, applied to the start crown.
        /// </summary>
        private string GetStartCrownElevationText(DBObject partObj, Transaction transaction, string property)
        {
            double? elevation = GetStartCrownElevation(partObj as Pipe);
            if (!elevation.HasValue)
                return null;

            return elevation.GetValueOrDefault().ToDisplayString();
        }
        private bool SetEndCrownElevation(DBObject partObj, Transaction transaction, string property, string value)
        {
            return SetPipeElevation(value.ToDouble() / PropUnitConverter.Elevation, partObj as Pipe, transaction, true, true, false);
        }
        /// <summary>
        /// Same null-or-formatted rule, applied to the end crown.
        /// </summary>
        private string GetEndCrownElevationText(DBObject partObj, Transaction transaction, string property)
        {
            double? elevation = GetEndCrownElevation(partObj as Pipe);
            if (!elevation.HasValue)
                return null;

            return elevation.GetValueOrDefault().ToDisplayString();
        }
        #endregion
    }
}

/*
 * Reads each Civil 3D catchment in model space into a plain record with its handle value, name,
 * converted area, runoff coefficient, scaled time of concentration and reference structure, and
 * returns the records ordered by handle. The second lookup filters the shared Common.CMCatchments
 * list by reference structure handle. That lookup returns null until the shared list has been set.
 */
#region Ignored Namespaces
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;
using static TELBEZO.CIM.PipePlanner.PipePlannerCommands;
using static TELBEZO.CIM.PipePlanner.Common;

#endregion

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public class Catchments
    {
        public long CatchmentId { get; set; }
        public string CatchmentName { get; set; } = string.Empty;
        public double Area { get; set; }
        public double? TimeOfConcentration { get; set; }
        public double RunOffCoefficient { get; set; }
        public string ReferenceStructureName { get; set; } = string.Empty;
        public long ReferenceStructureId { get; set; }
        internal List<Catchments> GetCatchments(Document document)
        {
            List<Catchments> catchments = [];
            using Transaction tr = document.Database.TransactionManager.StartTransaction();
            // lets find all catchments
            List<ObjectId> objIds = [];
            BlockTable? blkTbl = tr.GetObject(document.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
            // Keeps only model-space entities whose runtime class derives from Catchment, so
            // catchments owned by other block table records are not read.
            objIds = [.. ((BlockTableRecord)tr.GetObject(blkTbl![BlockTableRecord.ModelSpace], OpenMode.ForRead)).Cast<ObjectId>().Where(objectId => objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Catchment))))];
            if (objIds != null && objIds.Count() > 0)
            {
                _ = Common.CivilDoc.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
                for (int i = 0; i < objIds.Count(); i++)
                {
                    try
                    {
                        // Each catchment is read inside its own try, so an entity that fails to
                        // open is skipped and the loop continues.
                        if (tr.GetObject(objIds[i], OpenMode.ForRead) is Catchment catchment && catchment != null)
                        {
                            Catchments cat = new()
                            {
                                CatchmentId = catchment.Id.Handle.Value,
                                CatchmentName = catchment.Name
                            };
                            // Each property gets its own try, so a failing read leaves only that
                            // field at its default (0, empty string or null) and the record is
                            // still added.
                            try
                            {
                                // Area2d is divided by CATCHMENTAREA_UNIT_FACTOR to give the
                                // stored unit, and a zero or negative area is stored as 0.
                                cat.Area = Convert.ToDouble(catchment.Area2d > 0 ? catchment.Area2d / PropUnitConverter.CATCHMENTAREA_UNIT_FACTOR : 0);
                            }
                            catch { }
                            try
                            {
                                cat.RunOffCoefficient = Convert.ToDouble(catchment.RunoffCoefficient);
                            }
                            catch { }
                            try
                            {
                                // The value is parsed from its string form; a parsable value is
                                // multiplied by TIME_UNIT_FACTOR, otherwise the field becomes
                                // null.
                                if (double.TryParse(catchment.TimeOfConcentration.ToString(), out double doubleValue))
                                {
                                    cat.TimeOfConcentration = doubleValue * PropUnitConverter.TIME_UNIT_FACTOR;
                                }
                                else
                                {
                                    cat.TimeOfConcentration = null;
                                }
                            }
                            catch { }
                            try
                            {
                                cat.ReferenceStructureName = Convert.ToString(catchment.ReferencePipeNetworkStructureName);
                            }
                            catch { }
                            try
                            {
                                // Convert.ToInt32 throws an OverflowException for a handle beyond
                                // the int range; the catch then leaves the id at 0.
                                cat.ReferenceStructureId = Convert.ToInt32(catchment.ReferencePipeNetworkStructureId.Handle.Value);
                            }
                            catch { }
                            catchments.Add(cat);
                        }
                    }
                    catch (Exception) { }
                }
            }
            // With no catchments in model space, this returns an empty list.
            return [.. catchments.OrderBy(x => x.CatchmentId)];
        }
        internal List<Catchments>? GetCatchments(long structureId)
        {
            if (Common.CMCatchments is null) return null;
            // Records whose reference handle could not be read keep 0, so they only match when
            // structureId is 0.
            return Common.CMCatchments.Where(x => x.ReferenceStructureId == structureId).ToList();
        }
    }
}

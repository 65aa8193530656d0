/*
 * Reads Civil 3D catchment objects from a drawing's model space into plain records holding area,
 * runoff coefficient, time of concentration and the pipe-network structure each one references.
 * GetAllCatchmentFromCurrentDrawing does the drawing read in one transaction, scales values with
 * PropUnitConverter multipliers and sorts the result by handle. GetAllCatchmentOfStructure never
 * opens the drawing; it only filters the shared Common.AllCatchments list, so it sees just what
 * was stored there beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public class Catchments
    {

        public long CatchmentId { get; set; }
        public string CatchmentName { get; set; }
        public double Area { get; set; }
        public double? TimeOfConcentration { get; set; }
        public double RunOffCoefficient { get; set; }
        public string ReferenceStructureName { get; set; }
        public long ReferenceStructureId { get; set; }

        /// <summary>
        /// The transaction is disposed without a commit, since nothing is written; an empty model
        /// space gives an empty list, not null.
        /// </summary>
        internal List<Catchments> GetAllCatchmentFromCurrentDrawing(Document doc)
        {
            List<Catchments> catchments = new List<Catchments>();
            using (var dwgTransaction = doc.Database.TransactionManager.StartTransaction())
            {

                var oIds = new System.Collections.Generic.List<ObjectId>();
                var bt = dwgTransaction.GetObject(doc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
                // Ids are filtered by runtime class before any object is opened, so only objects
                // deriving from the Civil 3D Catchment class reach the loop.
                oIds = ((System.Collections.IEnumerable)(dwgTransaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)).Cast<ObjectId>().Where(objectId => objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Catchment)))).ToList<ObjectId>();
                if (oIds != null && oIds.Count() > 0)
                {
                    
                    int UnitZone = Common.GetCommonInstance().Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
                    for (int i = 0; i < oIds.Count(); i++)
                    {
                        // A failure while opening one catchment skips only that catchment; the
                        // others are still collected.
                        try
                        {
                            var utility = (dwgTransaction.GetObject(oIds[i], OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Catchment);
                            if (utility != null)
                            {
                                Catchments item = new Catchments();
                                item.CatchmentId = utility.Id.Handle.Value;
                                item.CatchmentName = utility.Name;
                                // Each property has its own try, so a throwing getter leaves that
                                // field at its default while later fields still fill.
                                try
                                {
                                    // A positive 2D area is divided by
                                    // PropUnitConverter.AreaMultiFromM2; zero or negative area
                                    // gives 0.
                                    item.Area = Convert.ToDouble(utility.Area2d > 0 ? Convert.ToDouble(utility.Area2d / PropUnitConverter.AreaMultiFromM2) : 0);
                                }
                                catch
                                {

                                }
                                try
                                {
                                    item.RunOffCoefficient = Convert.ToDouble(utility.RunoffCoefficient);
                                }
                                catch
                                {

                                }
                                try
                                {
                                    double val;
                                    // The value is round-tripped through its string form and
                                    // parsed under the current culture; a parse failure stores
                                    // null rather than 0.
                                    if (double.TryParse(utility.TimeOfConcentration.ToString(), out val))
                                    {
                                        item.TimeOfConcentration = val * PropUnitConverter.TimeMultiFromMinute;
                                    }
                                    else { item.TimeOfConcentration = null; }
                                }
                                catch
                                {

                                }
                                try
                                {
                                    item.ReferenceStructureName = Convert.ToString(utility.ReferencePipeNetworkStructureName);
                                }
                                catch
                                {

                                }
                                try
                                {
                                    // Convert.ToInt32 narrows the long handle; a value above
                                    // Int32.MaxValue throws OverflowException, which is swallowed,
                                    // leaving the id at 0.
                                    item.ReferenceStructureId = Convert.ToInt32(utility.ReferencePipeNetworkStructureId.Handle.Value);
                                }
                                catch
                                {
                                }
                                catchments.Add(item);
                            }
                        }
                        catch (System.Exception) { }
                    }
                }
            }
            // Sorting by handle value gives an order that does not depend on model-space
            // iteration.
            return catchments.OrderBy(m => m.CatchmentId).ToList();
        }
        /// <summary>
        /// Returns null when Common.AllCatchments is unset, and an empty list when no catchment
        /// references the given handle.
        /// </summary>
        internal List<Catchments> GetAllCatchmentOfStructure(long structureId)
        {

            if (Common.AllCatchments == null)
            {
                return null;
            }
            else
            {
                return Common.AllCatchments.Where(x => x.ReferenceStructureId == structureId).ToList();
            }
        }

        /// <summary>
        /// Names start empty so a failed name read still leaves a non-null string.
        /// </summary>
        public Catchments()
        {
            CatchmentName = string.Empty;
            ReferenceStructureName = string.Empty;
        }
    }
}

/*
 * Changes one property of a catchment tied to a pipe-network structure. The structure's handle
 * selects its catchment list, and the index picks one entry. A case-insensitive substring of the
 * attribute name chooses the property: name, weighted runoff coefficient or time of concentration.
 * Before a rename, any other cached catchment already holding that name gets a GUID name, and the
 * shared Common.CMCatchments cache is then rebuilt. Edits that take effect set
 * Common.IsCatchmentPropertiesEdited. A blank value, index -1, an empty list, an unresolved handle
 * or any exception returns false.
 */
using System;
using System.Linq;
using TELBEZO.CIM.PipePlanner.Enums;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Exceptions = Autodesk.AutoCAD.Runtime.Exception;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        #region Catchment Values
        /// <summary>
        /// An index past the end of the list throws inside the try and so returns false, like the
        /// other failures.
        /// </summary>
        private bool SetCatchmentValues(Structure structure, Transaction transaction, string attrName, int index, string value)
        {
            Catchment catchment;
            if (String.IsNullOrWhiteSpace(value))
                return false;
            if (index == -1)
                return false;
            Catchments catchments = new Catchments();
            // Catchments are looked up by the structure's numeric handle value, not by its
            // ObjectId.
            var catchmentList = catchments.GetCatchments(structure.Id.Handle.Value);
            if (catchmentList != null && catchmentList.Count > 0)
            {
                try
                {
                    // The catchments variable is reused here to hold the selected entry, which
                    // carries the catchment's stored handle.
                    catchments = catchmentList[index];
                    var catchmentHandle = new Handle(catchments.CatchmentId);
                    // The stored handle is resolved against the active document's database, and a
                    // null id ends the call with false.
                    var catObjectId = Common.CADDoc.Database.GetObjectId(false, catchmentHandle, 0);
                    if (catObjectId == ObjectId.Null)
                        return false;
                    catchment = transaction.GetObject(catObjectId, OpenMode.ForWrite) as Catchment;

                    // Branches are tested in order on lower-cased substrings, so any attribute
                    // name containing "name" is handled here even if it also names another
                    // property.
                    if (attrName.ToLower().Contains("name"))
                    {
                        if (!catchment.Name.Equals(value))
                        {
                            // Finds a different catchment that already uses the requested name,
                            // matched by exact, case-sensitive comparison.
                            var cat = Common.CMCatchments.FirstOrDefault(c => c.CatchmentName.Equals(value) && c.CatchmentId != catchment.Handle.Value);
                            if (cat != null)
                            {
                                var catchmentHandle1 = new Handle(cat.CatchmentId);
                                var catObjectId1 = Common.CADDoc.Database.GetObjectId(false, catchmentHandle1, 0);
                                if (catObjectId1 != ObjectId.Null)
                                {
                                    var tCatchment = transaction.GetObject(catObjectId1, OpenMode.ForWrite) as Catchment;
                                    // The clashing catchment gets a unique GUID name, so both
                                    // catchments never share the name.
                                    tCatchment.Name = Guid.NewGuid().ToString();
                                }
                            }

                            catchment.Name = value;
                            Common.IsCatchmentPropertiesEdited = true;
                            // The edited catchment's cache entry is updated so the cache matches
                            // the drawing without a full reload.
                            Common.CMCatchments.Where(c => c.CatchmentId.Equals(catchment.Handle.Value)).FirstOrDefault().CatchmentName = value;

                            if (cat != null)
                            {
                                Catchments c = new Catchments();
                                // The whole cache is reloaded from the document because the other
                                // catchment's cached name no longer matches its new GUID name.
                                Common.CMCatchments = c.GetCatchments(Common.CADDoc);
                            }
                        }
                    }
                    else if (attrName.ToLower().Contains("weighted runoff coefficient"))
                    {
                        var v = value.ToGetDouble();
                        if (catchment.RunoffCoefficient != v)
                        {
                            catchment.RunoffCoefficient = v;
                            // The flag is set only if reading the property back gives exactly the
                            // assigned value.
                            if (catchment.RunoffCoefficient == v)
                            {
                                Common.IsCatchmentPropertiesEdited = true;
                            }
                        }
                    }
                    else if (attrName.ToLower().Contains("time of concentration"))
                    {
                        // The entered time is divided by TIME_UNIT_FACTOR before it is compared
                        // with or written to the catchment.
                        var v = value.ToGetDouble() / PropUnitConverter.TIME_UNIT_FACTOR;
                        if (catchment.TimeOfConcentration != v)
                        {
                            // A calculated time of concentration is switched to Fixed, so the
                            // typed value is kept as a fixed value.
                            if (catchment.TimeOfConcentrationCalculationMethod == TimeOfConcentrationCalculationMethod.Calculated)
                                catchment.TimeOfConcentrationCalculationMethod = TimeOfConcentrationCalculationMethod.Fixed;
                            catchment.TimeOfConcentration = v;
                            if (catchment.TimeOfConcentration == v)
                            {
                                Common.IsCatchmentPropertiesEdited = true;
                            }
                        }
                    }
                    // This is also reached when the attribute name matches none of the three
                    // branches, so true does not mean a property changed.
                    return true;
                }
                catch { return false; }
            }
            else
                return false;
        }
        #endregion
    }
}

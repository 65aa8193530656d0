/*
 * Serves as the shared base for COGO point data sources. Subclasses decide through IsValidPoint
 * which points count, and this class handles filter criteria, selection and enumeration. Points
 * are enumerated from the civil document's CogoPoints collection rather than model space. Each
 * point is opened in the caller's transaction and passed to IsValidPoint. Criteria combine the
 * point's layer, primary point group, raw and full descriptions, name, description format and
 * style.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.ApplicationServices;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    abstract class BasePointProvider : DataSourceProvider
    {
        /// <summary>
        /// Called once per point by GetObjectIds, and points returning false are left out; manual
        /// selection and GetSelection do not consult it.
        /// </summary>
        protected abstract bool IsValidPoint(CogoPoint p);

        public override FilterFields FilterFields => FilterFields.Layer |
                                                     FilterFields.LayerDesc |
                                                     FilterFields.RawDesc |
                                                     FilterFields.FullDesc |
                                                     FilterFields.PointGroup |
                                                     FilterFields.ObjectName |
                                                     FilterFields.ObjectDesc |
                                                     FilterFields.ObjectStyle;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (CogoPoint acEnt = (CogoPoint)trans.GetObject(id, OpenMode.ForRead))
            using (LayerTableRecord currLayer = (LayerTableRecord)trans.GetObject(acEnt.LayerId, OpenMode.ForRead))
            using (PointGroup acGroup = (PointGroup)trans.GetObject(acEnt.PrimaryPointGroupId, OpenMode.ForRead))
            {
                string pointStyleName;
                // A point with a null StyleId gets the literal name None, so ObjectStyle always
                // holds text and no null id is opened.
                if (acEnt.StyleId.IsNull)
                {
                    pointStyleName = "None";
                }
                else
                {
                    using (PointStyle currStyle = (PointStyle)trans.GetObject(acEnt.StyleId, OpenMode.ForRead))
                    {
                        pointStyleName = currStyle.Name;
                    }
                }

                return new FilterCriteria(currLayer)
                {
                    RawDesc = acEnt.RawDescription,
                    FullDesc = acEnt.FullDescription,
                    PointGroup = acGroup.Name,
                    ObjectName = acEnt.PointName,
                    ObjectDesc = acEnt.DescriptionFormat,
                    ObjectStyle = pointStyleName
                };
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            return GetEntitiesSelection(selectedObjectHandles, new Type[] { typeof(CogoPoint) });
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(new Type[] { typeof(CogoPoint) });
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (CivilDocument civilDoc = CivilDocument.GetCivilDocument(db))
            {
               // The cast lets LINQ filter the collection's ids. ToList evaluates the filter
               // before civilDoc is disposed, and trans must still be open for each GetObject
               // inside the lambda.
               return ((IEnumerable<ObjectId>)civilDoc.CogoPoints).Where(pointId =>
                {
                    using (CogoPoint acEnt = (CogoPoint)trans.GetObject(pointId, OpenMode.ForRead))
                    {
                        return IsValidPoint(acEnt);
                    }
                }).ToList();
            }
        }
    }
}

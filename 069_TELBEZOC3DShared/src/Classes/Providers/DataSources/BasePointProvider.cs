/*
 * Acts as the shared base for providers that list COGO points, with each subclass choosing which
 * points count through IsIncludedPoint. It turns a point into filter values from its layer,
 * primary point group, descriptions, name and style. GetObjectIds walks every COGO point of the
 * Civil document and keeps those the subclass accepts, while manual selection and single picks
 * only check that the objects are CogoPoints.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    internal abstract class BasePointProvider : DataSourceProvider
    {
        #region Properties

        public override FilterFields FilterFields => FilterFields.Layer
                                                     | FilterFields.LayerDesc
                                                     | FilterFields.RawDesc
                                                     | FilterFields.FullDesc
                                                     | FilterFields.PointGroup
                                                     | FilterFields.ObjectName
                                                     | FilterFields.ObjectDesc
                                                     | FilterFields.ObjectStyle;

        #endregion

        #region Base method overrides

        /// <summary>
        /// Opens the point, its layer and its primary point group in the caller's transaction; the
        /// group name becomes the PointGroup value.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (CogoPoint cp = trans.GetObject(id, OpenMode.ForRead) as CogoPoint)
            using (LayerTableRecord l = trans.GetObject(cp.LayerId, OpenMode.ForRead) as LayerTableRecord)
            using (PointGroup g = trans.GetObject(cp.PrimaryPointGroupId, OpenMode.ForRead) as PointGroup)
            {
                string style;

                // A point with no style of its own has a null StyleId, so it gets Strings.NONE
                // instead of a style lookup that would fail.
                if (cp.StyleId.IsNull)
                {
                    style = Strings.NONE;
                }
                else
                {
                    using (PointStyle s = trans.GetObject(cp.StyleId, OpenMode.ForRead) as PointStyle)
                    {
                        style = s.Name;
                    }
                }

                return new FilterCriteria(l)
                {
                    RawDesc = cp.RawDescription,
                    FullDesc = cp.FullDescription,
                    PointGroup = g.Name,
                    ObjectName = cp.PointName,
                    ObjectDesc = cp.DescriptionFormat,
                    ObjectStyle = style
                };
            }
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selection)
        {
            // Only the type is checked here, so any CogoPoint in the selection passes, whether or
            // not IsIncludedPoint would accept it.
            return FilterSelection(selection, new[] {typeof(CogoPoint)});
        }

        public override ObjectId GetSelection()
        {
            return ChooseSingleObject(new[] {typeof(CogoPoint)});
        }

        protected override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (CivilDocument c = CivilDocument.GetCivilDocument(db))
            {
                // Each point is opened for read inside the predicate and disposed as soon as
                // IsIncludedPoint has answered.
                return c.CogoPoints.Where(pointId =>
                {
                    using (CogoPoint point = trans.GetObject(pointId, OpenMode.ForRead) as CogoPoint)
                    {
                        return IsIncludedPoint(point);
                    }
                }).ToList();
            }
        }

        /// <summary>
        /// Subclass hook deciding whether a point belongs to this provider's list.
        /// </summary>
        protected abstract bool IsIncludedPoint(CogoPoint p);

        #endregion
    }
}

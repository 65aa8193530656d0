/*
 * Supplies a data source of profile views in model space, with filtering on layer, name,
 * description, style and site. GetObjectIds picks ids by class alone without opening objects, and
 * GetManualObjectSelection returns the base class's type filter as is. GetFilterCriteria opens the
 * view, its layer and its alignment in the caller's transaction to fill every advertised filter
 * field.
 */
using System.Collections.Generic;
using System.Linq;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Enums;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Runtime;

    using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
    using LayerTableRecord = Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
    using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
    using ProfileView = Autodesk.Civil.DatabaseServices.ProfileView;
    using RXClass = Autodesk.AutoCAD.Runtime.RXClass;
    using RXObject = Autodesk.AutoCAD.Runtime.RXObject;

    public class ProfileViewProvider : DataSourceProvider
    {
        public override string Name => "Profile View";

        /// <summary>
        /// These six fields match what GetFilterCriteria fills in below.
        /// </summary>
        public override FilterFields FilterFields =>
            FilterFields.Layer
            | FilterFields.LayerDesc
            | FilterFields.ObjectName
            | FilterFields.ObjectDesc
            | FilterFields.ObjectStyle
            | FilterFields.Site;

        /// <summary>
        /// The id must refer to a ProfileView with a valid AlignmentId, since both cast results are
        /// used without null checks.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            using (ProfileView _pView = trans.GetObject(id, OpenMode.ForRead) as ProfileView)
            using (LayerTableRecord _ltr = trans.GetObject(_pView.LayerId, OpenMode.ForRead) as LayerTableRecord)
            using (Alignment _alignment = trans.GetObject(_pView.AlignmentId, OpenMode.ForRead) as Alignment)
                return new FilterCriteria(_ltr)
                {
                    ObjectName = _pView.Name,
                    ObjectDesc = _pView.Description,
                    ObjectStyle = _pView.StyleName,
                    Site = _alignment.SiteName
                };
        }

        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            // Unlike the polyline providers, no length or other property check is made; the
            // type-filtered handles are returned directly.
            return GetEntitiesSelection(selectedObjectHandles, typeof(ProfileView));
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            using (BlockTable _bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (BlockTableRecord _btr = trans.GetObject(_bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                RXClass rxClass = RXObject.GetClass(typeof(ProfileView));
                // IsDerivedFrom also admits subclasses of ProfileView; only the id's class is
                // read, so no entity is opened here.
                return _btr.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
            }
        }

        public override ObjectId GetSelection()
        {
            return GetEntitySelection(typeof(ProfileView));
        }
    }
}

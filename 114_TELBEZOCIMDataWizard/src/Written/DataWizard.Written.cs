using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>What the add-in's files call on DataWizard and none holds (written from the callers).</summary>
    partial class DataWizard
    {
        /// <summary>The viewport name that stands for model space (no viewport).</summary>
        internal const string MS_MODEL = "Model";

        private static List<ObjectType> _objectTypes;

        /// <summary>The supported object types, made once for the filters read back from settings.</summary>
        internal static List<ObjectType> ObjectTypes => _objectTypes ?? (_objectTypes = GetObjectTypes());

        /// <summary>The source block definitions whose copies take the temporary name while a legend is made.</summary>
        private static readonly List<ObjectId> GetBlockTableRecordIDs = new List<ObjectId>();

        /// <summary>A viewport is named by its handle; no viewport is model space.</summary>
        internal static string GetViewportName(DWDBObject viewport) => viewport == null ? MS_MODEL : GetViewportName(viewport.ObjectId);

        internal static string GetViewportName(ObjectId viewportId) => viewportId.IsNull ? MS_MODEL : GetHandleString(viewportId);

        /// <summary>The path of a name within its parent ("Site|Lots"); the parent's own when it has none.</summary>
        internal static string GetDataWizardPath(string parentPath, string name, bool withParent) =>
            !withParent || string.IsNullOrEmpty(parentPath) ? name : parentPath + Properties.Resources.SIG_SECTION_PATH_DELIM + name;

        /// <summary>Zooms the current drawing's view to an object and highlights it.</summary>
        internal static void ZoomHighlighted(DataWizardSettings settings, ObjectId objectId) =>
            ZoomToObjects(new List<ObjectId> { objectId }, true);

        internal static void ZoomToObjects(List<ObjectId> ids, bool highlight)
        {
            var document = CurrentDocument;
            Extents3d? extents = null;
            using (Transaction transaction = document.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in ids.Where(i => i.IsValid))
                {
                    var entity = transaction.GetObject(id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                    if (entity?.Bounds == null) continue;
                    if (highlight) entity.Highlight();
                    var bounds = entity.Bounds.Value;
                    if (extents == null) extents = bounds;
                    else { var e = extents.Value; e.AddExtents(bounds); extents = e; }
                }
                transaction.Commit();
            }
            if (extents == null) return;
            var view = document.Editor.GetCurrentView();
            Point3d min = extents.Value.MinPoint, max = extents.Value.MaxPoint;
            view.CenterPoint = new Point2d((min.X + max.X) / 2, (min.Y + max.Y) / 2);
            view.Width = System.Math.Max(max.X - min.X, 1);
            view.Height = System.Math.Max(max.Y - min.Y, 1);
            document.Editor.SetCurrentView(view);
        }

        /// <summary>
        /// Takes the placement of an object onto the reference that stands for it in a legend block: its rotation, moved
        /// by a transform when one is given.
        /// </summary>
        private static void DuplicateVisibilityEqualsZeroForBlockReference(DBObjectInfo objectInfo, BlockReference reference, Matrix3d? transform)
        {
            reference.Rotation = objectInfo.GetNumericProperty("Rotation Angle") ?? reference.Rotation;
            if (transform.HasValue) reference.TransformBy(transform.Value);
        }

        /// <summary>
        /// Merges the records of a symbol table that an update copied in under a mangled name ("$0$NAME") into the record of
        /// that name the drawing had before: the entities of the legend's blocks on the copy move to the original, the
        /// caller moves anything else (onMerge), and the copy is erased. A copy with no original takes the plain name.
        /// </summary>
        private static void MergeCopiedRecords<T>(List<ObjectId> idsBeforeUpdate, SymbolTable table, List<ObjectId> blockIds,
            System.Func<T, string> nameOf, System.Func<Autodesk.AutoCAD.DatabaseServices.Entity, T, bool> uses,
            System.Action<Autodesk.AutoCAD.DatabaseServices.Entity, T> assign, System.Action<T, string> rename, System.Action<T, T> onMerge) where T : SymbolTableRecord
        {
            foreach (ObjectId id in table.Cast<ObjectId>().Where(i => !idsBeforeUpdate.Contains(i)).ToList())
            {
                var copy = (T)id.GetObject(OpenMode.ForWrite);
                string plainName = Regex.Replace(nameOf(copy), @"^\$\d+\$", string.Empty);
                if (plainName == nameOf(copy)) continue;
                var original = idsBeforeUpdate.Select(i => (T)i.GetObject(OpenMode.ForRead)).FirstOrDefault(r => nameOf(r) == plainName);
                if (original == null)
                {
                    rename(copy, plainName);
                    continue;
                }
                foreach (ObjectId blockId in blockIds)
                    foreach (ObjectId entityId in (BlockTableRecord)blockId.GetObject(OpenMode.ForRead))
                    {
                        var entity = (Autodesk.AutoCAD.DatabaseServices.Entity)entityId.GetObject(OpenMode.ForWrite);
                        if (uses(entity, copy)) assign(entity, original);
                    }
                onMerge?.Invoke(original, copy);
                copy.Erase();
            }
        }
    }
}

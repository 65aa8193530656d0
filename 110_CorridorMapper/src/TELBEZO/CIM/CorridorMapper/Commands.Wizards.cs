using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.CorridorMapper
{
    /// <summary>
    /// What the two wizards ask of the drawing (written from their calls): the corridor layers of the
    /// picked subassemblies and the surfaces built from the linework on layers (CMAP_LFS), and
    /// feature lines picked and renamed (CMAP_RENAME).
    /// </summary>
    public partial class Commands
    {
        /// <summary>The targets of every corridor of the drawing.</summary>
        private static List<SubassemblyTargetInfo> getCorridorTargets(Transaction adTransaction)
        {
            List<SubassemblyTargetInfo> targets = new List<SubassemblyTargetInfo>();
            foreach (ObjectId corridorId in GetActiveCivilDocument().CorridorCollection)
            {
                targets.AddRange((adTransaction.GetObject(corridorId, OpenMode.ForRead) as Corridor).GetTargets());
            }
            return targets;
        }

        /// <summary>How many of the subassemblies a corridor targets from (matched by name).</summary>
        internal static int CountValidSubassemblies(List<ObjectId> subassemblyIds)
        {
            using (Transaction adTransaction = StartTransaction2())
            {
                List<string> targeted = getCorridorTargets(adTransaction).Select(t => t.SubassemblyName).ToList();
                return subassemblyIds.Count(id => adTransaction.GetObject(id, OpenMode.ForRead) is Subassembly s && targeted.Contains(s.Name));
            }
        }

        /// <summary>The layers of the objects that the corridors' targets of these subassemblies point at, each once.</summary>
        internal static List<string> GetCorridorLayers(List<ObjectId> subassemblyIds)
        {
            using (Transaction adTransaction = StartTransaction2())
            {
                List<string> names = subassemblyIds.Select(id => adTransaction.GetObject(id, OpenMode.ForRead)).OfType<Subassembly>().Select(s => s.Name).ToList();
                return getCorridorTargets(adTransaction)
                    .Where(t => names.Contains(t.SubassemblyName))
                    .SelectMany(t => t.TargetIds.Cast<ObjectId>())
                    .Select(id => (adTransaction.GetObject(id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity).Layer)
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// For each layer, a TIN surface of the layer's name on that layer, with the linework on it
        /// (feature lines, survey figures, polylines, 3D polylines) as breaklines. A layer with no
        /// linework gets none; false when no surface was built.
        /// </summary>
        internal static bool BuildSurfaces(List<string> layers)
        {
            int built = 0;
            Document doc = GetActiveDocument();
            using (DocumentLock acadDocLock = doc.LockDocument())
            {
                using (Transaction adTransaction = StartTransaction2())
                {
                    foreach (string layerName in layers)
                    {
                        List<TypedValue> filter = new List<TypedValue>(createTypedFilterClassTypes(new[] {
                            typeof(FeatureLine), typeof(SurveyFigure), typeof(Polyline), typeof(Polyline3d) }).GetFilter());
                        filter.Add(new TypedValue((int)DxfCode.LayerName, layerName));
                        PromptSelectionResult psr = doc.Editor.SelectAll(new SelectionFilter(filter.ToArray()));
                        if (psr.Status != PromptStatus.OK)
                        {
                            continue;
                        }

                        TinSurface surface = adTransaction.GetObject(TinSurface.Create(doc.Database, layerName), OpenMode.ForWrite) as TinSurface;
                        surface.Layer = layerName;
                        surface.BreaklinesDefinition.AddStandardBreaklines(new ObjectIdCollection(psr.Value.GetObjectIds()), 1.0, 0.0, 0.0, 0.0);
                        built++;
                    }

                    adTransaction.Commit();
                }
            }

            return built > 0;
        }

        /// <summary>
        /// The feature lines picked first, else the ones the user selects (a single one when asked),
        /// in drawing order; empty when none.
        /// </summary>
        internal static List<ObjectId> GetSortedFeatureLines(bool singleOnly)
        {
            Editor ed = GetActiveDocument().Editor;
            RXClass featureLineClass = RXObject.GetClass(typeof(FeatureLine));

            using (DocumentLock acadDocLock = GetActiveDocument().LockDocument())
            {
                PromptSelectionResult psr = ed.SelectImplied();
                if (psr.Status == PromptStatus.OK)
                {
                    ed.SetImpliedSelection(new ObjectId[0]);
                }
                else
                {
                    PromptSelectionOptions options = new PromptSelectionOptions();
                    options.MessageForAdding = singleOnly ? "\nSelect a feature line: " : "\nSelect feature lines: ";
                    options.SingleOnly = singleOnly;
                    psr = ed.GetSelection(options, createTypedFilterClassTypes(new[] { typeof(FeatureLine) }));
                }

                List<ObjectId> featureLines = psr.Status == PromptStatus.OK
                    ? psr.Value.GetObjectIds().Where(id => id.ObjectClass.Equals(featureLineClass)).ToList()
                    : new List<ObjectId>();
                featureLines.Sort();
                return featureLines;
            }
        }

        internal static void RenameFeatureLines(List<ObjectId> featureLineIds, string name)
        {
            foreach (ObjectId featureLineId in featureLineIds)
            {
                RenameFeatureLine(name, featureLineId);
            }
        }

        internal static void RenameFeatureLine(string name, ObjectId featureLineId)
        {
            using (DocumentLock acadDocLock = GetActiveDocument().LockDocument())
            {
                using (Transaction adTransaction = StartTransaction2())
                {
                    (adTransaction.GetObject(featureLineId, OpenMode.ForWrite) as FeatureLine).Name = name;
                    adTransaction.Commit();
                }
            }
        }

        internal static void WriteMessage(string message) => WriteToEditor(message);

        internal static void RefreshEditor() => GetActiveDocument().Editor.Regen();
    }
}

/*
 * Gathers Revit document content for the analyzer: solids nested in geometry instances, rooms,
 * areas or other elements limited to a phase, the document's phase names and levels, and distinct
 * parameter definitions. The three phase queries share one recipe. They apply a multiclass filter
 * on the given types, a status filter that passes elements whose status in the phase is New, and
 * an inverted Demolished filter. A final RevitPhase.ContainsElementInPhase check comes last.
 * Parameter enumeration walks the elements from GetElements, keeps the first parameter seen for
 * each definition name, and EnumerateParameters then filters those by storage type, spec and
 * read-only state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO;
using Autodesk.Revit.DB.Structure;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    #region OFA Class
    internal static partial class OFA
    {
        #region Extension Methods
        /// <summary>
        /// Lazily flattens the geometry tree by recursing into nested instances, so solids inside
        /// nested family instances come out alongside top-level ones, while curves, meshes and
        /// other objects are skipped.
        /// </summary>
        public static IEnumerable<Solid> GetSolids(this GeometryInstance geometryInstance)
        {
            foreach (var obj in geometryInstance.GetInstanceGeometry())
            {
                if (obj is Solid)
                {
                    yield return obj as Solid;
                }
                else if (obj is GeometryInstance)
                {
                    foreach (var s in GetSolids(obj as GeometryInstance))
                    {
                        yield return s;
                    }
                }
            }
        }
        #endregion

        #region Instance Methods
        public static List<Autodesk.Revit.DB.Architecture.Room> GetRoomsInPhase(Document document, RevitPhase phase, params System.Type[] types)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document);
            ElementMulticlassFilter categoryFilter = new ElementMulticlassFilter(types.ToList());
            ElementFilter noIdea = new ElementPhaseStatusFilter(phase.Phase.Id, ElementOnPhaseStatus.New);
            ElementFilter phaseNotDemo = new ElementPhaseStatusFilter(phase.Phase.Id, ElementOnPhaseStatus.Demolished, true);
            // OfClass narrows to spatial elements before the other filters run, and OfType on the
            // next line then drops any spatial element that is not a Room.
            var spatials = collector.OfClass(typeof(SpatialElement)).WherePasses(categoryFilter).WherePasses(noIdea).WherePasses(phaseNotDemo).ToList().Cast<SpatialElement>().ToList();
            return spatials.Where(e => phase.ContainsElementInPhase((Element)e)).OfType<Autodesk.Revit.DB.Architecture.Room>().ToList();
        }

        public static List<T> GetElementsInPhase<T>(Document document, RevitPhase phase, params System.Type[] types)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document);
            ElementMulticlassFilter categoryFilter = new ElementMulticlassFilter(types.ToList());
            ElementFilter noIdea = new ElementPhaseStatusFilter(phase.Phase.Id, ElementOnPhaseStatus.New);
            ElementFilter phaseNotDemo = new ElementPhaseStatusFilter(phase.Phase.Id, ElementOnPhaseStatus.Demolished, true);
            var spatials = collector.WhereElementIsNotElementType().WherePasses(categoryFilter).WherePasses(noIdea).WherePasses(phaseNotDemo).ToList().Cast<Element>().ToList();
            // Cast throws InvalidCastException if any element that passed the filters is not a T,
            // so the requested types must all be assignable to T.
            return spatials.Where(e => phase.ContainsElementInPhase((Element)e)).Cast<T>().ToList();
        }

        public static List<Area> GetAreasInPhase(Document document, RevitPhase phase, params System.Type[] types)
        {
            FilteredElementCollector collector = new FilteredElementCollector(document);
            ElementMulticlassFilter categoryFilter = new ElementMulticlassFilter(types.ToList());
            ElementFilter noIdea = new ElementPhaseStatusFilter(phase.Phase.Id, ElementOnPhaseStatus.New);
            ElementFilter phaseNotDemo = new ElementPhaseStatusFilter(phase.Phase.Id, ElementOnPhaseStatus.Demolished, true);
            // Unlike the other queries, this one has no class or element-type pre-filter, so the
            // multiclass filter alone decides what is collected, and Cast throws if anything
            // collected is not an Area.
            var areas = collector.WherePasses(categoryFilter).WherePasses(noIdea).WherePasses(phaseNotDemo).ToList().Cast<Element>().ToList();
            return areas.Where(e => phase.ContainsElementInPhase((Element)e)).Cast<Area>().ToList();
        }
        #endregion

        #region Private Methods
        public static IEnumerable<Definition> EnumerateParameters(Document document, StorageType storageType = StorageType.None, ForgeTypeId specTypeId = null, bool allowReadOnly = true)
        {
            var ignore = new List<String>();

            foreach (var p in GetUsedParamters(document))
            {
                // StorageType.None and a null spec id each mean the filter is off; for example,
                // the defaults admit every parameter, including read-only ones.
                if ((storageType != StorageType.None && p.StorageType != storageType)
                    || (specTypeId != (ForgeTypeId)null && p.Definition.GetSpecTypeId() != specTypeId)
                    || (!allowReadOnly && p.IsReadOnly)
                    || ignore.Contains(p.Definition.Name))
                {
                    continue;
                }
                // Records a name only once it has passed, so a later parameter with the same name
                // is skipped.
                ignore.Add(p.Definition.Name);

                yield return p.Definition;
            }
        }

        public static IEnumerable<string> GetPhaseNames(Document document)
        {
            // An empty name is yielded ahead of the real phases, so consumers always receive one
            // more entry than the document has phases.
            yield return "";

            foreach (Phase phase in document.Phases)
            {
                yield return phase.Name;
            }
        }

        public static IEnumerable<Parameter> GetUsedParamters(IEnumerable<Element> elements)
        {
            var used = new List<string>();

            foreach (var e in elements)
            {
                foreach (Parameter p in e.Parameters)
                {
                    // The first parameter seen under a name wins, in element order then parameter
                    // order; later same-name parameters, even with a different storage type, are
                    // never yielded.
                    if (used.Contains(p.Definition.Name))
                    {
                        continue;
                    }
                    used.Add(p.Definition.Name);

                    yield return p;
                }
            }
        }

        public static IEnumerable<Parameter> GetUsedParamters(Document document)
        {
            foreach (var p in GetUsedParamters(GetElements(document, null)))
            {
                yield return p;
            }
        }

        public static IEnumerable<Level> GetLevels(Document document)
        {
            var collector = new FilteredElementCollector(document);
            foreach (Level level in collector.OfClass(typeof(Level)))
            {
                yield return level;
            }
        }
        #endregion
    }
    #endregion
}

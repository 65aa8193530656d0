/*
 * Collects and interprets data from a Revit document for occupant-flow analysis. It reads
 * parameters, gathers doors, walls, openings and stairs by Phase Created, and resolves each
 * wall-hosted door or opening to its outermost containing wall. It builds an elevation-ordered
 * level list that also holds the heights where spatial elements sit at an offset from their level.
 * Wall openings and stairs take this level list as input. It also finds or duplicates view family
 * types, and creates a shared parameter by pointing the application at a temporary shared
 * parameter file for the duration of one transaction.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal static partial class OFA
    {

        #region Parameter Utils

        /// <summary>
        /// Return first parameter meeting restrictions, if none then null
        /// </summary>
        /// <param name="element">Element with parameters</param>
        /// <param name="paramaterName">Name of parameter (case-insensitive)</param>
        /// <param name="mustHaveValue">is a value required</param>
        /// <param name="mustBeWritable">is write access required</param>
        /// <param name="storageType">type of parameter (string, double, int, ...); None = any</param>
        /// <returns>Parameter fitting args else null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Parameter GetFirstParameter(Autodesk.Revit.DB.Element element, string paramaterName, bool mustHaveValue, bool mustBeWritable, StorageType storageType)
        {
            // All parameters with the given name are scanned and the first one passing every test
            // is returned. With mustHaveValue true, only parameters whose HasValue is true pass.
            // With mustBeWritable true, only ones that are not read-only pass. StorageType.None
            // accepts any storage type. If nothing passes, FirstOrDefault yields null.
            return
                element.GetParameters(paramaterName).FirstOrDefault(
                    p =>
                        p != null &&
                        (
                            (!mustHaveValue || (p.HasValue || p.HasValue == mustHaveValue)) &&
                            (!mustBeWritable || (p.IsReadOnly == false || mustBeWritable == !p.IsReadOnly)) &&
                            (storageType == StorageType.None || (p.StorageType == storageType))
                        )
                );
        }

        /// <summary>
        /// Get value of parameter as Revit would show in user interfaces. Return found value else empty string
        /// </summary>
        /// <param name="element">Element containing parameter</param>
        /// <param name="parameterName">name of parameter (case insensitive)</param>
        /// <returns>Get value of parameter as Revit would show in UI, not engineering units</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetValueAsDisplayString(this Autodesk.Revit.DB.Element element, string parameterName)
        {
            // Asks for a parameter that has a value, of any storage type, with no write access
            // needed.
            Parameter p = GetFirstParameter(element, parameterName, true, false, StorageType.None);
            if (p != null)
            {
                // Text parameters return their raw string; all other storage types go through
                // AsValueString, which formats with the document's display units instead of
                // internal units.
                return p.StorageType == StorageType.String ? p.AsString() : p.AsValueString();
            }
            // A missing parameter and a parameter without a value both give the empty string, so
            // callers cannot tell these apart from stored empty text.
            return String.Empty;
        }

        /// <summary>
        /// Levels in document
        /// </summary>
        /// <param name="document">Document</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IEnumerable<Autodesk.Revit.DB.Level> Levels(this Autodesk.Revit.DB.Document document)
        {
            // Only level instances are yielded, lazily and in collector order rather than by
            // elevation; GetLevelsWithExtendedBase sorts them itself.
            foreach (Autodesk.Revit.DB.Level level in new Autodesk.Revit.DB.FilteredElementCollector(document).WhereElementIsNotElementType().OfClass(typeof(Autodesk.Revit.DB.Level)).Cast<Autodesk.Revit.DB.Level>())
                yield return level;
        }

        #endregion

        #region RevitElement Extensions

        /// <summary>
        /// Door family instances created in specified phase
        /// </summary>
        /// <param name="phase">Revit phase to filter</param>
        /// <returns>List of elements created in specified phase</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<Autodesk.Revit.DB.Element> GetElementsCreatedInPhase(Autodesk.Revit.DB.Document document, RevitPhase phase)
        {
            // Both the category and the class filter apply, so only family instances in the Doors
            // category are kept.
            IEnumerable<Autodesk.Revit.DB.Element> collector = new Autodesk.Revit.DB.FilteredElementCollector(document)
                                    .WhereElementIsNotElementType()
                                    .OfCategory(BuiltInCategory.OST_Doors)
                                    .OfClass(typeof(Autodesk.Revit.DB.FamilyInstance));

            // The filter is deferred until enumeration; elements without a Phase Created value, or
            // created in another phase, are dropped.
            return collector.Where(e =>
            {
                Parameter p = e.get_Parameter(BuiltInParameter.PHASE_CREATED);
                return p != null && p.HasValue && p.AsElementId() == phase.Id;
            });
        }

        /// <summary>
        /// Walls of class Wall, filtered on Phase Created with the same rule as the doors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<Autodesk.Revit.DB.Element> GetWallsCreatedInPhase(Autodesk.Revit.DB.Document document, RevitPhase phase)
        {
            IEnumerable<Autodesk.Revit.DB.Element> collector = new Autodesk.Revit.DB.FilteredElementCollector(document)
                                    .WhereElementIsNotElementType()
                                    .OfCategory(BuiltInCategory.OST_Walls)
                                    .OfClass(typeof(Autodesk.Revit.DB.Wall));

            return collector.Where(e =>
            {
                Autodesk.Revit.DB.Parameter p = e.get_Parameter(BuiltInParameter.PHASE_CREATED);
                return p != null && p.HasValue && p.AsElementId() == phase.Id;
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<Autodesk.Revit.DB.Element> GetOpeningsCreatedInPhase(Autodesk.Revit.DB.Document document, RevitPhase phase)
        {
            // Only a class filter is used here, so Opening elements of any category are included;
            // whether they are wall-hosted is checked later.
            IEnumerable<Autodesk.Revit.DB.Element> collector = new Autodesk.Revit.DB.FilteredElementCollector(document)
                                    .WhereElementIsNotElementType()
                                    .OfClass(typeof(Autodesk.Revit.DB.Opening));

            return collector.Where(e =>
            {
                Parameter p = e.get_Parameter(BuiltInParameter.PHASE_CREATED);
                return p != null && p.HasValue && p.AsElementId() == phase.Id;
            });
        }

        /// <summary>
        /// Extact wall openings from document for specified phase and impassable elements
        /// </summary>
        /// <param name="document">Document to extract openings from</param>
        /// <param name="phase">Revit phase to filter openings</param>
        /// <returns>Wall openings in specified phase</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<WallOpening> GetWallOpenings(Autodesk.Revit.DB.Document document, RevitPhase phase, List<RevitElement> impassableElements)
        {
            List<WallOpening> wallOpenings = new List<WallOpening>();
        
            // Opening data is gathered only if at least one passed element is flagged impassable;
            // otherwise the empty list is returned and no dialog appears.
            if (impassableElements.Where(e => e.IsImpassable).Count() > 0)
            {
                // GetWallOpeningDataIntern already adds only impassable openings, so this Where
                // keeps the same set.
                wallOpenings = GetWallOpeningDataIntern(document, phase, out List<RevitElement> badElements).Where(wo => wo.IsImpassable).ToList();
                if (badElements.Count > 0)
                {
                    // The elements whose openings failed the impassable test are listed in a
                    // warning dialog, which lets the user go on, cancel, or select them.
                    TaskDialogResult ret = ShowMessageInTaskDialog(SeverityLevel.Warning,
                                                                TextData.WallOpeningsNotLevel,
                                                                TextData.WallOpeningsNotLevelMessage,
                                                                string.Format(TextData.WallOpeningsNotLevelDetails, TextData.Ok, TextData.Cancel, TextData.SelectViewOfOpenings),
                                                                badElements,
                                                                true);
                    // Yes continues with the valid openings. CommandLink1 first selects the
                    // rejected elements in the UI. Every result except Yes returns null, so
                    // callers must treat null as "stop" and an empty list as "nothing found".
                    if (ret != TaskDialogResult.Yes)
                    {
                        if (ret == TaskDialogResult.CommandLink1)
                            ElementSelection.SelectElements(badElements);
                        return null;
                    }
                }
            }
            return wallOpenings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<WallOpening> GetWallOpeningDataIntern(Autodesk.Revit.DB.Document document, RevitPhase phase, out List<RevitElement> invalidElements)
        {
            List<WallOpening> wallOpenings = new List<WallOpening>();
            invalidElements = new List<RevitElement>();

            // One level list is built up front and shared by every WallOpening created below.
            List<RevitLevel> revitLevels = GetLevelsWithExtendedBase(document);

            // get wall openings, track opening inserts contained in openings
            Dictionary<Autodesk.Revit.DB.Wall, IList<Autodesk.Revit.DB.ElementId>> wallInserts = new Dictionary<Autodesk.Revit.DB.Wall, IList<Autodesk.Revit.DB.ElementId>>();
            // Each wall in the phase is mapped to the ids of its inserts, including rectangular
            // openings and embedded walls, so that a wall embedded in another wall can be traced
            // to the wall that contains it.
            foreach (Autodesk.Revit.DB.Wall w in GetWallsCreatedInPhase(document, phase))
                wallInserts.Add(w, w.FindInserts(true, false, true, true));

            // Doors and openings of the phase are handled in a single pass; elements whose host is
            // not a wall are skipped.
            foreach (Autodesk.Revit.DB.Element e in GetElementsCreatedInPhase(document, phase).Union(GetOpeningsCreatedInPhase(document, phase)))
            {
                Autodesk.Revit.DB.Element host = null;
                // Only Opening and FamilyInstance elements supply a host; any other element keeps
                // a null host and is ignored.
                if (e is Opening opening)
                    host = opening.Host;
                else if (e is FamilyInstance fi)
                    host = fi.Host;

                if (host is Wall wall)
                {
                    Autodesk.Revit.DB.Wall finalWall = wall;
                    bool foundInserts = false;
                    // Climbs outward through embedded walls: if the current wall is listed as an
                    // insert of another wall, that wall becomes current, and the search repeats
                    // until no wall lists it. Example: a door in wall B, where B is embedded in
                    // wall A, ends with finalWall = A.
                    do
                    {
                        foundInserts = false;
                        foreach (Autodesk.Revit.DB.Wall w in wallInserts.Keys)
                        {
                            if (wallInserts[w].Contains(finalWall.Id))
                            {
                                finalWall = w;
                                foundInserts = true;
                                break;
                            }
                        }
                    } while(foundInserts);

                    WallOpening wo = new WallOpening(finalWall, e, revitLevels, 0d, 0d);
                    // Impassable openings form the result; the rest are returned through
                    // invalidElements for GetWallOpenings to report.
                    if (wo.IsImpassable)
                        wallOpenings.Add(wo);
                    else
                        invalidElements.Add(new RevitElement(e));
                }
            }

            return wallOpenings;
        }

        /// <summary>
        /// Get members of filtered element collector with corresponding filters
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<Autodesk.Revit.DB.Element> GetAEElements(Autodesk.Revit.DB.Document document, Autodesk.Revit.DB.View view)
        {
            // With no view the whole document is searched; with a view, the collector is limited
            // to elements visible in that view.
            FilteredElementCollector coll = (view == null ? new FilteredElementCollector(document) : new FilteredElementCollector(document, view.Id));

            List<ElementFilter> filters = new List<ElementFilter> 
            {
                new ElementClassFilter(typeof(CurveElement)),
                new ElementClassFilter(typeof(FamilyInstance)),
            };

            // Curve elements and family instances pass the OR filter first; IsAEElement then
            // narrows them. Evaluation is deferred until the caller enumerates.
            return coll.WherePasses(new LogicalOrFilter(filters)).Where(e => IsAEElement(e));
        }

        #endregion

        #region Revit Type Extensions

        /// <summary>
        /// Get a view family type with specified type and name (if applicable)
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <param name="viewType">Type of view</param>
        /// <param name="typeName">Name of type to return or create</param>
        /// <returns>ViewFamilyType else null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ViewFamilyType GetViewFamilyType(Autodesk.Revit.DB.Document document, ViewType viewType, string typeName = null)
        {
            if (document == null)
                throw new ArgumentNullException("document");

            //Get Types
            List<ViewFamilyType> viewFamilyTypes = new FilteredElementCollector(document).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>().ToList();

            // ViewType is translated to ViewFamily. ProjectBrowser, Report and any unlisted type
            // keep Invalid, so only view family types reporting Invalid can match them, and an
            // empty match returns null.
            ViewFamily requiredViewFamily = ViewFamily.Invalid;
            switch(viewType)
            {
                case ViewType.AreaPlan:
                    requiredViewFamily = ViewFamily.AreaPlan;
                    break;
                case ViewType.CeilingPlan:
                    requiredViewFamily = ViewFamily.CeilingPlan;
                    break;
                case ViewType.ColumnSchedule:
                    requiredViewFamily = ViewFamily.GraphicalColumnSchedule;
                    break;
                case ViewType.CostReport:
                    requiredViewFamily = ViewFamily.CostReport;
                    break;
                case ViewType.Detail:
                    requiredViewFamily = ViewFamily.Detail;
                    break;
                case ViewType.DraftingView:
                    requiredViewFamily = ViewFamily.Drafting;
                    break;
                case ViewType.DrawingSheet:
                    requiredViewFamily = ViewFamily.Sheet;
                    break;
                case ViewType.Elevation:
                    requiredViewFamily = ViewFamily.Elevation;
                    break;
                case ViewType.EngineeringPlan:
                    requiredViewFamily = ViewFamily.StructuralPlan;
                    break;
                case ViewType.FloorPlan:
                    requiredViewFamily = ViewFamily.FloorPlan;
                    break;
                case ViewType.Legend:
                    requiredViewFamily = ViewFamily.Legend;
                    break;
                case ViewType.LoadsReport:
                    requiredViewFamily = ViewFamily.LoadsReport;
                    break;
                case ViewType.PanelSchedule:
                    requiredViewFamily = ViewFamily.PanelSchedule;
                    break;
                case ViewType.PresureLossReport:
                    requiredViewFamily = ViewFamily.PressureLossReport;
                    break;
                case ViewType.Rendering:
                    requiredViewFamily = ViewFamily.ImageView;
                    break;
                case ViewType.Schedule:
                    requiredViewFamily = ViewFamily.Schedule;
                    break;
                case ViewType.Section:
                    requiredViewFamily = ViewFamily.Section;
                    break;
                case ViewType.ThreeD:
                    requiredViewFamily = ViewFamily.ThreeDimensional;
                    break;
                case ViewType.Undefined:
                    requiredViewFamily = ViewFamily.Invalid;
                    break;
                case ViewType.Walkthrough:
                    requiredViewFamily = ViewFamily.Walkthrough;
                    break;
                case ViewType.ProjectBrowser:
                    break;
                case ViewType.Report:
                    break;
            
            }

            List<ViewFamilyType> candidateTypes = viewFamilyTypes.Where(vft => vft.ViewFamily == requiredViewFamily).ToList();
            if (candidateTypes.Count > 0)
            {
                // Without a name, the first type in collector order is returned. With a name, an
                // exact, case-sensitive match is looked for; failing that, the first candidate is
                // duplicated under the name. Duplicating changes the document, so that path needs
                // an open transaction.
                if (string.IsNullOrEmpty(typeName))
                {
                    return candidateTypes.First();
                }
                else
                {
                    // When typeName is not found, the first candidate is duplicated under that
                    // name.
                    ViewFamilyType candidate = candidateTypes.FirstOrDefault(vft => vft.Name == typeName);
                    // if we can't find a type with the matching view family, create it
                    if (candidate == null)
                        candidate = candidateTypes.First().Duplicate(typeName) as ViewFamilyType;
                    return candidate;
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IEnumerable<SimpleStairs> GetStairs(Autodesk.Revit.DB.Document document, RevitPhase phase, bool calculateBounds)
        {
            // Levels are computed only when bounds are wanted; otherwise SimpleStairs receives
            // null.
            List<RevitLevel> revitLevels = null;
            if (calculateBounds)
                revitLevels = GetLevelsWithExtendedBase(document);

            foreach (Autodesk.Revit.DB.Element element in GetStairElements(document, phase))
            {
                // The element is cast with as, so a stair element that is not a FamilyInstance is
                // passed on as null; stairs that SimpleStairs marks invalid are not yielded.
                SimpleStairs stairs = new SimpleStairs(document, element as FamilyInstance, revitLevels);
                if (stairs.ValidStairs)
                {
                    yield return stairs;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IEnumerable<Autodesk.Revit.DB.Element> GetStairElements(Autodesk.Revit.DB.Document document, RevitPhase phase)
        {
            // The filter is on category only, so any non-type element in the Stairs category is a
            // candidate.
            IEnumerable<Autodesk.Revit.DB.Element> collector = new Autodesk.Revit.DB.FilteredElementCollector(document).WhereElementIsNotElementType().OfCategory(BuiltInCategory.OST_Stairs);

            // Unlike the door, wall and opening filters, there is no null or HasValue check here.
            // A stair element without the Phase Created parameter would throw when the sequence is
            // enumerated.
            return collector.Where(e => e.get_Parameter(BuiltInParameter.PHASE_CREATED).AsElementId() == phase.Id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Autodesk.Revit.DB.Options NewGeometryOptions(Autodesk.Revit.DB.Document document)
        {
            Autodesk.Revit.DB.Options geometryOptions = document.Application.Create.NewGeometryOptions();
            // Fine detail level is set so that geometry taken with these options includes the most
            // detailed representation; all other options keep their defaults.
            geometryOptions.DetailLevel = ViewDetailLevel.Fine;
            return geometryOptions;
        }

        /// <summary>
        /// Return a double value of named element parameter
        /// </summary>
        /// <param name="element">Element to search</param>
        /// <param name="parameterName">Name of parameter (case insensitive)</param>
        /// <param name="instanceOnly">True to also search the element type when the instance has no such parameter</param>
        /// <param name="engineering">If true return engineering unit</param>
        /// <returns>Value of parameter else 0</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDoubleValueFromParameter(this Autodesk.Revit.DB.Element element, string parameterName, bool instanceOnly, bool engineering = false)
        {
            double value = 0;

            // A double parameter with a value is preferred, then an integer one.
            Parameter p = GetFirstDoubleOrIntParameter(element, parameterName);

            // When instanceOnly is true and the instance has no matching parameter, the element's
            // type is searched as well.
            if (instanceOnly && p == null)
            {
                // An element with no type gives an invalid type id; GetElement then returns null
                // and the lookup is skipped.
                Autodesk.Revit.DB.Element elemType = element.Document.GetElement(element.GetTypeId());
                if (elemType != null)
                {
                    p = GetFirstDoubleOrIntParameter(elemType, parameterName);
                }
            }

            if (p != null)
            {
                if (p.StorageType == StorageType.Double)
                {
                    // Negative values are clamped to zero; for example -2.5 gives 0.
                    value = Math.Max(0, p.AsDouble());
                }
                else if (p.StorageType == StorageType.Integer)
                {
                    // Integer values are clamped to zero the same way and widened to double.
                    value = Math.Max(0, p.AsInteger());
                }

                // Only doubles are converted out of internal units, into the parameter's own unit.
                // A length of 10 internal feet in a millimetre parameter gives 3048. Integers stay
                // as stored.
                if (!engineering && p.StorageType == StorageType.Double)
                {
                    value = UnitUtils.ConvertFromInternalUnits(value, p.GetUnitTypeId());
                }
            }

            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Parameter GetFirstDoubleOrIntParameter(Autodesk.Revit.DB.Element e, string paramaterName)
        {
            // Both lookups require the parameter to have a value; a parameter present but empty
            // counts as missing.
            Parameter p = GetFirstParameter(e, paramaterName, true, false, StorageType.Double);

            if (p == null)
                p = p = GetFirstParameter(e, paramaterName, true, false, StorageType.Integer);

            return p;
        }

        #endregion

        #region Scratchpad 

        /// <summary>
        /// Get list of levels with base elevation extended to spatial elements below
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <returns>List of RevitLevels with extended RevitLevel.BaseElevation</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<RevitLevel> GetLevelsWithExtendedBase(Autodesk.Revit.DB.Document document)
        {
            List<RevitLevel> revitLevels = new List<RevitLevel>();

            // Levels are sorted by project elevation so that each level's top can be taken from
            // the next one.
            List<Autodesk.Revit.DB.Level> levels = document.Levels().OrderBy(l => l.ProjectElevation).ToList();
            for (int i = 0; i < levels.Count; i++)
            {
                // Each level reaches up to the next level's elevation, and the highest reaches
                // double.MaxValue. Levels at 0, 3 and 6 give spans 0–3, 3–6 and 6–MaxValue.
                double top = double.MaxValue;
                if (i + 1 < levels.Count)
                {
                    top = levels[i + 1].ProjectElevation;
                }
                revitLevels.Add(new RevitLevel(levels[i].Name, levels[i].Id, levels[i].ProjectElevation, top));
            }

            // Spatial elements from the whole document are checked for a base offset that places
            // them between levels.
            foreach (SpatialElement se in CollectSpatialElements(document, null))
            {
                double offset = se.GetBaseOffset();
                // Offsets of at most 1e-6 count as sitting on the level itself.
                if (Math.Abs(offset) > 1e-6)
                {
                    double spatialElementElevation = se.Level.ProjectElevation + se.GetBaseOffset();
                    // Elevations are compared after rounding to 5 decimals, so tiny floating
                    // differences do not create duplicate entries.
                    RevitLevel rl = revitLevels.FirstOrDefault(it => Math.Round(it.BaseElevation, 5) == Math.Round(spatialElementElevation, 5));
                    if (rl == null)
                    {
                        // new level, need to add to list
                        string offsetString = UnitFormatUtils.Format(document.GetUnits(), SpecTypeId.Length, offset, false);
                        // The new entry is named with the formatted offset and its level name, has
                        // an invalid element id, and starts with zero height; its top is set in
                        // the pass below. Example: a room 1.5 above a level at 3 adds an entry at
                        // 4.5.
                        revitLevels.Add(new RevitLevel($"{offsetString} above {se.Level.Name}", Autodesk.Revit.DB.ElementId.InvalidElementId, spatialElementElevation, spatialElementElevation));
                    }
                }
            }

            // After re-sorting, a zero-height entry gets the next entry's base as its top, or
            // double.MaxValue if it is last. With levels 0, 3 and 6 plus an added 4.5, the new
            // entry spans 4.5–6, while level 3 keeps its top of 6.
            revitLevels = revitLevels.OrderBy(i => i.BaseElevation).ToList();
            for (int i = 0; i < revitLevels.Count; i++)
            {
                if (revitLevels[i].TopElevation - revitLevels[i].BaseElevation < 1e-6)
                {
                    if (i + 1 < revitLevels.Count)
                    {
                        revitLevels[i].TopElevation = revitLevels[i + 1].BaseElevation;
                    }
                    else
                    {
                        revitLevels[i].TopElevation = double.MaxValue;
                    }
                }
            }

            return revitLevels;
        }

        /// <summary>
        /// Get a shared parameter definition
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <returns>Shared parameter if one was selected else null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Definition GetSharedParameter(Autodesk.Revit.DB.Document document)
        {
            Definition parameter = null;

            GetInputForm dlg = new GetInputForm("Create Shared Parameter", "Name of parameter", "Please specify a parameter name:&");
 
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Surrounding whitespace is trimmed from the name before the duplicate check and
                // before the definition is created.
                string defName = dlg.Response.Trim();

                bool alreadyExists = false;
                // A name clash with any bound parameter is detected ignoring case, so "Flow" and
                // "flow" are treated as the same name.
                foreach (Autodesk.Revit.DB.Parameter p in GetParameterBindings(document))
                {
                    alreadyExists = alreadyExists || string.Equals(p.Definition.Name, defName, StringComparison.InvariantCultureIgnoreCase);
                }

                if (alreadyExists)
                {
                    // On a clash the user is told, and null is returned without any change to the
                    // document.
                    ShowMessageInTaskDialog("Parameter Already Exists", "Parameter " + defName + " already exists.", "", null, false);
                }
                else
                {
                    Autodesk.Revit.ApplicationServices.Application application = Common.GetActiveAddinApplication().Application.Application;
                    // The current shared parameter file path is saved so it can be restored after
                    // the temporary file has been used.
                    string sharedParametersFilename = application.SharedParametersFilename;
                    Autodesk.Revit.DB.Transaction transaction = null;

                    try
                    {
                        // The definition is written into a fresh temporary file, so the user's own
                        // shared parameter file is never altered.
                        string tempFile = Path.GetTempFileName() + ".txt";
                        string[] text = new string[] { "*META\tVERSION\tMINVERSION", "META\t2\t1" };
                        File.WriteAllLines(tempFile, text);
                        // Pointing the application at the temporary file makes
                        // OpenSharedParameterFile below read and write that file.
                        application.SharedParametersFilename = tempFile;

                        using (transaction = new Autodesk.Revit.DB.Transaction(document))
                        {
                            // The transaction is started before the definition is created, and
                            // must be committed before the definition is returned.
                            transaction.Start("Create parameter " + defName);
                            ExternalDefinitionCreationOptions options = new ExternalDefinitionCreationOptions(defName, ParameterType.Number);
                            options.Visible = true;
                            ExternalDefinition definition = (ExternalDefinition)application.OpenSharedParameterFile().Groups.Create("TELBEZO_OFA").Definitions.Create(options);

                            File.Delete(tempFile);

                            // The parameter is bound to Rooms, Spaces and Areas.
                            CategorySet categories = new CategorySet();
                            categories.Insert(document.Settings.Categories.get_Item(BuiltInCategory.OST_Rooms));
                            categories.Insert(document.Settings.Categories.get_Item(BuiltInCategory.OST_MEPSpaces));
                            categories.Insert(document.Settings.Categories.get_Item(BuiltInCategory.OST_Areas));

                            Autodesk.Revit.DB.Binding binding = application.Create.NewTypeBinding(categories);
                            // The instance binding replaces the type binding, so the parameter is
                            // inserted as an instance parameter.
                            binding = application.Create.NewInstanceBinding(categories);

                            document.ParameterBindings.Insert(definition, binding, BuiltInParameterGroup.PG_DATA);

                            transaction.Commit();
                            // The definition is assigned only after a successful commit, so any
                            // exception leaves the result null.
                            parameter = definition;
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure is shown to the user. A started transaction that is disposed
                        // without a commit is rolled back by Revit, so the document is left
                        // unchanged.
                        Common.ShowExceptionMessageInTaskDialog(e, "Error loading shared parameter file", null);
                    }

                    // This runs after both success and a caught exception, restoring the user's
                    // shared parameter file setting.
                    application.SharedParametersFilename = sharedParametersFilename;
                }
            }

            return parameter;
        }

        #endregion

    }

}

/*
 * Resolves Revit elements to their types and families, and collects instances for a built-in
 * category, a virtual category, a family or a family type, then narrows them with optional project
 * filters. Each collecting method asks Common.ProjectDataFilterFunctions for a
 * FilteredElementCollector plus an optional first filter. It ANDs that filter with its own
 * category, class, phase or type filters and then materialises the results. The collected lists
 * then pass through FilterElementsByProjectFilters, which applies the design option, phase and
 * level criteria from GetProjectDataFilters in that order. Family lookups chain GetFamilySymbol
 * into ProjectFamilySymbolFunctions.GetFamily, and family-wide collection gathers each symbol's
 * instances in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Mechanical;
using TELBEZO.Revit.DashboardData;
namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Holds no fields, so every method works only from its arguments and the Common helpers.
    /// </summary>
    public class ProjectFamilyInstanceFunctions
    {
        /// <summary>
        /// Gets the family symbol associated with the FamilyInstance object.
        /// </summary>
        /// <param name="familyInstance">FamilyInstance object.</param>
        /// <returns>The family symbol associated with the FamilyInstance object or null if none found.</returns>
        public Element GetFamilySymbol(Element familyInstance)
        {
            // A null argument throws instead of returning null, and callers such as GetFamily let
            // that exception propagate.
            if (familyInstance == null)
            {
                throw new ArgumentNullException("familyInstance");
            }

            Element familySymbol = null;

            // A real FamilyInstance carries its type directly, so no document lookup is needed.
            FamilyInstance fi = familyInstance as FamilyInstance;
            if (fi != null)
            {
                return fi.Symbol;
            }

            // Any other element resolves its type by id within its own document through
            // Common.Security().GetElementByID.
            ElementId typeId = familyInstance.GetTypeId();
            if (typeId != null)
            {
                familySymbol = Common.Security().GetElementByID(familyInstance.Document, typeId);
            }
            else
            {
                // A null type id is only logged, and the method still returns null rather than
                // throwing.
                Common.LogError(string.Format(@"ProjectFamilyInstanceFunctions::GetFamilySymbol, typeId is null for FamilyInstance: {0}", familyInstance.Name));
            }
            return familySymbol;
        }

        /// <summary>
        /// Gets the family associated with the FamilyInstance object.
        /// </summary>
        /// <param name="familyInstance">FamilyInstance object.</param>
        /// <returns>The family associated with the FamilyInstance object or null if none found.</returns>
        public Element GetFamily(Element familyInstance)
        {
            Element family = null;

            // Null input throws from GetFamilySymbol, while a symbol that cannot be resolved
            // yields null here without a family lookup.
            var familySymbol = GetFamilySymbol(familyInstance);
            if (familySymbol != null)
            {
                family = Common.ProjectFamilySymbolFunctions().GetFamily(familySymbol);
            }
            return family;
        }

        /// <summary>
        /// Gets the first family instance associated with the Family object.
        /// </summary>
        /// <param name="family">Family object.</param>
        /// <param name="filters">Zero or more optional filters.</param>
        /// <returns>Element representing the first FamilyInstance.</returns>
        public Element GetFirstFamilyInstance(Element family, GetProjectDataFilters filters)
        {
            // filter is null handled in GetFamilyInstances()
            Element fi = null;
            // The list order is whatever GetFamilyInstances produces, which unions the instances
            // of each symbol in turn, and the result is null when that list is null or empty.
            var list = GetFamilyInstances(family, filters);
            // First in list is most recently modified or created
            if (list != null && list.Count > 0)
            {
                fi = list[0];
            }
            return fi;
        }

        /// <summary>
        /// Gets the first family instance associated with the FamilySymbol object.
        /// </summary>
        /// <param name="familySymbol">FamilySymbol object.</param>
        /// <param name="filters">Zero or more optional filters.</param>
        /// <returns>Element representing the first FamilyInstance.</returns>
        public Element GetFirstFamilyInstance(FamilySymbol familySymbol, GetProjectDataFilters filters)
        {
            // filter is null handled in GetFamilyInstances()
            Element fi = null;
            // The symbol is passed to the two-argument GetFamilyInstances overload, the one taking
            // an Element.
            var list = GetFamilyInstances(familySymbol, filters);
            // First in list is most recently modified or created
            if (list != null && list.Count > 0)
            {
                fi = list[0];
            }
            return fi;
        }

        /// <summary>
        /// Gets a list of family instances associated with a BuiltInCategory object in a project.
        /// </summary>
        /// <param name="category">BuiltInCategory object.</param>
        /// <param name="projectDocument">Project document.</param>
        /// <param name="filters">Zero or more optional filter objects.</param>
        /// <returns>List of family instances.</returns>
        public List<Element> GetFamilyInstances(BuiltInCategory category, Document projectDocument, GetProjectDataFilters filters)
        {
            // filters is null handled in BuildFilteredElementCollector()
            List<Element> list = new List<Element>();

            // Only Elements and Spatial Elements are supported
            if (!Common.ElementAndSpatialElementBuiltInCategories(true, true).Contains(category))
            {
                // Unsupported categories yield an empty list rather than an exception, unlike the
                // VirtualCategory overload.
                return list;
            }

            List<Element> originalList = null;

            ElementFilter categoryOrClassFilter1st;
            // The builder hands back an optional first filter derived from filters separately, so
            // that it can be ANDed below with the category-specific filters.
            var collector = Common.ProjectDataFilterFunctions().BuildFilteredElementCollector(projectDocument, filters, out categoryOrClassFilter1st);

            Phase phaseExisted = null;
            ElementFilter categoryOrClassFilter2nd = null;
            ElementParameterFilter phaseIdFilter = null;

            // Room, area and space categories and their tags each get a dedicated Revit class
            // filter, which later replaces the OfCategory/OfClass switch. The raw value -2008185
            // is routed the same way as OST_MEPSpaces.
            switch ((int)category)
            {
                case (int)BuiltInCategory.OST_RoomTags:
                    categoryOrClassFilter2nd = new Autodesk.Revit.DB.Architecture.RoomTagFilter();
                    break;
                case (int)BuiltInCategory.OST_AreaTags:
                    categoryOrClassFilter2nd = new Autodesk.Revit.DB.AreaTagFilter();
                    break;
                case (int)BuiltInCategory.OST_MEPSpaces:
                case -2008185:
                    categoryOrClassFilter2nd = new Autodesk.Revit.DB.Mechanical.SpaceFilter();
                    break;
                case (int)BuiltInCategory.OST_MEPSpaceTags:
                    categoryOrClassFilter2nd = new Autodesk.Revit.DB.Mechanical.SpaceTagFilter();
                    break;
                case (int)BuiltInCategory.OST_Areas:
                    categoryOrClassFilter2nd = new Autodesk.Revit.DB.AreaFilter();
                    break;
                case (int)BuiltInCategory.OST_Rooms:
                    categoryOrClassFilter2nd = new Autodesk.Revit.DB.Architecture.RoomFilter();
                    break;
                default:
                    break;
            }

            // For spatial categories with a non-blank existed-phase name, the collector itself is
            // narrowed to elements whose ROOM_PHASE parameter equals that phase's id.
            if (Common.BuiltInCategoryFilters().IsCategorySpatial(category)
                && filters != null 
                && !string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseExistedName)
                && !string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseExistedName.Trim()))
            {
                phaseExisted = Common.ProjectPhaseFunctions().FindPhaseByName(projectDocument, filters.FilterProjectFamiliesByPhaseExistedName);
                if (phaseExisted == null)
                {
                    // An unknown phase name returns an empty result here, whereas
                    // FilterElementsByProjectFilters only lets that one criterion never match.
                    return list;
                }

                phaseIdFilter = new ElementParameterFilter(
                    new FilterElementIdRule(
                        new ParameterValueProvider(new ElementId(BuiltInParameter.ROOM_PHASE)),
                        new FilterNumericEquals(),
                        phaseExisted.Id));
            }

            // Collects up to three filters, and all of them must pass.
            List<ElementFilter> lstElemFilters = new List<ElementFilter>();

            if (categoryOrClassFilter1st != null)
            {
                lstElemFilters.Add(categoryOrClassFilter1st);
            }

            if (categoryOrClassFilter2nd != null)
            {
                lstElemFilters.Add(categoryOrClassFilter2nd);
            }

            if (phaseIdFilter != null)
            {
                lstElemFilters.Add(phaseIdFilter);
            }

            // Two or more filters are combined with a LogicalAndFilter, exactly one is applied
            // directly, and none leaves the collector as built.
            if (lstElemFilters.Count > 1)
            {
                LogicalAndFilter lf = new LogicalAndFilter(lstElemFilters);
                collector.WherePasses(lf);
            }
            else if (lstElemFilters.Count == 1)
            {
                collector.WherePasses(lstElemFilters[0]);
            }

            // When a class filter was chosen above, it already selects the element kind, so no
            // OfCategory scope is added.
            if (categoryOrClassFilter2nd != null)
            {
                originalList = collector.WhereElementIsNotElementType().ToElements().ToList();
            }
            else
            {
                // Load categories and repeating detail lines are selected by class, not by
                // category. AreaLoads, LineLoads and PointLoads map to their load classes, and
                // RepeatingDetailLines maps to FilledRegion.
                switch ((int)category)
                {
                    case (int)BuiltInCategory.OST_AreaLoads:
                        collector.OfClass(typeof(AreaLoad));
                        break;
                    case (int)BuiltInCategory.OST_LineLoads:
                        collector.OfClass(typeof(LineLoad));
                        break;
                    case (int)BuiltInCategory.OST_PointLoads:
                        collector.OfClass(typeof(PointLoad));
                        break;
                    case (int)BuiltInCategory.OST_RepeatingDetailLines:
                        collector.OfClass(typeof(FilledRegion));
                        break;
                    default:
                        collector.OfCategory(category);
                        break;
                }

                // WhereElementIsNotElementType drops type elements, so only instances reach the
                // project filters.
                originalList = collector.WhereElementIsNotElementType().ToElements().ToList();
            }

            List<Element> filteredList2 = new List<Element>();
            // With null filters this is the collector's own list, returned unchanged.
            filteredList2 = FilterElementsByProjectFilters(projectDocument, originalList, filters);

            // Viewport labels are narrowed to View elements that are not templates, and any
            // non-View element in the result is dropped.
            if (category == BuiltInCategory.OST_ViewportLabel)
            {
                foreach (var element in filteredList2)
                {
                    var view = element as View;
                    if (view != null)
                    {
                        if (!view.IsTemplate) // discard view templates from view titles (each viewport)
                        {
                            list.Add(element);
                        }
                    }
                }
            }
            else
            {
                list = filteredList2;
            }
            return list;
        }

        /// <summary>
        /// Gets a list of family instances associated with a VirtualCategory in a project.
        /// </summary>
        /// <param name="category">VirtualCategory object.</param>
        /// <param name="projectDocument">Project document.</param>
        /// <param name="filters">Zero or more optional filter objects.</param>
        /// <returns>List of family instances.</returns>
        public List<Element> GetFamilyInstances(VirtualCategory category, Document projectDocument, GetProjectDataFilters filters)
        {
            // filters is null handled in BuildFilteredElementCollector()
            List<Element> list = new List<Element>();

            // Virtual categories outside the supported set return an empty list.
            if (!Common.VirtualCategories(true, true).Contains(category))
            {
                return list;
            }

            List<Element> originalList = null;

            ElementFilter categoryOrClassFilter1st;
            var collector = Common.ProjectDataFilterFunctions().BuildFilteredElementCollector(projectDocument, filters, out categoryOrClassFilter1st);

            // ImportOrLink and KeynoteTables return an empty list, and CADImportOrLink collects
            // ImportInstance elements. Any other supported virtual category throws, so adding one
            // requires a case here.
            switch ((int)category)
            {
                case (int)VirtualCategory.ImportOrLink:
                    return list;
                case (int)VirtualCategory.CADImportOrLink:
                    collector.OfClass(typeof(ImportInstance));
                    break;
                case (int)VirtualCategory.KeynoteTables:
                    return list;
                default:
                    throw new Exception(string.Format(@"ProjectFamilyInstanceFunctions::GetFamilyInstanceBuiltInCategory, Unrecognized virtual category: {0}", category.ToString()));
            }

            List<ElementFilter> lstElemFilters = new List<ElementFilter>();

            if (categoryOrClassFilter1st != null)
            {
                lstElemFilters.Add(categoryOrClassFilter1st);
            }

            if (lstElemFilters.Count > 1)
            {
                LogicalAndFilter lf = new LogicalAndFilter(lstElemFilters);
                collector.WherePasses(lf);
            }
            else if (lstElemFilters.Count == 1)
            {
                collector.WherePasses(lstElemFilters[0]);
            }

            // Type elements are excluded before project filtering, as in the BuiltInCategory
            // overload.
            originalList = collector.WhereElementIsNotElementType().ToElements().ToList();

            list = FilterElementsByProjectFilters(projectDocument, originalList, filters);
            return list;
        }

        /// <summary>
        /// Gets a list of family instances associated with a Family object.
        /// </summary>
        /// <param name="family">Family object.</param>
        /// <param name="filters">Zero or more optional filters.</param>
        /// <returns>List of FamilyInstance objects.</returns>
        public List<Element> GetFamilyInstances(Element family, GetProjectDataFilters filters)
        {
            // A null family throws, so a missing family is never treated as having no instances.
            if (family == null)
            {
                throw new ArgumentNullException("family");
            }

            List<Element> list = new List<Element>();
            // Instances are collected per symbol because FamilyInstanceFilter matches a single
            // type id.
            var familySymbols = Common.ProjectFamilyFunctions().GetFamilySymbols(family);
            if (familySymbols != null)
            {
                foreach (var symbol in familySymbols)
                {
                    List<Element> familyInstances = GetFamilySymbolInstances(symbol, filters);
                    if (familyInstances != null && familyInstances.Count > 0)
                    {
                        // Union leaves out elements already in the running list under default
                        // equality. Each call rebuilds the list, so the cost grows with the number
                        // of symbols.
                        list = list.Union(familyInstances).ToList();
                    }
                }
            }
            else
            {
                // A null symbol list is only logged, and the empty list is returned.
                Common.LogError(string.Format(@"ProjectFamilyInstanceFunctions::GetFamilyInstances, family symbols is null for family: {0}", family.Name));
            }
            return list;
        }

        /// <summary>
        /// Gets a list of family instances associated with a FamilySymbol object.
        /// </summary>
        /// <param name="symbol">FamilySymbol object.</param>
        /// <param name="filters">Zero or more optional filters.</param>
        /// <returns>List of FamilyInstance objects.</returns>
        internal List<Element> GetFamilySymbolInstances(Element symbol, GetProjectDataFilters filters)
        {
            if (symbol == null)
            {
                throw new ArgumentNullException("symbol");
            }

            List<Element> instances = new List<Element>();
            List<Element> originalList = null;
            try
            {
                ElementFilter categoryOrClassFilter1st;
                // The collector is built against the symbol's own document, so the instances come
                // from that document.
                var collector = Common.ProjectDataFilterFunctions().BuildFilteredElementCollector(symbol.Document, filters, out categoryOrClassFilter1st);

                // Matches family instances whose type is this symbol.
                FamilyInstanceFilter familyInstanceFilter = new FamilyInstanceFilter(symbol.Document, symbol.Id);

                List<ElementFilter> elemFilters = new List<ElementFilter>();

                if (categoryOrClassFilter1st != null)
                {
                    elemFilters.Add(categoryOrClassFilter1st);
                }

                if (familyInstanceFilter != null)
                {
                    elemFilters.Add(familyInstanceFilter);
                }

                if (elemFilters.Count > 1)
                {
                    LogicalAndFilter lf = new LogicalAndFilter(elemFilters);
                    collector.WherePasses(lf);
                }
                else if (elemFilters.Count == 1)
                {
                    collector.WherePasses(elemFilters[0]);
                }

                // No WhereElementIsNotElementType call is needed here, because
                // FamilyInstanceFilter already limits the results to instances.
                originalList = collector.ToElements().ToList();
                instances = FilterElementsByProjectFilters(symbol.Document, originalList, filters);                
            }
            catch
            {
                // Sometimes exception for symbols that aren't loaded
            }
            // Any exception during collecting or filtering leaves instances as the empty list
            // created above, so callers cannot tell a failure from having no instances.
            return instances;
        }

        /// <summary>
        /// Based on the value of the filters parameter, performs zero or more filters on the project data, using various different filter
        /// parameters specified in the filter parameter.
        /// </summary>
        /// <param name="document">Project document.</param>
        /// <param name="projectElements">Complete list of project's elements.</param>
        /// <param name="filters">Zero or more optional filter arguments.</param>
        /// <returns>List of elements representing the project's results of filtering.</returns>
        private List<Element> FilterElementsByProjectFilters(Document document, List<Element> projectElements, GetProjectDataFilters filters)
        {
            if (filters == null)
            {
                // The input list object itself is returned, not a copy.
                return projectElements; // No project filters specified, which is the normal case
            }

            if (projectElements == null)
            {
                // A null element list throws only when filters are supplied.
                throw new ArgumentNullException("filteredElements");
            }
            List<Element> filteredElements = new List<Element>();
            
            // Each phase name is resolved once, before the loop. A blank or whitespace-only name
            // leaves its phase null.
            Phase phaseCreated = null;
            Phase phaseDemolished = null;
            Phase phaseExisted = null;
            if (!string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseCreatedName)
                && !string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseCreatedName.Trim()))
            {
                phaseCreated = Common.ProjectPhaseFunctions().FindPhaseByName(document, filters.FilterProjectFamiliesByPhaseCreatedName);
            }
           
            if (!string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseDemolishedName)
                && !string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseDemolishedName.Trim()))
            {
                phaseDemolished = Common.ProjectPhaseFunctions().FindPhaseByName(document, filters.FilterProjectFamiliesByPhaseDemolishedName);
            }

            if (!string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseExistedName)
                && !string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseExistedName.Trim()))
            {
                phaseExisted = Common.ProjectPhaseFunctions().FindPhaseByName(document, filters.FilterProjectFamiliesByPhaseExistedName);
            }

            // designOptionElements pools the Common.GetElementsByCategory results once for each
            // distinct category among the inputs. existingCats holds category ids as longs so that
            // each category is queried only once. For example, 40 walls and 3 doors trigger two
            // queries.
            List<Element> designOptionElements = new List<Element>();
            HashSet<long> existingCats = new HashSet<long>();

            foreach (var current in projectElements)
            {
                if (current.Category != null && !existingCats.Contains(Common.LongFromElementId(current.Category.Id)))
                {
                    List<Element> elems = Common.GetElementsByCategory(document, current.Category) as List<Element>;
                    designOptionElements.AddRange(elems);
                    existingCats.Add(Common.LongFromElementId(current.Category.Id));
                }
            }

            foreach (Element current in projectElements)
            {
                // Design Options filter
                bool pass = true;
                if (pass == true)
                {
                    // When either design option flag is set, pass starts false. It becomes true if
                    // the element is in a primary design option, or, under the main-model flag, if
                    // it appears in the pooled list, compared by element id through
                    // ElementIDComparer.
                    if (filters.FilterProjectFamiliesByDesignOptionIsPrimary
                        || filters.FilterProjectFamiliesByDesignOptionIsMainModel)
                    {
                        pass = false;
                        if (filters.FilterProjectFamiliesByDesignOptionIsPrimary)
                        {
                            if (current.DesignOption != null)
                            {
                                if (current.DesignOption.IsPrimary)
                                {
                                    pass = true;
                                }
                            }
                        }

                        if (filters.FilterProjectFamiliesByDesignOptionIsMainModel)
                        {
                            if (designOptionElements.Contains(current, new ElementIDComparer()))
                            {
                                pass = true;
                            }
                        }
                    }
                }

                // Phased filters
                if (pass == true)
                {
                    // The phase block runs only when at least one phase name is non-blank.
                    // Elements without phases skip it and keep their current pass value.
                    if ((!string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseCreatedName)
                        && !string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseCreatedName.Trim()))
                        || (!string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseDemolishedName)
                        && !string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseDemolishedName.Trim()))
                        || (!string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseExistedName)
                        && !string.IsNullOrEmpty(filters.FilterProjectFamiliesByPhaseExistedName.Trim())))
                    {
                        if (current.HasPhases())
                        {
                            // project phases filters all default to true, since we need to determine if a specific function has actually performed an action, we set our all Filters check to false...
                            pass = false;

                            // The chronological phase order is the basis for the index comparison
                            // in the existed test below.
                            List<Phase> allPhases = Common.ProjectPhaseFunctions().GetPhasesInChronologicalOrder(current.Document);

                            // The three phase criteria are alternatives, tried in order: a created
                            // match, then a demolished match, then the existed test. A criterion
                            // whose phase was not found can never match.
                            if (phaseCreated != null && ProjectPhaseFunctions.IsPhaseCreatedValid(current) && Common.LongFromElementId(ProjectPhaseFunctions.GetPhaseCreatedId(current)) == Common.LongFromElementId(phaseCreated.Id))
                            {
                                pass = true;
                            }

                            if (!pass && phaseDemolished != null && ProjectPhaseFunctions.IsPhaseDemolishedValid(current) && Common.LongFromElementId(ProjectPhaseFunctions.GetPhaseDemolishedId(current)) == Common.LongFromElementId(phaseDemolished.Id))
                            {
                                pass = true;
                            }
                            
                            if (!pass && phaseExisted != null)
                            {
                                // Special handling required for elements of type Room, etc.
                                if (current.Category != null && Common.BuiltInCategoryFilters().IsCategorySpatial(current.GetBuiltInCategory()))
                                {
                                    Parameter para = null;
                                    para = current.get_Parameter(BuiltInParameter.ROOM_PHASE);
                                    if (para != null)
                                    {
                                        var phase = para.AsElementId();
                                        if (phase != null && Common.LongFromElementId(phase) == Common.LongFromElementId(phaseExisted.Id))
                                        {
                                            pass = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Other elements exist in the phase when they were created at
                                    // or before it and were either never demolished or demolished
                                    // strictly after it. For example, with A=0, B=1, C=2 and
                                    // existed phase B, an element created in A and demolished in C
                                    // passes, and one demolished in B fails. An unresolved created
                                    // phase leaves indexCreated null and fails.
                                    int indexAllPhases = Common.ProjectPhaseFunctions().GetPhaseIndex(allPhases, phaseExisted);
                                    int? indexCreated = null;
                                    int? indexDemolished = null;

                                    if (ProjectPhaseFunctions.IsPhaseCreatedValid(current))
                                    {
                                        var phaseId = ProjectPhaseFunctions.GetPhaseCreatedId(current);
                                        Phase foundPhaseCreated = Common.ProjectPhaseFunctions().GetPhase(document, phaseId);
                                        if (foundPhaseCreated != null)
                                        {
                                            indexCreated = Common.ProjectPhaseFunctions().GetPhaseIndex(allPhases, foundPhaseCreated);
                                        }
                                    }
                                    if (ProjectPhaseFunctions.IsPhaseDemolishedValid(current))
                                    {
                                        var phaseId = ProjectPhaseFunctions.GetPhaseDemolishedId(current);
                                        Phase foundPhaseDemolished = Common.ProjectPhaseFunctions().GetPhase(document, phaseId);
                                        if (foundPhaseDemolished != null)
                                        {
                                            indexDemolished = Common.ProjectPhaseFunctions().GetPhaseIndex(allPhases, foundPhaseDemolished);
                                        }
                                    }

                                    // Determine if it exists during specified phase
                                    if (indexCreated != null && indexCreated <= indexAllPhases)
                                    {
                                        if (indexDemolished == null)
                                        {
                                            pass = true;
                                        }
                                        else
                                        {
                                            if (indexDemolished > indexAllPhases)
                                            {
                                                pass = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (!pass)
                    {
                        // An element that failed the phase criteria is dropped without reaching
                        // the level filter.
                        continue;
                    }
                }

                // Levels filter
                if(filters.FilterProjectFamiliesByLevelNames.Count > 0)
                {
                    // Reached only when level names are given, so
                    // FilterProjectFamiliesByLevelNames must be non-null whenever filters is. The
                    // level is looked up from each element's LevelId, and IncludeElementLevel
                    // decides the outcome, including for a null level.
                    Level level = null;
                    // Careful of N+ bazillion element queries!
                    level = Common.ProjectRoomFunctions().GetLevelById(Common.LongFromElementId(current.LevelId), current.Document);
                    if(!filters.IncludeElementLevel(level))
                    {
                        continue;
                    }
                }

                // Surviving elements keep their input order.
                filteredElements.Add(current);
            }
            return filteredElements;
        }
    }
}

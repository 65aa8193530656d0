/*
 * Defines serializable, selectable view-model objects for a project processor. A named base type
 * supplies the display name. An abstract Revit element filter holds find and replace strings and
 * checks them, and its name, through one shared string validator. A shared-parameter description
 * maps its stored versionless spec and group identifiers to Revit ForgeTypeIds and builds the
 * settings used to create a shared project parameter. Properties marked XmlIgnore are computed
 * display text and are excluded from XML serialization.
 */
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.Objects;
using TELBEZO.Revit.FileOpener;
using TELBEZO.Revit.ProjectUtils;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Wpf.Shared.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace TELBEZO.RET.ProjectProcessor
{
    [Serializable]
    public class NamedViewModelObject : SelectableCheckableItem
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; it starts the name at the
        /// default new-filter name.
        /// </summary>
        public NamedViewModelObject()
        {
            Name = DashboardConstants.NEW_FILTER_NAME;
        }

        /// <summary>
        /// Ends with Name holding the supplied name, which replaces the default assigned first.
        /// </summary>
        internal NamedViewModelObject(string name)
        {
            Name = DashboardConstants.NEW_FILTER_NAME;
            this.Name = name;
        }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public abstract class RevitElementFilter : NamedViewModelObject
    {
        /// <summary>
        /// Each concrete filter supplies the elements it selects from the given Revit document.
        /// </summary>
        internal abstract List<ElementInfo> GetElements(Autodesk.Revit.DB.Document document);

        private string findString;
        public string FindString
        {
            get { return findString; }
            set { findString = value; }
        }

        private string replaceString;
        public string ReplaceString
        {
            get { return replaceString; }
            set { replaceString = value; }
        }

        /// <summary>
        /// FindString passes only if it is non-blank, because trimASCIIonly true skips the
        /// character scan. ReplaceString may be blank unless FindString matches
        /// ReplacingNullString; a non-blank ReplaceString is scanned for invalid characters.
        /// Reference placeholders are neutralised only for view filters that are not templates.
        /// </summary>
        internal bool CanProcess()
        {
            var includeNonTemplateViews = this is ViewFilter viewFilter && !viewFilter.IsTemplate;
            // True when FindString differs from ReplacingNullString, ignoring case, and so is the
            // flag that lets a blank ReplaceString pass.
            var replaceStringIsNullOrEmpty = !string.Equals(FindString, DashboardConstants.ReplacingNullString, StringComparison.InvariantCultureIgnoreCase);
            return IsStringValid(FindString, replaceStringOrEmptyOK: false, trimASCIIonly: true, saferNameCharactersOnly: false, removeReferenceStringFormatting: includeNonTemplateViews, isLink: this is LinkFilter) &&
                (IsStringValid(ReplaceString, replaceStringOrEmptyOK: replaceStringIsNullOrEmpty, trimASCIIonly: false, saferNameCharactersOnly: false, removeReferenceStringFormatting: includeNonTemplateViews, isLink: this is LinkFilter));
        }

        /// <summary>
        /// With trimASCIIonly true the character scan is skipped, so only a blank name fails;
        /// subclasses may override this rule.
        /// </summary>
        internal virtual bool NameValid => IsStringValid(Name, replaceStringOrEmptyOK: false, trimASCIIonly: true, saferNameCharactersOnly: true, removeReferenceStringFormatting: false, isLink: this is LinkFilter);

        /// <summary>
        /// A blank or null string returns replaceStringOrEmptyOK directly. Otherwise the string is
        /// valid unless the character scan runs and finds a character from the applicable invalid
        /// set.
        /// </summary>
        internal static bool IsStringValid(string s, bool replaceStringOrEmptyOK, bool trimASCIIonly, bool saferNameCharactersOnly, bool removeReferenceStringFormatting, bool isLink)
        {
            var valid = true;

            if (string.IsNullOrWhiteSpace(s))
                valid = replaceStringOrEmptyOK;
            else
            {
                var processedString = s;
                if (removeReferenceStringFormatting)
                {
                    // Each section returned that starts with '<' is swapped for ViewNameDefault,
                    // so the characters of a reference token such as its angle brackets are never
                    // scanned. A null split leaves the string unchanged.
                    var split = ProjectProcessor.SplitIncludingDelimiters(s);
                    if (split != null)
                    {
                        processedString = string.Empty;
                        foreach (var section in split)
                            processedString += section.StartsWith('<'.ToString()) ? DashboardConstants.ViewNameDefault : section;
                    }
                    else
                        processedString = s;
                }
                else
                    processedString = s;

                // Wildcards '*' and '?' become 'a', so they never count as invalid characters.
                if (saferNameCharactersOnly)
                    processedString = processedString.Replace('*', 'a').Replace('?', 'a');

                // The scan uses InvalidLinkNameCharacters for link filters and
                // InvalidNameCharacters otherwise, and stops at the first match.
                if (!trimASCIIonly)
                {
                    foreach (char c in isLink ? ProjectProcessor.InvalidLinkNameCharacters : ProjectProcessor.InvalidNameCharacters)
                    {
                        if (processedString.Contains(c))
                        {
                            valid = false;
                            break;
                        }
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// Starts from the type name without its namespace, then uses a fixed label for each known
        /// subclass. An unused-element filter whose FilterType is not one of the four listed keeps
        /// the type-derived text. For example, a view filter named "Walls" yields "View filter:
        /// Walls]".
        /// </summary>
        public override string ToString()
        {
            var filterText = ProjectProcessor.RemoveNamespaceFromQualifiedSessionFilterTypes(GetType());
            if (this is ViewFilter)
                filterText = "View";
            else if (this is FilterFilter)
                filterText = "Filter";
            else if (this is SheetFilter)
                filterText = "Sheet";
            else if (this is LinkFilter)
                filterText = "Link";
            else if (this is ImageFilter)
                filterText = "Image";
            else if (this is ParameterFilter)
                filterText = "Parameter";
            else if (this is UnusedElementFilter unusedElementFilter)
            {
                switch (unusedElementFilter.FilterType)
                {
                    case FilterType.FillPattern:
                        filterText = "Unused Fill Pattern";
                        break;
                    case FilterType.LinePattern:
                        filterText = "Unused Line Pattern";
                        break;
                    case FilterType.LineStyle:
                        filterText = "Unused Line Style";
                        break;
                    case FilterType.ViewportType:
                        filterText = "Orphaned Viewport Type";
                        break;
                }
            }

            return filterText + " filter: " + Name + "]";
        }
    }

    [Serializable]
    public class SharedParameter : NamedViewModelObject
    {
        /// <summary>
        /// Backing fields for the serialized shared-parameter settings.
        /// </summary>
        private string sourceParameter;
        private bool createScheduleColumns, removeSourceParameterScheduleColumns, replaceInCombinedParameterScheduleColumns, removeSourceParameter, variesBetweenGroups, isInstance;
        private string specTypeIdTypeIdVersionless;
        private Guid guid;
        private string groupName;
        private List<SPCategory> _categories;

        /// <summary>
        /// Defaults: empty source parameter, the versionless text spec id, an empty Guid, the
        /// default group name and no categories.
        /// </summary>
        public SharedParameter()
        {
            sourceParameter = string.Empty;
            specTypeIdTypeIdVersionless = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(Autodesk.Revit.DB.SpecTypeId.String.Text.TypeId);
            guid = Guid.Empty;
            groupName = DashboardConstants.GroupTypeIdGroupsDefault;

            _categories = new List<SPCategory>();
        }

        public string SourceParameter { get => sourceParameter; set => sourceParameter = value; }
        public bool CreateScheduleColumns { get => createScheduleColumns; set => createScheduleColumns = value; }
        public bool RemoveSourceParameterScheduleColumns { get => removeSourceParameterScheduleColumns; set => removeSourceParameterScheduleColumns = value; }
        public bool ReplaceInCombinedParameterScheduleColumns { get => replaceInCombinedParameterScheduleColumns; set => replaceInCombinedParameterScheduleColumns = value; }
        public bool RemoveSourceParameter { get => removeSourceParameter; set => removeSourceParameter = value; }
        public string SpecTypeIdTypeIdVersionless { get => specTypeIdTypeIdVersionless; set => specTypeIdTypeIdVersionless = value; }
        /// <summary>
        /// Resolves the stored versionless id through Common.DS.SpecTypeId and returns null when no
        /// entry matches.
        /// </summary>
        private Autodesk.Revit.DB.ForgeTypeId GetSpecTypeId()
        {
            var specTypeIdInfo = Common.DS.SpecTypeId.FindByTypeId(SpecTypeIdTypeIdVersionless);
            return specTypeIdInfo == null ? null : specTypeIdInfo.GetSpecTypeId();
        }
        public Guid GUID { get => guid; set => guid = value; }
        /// <summary>
        /// The setter stores a value only when both the current and the new value are non-null, so
        /// a null is never assigned. It raises a change notification whenever the current value is
        /// non-null.
        /// </summary>
        public string GroupName
        {
            get => groupName;
            set
            {
                if (groupName != null)
                {
                    if (value != null)
                        groupName = value;
                    RaisePropertyChanged(GroupName);
                }
            }
        }
        /// <summary>
        /// Stored as true only if CanVary holds when the setter runs. A later change to
        /// SpecTypeIdTypeIdVersionless does not re-evaluate it.
        /// </summary>
        public bool VariesBetweenGroups { get => variesBetweenGroups; set => variesBetweenGroups = value && CanVary(); }
        public List<SPCategory> Categories { get => _categories; set => _categories = value; }
        public bool IsInstance { get => isInstance; set => isInstance = value; }

        [XmlIgnore]
        public string ParameterNameDisplay => Name + " [" + ProjectProcessor.RemoveNamespaceFromForgeTypeID(SpecTypeIdTypeIdVersionless) + "]";
        [XmlIgnore]
        public string CategoriesDisplay
        {
            get
            {
                // Three categories, for example, give "FirstName + 2 more".
                if (Categories.Count == 0)
                    return "No selected category";
                else if (Categories.Count == 1)
                    return Categories.Single().Name;
                else
                    return string.Format("{0} + {1} more", Categories.First().Name, Categories.Count - 1);
            }
        }
        [XmlIgnore]
        public string CategoriesExtendedDisplay
        {
            get
            {
                var categoriesExtendedDisplay = "Categories:";
                if (Categories.Count > 0)
                {
                    // Adds one new line per category, each indented by a tab.
                    foreach (var c in Categories)
                        categoriesExtendedDisplay += Environment.NewLine + "	" + c.Name;
                }
                return categoriesExtendedDisplay;
            }
        }
        [XmlIgnore]
        public string InstanceOrType
        {
            get
            {
                // An instance parameter that varies gives "Instance, varies between groups". The
                // varies flag is ignored for type parameters.
                var displayText = IsInstance ? "Instance" : "Type";
                if (IsInstance && VariesBetweenGroups)
                    displayText += ", varies between groups";
                return displayText;
            }
        }

        internal NewSharedProjectParameterSettings GetNewSharedProjectParameterSettings()
        {
            // The spec and group ids may be null when their lookups find nothing. Categories pass
            // as their BuiltInCategory values, and the remaining flags and the message are fixed
            // here.
            return new NewSharedProjectParameterSettings(Name, GUID, IsInstance, VariesBetweenGroups, GetSpecTypeId(), GetGroupTypeId(), Categories.Select(spg => spg.BuiltInCategory).ToList(),
                createScheduleColumns: true, createOnlyIfNoExistingProjectWithSameName: true, igMessage: "From Dashboard project transfer");
        }

        private Autodesk.Revit.DB.ForgeTypeId GetGroupTypeId()
        {
            // Takes the first group row whose DisplayName equals GroupName, ignoring case, and
            // returns null when no row matches.
            foreach (var groupTypeIDRow in Common.DS.GroupTypeId)
            {
                if (groupTypeIDRow.DisplayName.Equals(GroupName, StringComparison.InvariantCultureIgnoreCase))
                    return groupTypeIDRow.GetGroupTypeId();
            }

            return null;
        }

        private static List<string> GetParameterTypeIDsThatCanVary()
        {
            // Versionless ids of the integer, number, length, angle, slope and yes/no specs,
            // rebuilt on each call.
            return new List<string>()
            {
                ForgeUtils.GetForgeTypeIDWithoutVersionNumber(Autodesk.Revit.DB.SpecTypeId.Int.Integer.TypeId),
                ForgeUtils.GetForgeTypeIDWithoutVersionNumber(Autodesk.Revit.DB.SpecTypeId.Number.TypeId),
                ForgeUtils.GetForgeTypeIDWithoutVersionNumber(Autodesk.Revit.DB.SpecTypeId.Length.TypeId),
                ForgeUtils.GetForgeTypeIDWithoutVersionNumber(Autodesk.Revit.DB.SpecTypeId.Angle.TypeId),
                ForgeUtils.GetForgeTypeIDWithoutVersionNumber(Autodesk.Revit.DB.SpecTypeId.Slope.TypeId),
                ForgeUtils.GetForgeTypeIDWithoutVersionNumber(Autodesk.Revit.DB.SpecTypeId.Boolean.YesNo.TypeId)
            };
        }
        /// <summary>
        /// Starts from whether the spec type id is present in the GetParameterTypeIDsThatCanVary
        /// list. If the id is present, the result is further cleared when the resolved ForgeTypeId
        /// is reported as a built-in category.
        /// </summary>
        private bool CanVary()
        {
            var canVary = GetParameterTypeIDsThatCanVary().Contains(SpecTypeIdTypeIdVersionless);
            if (canVary)
            {
                // Any exception from resolving the spec id or from the check is swallowed, leaving
                // the result from the list lookup.
                try
                {
                    if (Autodesk.Revit.DB.Category.IsBuiltInCategory(GetSpecTypeId()))
                        canVary = false;
                }
                catch (Exception ex)
                {
                }
            }
            return canVary;
        }
    }
}

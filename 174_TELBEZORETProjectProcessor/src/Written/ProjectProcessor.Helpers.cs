using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;
using TELBEZO.Revit.Shared.Extensions;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The helpers the filters, the search rules and the shared parameters call: file kinds, the links a model file
    /// refers to, names, view properties and the document's unused elements. Written from their callers;
    /// ProjectProcessor.cs's processing steps stay out of the build.
    /// </summary>
    internal partial class ProjectProcessor
    {
        /// <summary>Characters a Revit name can't hold.</summary>
        internal static List<char> InvalidNameCharacters = new List<char> { '\\', ':', '{', '}', '[', ']', '|', ';', '<', '>', '?', '`', '~' };

        /// <summary>Characters a link's file name can't hold.</summary>
        internal static List<char> InvalidLinkNameCharacters = new List<char> { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        #region Files

        internal static bool IsRvt(string path) => string.Equals(Path.GetExtension(path), ".rvt", StringComparison.OrdinalIgnoreCase);

        /// <summary>Revit's backups of models, families and templates: "Name.0001.rvt".</summary>
        internal static bool IsBackupFile(string path) => Regex.IsMatch(Path.GetFileName(path), @"\.\d{4}\.(rvt|rfa|rte)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The Revit models a model file links, as its saved references give them (a relative path from the model's
        /// folder); those whose file is missing are handed back apart.
        /// </summary>
        internal static List<string> GetLinkModelPaths(string modelPath, out List<string> missingLinkPaths)
        {
            List<string> linkPaths = new List<string>();
            missingLinkPaths = new List<string>();
            TransmissionData data = TransmissionData.ReadTransmissionData(ModelPathUtils.ConvertUserVisiblePathToModelPath(modelPath));
            if (data == null) return linkPaths;
            foreach (ElementId id in data.GetAllExternalFileReferenceIds())
            {
                ExternalFileReference reference = data.GetLastSavedReferenceData(id);
                if (reference == null || reference.ExternalFileReferenceType != ExternalFileReferenceType.RevitLink) continue;
                string path = ModelPathUtils.ConvertModelPathToUserVisiblePath(reference.GetPath());
                path = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(modelPath)), path));
                (File.Exists(path) ? linkPaths : missingLinkPaths).Add(path);
            }
            return linkPaths;
        }

        #endregion

        #region Names

        internal static string GetTypeName(Type type) => type.Name;

        /// <summary>The type's name without its namespace.</summary>
        internal static string RemoveNamespaceFromQualifiedSessionFilterTypes(Type type) =>
            string.IsNullOrEmpty(type.Namespace) ? type.FullName : type.FullName.Substring(type.Namespace.Length + 1);

        /// <summary>The last part of a type id: "autodesk.spec.aec:length" gives "length".</summary>
        internal static string RemoveNamespaceFromForgeTypeID(string typeId)
        {
            string name = typeId ?? string.Empty;
            name = name.Substring(name.LastIndexOf(':') + 1);
            return name.Substring(name.LastIndexOf('.') + 1);
        }

        internal static string GetExternalFileTypeName(ExternalFileReferenceType type)
        {
            switch (type)
            {
                case ExternalFileReferenceType.CADLink: return "CAD Link";
                case ExternalFileReferenceType.RevitLink: return "Revit Link";
                case ExternalFileReferenceType.DWFMarkup: return "DWF Markup";
                case ExternalFileReferenceType.KeynoteTable: return "Keynote Table";
                default: return type.ToString();
            }
        }

        /// <summary>
        /// Cuts a text into its plain parts and its property references ("&lt;...&gt;"), in order:
        /// "A&lt;Sheet Number&gt;-1" gives "A", "&lt;Sheet Number&gt;", "-1". Null when the brackets don't pair up.
        /// </summary>
        internal static List<string> SplitIncludingDelimiters(string text)
        {
            List<string> sections = new List<string>();
            int start = 0;
            while (start < text.Length)
            {
                int open = text.IndexOf('<', start);
                int close = text.IndexOf('>', start);
                if (open < 0)
                {
                    if (close >= 0) return null;
                    sections.Add(text.Substring(start));
                    break;
                }
                if (close < open) return null;
                int nextOpen = text.IndexOf('<', open + 1);
                if (nextOpen >= 0 && nextOpen < close) return null;
                if (open > start) sections.Add(text.Substring(start, open - start));
                sections.Add(text.Substring(open, close - open + 1));
                start = close + 1;
            }
            return sections;
        }

        #endregion

        #region Views and their properties

        internal static string ViewDiscipline(View view) => view.HasViewDiscipline() ? view.Discipline.ToString() : Constants.cNone;

        /// <summary>
        /// The name pattern for the view: each property reference ("&lt;...&gt;") of the pattern replaced by the view's
        /// value of that property. False when the view has no such property.
        /// </summary>
        internal static bool ViewNotDependent(View view, string pattern, out string name)
        {
            name = pattern;
            List<string> sections = string.IsNullOrEmpty(pattern) ? null : SplitIncludingDelimiters(pattern);
            if (sections == null) return true;
            string resolved = string.Empty;
            foreach (string section in sections)
            {
                if (section.StartsWith("<"))
                {
                    string value = GetValueByProperty(view, section.Substring(1, section.Length - 2));
                    if (value == null) return false;
                    resolved += value;
                }
                else
                {
                    resolved += section;
                }
            }
            name = resolved;
            return true;
        }

        /// <summary>
        /// The element's value of a property: its name when no property is given, otherwise the text of its parameter
        /// of that name. Null when it has no such parameter.
        /// </summary>
        internal static string GetValueByProperty(Element element, string property)
        {
            if (string.IsNullOrEmpty(property)) return element.Name;
            Parameter parameter = element.LookupParameter(property);
            if (parameter == null) return null;
            return (parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString()) ?? string.Empty;
        }

        internal static string GetParameterByPropertyName(ViewSheet viewSheet, string property) => GetValueByProperty(viewSheet, property);

        /// <summary>The values the active document's sheets (or the filter's views) give the property, for the filter's name to pick from.</summary>
        internal IEnumerable<string> GetPropertyValueOptions(ViewOrSheetFilter filter, string property)
        {
            Document document = Common.GetDoc()?.Document;
            if (document == null) return Enumerable.Empty<string>();
            IEnumerable<Element> elements = filter is SheetFilter
                ? document.GetElementsByAnyOfClasses(typeof(ViewSheet))
                : document.GetValidViews((filter as ViewFilter)?.IsTemplate ?? false);
            return elements.Select(e => GetValueByProperty(e, property)).Where(v => !string.IsNullOrEmpty(v)).Distinct().OrderBy(v => v).ToList();
        }

        #endregion

        #region Unused elements

        /// <summary>The elements a purge of the document would remove.</summary>
        private static IEnumerable<Element> GetUnusedElements(Document document) =>
            document.GetUnusedElements(new HashSet<ElementId>()).Select(document.GetElement).Where(e => e != null);

        /// <summary>Line styles: the graphics styles of the Lines category's subcategories.</summary>
        internal static IEnumerable<GraphicsStyle> GetUnusedLineStyles(Document document)
        {
            ElementId lines = new ElementId(BuiltInCategory.OST_Lines);
            return GetUnusedElements(document).OfType<GraphicsStyle>()
                .Where(gs => gs.GraphicsStyleCategory != null && (gs.GraphicsStyleCategory.Parent ?? gs.GraphicsStyleCategory).Id == lines);
        }

        internal static IEnumerable<LinePatternElement> GetUnusedLinePatterns(Document document) => GetUnusedElements(document).OfType<LinePatternElement>();

        internal static IEnumerable<FillPatternElement> GetUnusedFillPatterns(Document document) => GetUnusedElements(document).OfType<FillPatternElement>();

        internal static IEnumerable<ElementType> GetUnusedViewportTypes(Document document)
        {
            ElementId viewports = new ElementId(BuiltInCategory.OST_Viewports);
            return GetUnusedElements(document).OfType<ElementType>().Where(t => t.Category?.Id == viewports);
        }

        internal static IEnumerable<TextNoteType> GetUnusedTextNoteTypes(Document document) => GetUnusedElements(document).OfType<TextNoteType>();

        internal static IEnumerable<DimensionType> GetUnusedDimensionTypes(Document document) => GetUnusedElements(document).OfType<DimensionType>();

        internal static IEnumerable<ElementInfo> GetUnusedMaterials(Document document) =>
            GetUnusedElements(document).OfType<Material>().Select(m => new ElementInfo(m.Id, "<material>", "<material>", m.Name, string.Empty, false));

        #endregion

        #region External files

        /// <summary>The document's references to external files: the referring element, the kind of file and its path.</summary>
        internal static IEnumerable<ExternalFileReferenceInfo> GetAllExternalFileReferences(Document document)
        {
            foreach (ElementId id in ExternalFileUtils.GetAllExternalFileReferences(document))
            {
                ExternalFileReference reference = document.GetElement(id)?.GetExternalFileReference();
                if (reference != null)
                {
                    yield return new ExternalFileReferenceInfo(id, reference.ExternalFileReferenceType, ModelPathUtils.ConvertModelPathToUserVisiblePath(reference.GetPath()));
                }
            }
        }

        #endregion
    }
}

/*
 * Selects external file references in a Revit document that match three settings (Usage, Type and
 * a file-name suffix) and reports them as ElementInfo entries tagged "Link". GetElements relies on
 * GetExternalFileReferences. That method collects the type ids of placed import and Revit link
 * instances, filters every reference through IsMatch and keeps only those whose element still
 * resolves.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

using TELBEZO.Revit.Shared.Extensions;

namespace TELBEZO.RET.ProjectProcessor
{
    [Serializable]
    public class LinkFilter : RevitElementFilter
    {
        private string usage;
        public string Usage
        {
            get => usage;
            set
            {
                if (!(value is null))
                    usage = value;
            }
        }
        private string type;
        /// <summary>
        /// As with Usage, a null value is ignored, so the "Any" default stays.
        /// </summary>
        public string Type
        {
            get => type;
            set
            {
                if (!(value is null))
                    type = value;
            }
        }

        internal override List<ElementInfo> GetElements(Document document)
        {
            return GetExternalFileReferences(document).Select(efri => new ElementInfo(efri.ElementId, "Link", ProjectProcessor.GetExternalFileTypeName(efri.Type), document.GetElement(efri.ElementId).Name, "", false)).ToList();
        }

        internal List<ExternalFileReferenceInfo> GetExternalFileReferences(Autodesk.Revit.DB.Document document)
        {
            var references = new List<ExternalFileReferenceInfo>();

            List<ElementId> importInstanceTypes =
                document.GetElementsByAnyOfClasses(typeof(ImportInstance), typeof(RevitLinkInstance))
                    .Select(e => e.GetTypeId()).ToList();

            foreach (var efri in ProjectProcessor.GetAllExternalFileReferences(document).Where(efri => IsMatch(efri, importInstanceTypes)))
            {
                // Dropping references whose element does not resolve keeps GetElements from
                // reading Name on a null element.
                if (document.GetElement(efri.ElementId) is object)
                    references.Add(efri);
            }

            return references;
        }

        internal bool IsMatch(ExternalFileReferenceInfo reference, List<ElementId> importInstanceTypes)
        {
            // Usage "Any" passes all references, "In Model" requires the reference's element to be
            // among the placed instance types, and any other value requires it to be absent.
            if (this.Usage == "Any" || (Usage == "In Model") == importInstanceTypes.Contains(reference.ElementId))
            {
                if (this.Type == "Any" || this.Type == ProjectProcessor.GetExternalFileTypeName(reference.Type))
                {
                    // Only the file-name part of the path is compared, so the directory is
                    // ignored.
                    return StringOperators.EndsWith(System.IO.Path.GetFileName(reference.Path), this.Name, false);
                }
            }

            return false;
        }

        public LinkFilter()
        {
            this.Usage = "Any";
            this.Type = "Any";
        }
    }
}

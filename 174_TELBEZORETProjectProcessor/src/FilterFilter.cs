namespace TELBEZO.RET.ProjectProcessor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using TELBEZO.Revit.Shared.Extensions;

    /// <summary>
    /// Job rule that finds and processes FilterElements.
    /// </summary>
    [Serializable]
    public class FilterFilter : RevitElementFilter
    {
        /// <summary>
        /// Backing field for <see cref="Type"/> property.
        /// </summary>
        private string type;

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterFilter"/> class.
        /// </summary>
        public FilterFilter()
        {
            // "All" turns off filtering by type in GetElements.
            this.type = "All";
        }

        /// <summary>
        /// Gets or sets the type of the list filter.
        /// </summary>
        public string Type
        {
            get
            {
                return this.type;
            }

            set
            {
                // A null value is ignored, so Type is never null.
                if (value != null)
                {
                    this.type = value;
                }
            }
        }

        /// <summary>
        /// Collect all filter elements of defined type and name.
        /// </summary>
        /// <param name="document">the document to collect the elements from.</param>
        /// <returns>List of elementInfos.</returns>
        internal override List<ElementInfo> GetElements(Document document)
        {
            List<ElementInfo> filterList = new List<ElementInfo>();

            foreach (FilterElement fileElement in document.GetElementsByAnyOfClasses(typeof(FilterElement)))
            {
                // The type name must be exactly equal to Type; this comparison is case-sensitive.
                if (this.Type == "All" || this.Type == ProjectProcessor.GetTypeName(fileElement.GetType()))
                {
                    // Name is matched as a Like pattern; the last argument turns off case
                    // sensitivity.
                    if (StringOperators.Like(fileElement.Name, this.Name, false))
                    {
                        // The element's actual type name is recorded, even when Type is "All".
                        filterList.Add(new ElementInfo(fileElement.Id, "Filter", ProjectProcessor.GetTypeName(fileElement.GetType()), fileElement.Name, string.Empty, false));
                    }
                }
            }

            return filterList;
        }
    }
}

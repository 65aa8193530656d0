using System;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ViewCreator
{
    internal static class ProjectInfoFunctions
    {
        /// <summary>
        /// Get the project info element from the document. It's assumed there is only one.
        /// </summary>
        /// <param name="doc">Document containing project info</param>
        /// <returns>Project Info element</returns>
        internal static ProjectInfo GetProjectInfoElement(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // Returns null when no element is found; the cast throws if an element in this
            // category is not a ProjectInfo.
            return new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_ProjectInformation)
                .ToElements().Cast<ProjectInfo>().FirstOrDefault();
        }
    }
}

/*
 * Finds image types in a Revit document whose names end with the filter's Name and whose placement
 * matches Usage, and returns each as an ElementInfo tagged "Image". GetElements first gathers the
 * type ids of every placed raster image, then checks each ImageType against that set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using TELBEZO.Revit.Shared.Extensions;

namespace TELBEZO.RET.ProjectProcessor
{
    [Serializable]
    public class ImageFilter : RevitElementFilter
    {
        private string usage;
        /// <summary>
        /// Null assignments are ignored, so the "Any" default set by the constructor survives a
        /// null value.
        /// </summary>
        public string Usage
        {
            get => usage;
            set
            {
                if (!(value is null))
                    usage = value;
            }
        }

        internal override List<ElementInfo> GetElements(Document document)
        {
            var imagesInfo = new List<ElementInfo>();

            var imageInstanceTypeIds = document.GetElementsByAnyOfBuiltInCategories(BuiltInCategory.OST_RasterImages).Select(e => e.GetTypeId()).ToList();

            var els = document.GetElementsByAnyOfClasses(typeof(ImageType));

            foreach (var e in els)
            {
                if (StringOperators.EndsWith(e.Name, this.Name, false))
                {
                    // "Any" accepts every type, "In Model" keeps types used by a placed image, and
                    // any other value keeps only types with no placed instance.
                    if (this.Usage == "Any" || (Usage == "In Model") == imageInstanceTypeIds.Contains(e.Id))
                    {
                        imagesInfo.Add(new ElementInfo(e.Id, "Image", e.Name, e.Name, "", false));
                    }
                }
            }

            return imagesInfo;
        }

        private static Autodesk.Revit.DB.View View(Autodesk.Revit.DB.Element element)
        {
            return element.Document.GetElement(element.OwnerViewId) as Autodesk.Revit.DB.View;
        }
        private static string ViewName(Autodesk.Revit.DB.Element element)
        {
            // Falls back to an empty string when the element has no owner view or that id does not
            // resolve to a View.
            return View(element)?.Name ?? string.Empty;
        }
        private static string ViewType(Autodesk.Revit.DB.Element element)
        {
            return (View(element)?.ViewType ?? Autodesk.Revit.DB.ViewType.Undefined).GetDisplayString();
        }

        public ImageFilter()
        {
            this.Usage = "Any";
        }
    }
}

using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Models
{
    /// <summary>
    /// The members of a view row that its callers use and the file lacks (written from its callers: RevitService fills
    /// and places the rows, the preview draws them and records where each sits on its sheet and how it is aligned, the
    /// layout file gives them too).
    /// </summary>
    internal partial class SheetViewType
    {
        /// <summary>The sheet the view is on (the new sheet, once the view is placed there).</summary>
        public ElementId SheetDocTitle { get; set; }

        /// <summary>The values of the view's parameters, searched along with its name.</summary>
        public List<string> ViewParameters { get; set; }

        /// <summary>The view type as text: from a layout file, or of a view placed from one.</summary>
        public string ViewTypeString { get; set; }

        public ElementId ViewTypeId { get; set; }

        /// <summary>Where the view goes across its zone on a sheet (Left, Center, Right).</summary>
        public string HorizontalAlignment { get; set; }

        /// <summary>Where the view goes up and down its zone on a sheet (Top, Center, Bottom, PlaceAlign).</summary>
        public string VerticalAlignment { get; set; }

        /// <summary>The left of the view's zone from the sheet's left, in the sheet's millimetres.</summary>
        public double ViewOriginXInSheet { get; set; }

        /// <summary>The top of the view's zone down from the sheet's top, in the sheet's millimetres.</summary>
        public double ViewOriginYInSheet { get; set; }

        public ElementId GetViewportId() => ViewportElement?.Id;

        /// <summary>The texts a view search matches: the view's name, type and sheet number and its parameter values.</summary>
        public List<string> GetSearchTerms()
        {
            List<string> terms = new List<string> { ViewName ?? string.Empty, ViewType.ToString(), SheetID ?? string.Empty };
            if (ViewParameters != null)
            {
                terms.AddRange(ViewParameters);
            }
            return terms;
        }

        public double HalfWidth() => ViewWidth / 2;

        public double HalfHeight() => ViewHeight / 2;
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.View (members the dashboard DAL calls): printing, crop box visibility, the
// outline, constraints mode and title, as written in the document file.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        public bool CanBePrinted { get; set; } = true;
        public bool CropBoxVisible { get; set; }
        public bool RevealConstraintsMode { get; set; }

        /// <summary>The view's outline on its sheet (none when not written).</summary>
        public BoundingBoxUV Outline { get; set; }

        /// <summary>The view's title: its type and name, as Revit shows it.</summary>
        [JsonIgnore]
        public string Title => ViewType + ": " + Name;
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.View (members the dashboard DAL calls): crop box visibility,
// constraints mode and title, as written in the document file.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        public bool CropBoxVisible { get; set; }
        public bool RevealConstraintsMode { get; set; }

        /// <summary>The view's title: its type and name, as Revit shows it.</summary>
        [JsonIgnore]
        public string Title => ViewType + ": " + Name;
    }
}

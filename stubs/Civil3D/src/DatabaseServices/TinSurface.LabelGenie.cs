// Stand-in for Autodesk.Civil.DatabaseServices.TinSurface: the contour lines it was given (LabelGenie).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class TinSurface
    {
        public List<SurfaceOperationAddContour> Contours { get; set; } = new List<SurfaceOperationAddContour>();

        [JsonIgnore]
        public SurfaceDefinitionContours ContoursDefinition
        {
            get
            {
                Contours.ForEach(c => c.Surface = this);
                return new SurfaceDefinitionContours(Contours);
            }
        }
    }
}

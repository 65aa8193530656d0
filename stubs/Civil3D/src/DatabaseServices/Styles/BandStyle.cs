// Stand-in for Autodesk.Civil.DatabaseServices.Styles.BandStyle: a band style and the label style of its title.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract class BandStyle : StyleBase
    {
        public ObjectId TitleTextLabelStyleId { get; set; }
    }
}

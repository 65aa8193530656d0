// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStyle: a label style; its child styles are label styles it owns.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStyle : StyleBase
    {
        private ObjectId[] Children =>
            CivilData.Objects<LabelStyle>(Database).Where(s => s.OwnerId == ObjectId).Select(s => s.ObjectId).ToArray();

        public int ChildrenCount => Children.Length;

        public ObjectId this[int index] => Children[index];
    }
}

// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StyleBase: when the style was made and last changed. A style of
// the drawing file that gives neither counts as changed after it was made; one a collection adds is made and changed at
// the same moment.
using System;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract partial class StyleBase
    {
        public DateTime DateCreated { get; set; } = DateTime.MinValue;
        public DateTime DateModified { get; set; } = DateTime.MinValue.AddDays(1);
    }
}

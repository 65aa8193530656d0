// Stand-in for Civil 3D's settings and style property types: whether a style sets this value itself rather than
// taking its parent's (LabelGenie).
namespace Autodesk.Civil.Settings
{
    public partial class Property<T>
    {
        public bool Overridden { get; set; }
    }
}

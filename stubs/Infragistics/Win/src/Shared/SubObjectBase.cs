// Replacement for Infragistics.Shared.SubObjectBase: the base of the controls' sub-objects (nodes, ...), carrying a tag.
namespace Infragistics.Shared
{
    public abstract class SubObjectBase
    {
        public object Tag { get; set; }
    }
}

// Part of the Civil 3D stand-in: one property of a label style, its value.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class Property<T>
    {
        public T Value { get; set; }
    }
}

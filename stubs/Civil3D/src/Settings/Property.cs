// Stand-in for Civil 3D's settings property types (PropertyEnum<T>, PropertyDouble, PropertyBoolean, PropertyObjectId):
// one setting's value.
namespace Autodesk.Civil.Settings
{
    public partial class Property<T>
    {
        public Property() { }
        public Property(T value) { Value = value; }

        public T Value { get; set; }
    }
}

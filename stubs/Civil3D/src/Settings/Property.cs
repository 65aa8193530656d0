// Stand-in for Autodesk.Civil.Settings.Property<T>: the value of one setting.
namespace Autodesk.Civil.Settings
{
    public class Property<T>
    {
        public T Value { get; set; }
    }
}

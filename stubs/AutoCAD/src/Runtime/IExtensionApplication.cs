// Stand-in for Autodesk.AutoCAD.Runtime.IExtensionApplication (an add-in's start and end hooks).
namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }
}

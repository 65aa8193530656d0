// Stand-in for Autodesk.AutoCAD.GraphicsInterface.Drawable's place in the class tree (base of DBObject).
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract partial class Drawable : RXObject
    {
    }
}

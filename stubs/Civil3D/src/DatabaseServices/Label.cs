// Stand-in for Autodesk.Civil.DatabaseServices.Label: a Civil 3D label.
namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Label : LabelBase
    {
    }
}

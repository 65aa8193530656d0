// Stand-in for Autodesk.Civil.DatabaseServices.Pipe: its material.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class Pipe
    {
        public string Material => FieldText(PartContextType.Material);
    }
}

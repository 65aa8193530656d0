// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressureAppurtenanceStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PressureAppurtenanceStyleCollection : StyleCollectionOf<PressureAppurtenanceStyle> { }
}

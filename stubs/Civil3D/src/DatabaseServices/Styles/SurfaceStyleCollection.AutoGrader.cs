// Part of the stand-in for Autodesk.Civil.DatabaseServices.Styles.SurfaceStyleCollection (members AutoGrader calls): disposable, as
// AutoGrader reads it in a using block; it holds nothing to release.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class SurfaceStyleCollection : System.IDisposable
    {
        public void Dispose() { }
    }
}

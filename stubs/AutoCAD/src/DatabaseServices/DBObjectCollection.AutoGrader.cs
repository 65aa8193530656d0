// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.DBObjectCollection (members AutoGrader calls): disposing
// the collection disposes the objects it holds.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBObjectCollection : System.IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            foreach (var obj in this) obj?.Dispose();
            IsDisposed = true;
        }
    }
}

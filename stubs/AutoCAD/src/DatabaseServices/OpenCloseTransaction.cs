// Stand-in for Autodesk.AutoCAD.DatabaseServices.OpenCloseTransaction: a transaction that opens and closes objects
// directly (the stand-in's transactions work alike).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class OpenCloseTransaction : Transaction
    {
        internal OpenCloseTransaction(TransactionManager manager, Transaction parent) : base(manager, parent) { }
    }
}

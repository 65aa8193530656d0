// Stand-in for Revit's Autodesk.Revit.DB.Transaction (members the family utilities call).
namespace Autodesk.Revit.DB
{
    public partial class Transaction
    {
        /// <summary>Rolls back; the failure handling options have nothing to handle here.</summary>
        public TransactionStatus RollBack(FailureHandlingOptions options) => RollBack();
    }
}

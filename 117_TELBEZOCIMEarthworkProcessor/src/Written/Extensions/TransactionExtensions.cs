using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.EarthworkProcessor.Extensions
{
    /// <summary>
    /// Typed opening of drawing objects (written from its callers).
    /// </summary>
    internal static class TransactionExtensions
    {
        /// <summary>The object opened in the transaction as T; null when it is another kind of object.</summary>
        internal static T GetObject<T>(this Transaction transaction, ObjectId id, OpenMode mode) where T : DBObject
        {
            return transaction.GetObject(id, mode) as T;
        }
    }
}

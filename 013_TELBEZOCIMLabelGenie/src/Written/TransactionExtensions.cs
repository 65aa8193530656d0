using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Extensions
{
    /// <summary>
    /// Typed opening of drawing objects in a transaction, under the two names the callers use (written from them).
    /// </summary>
    internal static class TransactionExtensions
    {
        /// <summary>
        /// Opens the object (for read unless told otherwise) as T; an object of another type throws InvalidCastException.
        /// </summary>
        public static T Get<T>(this Transaction transaction, ObjectId id, OpenMode mode = OpenMode.ForRead) where T : DBObject
            => (T)transaction.GetObject(id, mode);

        public static T GetObject<T>(this Transaction transaction, ObjectId id, OpenMode mode) where T : DBObject
            => (T)transaction.GetObject(id, mode);
    }
}

using System;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.AutoCAD.Storage
{
    /// <summary>
    /// Keeps text in a drawing inside the caller's transaction: under a key in an object's own
    /// dictionary (a dictionary object, or another object's extension dictionary), or as an entry
    /// of a named sub-dictionary. The text is held by an Xrecord in pieces of at most
    /// <see cref="ChunkSize"/> characters.
    /// </summary>
    public class StorageManager : IDisposable
    {
        internal const int ChunkSize = 2000;

        private readonly Transaction _transaction;
        private readonly ObjectId _ownerId;

        public StorageManager(string authorizationKey, Transaction transaction, ObjectId ownerId)
        {
            _transaction = transaction ?? throw new ArgumentNullException(nameof(transaction));
            _ownerId = ownerId;
        }

        public StorageManager(Database database, Transaction transaction, ObjectId ownerId)
            : this(string.Empty, transaction, ownerId)
        {
        }

        /// <summary>The text stored under key for the owner object; null when there is none.</summary>
        public string Read(string key)
        {
            var dictionary = OwnerDictionary(false);
            if (dictionary == null || !dictionary.Contains(key))
            {
                return null;
            }

            return ReadRecord(dictionary.GetAt(key));
        }

        public void Write(string key, string value)
        {
            WriteRecord(OwnerDictionary(true), key, value);
        }

        /// <summary>
        /// The text of entry in the sub-dictionary dictionaryName of dictionary dictionaryId;
        /// throws when the sub-dictionary or the entry is missing.
        /// </summary>
        public string ReadFromDBDictionary(ObjectId dictionaryId, string dictionaryName, string entry)
        {
            var parent = (DBDictionary)_transaction.GetObject(dictionaryId, OpenMode.ForRead);
            var dictionary = (DBDictionary)_transaction.GetObject(parent.GetAt(dictionaryName), OpenMode.ForRead);
            return ReadRecord(dictionary.GetAt(entry));
        }

        public void WriteToDBDictionary(ObjectId dictionaryId, string dictionaryName, string entry, string value)
        {
            var parent = (DBDictionary)_transaction.GetObject(dictionaryId, OpenMode.ForWrite);
            DBDictionary dictionary;
            if (parent.Contains(dictionaryName))
            {
                dictionary = (DBDictionary)_transaction.GetObject(parent.GetAt(dictionaryName), OpenMode.ForWrite);
            }
            else
            {
                dictionary = new DBDictionary();
                parent.SetAt(dictionaryName, dictionary);
                _transaction.AddNewlyCreatedDBObject(dictionary, true);
            }

            WriteRecord(dictionary, entry, value);
        }

        /// <summary>Removes the sub-dictionary with all its entries; nothing happens when it is missing.</summary>
        public void DeleteDBDictionary(ObjectId dictionaryId, string dictionaryName)
        {
            var parent = (DBDictionary)_transaction.GetObject(dictionaryId, OpenMode.ForWrite);
            if (!parent.Contains(dictionaryName))
            {
                return;
            }

            var id = parent.Remove(dictionaryName);
            _transaction.GetObject(id, OpenMode.ForWrite).Erase();
        }

        public void Dispose()
        {
        }

        private DBDictionary OwnerDictionary(bool create)
        {
            var owner = _transaction.GetObject(_ownerId, OpenMode.ForRead);
            if (owner is DBDictionary dictionary)
            {
                return dictionary;
            }

            if (owner.ExtensionDictionary.IsNull)
            {
                if (!create)
                {
                    return null;
                }

                owner.UpgradeOpen();
                owner.CreateExtensionDictionary();
            }

            return (DBDictionary)_transaction.GetObject(owner.ExtensionDictionary, OpenMode.ForWrite);
        }

        private string ReadRecord(ObjectId recordId)
        {
            var record = (Xrecord)_transaction.GetObject(recordId, OpenMode.ForRead);
            var text = new StringBuilder();
            foreach (var value in record.Data ?? new ResultBuffer())
            {
                text.Append(value.Value as string);
            }

            return text.ToString();
        }

        private void WriteRecord(DBDictionary dictionary, string key, string value)
        {
            value = value ?? string.Empty;
            var pieces = Enumerable.Range(0, Math.Max(1, (value.Length + ChunkSize - 1) / ChunkSize))
                                   .Select(i => new TypedValue((int)DxfCode.Text, value.Substring(i * ChunkSize, Math.Min(ChunkSize, value.Length - i * ChunkSize))))
                                   .ToArray();
            dictionary.UpgradeOpen();
            var record = new Xrecord { Data = new ResultBuffer(pieces) };
            dictionary.SetAt(key, record);
            _transaction.AddNewlyCreatedDBObject(record, true);
        }
    }
}

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using Exception = System.Exception;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Represents a list all AutoCAD objects (and wrappers) of the specified type.
    /// </summary>
    /// <typeparam name="T">Any type derived from DBObject.</typeparam>
    public class DBObjectList<T> : IList<T>, IDisposable where T : DBObject 
    {
        /// <summary>
        /// With autoDelete true, disposing the list also disposes every item it holds, so the list
        /// owns its objects.
        /// </summary>
        public DBObjectList(bool autoDelete = true)
        {
            this.source = new DBObjectCollection();
            this.autoDelete = autoDelete;
        }

        /// <summary>
        /// The given collection is wrapped as it is. Disposing the list disposes that same
        /// collection.
        /// </summary>
        public DBObjectList(DBObjectCollection source, bool autoDelete = true)
        {
            if (source == null) {
                throw new ArgumentNullException("source");
            }
            this.source = source;
            this.autoDelete = autoDelete;
        }

        public DBObjectList(params T[] elements)
        : this((IEnumerable<T>) elements)
        {
        }

        /// <summary>
        /// A null sequence gives an empty list. A null item throws, and any items added before it
        /// stay in the list.
        /// </summary>
        public DBObjectList(IEnumerable<T> elements)
        : this()
        {
            if (elements == null) return;
            foreach (T item in elements)
            {
                if (item == null) {
                    throw new ArgumentNullException("elements");
                }
                source.Add(item);
            }
        }

        /// <summary>
        /// For example, DBObjectList&lt;Line&gt; gives "DBObjectList&lt;Line&gt;". The non-generic
        /// DBObjectList is not itself generic, so it gives "DBObjectList".
        /// </summary>
        public string GetTypeName()
        {
            if (GetType().IsGenericType) {
                return String.Format("DBObjectList<{0}>", GetType().GetGenericArguments()[0].Name);
            }
            return GetType().Name;
        }

        // This is needed because we must distinguish between mearly disposing of a collection
        // and disposing it by intent, in which case we must also dispose all collection elements

        // Alias for Source, throws exceptions if already disposed
        protected DBObjectCollection Source 
        {
            // Every list member goes through this getter. After Dispose it throws
            // ObjectDisposedException. If the collection was disposed elsewhere, it throws
            // InvalidOperationException.
            get {
                if (disposed) {
                    throw new ObjectDisposedException(GetTypeName());
                }
                if (source == null || source.IsDisposed) {
                    throw new InvalidOperationException("source is null or disposed");
                }
                return source;
            }
        }

        private DBObjectCollection source;
        private bool disposed;

        /// <summary>
        /// This runs only when Dispose(true) never ran, because that call suppresses finalization.
        /// It disposes nothing.
        /// </summary>
        ~DBObjectList()
        {
            if (source != null) {
                System.Console.Beep();
            }
        }

        /// <summary>
        /// The disposed flag is set first, so any later call does nothing. The finally block
        /// disposes the collection even when an item throws, and that item's exception still
        /// propagates. With disposing false, only the items are disposed.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!disposed) {
                disposed = true;
                if (source != null) {
                    try {
                        if (autoDelete) {
                            DisposeItems();
                        }
                    } finally {
                        if (disposing) {
                            source.Dispose();
                            source = null;
                            GC.SuppressFinalize(this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every item is tried even after a failure, and the first exception is rethrown at the
        /// end. Null entries are skipped. Disposed items stay in the collection.
        /// </summary>
        public void DisposeItems()
        {
            if (source != null) {
                Exception exc = null;
                try {
                    foreach (DBObject dbObj in source) {
                        try {
                            if (dbObj != null) dbObj.Dispose();
                        } catch(Exception x) {
                            exc = exc ?? x;
                        }
                    }
                } finally {
                    if (exc != null) {
                        throw exc;
                    }
                }
            }
        }

        #region Sequence Operators

        /// <summary>
        /// Returns only items of the specified collection that match the requested type.
        /// </summary>
        public static IEnumerable<TItem> OfType<TItem>(DBObjectCollection source) where TItem : DBObject
        {
            // Items that are not TItem, nulls included, are skipped rather than cast.
            foreach (DBObject o in source) {
                if ( o is TItem ) {
                    yield return (TItem) o;
                }
            }
        }

        #endregion

        #region Implicit conversions to/from DBObjectCollection

        /// <summary>
        /// Implicit conversion from DBObjectList to DBObjectCollection
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public static implicit operator DBObjectCollection(DBObjectList<T> items) {
            // This returns the list's own collection, or null once Dispose(true) has run.
            return items == null ? null : items.source;
        }

        /// <summary>
        /// Implicit conversion from DBObjectCollection to DBObjectList
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static implicit operator DBObjectList<T>(DBObjectCollection source) {
            // The new list has autoDelete true, so it takes ownership of the collection's items.
            return source != null ? new DBObjectList<T>(source) : null;
        }

        #endregion

        #region IList<T>

        public int IndexOf(T item) // Required
        {
            return Source.IndexOf(item);
        }

        public void Insert(int index, T item) // Required
        {
            Source.Insert(index, item);
        }

        public void RemoveAt(int index) // Required
        {
            Source.RemoveAt(index);
        }

        public void RemoveAt(int index, bool dispose) // Extension
        {
            DBObjectCollection source = this.Source;
            if (dispose) {
                DBObject value = source[index];
                if (value != null) {
                    value.Dispose();
                }
            }
            source.RemoveAt(index);
        }

        public T this[int index] // Required
        {
            get { return (T) Source[index]; }
            // Null is rejected. With autoDelete, the replaced object is disposed unless it equals
            // the new one, so assigning the same object again keeps it alive.
            set {
                if (value == null) {
                    throw new ArgumentException("value cannot be null");
                }

                DBObjectCollection source = Source;

                if (autoDelete) {
                    IDisposable d = (IDisposable) source[index];
                    // ideally, should clone unless checking for instance equality, but there's no IEqualityComparer<DBObject>
                    if (d != null && !d.Equals(value)) { 
                        d.Dispose(); 
                    }
                }
                source[index] = value;
            }
        }

        #endregion

        #region ICollection<T>

        public void Add(T item) // Required
        {
            Source.Add(item);
        }

        /// <summary>
        /// This never disposes items, even with autoDelete; Clear(true) does.
        /// </summary>
        public void Clear() // Required
        {
            Source.Clear();
        }

        public void Clear(bool dispose) // Extension
        {
            // Source is read first, so a disposed list throws before any item is disposed.
            DBObjectCollection source = this.Source;
            if (dispose) {
                DisposeItems();
            }
            source.Clear();
        }

        public bool Contains(T item) // Required
        {
            return Source.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex) // Required
        {
            Source.CopyTo(array, arrayIndex);
        }

        public int Count // Required
        {
            get { return Source.Count; }
        }

        public bool IsReadOnly // Required
        {
            get { return false; }
        }

        public bool Remove(T item) // Required
        {
            // Success is judged by the change in Count. The removed item is not disposed.
            DBObjectCollection source = Source;
            int initialCount = source.Count;
            source.Remove(item);
            return (initialCount != source.Count);
        }

        // Same as calling Remove for each item in enumerable sequence. Returns number of objects actually removed.
        public int Remove(IEnumerable<T> items) // Extension
        {
            // Removed items are not disposed. For example, a Count of 5 before and 3 after returns
            // 2.
            DBObjectCollection source = Source;
            int initialCount = source.Count;
            foreach (T item in items) {
                source.Remove(item);
            }
            return initialCount - source.Count;
        }

        /// <summary>
        /// Detaches and returns the original collection. List continues to exist, but with a new, empty collection.
        /// AutoDelete attribute gets preserved for the new collection.
        /// </summary>
        /// <returns></returns>
        public DBObjectCollection Detach()
        {
            // The caller now owns the returned collection and its items. The list starts empty and
            // keeps its AutoDelete setting.
            DBObjectCollection source = Source;
            this.source = new DBObjectCollection();
            return source;
        }

        #endregion

        #region IEnumerable<T>

        public IEnumerable<TElement> ItemsOfType<TElement>() where TElement : DBObject
        {
            return OfType<TElement>(Source);
        }

        public IEnumerable<DBObject> All()
        {
            return OfType<DBObject>(Source);
        }

        /// <summary>
        /// Items that are not T are skipped, so enumeration can yield fewer items than Count.
        /// </summary>
        public IEnumerator<T> GetEnumerator()  // Required
        {
            return OfType<T>(Source).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()  // Required
        {
            return this.GetEnumerator();
        }

        #endregion

        #region IDisposable

        // AutoDelete controlls whether the collection automatically disposes contained objects on destruction.
        private bool autoDelete = true;
        /// <summary>
        /// The value at the time of Dispose decides whether items are disposed.
        /// </summary>
        public bool AutoDelete {
            get { return autoDelete; }
            set { autoDelete = value; }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

    }

    #region Non-generic variant

    /// <summary>
    /// Represents a list all AutoCAD objects (and wrappers) of the specified type.
    /// </summary>
    public class DBObjectList : DBObjectList<DBObject> 
    {
        public DBObjectList() : base() {}
        public DBObjectList(DBObjectCollection source) : base(source) {}

        #region Implicit conversions to/from DBObjectCollection

        /// <summary>
        /// Implicit conversion from DBObjectList to DBObjectCollection
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public static implicit operator DBObjectCollection(DBObjectList items) {
            // Unlike the generic conversion, this reads Source, so it throws on a disposed list
            // instead of returning null.
            return items == null ? null : items.Source;
        }

        /// <summary>
        /// Implicit conversion from DBObjectCollection to DBObjectList
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static implicit operator DBObjectList(DBObjectCollection source) {
            return source != null ? new DBObjectList(source) : null;
        }

        #endregion
    }

    #endregion

    #region Non-generic variant w/o disposition of items

    public static class DBObjectCollectionExtensions
    {
        /// <summary>
        /// Returns only items of the specified collection that match the requested type.
        /// The rest of items gets disposed.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static IEnumerable<T> OfTypeOrDispose<T>(this DBObjectCollection source) where T : DBObject
        {
            // This runs lazily: non-matching items are disposed only as enumeration reaches them.
            // Stopping early leaves the rest undisposed, and matching items stay in the
            // collection.
            foreach (DBObject o in source) {
                if ( o is T ) {
                    yield return (T) o;
                } else {
                    o.Dispose();
                }
            }
        }
    }

    #endregion
}

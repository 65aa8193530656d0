// Replacement for Infragistics.Shared.DisposableObjectEnumeratorBase: an enumerator over a snapshot of a collection.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Shared
{
    public abstract class DisposableObjectEnumeratorBase : IEnumerator, System.IDisposable
    {
        private readonly List<object> items;
        private int position = -1;

        protected DisposableObjectEnumeratorBase(IEnumerable items)
        {
            this.items = new List<object>();
            foreach (object item in items) this.items.Add(item);
        }

        public object Current => position >= 0 && position < items.Count ? items[position] : null;

        public bool MoveNext() => ++position < items.Count;

        public void Reset() => position = -1;

        public void Dispose() { }
    }
}

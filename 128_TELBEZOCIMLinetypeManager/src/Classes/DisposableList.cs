/*
 * A list that owns disposable items and disposes every one of them when the list itself is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LinetypeManager.Classes
{
    internal class DisposableList<T> : List<T>, IDisposable where T : IDisposable
    {
        public void Dispose()
        {
            List<Exception> exceptionList = new List<Exception>();
            foreach (T item in this)
            {
                try
                {
                    item.Dispose();
                }
                catch (Exception ex)
                {
                    exceptionList.Add(ex);
                }
            }
            // Failures are collected during the loop and rethrown together afterwards, so one item
            // throwing does not stop later items from being disposed.
            if (exceptionList.Any())
            {
                throw new AggregateException(exceptionList);
            }
        }
    }
}

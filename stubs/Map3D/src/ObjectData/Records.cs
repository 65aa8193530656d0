// Stand-in for Autodesk.Gis.Map.ObjectData.Records: the records of an object, one for each table it is attached to.
using System;
using System.Collections.Generic;

namespace Autodesk.Gis.Map.ObjectData
{
    public class Records : IDisposable
    {
        private readonly List<Record> _records;

        internal Records(List<Record> records) { _records = records; }

        public int Count => _records.Count;
        public Record this[int index] => _records[index];

        public void Dispose() { }
    }
}

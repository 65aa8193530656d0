// Stand-in for Autodesk.AutoCAD.DatabaseServices.IdMapping: the pairs of a copy, looked up by the copied id.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class IdMapping : IEnumerable<IdPair>
    {
        private readonly Dictionary<ObjectId, IdPair> _pairs = new Dictionary<ObjectId, IdPair>();

        public IdPair this[ObjectId key] => _pairs[key];
        public bool Contains(ObjectId key) => _pairs.ContainsKey(key);
        public void Add(IdPair pair) => _pairs[pair.Key] = pair;

        public IEnumerator<IdPair> GetEnumerator() => _pairs.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

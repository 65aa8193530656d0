// Stand-in for Autodesk.AutoCAD.DatabaseServices.ObjectContextManager: a drawing's context collections by name.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectContextManager
    {
        private readonly Dictionary<string, ObjectContextCollection> _collections = new Dictionary<string, ObjectContextCollection>();

        public ObjectContextCollection GetContextCollection(string collectionName)
        {
            if (!_collections.TryGetValue(collectionName, out var collection))
                _collections[collectionName] = collection = new ObjectContextCollection(collectionName);
            return collection;
        }
    }
}

// Stand-in for Autodesk.Aec.PropertyData.DatabaseServices.PropertyDataServices: the property sets an object owns.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public static class PropertyDataServices
    {
        public static ObjectIdCollection GetPropertySetDefinitionsUsed(DBObject dbObject) =>
            new ObjectIdCollection(SetsOf(dbObject).Select(s => s.PropertySetDefinition).Distinct().ToArray());

        public static ObjectId GetPropertySet(DBObject dbObject, ObjectId propertySetDefinitionId) =>
            SetsOf(dbObject).Where(s => s.PropertySetDefinition == propertySetDefinitionId).Select(s => s.ObjectId)
                .DefaultIfEmpty(ObjectId.Null).First();

        private static System.Collections.Generic.IEnumerable<PropertySet> SetsOf(DBObject dbObject) =>
            dbObject.Database == null
                ? Enumerable.Empty<PropertySet>()
                : dbObject.Database.AllObjects.OfType<PropertySet>().Where(s => s.OwnerId == dbObject.ObjectId);
    }
}

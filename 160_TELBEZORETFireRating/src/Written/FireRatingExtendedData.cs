using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// Marks the detail lines, detail components and wall tags a job creates with the view it created them
    /// for (in the element's extensible storage), so that removing graphics can tell them from the user's own.
    /// </summary>
    internal static class FireRatingExtendedData
    {
        private static readonly Guid SchemaGuid = new Guid("4d3b1c5e-2f7a-4b8e-9a61-0c5d7e2f9b14");

        private const string ViewIdField = "ViewId";

        internal static void AddExtendedData(Element element, ElementId viewId)
        {
            Entity entity = new Entity(GetSchema());
            entity.Set(ViewIdField, viewId);
            element.SetEntity(entity);
        }

        internal static bool HasExtendedData(Element element, ElementId viewId)
        {
            Entity entity = element.GetEntity(GetSchema());
            return entity.IsValid() && entity.Get<ElementId>(ViewIdField) == viewId;
        }

        private static Schema GetSchema()
        {
            Schema schema = Schema.Lookup(SchemaGuid);
            if (schema == null)
            {
                SchemaBuilder builder = new SchemaBuilder(SchemaGuid);
                builder.SetSchemaName("TELBEZOFireRating");
                builder.AddSimpleField(ViewIdField, typeof(ElementId));
                schema = builder.Finish();
            }

            return schema;
        }
    }
}

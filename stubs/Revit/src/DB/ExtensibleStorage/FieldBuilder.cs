// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage.FieldBuilder: a field being added to a schema.
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class FieldBuilder
    {
        internal FieldBuilder(string fieldName) { FieldName = fieldName; }

        internal string FieldName { get; }

        internal string Documentation { get; private set; } = string.Empty;

        public FieldBuilder SetDocumentation(string documentation)
        {
            Documentation = documentation ?? string.Empty;
            return this;
        }
    }
}

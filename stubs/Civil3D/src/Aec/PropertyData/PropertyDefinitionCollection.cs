// Stand-in for Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinitionCollection: the properties of a property
// set definition, in order.
using System.Collections.Generic;

namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class PropertyDefinitionCollection : List<PropertyDefinition>
    {
    }
}

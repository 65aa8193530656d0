using System.Linq;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>A template keeps its columns as attribute ids; this gives an id's attribute name.</summary>
    internal static class TemplateColumnExtensions
    {
        extension(int attributeId)
        {
            /// <summary>The name of the loaded attribute with this id, or null.</summary>
            public string ColumnName => Common.allPipePlannerAttributes?.FirstOrDefault(a => a.Id == attributeId)?.Name;
        }
    }
}

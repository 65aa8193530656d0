using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Reads the values of one attribute of parts, by the parts' ids (written from its caller, the edit view model's
    /// property values).
    /// </summary>
    internal class AttributeStore
    {
        private readonly Document _document;
        private readonly List<PartAttribute> _attributes;

        internal AttributeStore(Document document, List<PartAttribute> attributes)
        {
            _document = document;
            _attributes = attributes;
        }

        /// <summary>
        /// The values of the attribute named so, per part id, for the parts whose ids are given (all parts when no ids
        /// are given). Only part attributes are stored.
        /// </summary>
        internal Dictionary<long, List<object>> GetValuesByIds(AttributeClassType classType, string name, List<PipeNetworkPart> parts, IList<object> ids)
        {
            var values = new Dictionary<long, List<object>>();
            if (classType != AttributeClassType.Part)
                return values;
            var selected = parts.Where(p => !p.IsCustomPart && p.dBObject != null
                && (ids == null || ids.Any(id => System.Convert.ToString(id) == p.PipeNetworkPartId.ToString()))).ToList();
            foreach (var value in AttributeUtility.GetAttributeValues(selected, _attributes.Where(a => a.Name == name).ToList(), _document))
            {
                if (!values.TryGetValue(value.PartId, out var list))
                    values[value.PartId] = list = new List<object>();
                list.Add(value.Value);
            }
            return values;
        }
    }
}

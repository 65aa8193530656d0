// Stand-in for Revit's Autodesk.Revit.DB.Element (members FireRating calls): where the element stands, the phase it
// was created in, its type, and the extensible-storage entities it carries, as written in the document file.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public Location Location { get; set; }

        public ElementId CreatedPhaseId { get; set; } = ElementId.InvalidElementId;

        /// <summary>The entities' field values by schema, as written in the document file.</summary>
        public Dictionary<System.Guid, Dictionary<string, object>> Entities { get; set; } = new Dictionary<System.Guid, Dictionary<string, object>>();

        public bool ShouldSerializeEntities() => Entities.Count > 0;

        /// <summary>None for an element of no phase; otherwise Future, New or Existing by the document's order of phases.</summary>
        public ElementOnPhaseStatus GetPhaseStatus(ElementId phaseId)
        {
            List<ElementId> order = Document.Phases.Select(p => p.Id).ToList();
            int at = order.IndexOf(phaseId);
            if (at < 0) throw new Exceptions.ArgumentException("The id is not a phase of the document.");
            int created = order.IndexOf(CreatedPhaseId);
            if (created < 0) return ElementOnPhaseStatus.None;
            return created > at ? ElementOnPhaseStatus.Future : created == at ? ElementOnPhaseStatus.New : ElementOnPhaseStatus.Existing;
        }

        public ElementId ChangeTypeId(ElementId typeId)
        {
            Document?.CheckModifiable();
            if (!(Document?.GetElement(typeId) is ElementType)) throw new Exceptions.ArgumentException("The id is not an element type of the document.");
            TypeId = typeId;
            Document.MarkModified(Id);
            return typeId;
        }

        public Entity GetEntity(Schema schema) => Entities.TryGetValue(schema.GUID, out Dictionary<string, object> values) ? new Entity(schema, values) : new Entity();

        public void SetEntity(Entity entity)
        {
            if (entity == null || !entity.IsValid()) throw new Exceptions.ArgumentException("The entity is not valid.");
            Document?.CheckModifiable();
            Entities[entity.Schema.GUID] = new Dictionary<string, object>(entity.Values);
            if (Document != null) entity.Schema.Holders.Add(Document);
            Document?.MarkModified(Id);
        }
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.Wall (members OccupantFlowAnalyzer calls): its thickness, curtain grid and the
// doors and windows it hosts.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Wall
    {
        /// <summary>The wall's thickness, as written in the document file.</summary>
        public double Width { get; set; }

        /// <summary>The grid of a curtain wall, as written in the document file (none for a basic wall).</summary>
        public CurtainGrid CurtainGrid { get; set; }

        /// <summary>The ids of the family instances (doors, windows, openings) hosted by this wall.</summary>
        public IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts)
        {
            if (Document == null) return new List<ElementId>();
            return Document.Elements.OfType<FamilyInstance>().Where(instance => instance.HostId == Id).Select(instance => instance.Id).ToList();
        }
    }

    /// <summary>Stand-in for Revit's Autodesk.Revit.DB.CurtainGrid: the panels and mullions of a curtain wall.</summary>
    public class CurtainGrid
    {
        public List<ElementId> PanelIds { get; set; } = new List<ElementId>();

        public List<ElementId> MullionIds { get; set; } = new List<ElementId>();

        public ICollection<ElementId> GetPanelIds() => PanelIds;

        public ICollection<ElementId> GetMullionIds() => MullionIds;
    }
}

/*
 * Collects string criteria for matching drawing objects: layer and layer description,
 * descriptions, point group, object name, description and style, hatch pattern, site and network.
 * Only the layer-record constructor can set Layer and LayerDesc, and the parameterless one leaves
 * them null.
 */
using Autodesk.AutoCAD.DatabaseServices;

using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    internal class FilterCriteria
    {
        #region Properties
        public string Layer { get; }
        public string LayerDesc { get; }

        public string RawDesc { get; set; }
        public string FullDesc { get; set; }
        public string PointGroup { get; set; }

        public string ObjectName { get; set; }
        public string ObjectDesc { get; set; }
        public string ObjectStyle { get; set; }

        public string HatchPattern { get; set; }

        public string Site { get; set; }
        public string Network { get; set; }
        #endregion        

        #region Constructors
        public FilterCriteria() { }

        public FilterCriteria(LayerTableRecord layerTableRecord)
        {
            // Keeps only the text after the last '|', so "Base|C-ROAD" gives "C-ROAD", and a name
            // without '|' stays whole.
            Layer = layerTableRecord.Name.Split('|').Last();
            LayerDesc = layerTableRecord.Description;
        }
        #endregion
    }
}

using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    /// <summary>
    /// ```Layer``` and ```LayerDesc``` are taken from the layer passed to the constructor,
    /// while ```ObjectName```, ```ObjectStyle``` and ```Site``` are set later.
    /// </summary>
    class FilterCriteria
    {
        private readonly string _Layer;
        public string Layer => _Layer;
        private readonly string _LayerDesc;
        public string LayerDesc => _LayerDesc;
        private string _ObjectName;
        public string ObjectName { get => _ObjectName; set => _ObjectName = value; }
        private string _ObjectStyle;
        public string ObjectStyle { get => _ObjectStyle; set => _ObjectStyle = value; }
        private string _Site;
        public string Site { get => _Site; set => _Site = value; }
        /// <summary>
        /// Only the layer fields are known here; ObjectName, ObjectStyle and Site stay null until
        /// they are assigned.
        /// </summary>
        public FilterCriteria(LayerTableRecord e)
        {
            // Keeps only the text after the last '|', so "Base|C-TOPO" gives "C-TOPO" and a name
            // without '|' is kept whole. Layer patterns are therefore tested without any prefix.
            _Layer = e.Name.Split('|').Last();
            _LayerDesc = e.Description;
        }
        internal bool IsMatch(FilterSettings filterSettings) => filterSettings.Matches(this);
    }
}

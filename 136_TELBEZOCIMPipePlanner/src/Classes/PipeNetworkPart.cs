using System;
using System.Collections.Generic;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Pipe Network Part Row
    /// </summary>
    public partial class PipeNetworkPart
    {
        /// <summary>
        /// Autocad Object
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.DBObject dBObject { get; set; }

        /// <summary>
        /// PipeNetworkPart Id
        /// </summary>
        public long PipeNetworkPartId { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        public NetworkType Type { get; set; }

        /// <summary>
        /// PipeNetwork Row
        /// </summary>
        public PipeNetwork PipeNetworks { get; set; }

        /// <summary>
        /// Selected
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Is Part Autodesk or Custom
        /// </summary>
        public bool IsCustomPart { get; set; }

        /// <summary>
        /// List of Depths at interval
        /// </summary>
        public List<decimal> lstPipeDepthsAtInterval { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public PipeNetworkPart()
        {
            // The list starts empty rather than null, so callers can add depths or read Count
            // without a null check; an unfilled part has zero depths. The setter is public, so a
            // caller can still replace it with null, and code reading the list should not assume
            // that cannot happen.
            lstPipeDepthsAtInterval = new List<decimal>();
        }
    }
}

using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// A network part's ids, kind and drawing object under the names its callers use, and the values the sheet sorts it by.
    /// </summary>
    public partial class PipeNetworkPart
    {
        private long? id;

        public PartCategory PartCategory => Type == NetworkType.Structure ? PartCategory.Structure : PartCategory.Pipe;

        public NetworkType NetworkType => Type;

        public bool IsPipe => Type == NetworkType.Pipe;

        public bool IsStructure => Type == NetworkType.Structure;

        /// <summary>The part's kind as a number (NetworkTypeEnum.PartType).</summary>
        public int PartType => (int)(Type == NetworkType.Structure ? NetworkTypeEnum.PartType.Structure : NetworkTypeEnum.PartType.Pipe);

        public FeatureType FeatureType => FeatureType.Part;

        /// <summary>The part's id; none for a row added in the sheet that no drawing part has yet.</summary>
        public long? Id
        {
            get => id ?? (IsCustomPart ? (long?)null : PipeNetworkPartId);
            set => id = value;
        }

        public long Handle => PipeNetworkPartId;
        public long ExternalId => PipeNetworkPartId;
        public long PartItemId => PipeNetworkPartId;
        public string StringId => PipeNetworkPartId.ToString();
        public string Number => Name;
        public string PartPropertyName => Name;

        public long PipeNetworkId => PipeNetworks?.PipeNetworkId ?? 0;
        public long TopNetworkId => PipeNetworkId;

        /// <summary>The part's drawing object.</summary>
        public DBObject Branch => dBObject;
        public DBObject _oObject => dBObject;

        /// <summary>The names of the structures at a pipe's ends (empty for a structure).</summary>
        public string FromStructureNumber { get; set; } = string.Empty;
        public string ToStructureNumber { get; set; } = string.Empty;

        /// <summary>True while the part has edits the drawing has not taken yet.</summary>
        public bool IsDirty { get; set; }

        /// <summary>The part this row renames (set once the part was numbered, so it is not numbered twice).</summary>
        public PipeNetworkPart Renaming { get; set; }
    }
}

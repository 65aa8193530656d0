using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Newtonsoft.Json;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// The planner's record of a pipe or structure, kept in the part's XData (TELBEZOPipePlannerXData): its names,
    /// sizes, hydraulic limits, query and shop data, custom values and attributes. A part with no record gets one made
    /// from the part itself.
    /// </summary>
    public class XDataParts
    {
        public string Name { get; set; } = string.Empty;
        public string DesignName { get; set; } = string.Empty;
        public string FamilyName { get; set; } = string.Empty;
        public string Size { get; set; } = string.Empty;
        public string Remark { get; set; } = string.Empty;
        public string NetworkPipeNumber { get; set; } = string.Empty;
        public int NetworkPath { get; set; }
        public long StartStructureID { get; set; }
        public long EndStructureID { get; set; }

        /// <summary>Inner sizes of the section, in the drawing's units.</summary>
        public decimal InnerDiameter { get; set; }
        public decimal InnerHeight { get; set; }
        public decimal InnerWidth { get; set; }
        public double WallThickness { get; set; }

        /// <summary>The part's main size (a pipe's inner diameter, a structure's inner diameter).</summary>
        public double Dimensions { get; set; }
        public double Weight { get; set; }

        /// <summary>Hydraulic limits; NaN while unset.</summary>
        public double MaximumVelocity { get; set; } = double.NaN;
        public double MinimumVelocity { get; set; } = double.NaN;
        public double MaximumCapacity { get; set; } = double.NaN;
        public double MinimumCapacity { get; set; } = double.NaN;

        /// <summary>Cover and elevation limits of a pipe and the drop a structure needs.</summary>
        public double MinimumCover { get; set; }
        public double ForcedMainMinimumCover { get; set; }
        public double MinCover { get; set; }
        public double MaxCover { get; set; }
        public double RequiredHeightDrop { get; set; }
        public AlignmentType AlignmentRule { get; set; }
        public ResizeBehaviour UserSetResizeBehaviour { get; set; }

        public double CustomPipeProperty1 { get; set; }
        public double CustomPipeProperty2 { get; set; }
        public double CustomPipeProperty3 { get; set; }
        public double CustomPipeProperty4 { get; set; }
        public double CustomPipeProperty5 { get; set; }
        public double CustomNodeProperty1 { get; set; }

        public double ChamberDiameter { get; set; }
        public string Standard { get; set; } = string.Empty;
        public string QueryNumber { get; set; } = string.Empty;
        public string QueryOwner { get; set; } = string.Empty;
        public double QueryDiameter { get; set; }
        public double QueryHorAlignment { get; set; }
        public double QueryVertAlignment { get; set; }
        public double InfallX { get; set; }
        public double TakeoffCover { get; set; }
        public double ShopX { get; set; }
        public double ShopY { get; set; }
        public double WorkingZ { get; set; }
        public double Rotation { get; set; }
        public double AngleTERN { get; set; }
        public double Depth { get; set; }

        /// <summary>The hash of the record as last written, and the one before it.</summary>
        public string HashCode { get; set; } = string.Empty;
        public string PreviousHash { get; set; } = string.Empty;

        public List<XDataProperty> Properties { get; set; } = new List<XDataProperty>();

        /// <summary>The part the record belongs to.</summary>
        [JsonIgnore] public DBObject Part { get; internal set; }

        /// <summary>Inner area of the section: a circle of the inner diameter, else width times height.</summary>
        [JsonIgnore]
        public double Area_Inner => InnerHeight == 0 || InnerHeight == InnerDiameter
            ? Math.PI * (double)InnerDiameter * (double)InnerDiameter / 4.0
            : (double)InnerWidth * (double)InnerHeight;

        /// <summary>Outer area of the section: the inner one grown by the wall on every side.</summary>
        [JsonIgnore]
        public double Area_Outer => InnerHeight == 0 || InnerHeight == InnerDiameter
            ? Math.PI * Math.Pow((double)InnerDiameter + 2 * WallThickness, 2) / 4.0
            : ((double)InnerWidth + 2 * WallThickness) * ((double)InnerHeight + 2 * WallThickness);

        [JsonIgnore] public double Volume_InnerPerLengthUnit => Area_Inner;
        [JsonIgnore] public double Volume_OuterPerLengthUnit => Area_Outer;

        public string GetPipeUserSetResizeBehaviourToString() => UserSetResizeBehaviour.ToString();

        /// <summary>Keeps the behaviour the text names (any case); other text leaves it as it was.</summary>
        public void SetPipeUserSetResizeBehaviourFromString(string value)
        {
            if (Enum.TryParse(value, true, out ResizeBehaviour behaviour))
            {
                UserSetResizeBehaviour = behaviour;
            }
        }

        /// <summary>A record made from the part itself, for a part that has none.</summary>
        internal static XDataParts FromPart(DBObject dbObject)
        {
            var record = new XDataParts { Part = dbObject };
            if (dbObject is Part part)
            {
                record.Name = part.Name;
                record.FamilyName = part.PartSizeName;
                record.Size = part.PartSizeName;
            }
            if (dbObject is Pipe pipe)
            {
                record.InnerDiameter = (decimal)pipe.InnerDiameterOrWidth;
                record.InnerWidth = (decimal)pipe.InnerDiameterOrWidth;
                record.InnerHeight = (decimal)pipe.InnerHeight;
                record.WallThickness = pipe.WallThickness;
                record.Dimensions = pipe.InnerDiameterOrWidth;
                record.StartStructureID = pipe.StartStructureId.IsNull ? 0 : pipe.StartStructureId.Handle.Value;
                record.EndStructureID = pipe.EndStructureId.IsNull ? 0 : pipe.EndStructureId.Handle.Value;
            }
            else if (dbObject is Structure structure)
            {
                record.ShopX = structure.Position.X;
                record.ShopY = structure.Position.Y;
                record.WorkingZ = structure.RimElevation;
                record.Rotation = structure.Rotation;
                record.Depth = structure.RimElevation - structure.SumpElevation;
            }
            return record;
        }
    }
}

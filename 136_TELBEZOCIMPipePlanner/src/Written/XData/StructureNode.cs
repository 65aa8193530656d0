using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// A structure as a node of its network: its rim, chamber, place and rotation, rim insertion and sump, and the
    /// drop and pipe alignment the planner keeps for it in its record.
    /// </summary>
    public class StructureNode
    {
        internal StructureNode(Structure structure) { Structure = structure; }

        public Structure Structure { get; }

        private XDataParts Record => TELBEZOPipePlannerXData.Get(Structure);

        public double RimElevation => Structure.RimElevation;

        /// <summary>The inner diameter of the chamber (its part data's inner diameter; 0 when it has none).</summary>
        public double ChamberDiameter
        {
            get
            {
                var dataField = Structure.PartData.Fields.FirstOrDefault(f => f.Context == PartContextType.StructInnerDiameter);
                return dataField == null ? 0 : Convert.ToDouble(dataField.Value);
            }
            set
            {
                Open();
                var dataField = Structure.PartData.Fields.FirstOrDefault(f => f.Context == PartContextType.StructInnerDiameter);
                if (dataField == null)
                {
                    dataField = new PartDataField { Context = PartContextType.StructInnerDiameter, DataType = PartCatalogDataType.Double };
                    Structure.PartData.Fields.Add(dataField);
                }
                dataField.Value = value;
            }
        }

        public double Circumference => Math.PI * ChamberDiameter;

        public double Area => Math.PI * ChamberDiameter * ChamberDiameter / 4.0;

        public Point3d ShopCoordinates => Structure.Position;

        /// <summary>The structure's rotation in degrees.</summary>
        public double Orientation => Structure.Rotation * 180.0 / Math.PI;

        /// <summary>The elevation the rim was inserted at, before its adjustment.</summary>
        public double InsertRim => Structure.RimElevation - Structure.SurfaceAdjustmentValue;

        public double InsertRim_Offset
        {
            get => Structure.SurfaceAdjustmentValue;
            set { Open(); Structure.SurfaceAdjustmentValue = value; }
        }

        public bool InsertRim_Auto
        {
            get => Structure.AutomaticRimSurfaceAdjustment;
            set { Open(); Structure.AutomaticRimSurfaceAdjustment = value; }
        }

        public double SumpSize => Structure.SumpDepth;

        /// <summary>Sets the sump depth below the lowest pipe (the sump is then held by depth).</summary>
        public bool SetSumpSize(Transaction transaction, double value)
        {
            if (double.IsNaN(value)) return false;
            Open();
            Structure.ControlSumpBy = StructureControlSumpType.ByDepth;
            Structure.SumpDepth = value;
            Structure.ResizeByPipeDepths();
            return true;
        }

        public double RequiredHeightDrop => Record.RequiredHeightDrop;

        public bool SetRequiredHeightDrop(Transaction transaction, double value)
        {
            if (double.IsNaN(value)) return false;
            var record = Record;
            record.RequiredHeightDrop = value;
            TELBEZOPipePlannerXData.Set(record);
            return true;
        }

        public AlignmentType AlignmentRule
        {
            get => Record.AlignmentRule;
            set
            {
                var record = Record;
                record.AlignmentRule = value;
                TELBEZOPipePlannerXData.Set(record);
            }
        }

        private void Open()
        {
            if (!Structure.IsWriteEnabled) Structure.UpgradeOpen();
        }
    }
}

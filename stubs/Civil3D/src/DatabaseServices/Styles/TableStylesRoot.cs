// Stand-in for Autodesk.Civil.DatabaseServices.Styles.TableStylesRoot: the table style collections.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class TableStylesRoot : StylesRootBase
    {
        public TableStyleCollection AlignmentCurveTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection AlignmentLineTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection AlignmentSegmentTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection AlignmentSpiralTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection ParcelAreaTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection ParcelCurveTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection ParcelLineTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection ParcelSegmentTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection PipeTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection PointTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection QuantityTakeoffMaterialTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection QuantityTakeoffTotalVolumeTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection SectionViewMaterialTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection SectionViewTotalVolumeTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection StructureTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection SurfaceContourTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection SurfaceDirectionTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection SurfaceElevationTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection SurfaceSlopeArrowContourTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection SurfaceSlopeTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection SurfaceUserDefinedContourTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection SurfaceWatershedTableStyles => Collection<TableStyleCollection>();
        public TableStyleCollection GetPressurePipeTableStyles() => Collection<TableStyleCollection>("PressurePipeTableStyles");
        public TableStyleCollection GetPressureFittingTableStyles() => Collection<TableStyleCollection>("PressureFittingTableStyles");
        public TableStyleCollection GetPressureAppurtenanceTableStyles() => Collection<TableStyleCollection>("PressureAppurtenanceTableStyles");
    }
}

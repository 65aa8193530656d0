/*
 * Describes one data grid row: a check box state plus read-only name, layer, style, geometry and
 * location values.
 */
namespace TELBEZO.CIM.DataWizard.Interfaces
{
    internal interface IDataGridDisplayObject
    {
        /// <summary>
        /// Nullable, so the check box can hold a third, indeterminate state besides true and false.
        /// </summary>
        bool? IsChecked { get; set; }
        string Name { get; }
        string LayerName { get; }
        string LayerDescription { get; }
        string RawDescription { get; }
        string FullDescription { get; }
        string StyleName { get; }
        string StyleDescription { get; }
        /// <summary>
        /// Measurements are nullable, so an object without that quantity can report null instead of
        /// zero.
        /// </summary>
        double? Area { get; }
        string LinetypeName { get; }
        double? Length2D { get; }
        double? Length3D { get; }
        string HatchPatternName { get; }
        string Material { get; }
        double? Volume { get; }
        double? Northing { get; }
        double? Elevation { get; }
        double? Easting { get; }
        int? ParcelNumber { get; }
        double? Perimeter { get; }
        double? RotationAngle { get; }
        string ObjectName { get; }
        string SiteName { get; }
    }
}

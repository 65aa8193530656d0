using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Represents a drawing entity that is created by the Sheet Generator
    /// </summary>
    internal interface ISheetGeneratorEntity
    {
        /// <summary>
        /// A unique ID the references the Sheet Generator instance that created this entity.
        /// </summary>
        ObjectId IGInstanceId { get; }
        /// <summary>
        /// A unique ID that is associated with the sheet set being regenerated.
        /// </summary>
        /// <remarks>
        /// This is used for locating existing sheet set data for comparison to newly created drawing entites for building a list of 
        /// entities removed (which is required to support removing default data from regen).
        /// </remarks>
        ObjectId SheetSetXrefInstanceId { get; }
        /// <summary>
        /// A unique ID that references the "host" Autocad Layout containing this entity.
        /// </summary>
        ObjectId HostLayoutId { get; }
        /// <summary>
        /// The Type of Sheet Generator entity this instance is.
        /// </summary>
        SheetGeneratorEntityType SheetGeneratorEntityType { get; }
    }
}

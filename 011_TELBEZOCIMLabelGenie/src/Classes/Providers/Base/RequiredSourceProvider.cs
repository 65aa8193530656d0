using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
    /// <summary>
    /// Provider of the object each label needs (an alignment, a surface, a view): it matches the
    /// locations to its objects before the labels are made.
    /// </summary>
    internal abstract class RequiredSourceProvider : DataSourceProvider
    {
        /// <summary>
        /// Matches the locations in <see cref="LocationsInfo"/> to the required objects of the argument <see cref="Database"/>
        /// </summary>
        /// <param name="db">The database to pull the data from</param>
        public abstract void MatchExistingLabels(Autodesk.AutoCAD.DatabaseServices.Database db, Core.ProcessingInfo processingInfo, Core.LocationsInfo locationsInfo);

        /// <summary>
        /// A required source that is no anchor (a profile or section view) gives no locations of its own.
        /// </summary>
        internal override Core.LocationsInfo GetLocations(Autodesk.AutoCAD.DatabaseServices.Database db, Core.ProcessingInfo processInfo, C3D.Shared.Classes.FilterSettings filter)
        {
            return new Core.LocationsInfo(new Core.LinearLocation[] { });
        }
    }
}

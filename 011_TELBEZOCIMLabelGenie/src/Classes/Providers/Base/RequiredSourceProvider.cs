using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
    /// <summary>
    /// Provider that must be initialized from a drawing database through Init before its data is
    /// used.
    /// </summary>
    internal abstract class RequiredSourceProvider : DataSourceProvider
    {
        /// <summary>
        /// Initializes the values in <see cref="ProcessingInfo"/> and <see cref="LocationsInfo"/> based on the data in the argument <see cref="Database"/>
        /// </summary>
        /// <param name="db">The database to pull the data from</param>
        public abstract void Init(Autodesk.AutoCAD.DatabaseServices.Database db, Core.ProcessingInfo processingInfo, Core.LocationsInfo locationsInfo);
    }
}

/*
 * Abstract provider base whose subclasses must apply label style properties to a database from
 * processing and location info.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
    using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;

    internal abstract class RequiredSourceProvider : DataSourceProvider
    {
        abstract public void SetLabelStyleProperties(Database db, ProcessingInfo info, LocationsInfo lInfo);
    }
}

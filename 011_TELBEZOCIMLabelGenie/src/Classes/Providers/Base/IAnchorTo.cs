/*
 * Contract for creating labels of a data source provider type in a drawing database, inside the
 * caller's transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
	internal interface IAnchorTo<in T> : ISourceFrom<T> where T : DataSourceProvider
	{
		void CreateLabels(Database database, Transaction transaction, ProcessingInfo processingInfo, LocationsInfo locationsInfo);
	}
}

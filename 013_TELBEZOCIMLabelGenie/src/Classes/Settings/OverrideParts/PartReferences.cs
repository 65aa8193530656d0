/*
 * Gathers the looked-up data for one label location: one DataSourceReferences per distinct data
 * source provider, keyed by provider so that override parts can fetch their values in
 * GetFieldText.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    internal class PartReferences
    {
        public PartReferences(Database db, Transaction trans, ProcessingInfo processInfo, Location location)
        {
            var dataSet = new List<DataSourceReferences>();

            dataSet.Add(new DataSourceReferences(db, trans, processInfo.AnchorProvider, location.AnchorId, processInfo.AnchorProcessTypes));
            // The required provider is added only when it is not the default placeholder;
            // otherwise just the anchor entry exists.
            if (!processInfo.RequiredProvider.Equals(DefaultRequiredSourceProvider.Instance))
                dataSet.Add(new DataSourceReferences(db, trans, processInfo.RequiredProvider, location.RequiredId, processInfo.RequiredProcessTypes));

            // If the anchor and required entries share a provider, the anchor's entry is kept
            // because it comes first. Null providers are dropped because they cannot be dictionary
            // keys.
            var providerDedupe = dataSet
                .GroupBy(r => r.Provider)
                .Select(g => g.First())
                .Where(d => d.Provider != null);

            DataReferences = new ReadOnlyDictionary<DataSourceProvider, DataSourceReferences>(providerDedupe.ToDictionary(r => r.Provider));
        }

        public ReadOnlyDictionary<DataSourceProvider, DataSourceReferences> DataReferences { get; }

        public Dictionary<Guid, long> Counters { get; set; } = new Dictionary<Guid, long>();
    }
}

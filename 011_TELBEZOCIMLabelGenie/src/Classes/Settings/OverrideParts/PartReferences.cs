/*
 * Builds the data source tables needed to resolve the parts for one location. There is always an
 * entry for the assets provider anchored at the location's asset id. There is a second entry for
 * the primary provider anchored at the primary object id, unless that provider is the default
 * placeholder. Duplicate providers are reduced to the first entry, and null providers are dropped.
 * The result is kept in a read-only dictionary keyed by provider. Activity references are a
 * separate mutable dictionary that callers can read or replace wholesale.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    internal class PartReferences
    {
        private readonly ReadOnlyDictionary<DataSourceProvider, DataSourceReferences>
            _DataSourceReferences;

        /// <summary>
        /// Not readonly, because SetActivityReferences swaps the whole dictionary.
        /// </summary>
        private Dictionary<Guid, long> _ActivityReferences;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PartReferences(
            Database database,
            Transaction transaction,
            ProcessingInfo processInfo,
            Location location
        )
        {
            _ActivityReferences = new Dictionary<Guid, long>();
            var dataSourceReferences = new List<DataSourceReferences>();
            // Constructing each DataSourceReferences immediately runs its provider's fill step, so
            // that work happens here even for an entry that grouping later discards.
            dataSourceReferences.Add(
                new DataSourceReferences(
                    database,
                    transaction,
                    processInfo.GetAssetsProvider(),
                    location.GetAssetId(),
                    processInfo.GetPreprocessClassifications()
                )
            );

            // When the primary provider equals the placeholder instance, only the assets entry
            // exists.
            if (!processInfo.GetPrimaryProvider().Equals(DefaultRequiredSourceProvider.Instance))
            {
                dataSourceReferences.Add(
                    new DataSourceReferences(
                        database,
                        transaction,
                        processInfo.GetPrimaryProvider(),
                        location.GetPrimaryObjectId(),
                        processInfo.GetPrimaryPreprocessClassifications()
                    )
                );
            }

            //Get a unique collection of the DataSourceReferences. The key is the DataSourceProvider.
            var dataSourceGroupings = dataSourceReferences.GroupBy(r => r.GetProvider())
                .Select(g => g.First())
                .Where(d => d.GetProvider() != null);
            // Grouping first keeps ToDictionary from throwing on a repeated key: if both entries
            // share a provider, the assets entry, which is anchored at the asset id, wins. The
            // null filter matters because ToDictionary rejects a null key.
            _DataSourceReferences = new
                ReadOnlyDictionary<DataSourceProvider, DataSourceReferences>(
                    dataSourceGroupings
                        .ToDictionary(r => r.GetProvider())
                );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReadOnlyDictionary<DataSourceProvider, DataSourceReferences>
            GetDataSourceReferences()
        {
            return _DataSourceReferences;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<Guid, long> GetActivityReferences()
        {
            return _ActivityReferences;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetActivityReferences(
            Dictionary<Guid, long> activityReferences
        )
        {
            // Stores the caller's dictionary itself; later changes the caller makes are visible
            // here.
            _ActivityReferences = activityReferences;
        }
    }
}

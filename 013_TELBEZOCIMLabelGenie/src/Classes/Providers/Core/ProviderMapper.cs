/*
 * Finds, through reflection, the concrete classes in the executing assembly that lack
 * IgnoreProviderAttribute and derive from LabelProvider, RequiredSourceProvider or
 * DataSourceProvider, and indexes them by name. The static constructor creates the source
 * providers first, because each label provider's constructor receives source instances chosen from
 * its IAnchorTo<>, ISourceFrom<> and IRequire<> interfaces. The lookup methods turn a null name
 * into an empty string and return a default provider's Instance for unknown names. The Has methods
 * report whether a name was registered.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    internal static class ProviderMapper
    {
        private static readonly ReadOnlyDictionary<string, LabelProvider> LabelProviders;
        private static readonly ReadOnlyDictionary<string, DataSourceProvider> DataSourceProviders;
        private static readonly ReadOnlyDictionary<string, RequiredSourceProvider> RequiredSourceProviders;

        static ProviderMapper()
        {
            Type labelType = typeof(LabelProvider);
            Type dataSourceType = typeof(DataSourceProvider);
            Type requiredSourceType = typeof(RequiredSourceProvider);

            List<TypeInfo> labelTypes = new List<TypeInfo>();
            List<TypeInfo> dataSourceTypes = new List<TypeInfo>();
            List<TypeInfo> requiredTypes = new List<TypeInfo>();

            // Each matching class is created once, so the dictionaries below hold a single shared
            // instance per provider type.
            foreach (TypeInfo type in Assembly.GetExecutingAssembly().DefinedTypes.Where(type => type.IsClass && !type.IsAbstract && type.GetCustomAttribute<IgnoreProviderAttribute>() == null ))
            {
                // RequiredSourceProvider converts to DataSourceProvider elsewhere in this class,
                // so the required check must come before the data-source check. Otherwise required
                // types would land in the data-source group.
                if (type.IsSubclassOf(labelType))
                    labelTypes.Add(type);
                else if (type.IsSubclassOf(requiredSourceType))
                    requiredTypes.Add(type);
                else if (type.IsSubclassOf(dataSourceType))
                    dataSourceTypes.Add(type);
            }

            // Keyed by Type so that a label's generic interface argument can locate the instance.
            // Activator.CreateInstance here needs a public parameterless constructor.
            var dataSourceProviders = dataSourceTypes.ToDictionary(type => (Type)type, type => (DataSourceProvider)Activator.CreateInstance(type));
            var requiredSourceProviders = requiredTypes.ToDictionary(type => (Type)type, type => (RequiredSourceProvider)Activator.CreateInstance(type));

            Type anchorToDefinition = typeof(IAnchorTo<>);
            Type sourceFromDefinition = typeof(ISourceFrom<>);
            Type requireDefinition = typeof(IRequire<>);

            var providers = new List<LabelProvider>();

            foreach (var type in labelTypes)
            {
                var anchorTo = new List<DataSourceProvider>();
                var sourceFrom = new List<DataSourceProvider>();
                var requires = new List<RequiredSourceProvider>();

                // Only closed generic interfaces can carry a source type, so non-generic
                // interfaces are skipped.
                foreach (var iface in type.ImplementedInterfaces.Where(i => i.IsConstructedGenericType))
                {
                    var definition = iface.GetGenericTypeDefinition();
                    if (definition.Equals(anchorToDefinition))
                    {
                        Type dataType = iface.GetGenericArguments()[0];
                        // An anchor may be either kind of source. A type found in neither
                        // dictionary makes the indexer throw KeyNotFoundException, and the static
                        // constructor then fails with TypeInitializationException.
                        anchorTo.Add(dataSourceProviders.TryGetValue(dataType, out var dsp) ? dsp : requiredSourceProviders[dataType]);
                    }
                    else if (definition.Equals(requireDefinition))
                    {
                        Type dataType = iface.GetGenericArguments()[0];
                        // A required source must be a RequiredSourceProvider. A plain data-source
                        // type here throws KeyNotFoundException.
                        requires.Add(requiredSourceProviders[dataType]);
                    }
                    else if(definition.Equals(sourceFromDefinition))
                    {
                        Type dataType = iface.GetGenericArguments()[0];
                        sourceFrom.Add(dataSourceProviders.TryGetValue(dataType, out var dsp) ? dsp : requiredSourceProviders[dataType]);
                    }
                }

                // The label class needs a constructor taking the anchor, source and required lists
                // in this order.
                providers.Add((LabelProvider)Activator.CreateInstance(type, anchorTo, sourceFrom, requires));
            }

            // ToDictionary throws ArgumentException if two providers share a Name. That makes this
            // static initialization fail as well.
            LabelProviders = new ReadOnlyDictionary<string, LabelProvider>(providers.ToDictionary(l => l.Name));
            DataSourceProviders = new ReadOnlyDictionary<string, DataSourceProvider>(dataSourceProviders.Values.ToDictionary(p => p.Name));
            RequiredSourceProviders = new ReadOnlyDictionary<string, RequiredSourceProvider>(requiredSourceProviders.Values.ToDictionary(p => p.Name));
        }

        public static bool HasLabelProvider(string name)
        {
            // Dictionary keys cannot be null and ContainsKey(null) would throw, so null is looked
            // up as the empty string.
            return LabelProviders.ContainsKey(name ?? string.Empty);
        }
        public static LabelProvider GetLabelProvider(string name)
        {
            return LabelProviders.TryGetValue(name ?? string.Empty, out LabelProvider provider) ? provider : DefaultLabelProvider.Instance;
        }
        public static IEnumerable<LabelProvider> GetLabelProviders()
        {
            return LabelProviders.Select(kvp => kvp.Value);
        }

        public static bool HasDataSourceProvider(string name)
        {
            // Required sources count as data sources, so a name registered only as required still
            // returns true.
            return DataSourceProviders.ContainsKey(name ?? string.Empty) || RequiredSourceProviders.ContainsKey(name ?? string.Empty);
        }
        public static DataSourceProvider GetDataSourceProvider(string name)
        {
            // The plain data-source map is searched first, and required sources are searched only
            // on a miss. A name in neither map falls back to DefaultDataSourceProvider.Instance.
            if (DataSourceProviders.TryGetValue(name ?? string.Empty, out DataSourceProvider provider))
            {
                return provider;
            }
            else if (RequiredSourceProviders.TryGetValue(name ?? string.Empty, out RequiredSourceProvider requiredProvider))
            {
                return requiredProvider;
            }
            else
            {
                return DefaultDataSourceProvider.Instance;
            }
        }
        public static IEnumerable<DataSourceProvider> GetDataSourceProviders()
        {
            // Yields the plain data sources first, then the required ones. Each group is in
            // dictionary order.
            return DataSourceProviders.Select(kvp => kvp.Value).Concat(RequiredSourceProviders.Select(kvp => kvp.Value));
        }

        public static bool HasRequiredSourceProvider(string name)
        {
            return RequiredSourceProviders.ContainsKey(name ?? string.Empty);
        }
        public static RequiredSourceProvider GetRequiredSourceProvider(string name)
        {
            // Plain data-source names are not searched here, so they also fall back to the
            // default.
            return RequiredSourceProviders.TryGetValue(name ?? string.Empty, out RequiredSourceProvider provider) ? provider : DefaultRequiredSourceProvider.Instance;
        }
        public static IEnumerable<RequiredSourceProvider> GetRequiredSourceProviders()
        {
            return RequiredSourceProviders.Select(kvp => kvp.Value);
        }
    }
}

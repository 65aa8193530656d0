/*
 * Finds the provider classes in the running assembly by reflection, creates each one once, and
 * exposes them by name. The static constructor runs before any lookup. It sorts concrete classes
 * that lack IgnoreProviderAttribute into label, required-source and data-source groups and creates
 * the source providers. It then builds each label provider from the sources named by the generic
 * interfaces it implements. The public methods only read the three name-keyed dictionaries, and
 * they fall back to a default provider for unknown or null names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    internal static class ProviderMapper
    {
        #region Fields

        /// <summary>
        /// Keyed by each provider's Name; filled once in the static constructor and never changed
        /// afterwards.
        /// </summary>
        private static readonly ReadOnlyDictionary<string, LabelProvider> _labelProviders;
        private static readonly ReadOnlyDictionary<string, DataSourceProvider> _dataSourceProviders;
        private static readonly ReadOnlyDictionary<string, RequiredSourceProvider> _requiredSourceProviders;

        #endregion

        #region Constructors

        static ProviderMapper()
        {
            var ltype = typeof(LabelProvider);
            var dtype = typeof(DataSourceProvider);
            var rtype = typeof(RequiredSourceProvider);

            var rawLabelProviders    = new List<TypeInfo>();
            var rawDataProviders     = new List<TypeInfo>();
            var rawRequiredProviders = new List<TypeInfo>();

            // A type is tested against the required-source base before the data-source base, so a
            // type that matches both lands only in the required list.
            foreach (var type in Assembly.GetExecutingAssembly().DefinedTypes.Where(type => type.IsClass && !type.IsAbstract && type.GetCustomAttribute<IgnoreProviderAttribute>() == null))
                if (type.IsSubclassOf(ltype))
                    rawLabelProviders.Add(type);
                else if (type.IsSubclassOf(rtype))
                    rawRequiredProviders.Add(type);
                else if (type.IsSubclassOf(dtype))
                    rawDataProviders.Add(type);

            // Each source type gets a single instance from its parameterless constructor. That
            // instance is shared by every label provider that references it and is also the one
            // returned by the name lookups.
            var dataSourceProviders = rawDataProviders.ToDictionary(type => (Type)type, type => (DataSourceProvider)Activator.CreateInstance(type));
            var requiredSourceProviders = rawRequiredProviders.ToDictionary(type => (Type)type, type => (RequiredSourceProvider)Activator.CreateInstance(type));

            var anchorToOpenType = typeof(IAnchorTo<>);
            var sourceFromOpenType = typeof(ISourceFrom<>);
            var requireOpenType = typeof(IRequire<>);

            var labelProviders = new List<LabelProvider>();

            foreach (var rawLabelProvider in rawLabelProviders)
            {
                var anchors = new List<DataSourceProvider>();
                var sources = new List<DataSourceProvider>();
                var requires = new List<RequiredSourceProvider>();
                // Only closed generic interfaces are examined, and the generic argument T of
                // IAnchorTo<T>, IRequire<T> or ISourceFrom<T> picks the provider instance created
                // above.
                foreach (var implementedInterface in rawLabelProvider.ImplementedInterfaces.Where(i => i.IsConstructedGenericType))
                {
                    var iOpenType = implementedInterface.GetGenericTypeDefinition();
                    if (iOpenType.Equals(anchorToOpenType))
                    {
                        var optionArg = implementedInterface.GetGenericArguments()[0];
                        // The argument is looked up among plain data sources first, then among
                        // required sources. If it is in neither dictionary, the indexer throws,
                        // and because this runs in a static constructor the type fails to
                        // initialise.
                        anchors.Add(dataSourceProviders.TryGetValue(optionArg, out var p) ? p : requiredSourceProviders[optionArg]);
                    }
                    else if (iOpenType.Equals(requireOpenType))
                    {
                        var valueArg = implementedInterface.GetGenericArguments()[0];
                        // IRequire<T> is resolved only against required-source providers.
                        requires.Add(requiredSourceProviders[valueArg]);
                    }
                    else if (iOpenType.Equals(sourceFromOpenType))
                    {
                        var valueArg = implementedInterface.GetGenericArguments()[0];
                        sources.Add(dataSourceProviders.TryGetValue(valueArg, out var p) ? p : requiredSourceProviders[valueArg]);
                    }
                }

                // The label provider's constructor receives the anchor, source and require lists
                // in that order, each in the order the interfaces were enumerated.
                labelProviders.Add((LabelProvider)Activator.CreateInstance(rawLabelProvider, anchors, sources, requires));
            }
            
            // ToDictionary throws on a repeated Name, so names must be unique within each group.
            _labelProviders          = new ReadOnlyDictionary<string, LabelProvider>(labelProviders.ToDictionary(l => l.Name));
            _dataSourceProviders     = new ReadOnlyDictionary<string, DataSourceProvider>(dataSourceProviders.Values.ToDictionary(p => p.Name));
            _requiredSourceProviders = new ReadOnlyDictionary<string, RequiredSourceProvider>(requiredSourceProviders.Values.ToDictionary(p => p.Name));
        }

        #endregion

        #region LabelProviders

        /// <summary>
        /// A null name is replaced by the empty string because dictionary keys cannot be null.
        /// </summary>
        public static Boolean ContainsLabelProvider(String name)
            => _labelProviders.ContainsKey(name ?? String.Empty);

        /// <summary>
        /// An unknown name returns DefaultLabelProvider.Default instead of null or an exception.
        /// </summary>
        public static LabelProvider GetLabelProvider(String name)
        {
            if (!_labelProviders.TryGetValue(name ?? String.Empty, out var prov))
                return DefaultLabelProvider.Default;
            return prov;
        }

        public static IEnumerable<LabelProvider> GetLabelProviders()
            => _labelProviders.Select(kvp => kvp.Value);

        #endregion

        #region DataSourceProviders

        public static Boolean ContainsDataProvider(String name)
            => _dataSourceProviders.ContainsKey(name ?? String.Empty) ||
               _requiredSourceProviders.ContainsKey(name ?? String.Empty);
        
        /// <summary>
        /// If a name exists in both dictionaries, the plain data source wins. An unknown name
        /// yields DefaultDataSourceProvider.Default.
        /// </summary>
        public static DataSourceProvider GetDataSourceProvider(String name)
        {
            if (_dataSourceProviders.TryGetValue(name ?? String.Empty, out var prov))
                return prov;

            if (_requiredSourceProviders.TryGetValue(name ?? String.Empty, out var required))
                return required;
            
            return DefaultDataSourceProvider.Default;
        }

        /// <summary>
        /// Plain data sources come first, followed by the required sources, matching the lookup
        /// order in GetDataSourceProvider.
        /// </summary>
        public static IEnumerable<DataSourceProvider> GetDataSourceProviders()
            => _dataSourceProviders.Select(kvp => kvp.Value)
                                   .Concat(_requiredSourceProviders.Select(kvp => kvp.Value));
        #endregion

        #region RequiredSourceProviders

        public static Boolean ContainsRequiredSourceProvider(String name)
            => _requiredSourceProviders.ContainsKey(name ?? String.Empty);

        /// <summary>
        /// An unknown name returns DefaultRequiredSourceProvider.Default.
        /// </summary>
        public static RequiredSourceProvider GetRequiredSourceProvider(String name)
        {
            if (!_requiredSourceProviders.TryGetValue(name ?? String.Empty, out var prov))
                return DefaultRequiredSourceProvider.Default;
            return prov;
        }

        public static IEnumerable<RequiredSourceProvider> GetRequiredSourceProviders()
            => _requiredSourceProviders.Select(kvp => kvp.Value);

        #endregion
    }
}

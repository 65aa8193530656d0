/*
 * Holds one include/exclude wildcard filter for each of eleven drawing attributes, plus a list of
 * manually picked object handles, and serializes only the members marked for JSON. Each
 * FilterProperty tests one string against comma-separated wildcard patterns.
 * FilterSettings.Matches accepts a FilterCriteria only when all eleven filters accept the matching
 * field. Property setters raise change notifications through SettingsBase, and NestedSettings
 * hands the eleven filter objects to that base. Clone builds a copy with new filter objects and a
 * deduplicated handle list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using Newtonsoft.Json;


namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    /// <summary>
    /// OptIn means Json.NET writes only members marked JsonProperty, so the public underscore
    /// fields are not serialized on their own.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    internal class FilterSettings : SettingsBase
    {
        /// <summary>
        /// One attribute's filter: Include lists the patterns a value must match and Exclude lists
        /// the patterns that reject it. Null strings are left out of the JSON because of
        /// DefaultValueHandling.Ignore.
        /// </summary>
        [JsonObject(MemberSerialization.OptIn)]
        public class FilterProperty : SettingsBase
        {
            private string _Include;
            private string _Exclude;


            [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
            public string Include
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => _Include;
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    _Include = value;
                    RaisePropertyChanged();
                }
            }


            [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
            public string Exclude
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => _Exclude;
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    _Exclude = value;
                    RaisePropertyChanged();
                }
            }


            /// <summary>
            /// Assigns the backing fields directly, so the new copy raises no change notification
            /// while it is built.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public FilterProperty Clone() => new FilterProperty()
            {
                _Include = Include,
                _Exclude = Exclude
            };


            /// <summary>
            /// Turns each comma-separated entry into an anchored, case-insensitive regex. For
            /// example, "E*, tree?" splits into "e*" and "tree?", Regex.Escape makes them "e\*" and
            /// "tree\?", and the replacements give "^e.*$" and "^tree.$". So "Edge" matches and
            /// "trees" matches, but "tree" does not.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static bool MatchPatterns(string patterns, string str)
            {
                // A null or blank value never matches, and this check runs before the patterns
                // string is touched.
                if (string.IsNullOrWhiteSpace(str)) return false;

                // Both sides are lowercased, so case never affects a match.
                str = str.ToLower();

                // Escaping before the replacements keeps every other character literal: "a.b"
                // matches only the text "a.b". An empty entry, as in "a,,b", becomes "^$", which a
                // non-blank value cannot match.
                return patterns.Split(',').Select(s => s.Trim().ToLower())
                    .Select(Regex.Escape)
                    .Select(s => s.Replace(@"\*", ".*").Replace(@"\?", "."))
                    .Select(s => $@"^{s}$")
                    .Any(s => Regex.IsMatch(str, s));
            }


            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Matches(string value)
            {
                // A blank Include accepts every value, including a null one. A non-blank Include
                // rejects a blank value, because MatchPatterns returns false for it.
                bool matchInclude = string.IsNullOrWhiteSpace(Include) ? true : MatchPatterns(Include, value);
                // A blank Exclude rejects nothing. With only Exclude set, a blank value therefore
                // passes.
                bool matchExclude = string.IsNullOrWhiteSpace(Exclude) ? false : MatchPatterns(Exclude, value);

                return matchInclude && !matchExclude;
            }
        }


        /// <summary>
        /// Backing fields for the serialized properties below. Writing them directly skips
        /// RaisePropertyChanged.
        /// </summary>
        public FilterProperty _Layer;
        public FilterProperty _LayerDesc;
        public FilterProperty _RawDesc;
        public FilterProperty _FullDesc;
        public FilterProperty _PointGroup;
        public FilterProperty _ObjectName;
        public FilterProperty _ObjectDesc;
        public FilterProperty _ObjectStyle;
        public FilterProperty _HatchPattern;
        public FilterProperty _Site;
        public FilterProperty _Network;

        /// <summary>
        /// Stored as it was given, possibly with duplicate handles. The ManuallySelectedObjects
        /// getter removes the duplicates on each read.
        /// </summary>
        public IEnumerable<Handle> _ManuallySelectedObjects;


        /// <summary>
        /// Checks the filters in the order Layer through Network and stops at the first one that
        /// rejects its field. A FilterSettings built by the constructor accepts any criteria.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Matches(FilterCriteria filter) =>
            Layer.Matches(filter.Layer) &&
            LayerDesc.Matches(filter.LayerDesc) &&
            RawDesc.Matches(filter.RawDesc) &&
            FullDesc.Matches(filter.FullDesc) &&
            PointGroup.Matches(filter.PointGroup) &&
            ObjectName.Matches(filter.ObjectName) &&
            ObjectDesc.Matches(filter.ObjectDesc) &&
            ObjectStyle.Matches(filter.ObjectStyle) &&
            HatchPattern.Matches(filter.HatchPattern) &&
            Site.Matches(filter.Site) &&
            Network.Matches(filter.Network);


        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilterSettings Clone()
        {
            // Collects the handles in order of first appearance and skips repeats. Contains is a
            // linear scan, so the cost grows with the square of the handle count.
            List<Handle> manuallySelectedObjects = new List<Handle>();

            foreach (var handle in ManuallySelectedObjects)
            {
                if (!manuallySelectedObjects.Contains(handle)) manuallySelectedObjects.Add(handle);
            }

            // Each filter is cloned, so editing the copy's patterns leaves this instance
            // unchanged.
            return new FilterSettings()
            {
                _Layer = Layer.Clone(),
                _LayerDesc = LayerDesc.Clone(),
                _RawDesc = RawDesc.Clone(),
                _FullDesc = FullDesc.Clone(),
                _PointGroup = PointGroup.Clone(),
                _ObjectName = ObjectName.Clone(),
                _ObjectDesc = ObjectDesc.Clone(),
                _ObjectStyle = ObjectStyle.Clone(),
                _HatchPattern = HatchPattern.Clone(),
                _Site = Site.Clone(),
                _Network = Network.Clone(),

                _ManuallySelectedObjects = new List<Handle>(manuallySelectedObjects)
            };
        }


        /// <summary>
        /// Yields the eleven filter objects lazily, in the same order that Matches checks them. The
        /// handle list is not included.
        /// </summary>
        protected override IEnumerable<SettingsBase> NestedSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                yield return Layer;
                yield return LayerDesc;
                yield return RawDesc;
                yield return FullDesc;
                yield return PointGroup;
                yield return ObjectName;
                yield return ObjectDesc;
                yield return ObjectStyle;
                yield return HatchPattern;
                yield return Site;
                yield return Network;
            }
        }


        /// <summary>
        /// Serialized filter for the layer name. Assigning it swaps the whole FilterProperty object
        /// and raises a change for this property, and the ten filter properties below follow the
        /// same pattern.
        /// </summary>
        [JsonProperty]
        public FilterProperty Layer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _Layer;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Layer = value;
                RaisePropertyChanged();
            }
        }


        [JsonProperty]
        public FilterProperty LayerDesc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _LayerDesc;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _LayerDesc = value;
                RaisePropertyChanged();
            }
        }


        [JsonProperty]
        public FilterProperty RawDesc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _RawDesc;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _RawDesc = value;
                RaisePropertyChanged();
            }
        }


        [JsonProperty]
        public FilterProperty FullDesc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _FullDesc;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _FullDesc = value;
                RaisePropertyChanged();
            }
        }


        [JsonProperty]
        public FilterProperty PointGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _PointGroup;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _PointGroup = value;
                RaisePropertyChanged();
            }
        }


        [JsonProperty]
        public FilterProperty ObjectName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _ObjectName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ObjectName = value;
                RaisePropertyChanged();
            }
        }


        [JsonProperty]
        public FilterProperty ObjectDesc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _ObjectDesc;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ObjectDesc = value;
                RaisePropertyChanged();
            }
        }


        [JsonProperty]
        public FilterProperty ObjectStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _ObjectStyle;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ObjectStyle = value;
                RaisePropertyChanged();
            }
        }


        [JsonProperty]
        public FilterProperty HatchPattern
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _HatchPattern;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _HatchPattern = value;
                RaisePropertyChanged();
            }
        }


        [JsonProperty]
        public FilterProperty Site
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _Site;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Site = value;
                RaisePropertyChanged();
            }
        }


        /// <summary>
        /// Last of the eleven filter properties, and the last one checked in Matches.
        /// </summary>
        [JsonProperty]
        public FilterProperty Network
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _Network;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Network = value;
                RaisePropertyChanged();
            }
        }


        /// <summary>
        /// Replace makes Json.NET build a new collection and pass it to the setter. Without it,
        /// Json.NET would add the items into the list returned by the getter, which is a throwaway
        /// copy.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public IEnumerable<Handle> ManuallySelectedObjects
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each read returns a new list without duplicates, compared with Equals: for
                // example [A, B, A] becomes [A, B]. Changing the returned list does not change the
                // stored handles.
                List<Handle> manuallySelectedObjects = new List<Handle>();

                foreach (var handle in _ManuallySelectedObjects)
                {
                    if (!manuallySelectedObjects.Contains(handle)) manuallySelectedObjects.Add(handle);
                }

                return manuallySelectedObjects;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Keeps the given sequence without copying it, so later changes to the caller's
                // collection show through on the next read.
                _ManuallySelectedObjects = value;
                RaisePropertyChanged();
            }
        }


        /// <summary>
        /// Starts every filter empty so that a new instance accepts everything, and Clone and
        /// NestedSettings begin with no null filters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilterSettings() : base()
        {
            _Layer = new FilterProperty();
            _LayerDesc = new FilterProperty();
            _RawDesc = new FilterProperty();
            _FullDesc = new FilterProperty();
            _PointGroup = new FilterProperty();
            _ObjectName = new FilterProperty();
            _ObjectDesc = new FilterProperty();
            _ObjectStyle = new FilterProperty();
            _HatchPattern = new FilterProperty();
            _Site = new FilterProperty();
            _Network = new FilterProperty();

            // Starts with an empty handle list so that the getter and Clone have something to
            // enumerate.
            _ManuallySelectedObjects = new List<Handle>();
        }
    }
}

namespace TELBEZO.C3D.Shared.Classes
{
    using System;
    using System.Collections.Generic;
    using Autodesk.AutoCAD.DatabaseServices;
    using Newtonsoft.Json;
    using System.Text.RegularExpressions;
    using System.Linq;

    /// <summary>
    /// Class containing the settings for Filter feature
    /// </summary>
    [JsonObject]
    public partial class FilterSettings : SettingsBase
    {
        #region Classes

        /// <summary>
        /// Class which represents a single filter property
        /// </summary>
        [JsonObject]
        public class FilterProperty : SettingsBase
        {
            /// <summary>
            /// Backing field for Include
            /// </summary>
            private string _Include;

            /// <summary>
            /// Backing field for Exclude
            /// </summary>
            private string _Exclude;

            /// <summary>
            /// Gets or sets the comma separated patterns a value must match
            /// </summary>
            [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
            public string Include
            {
                get
                {
                    return _Include;
                }
                set
                {
                    _Include = value;
                    RaisePropertyChanged(nameof(Include));
                }
            }

            /// <summary>
            /// Gets or sets the comma separated patterns a value must not match
            /// </summary>
            [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
            public string Exclude
            {
                get
                {
                    return _Exclude;
                }
                set
                {
                    _Exclude = value;
                    RaisePropertyChanged(nameof(Exclude));
                }
            }

            /// <summary>
            /// Create a copy of this instance
            /// </summary>
            public FilterProperty Clone()
            {
                // Backing fields are set directly so the copy raises no PropertyChanged while it
                // is built.
                return new FilterProperty
                {
                    _Include = Include,
                    _Exclude = Exclude
                };
            }

            /// <summary>
            /// Checks whether a string matches any of the comma separated wildcard patterns
            /// </summary>
            /// <param name="patterns">Comma separated patterns using * and ? wildcards</param>
            /// <param name="str">The string to test</param>
            public static bool MatchPatterns(string patterns, string str)
            {
                // A null, empty or blank value never matches any pattern, so such a value is
                // neither included by Include nor removed by Exclude.
                if (string.IsNullOrWhiteSpace(str))
                    return false;

                // Lower-casing both the value here and each pattern below makes matching
                // case-insensitive; Regex is called without RegexOptions.IgnoreCase, so removing
                // either ToLower breaks mixed-case matches.
                str = str.ToLower();

                // Each comma-separated piece is trimmed, escaped, then only the escaped \* and \?
                // are turned back into .* and ., so every other regex character in a pattern is
                // taken literally. Example: "C-*, ?V" becomes ^c-.*$ and ^.v$, so "C-ROAD" and
                // "XV" match but "C-" alone also matches. An empty piece, as from a trailing
                // comma, becomes ^$ and matches nothing because blank values already returned
                // false.
                return patterns.Split(',')
                    .Select(s => s.Trim().ToLower())
                    .Select(Regex.Escape)
                    .Select(s => s.Replace(@"\*", ".*").Replace(@"\?", "."))
                    .Select(s => $@"^{s}$" )
                    .Any(s => Regex.IsMatch(str, s));
            }

            /// <summary>
            /// Apply a value to this filter
            /// </summary>
            /// <param name="value">The value to test</param>
            public bool Matches(string value)
            {
                //Null strings (undefined) always match
                if(value == null)
                {
                    // A null value means the object has no such property, so this filter must not
                    // reject it; Matches on FilterSettings relies on this to let unrelated object
                    // kinds pass the other filters.
                    return true;
                }

                //If include is empty, it matches everything except those matched by exclude
                var include = string.IsNullOrWhiteSpace(Include) || MatchPatterns(Include, value);

                //If exclude is empty, it excludes nothing
                var exclude = !string.IsNullOrWhiteSpace(Exclude) && MatchPatterns(Exclude, value);

                // Exclude wins over Include: a value matching both is rejected. Example: Include
                // "C-*" and Exclude "C-TEMP*" accepts "C-ROAD" but rejects "C-TEMP1".
                return include && !exclude;
            }
        }

        #endregion

        #region Private Variables

        /// <summary>
        /// Backing field for Layer
        /// </summary>
        private FilterProperty _Layer = new FilterProperty();

        /// <summary>
        /// Backing field for LayerDescription
        /// </summary>
        private FilterProperty _LayerDesc = new FilterProperty();

        /// <summary>
        /// Backing field for RawDescription
        /// </summary>
        private FilterProperty _RawDesc = new FilterProperty();

        /// <summary>
        /// Backing field for FullDescription
        /// </summary>
        private FilterProperty _FullDesc = new FilterProperty();

        /// <summary>
        /// Backing field for PointGroup
        /// </summary>
        private FilterProperty _PointGroup = new FilterProperty();

        /// <summary>
        /// Backing field for ObjectName
        /// </summary>
        private FilterProperty _ObjectName = new FilterProperty();

        /// <summary>
        /// Backing field for ObjectDescription
        /// </summary>
        private FilterProperty _ObjectDesc = new FilterProperty();

        /// <summary>
        /// Backing field for ObjectStyle
        /// </summary>
        private FilterProperty _ObjectStyle = new FilterProperty();

        /// <summary>
        /// Backing field for HatchPattern
        /// </summary>
        private FilterProperty _HatchPattern = new FilterProperty();

        /// <summary>
        /// Backing field for Site
        /// </summary>
        private FilterProperty _Site = new FilterProperty();

        /// <summary>
        /// Backing field for PipeNetwork
        /// </summary>
        private FilterProperty _PipeNetwork = new FilterProperty();

        /// <summary>
        /// Backing field for PressureNetwork
        /// </summary>
        private FilterProperty _PressureNetwork = new FilterProperty();

        /// <summary>
        /// Backing field for FilterSelectedObjects
        /// </summary>
        public List<Handle> _FilterSelectedObjects = new List<Handle>();

        /// <summary>
        /// Backing field for ManuallySelectedObjects
        /// </summary>
        public List<Handle> _ManuallySelectedObjects = new List<Handle>();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the filter for Layer
        /// </summary>
        [JsonProperty]
        public FilterProperty Layer
        {
            get
            {
                return _Layer;
            }
            set
            {
                _Layer = value;
                // Replacing a whole FilterProperty raises a change for this property name only;
                // edits inside the FilterProperty raise their own Include or Exclude change on
                // that instance.
                RaisePropertyChanged(nameof(Layer));
            }
        }

        /// <summary>
        /// Gets or sets the filter for Layer Description
        /// </summary>
        [JsonProperty]
        public FilterProperty LayerDesc
        {
            get
            {
                return _LayerDesc;
            }
            set
            {
                _LayerDesc = value;
                RaisePropertyChanged(nameof(LayerDesc));
            }
        }

        /// <summary>
        /// Gets or sets the filter for Raw Description
        /// </summary>
        [JsonProperty]
        public FilterProperty RawDesc
        {
            get
            {
                return _RawDesc;
            }
            set
            {
                _RawDesc = value;
                RaisePropertyChanged(nameof(RawDesc));
            }
        }

        /// <summary>
        /// Gets or sets the filter for Full Description
        /// </summary>
        [JsonProperty]
        public FilterProperty FullDesc
        {
            get
            {
                return _FullDesc;
            }
            set
            {
                _FullDesc = value;
                RaisePropertyChanged(nameof(FullDesc));
            }
        }

        /// <summary>
        /// Gets or sets the filter for Point Group
        /// </summary>
        [JsonProperty]
        public FilterProperty PointGroup
        {
            get
            {
                return _PointGroup;
            }
            set
            {
                _PointGroup = value;
                RaisePropertyChanged(nameof(PointGroup));
            }
        }

        /// <summary>
        /// Gets or sets the filter for Object Name
        /// </summary>
        [JsonProperty]
        public FilterProperty ObjectName
        {
            get
            {
                return _ObjectName;
            }
            set
            {
                _ObjectName = value;
                RaisePropertyChanged(nameof(ObjectName));
            }
        }

        /// <summary>
        /// Gets or sets the filter for Object Description
        /// </summary>
        [JsonProperty]
        public FilterProperty ObjectDesc
        {
            get
            {
                return _ObjectDesc;
            }
            set
            {
                _ObjectDesc = value;
                RaisePropertyChanged(nameof(ObjectDesc));
            }
        }

        /// <summary>
        /// Gets or sets the filter for Object Style
        /// </summary>
        [JsonProperty]
        public FilterProperty ObjectStyle
        {
            get
            {
                return _ObjectStyle;
            }
            set
            {
                _ObjectStyle = value;
                RaisePropertyChanged(nameof(ObjectStyle));
            }
        }

        /// <summary>
        /// Gets or sets the filter for Hatch Pattern
        /// </summary>
        [JsonProperty]
        public FilterProperty HatchPattern
        {
            get
            {
                return _HatchPattern;
            }
            set
            {
                _HatchPattern = value;
                RaisePropertyChanged(nameof(HatchPattern));
            }
        }

        /// <summary>
        /// Gets or sets the filter for Site
        /// </summary>
        [JsonProperty]
        public FilterProperty Site
        {
            get
            {
                return _Site;
            }
            set
            {

                // The new FilterProperty is stored as given, without a copy, so it stays shared
                // with whoever passed it in.
                _Site = value;
                RaisePropertyChanged(nameof(Site));
            }
        }

        /// <summary>
        /// Gets or sets the filter for Pipe Network
        /// </summary>
        [JsonProperty]
        public FilterProperty PipeNetwork
        {
            get
            {
                return _PipeNetwork;
            }
            set
            {
                _PipeNetwork = value;
                RaisePropertyChanged(nameof(PipeNetwork));
            }
        }
        /// <summary>
        /// Gets or sets the filter for Pressure Network
        /// </summary>
        [JsonProperty]
        public FilterProperty PressureNetwork
        {
            get
            {
                return _PressureNetwork;
            }
            set
            {
                _PressureNetwork = value;
                RaisePropertyChanged(nameof(PressureNetwork));
            }
        }

        /// <summary>
        /// Gets or sets a list of object handles that match the filter's criteria.
        /// </summary>
        [JsonProperty]
        public List<Handle> FilterSelectedObjects
        {
            // Duplicates are dropped on every read, in first-seen order, and a new list is
            // returned each time, so adding to the returned list does not change the stored
            // handles; callers must assign the property to change it.
            get
            {
                var ret = new List<Handle>();
                foreach (var item in _FilterSelectedObjects)
                {
                    if (!ret.Contains(item))
                        ret.Add(item);
                }
                return ret;
            }
            set
            {
                // The assigned list is kept as is, duplicates included; they are only filtered out
                // when read.
                _FilterSelectedObjects = value;
                RaisePropertyChanged(nameof(FilterSelectedObjects));
            }
        }

        /// <summary>
        /// Gets or sets a list of object handles that were selected manually.
        /// </summary>
        [JsonProperty]
        public List<Handle> ManuallySelectedObjects
        {
            // Same rule as FilterSelectedObjects: a fresh duplicate-free list is returned on every
            // read, so changes must go through the setter to be kept and to raise PropertyChanged.
            get
            {
                var ret = new List<Handle>();
                foreach (var item in _ManuallySelectedObjects)
                {
                    if (!ret.Contains(item))
                        ret.Add(item);
                }
                return ret;
            }
            set
            {
                _ManuallySelectedObjects = value;
                RaisePropertyChanged(nameof(ManuallySelectedObjects));
            }
        }
        #endregion

        /// <summary>
        /// Create a copy of this instance
        /// </summary>
        public FilterSettings Clone()
        {
            // The getter already removes duplicates, so this pass keeps the same order and
            // content; the copy ends up with its own list, not shared with this instance.
            var ManuallyAdded = new List<Handle>();
            foreach (var item in ManuallySelectedObjects)
            {
                if (!ManuallyAdded.Contains(item))
                    ManuallyAdded.Add(item);
            }

            var FilterApplied = new List<Handle>();
            foreach (var item in FilterSelectedObjects)
            {
                if (!FilterApplied.Contains(item))
                    FilterApplied.Add(item);
            }

            // Each FilterProperty is cloned so that editing a pattern on the copy never changes
            // this instance, and backing fields are set so no change events fire during
            // construction.
            return new FilterSettings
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
                _PipeNetwork = PipeNetwork.Clone(),
                _PressureNetwork = PressureNetwork.Clone(),
                _ManuallySelectedObjects = new List<Handle>(ManuallyAdded),
                _FilterSelectedObjects = new List<Handle>(FilterApplied)
            };
        }

        /// <summary>
        /// An object passes only if every one of the twelve property filters accepts its value; any
        /// criteria value left null is accepted by that filter, so only properties the object has
        /// can reject it. Evaluation stops at the first filter that fails.
        /// </summary>
        public bool Matches(FilterCriteria filter)
        {
            return Layer.Matches(filter.Layer) && 
                LayerDesc.Matches(filter.LayerDesc) && 
                RawDesc.Matches(filter.RawDesc) && 
                FullDesc.Matches(filter.FullDesc) && 
                PointGroup.Matches(filter.PointGroup) && 
                ObjectName.Matches(filter.ObjectName) && 
                ObjectDesc.Matches(filter.ObjectDesc) && 
                ObjectStyle.Matches(filter.ObjectStyle) && 
                HatchPattern.Matches(filter.HatchPattern) && 
                Site.Matches(filter.Site) && 
                PipeNetwork.Matches(filter.PipeNetwork) && 
                PressureNetwork.Matches(filter.PressureNetwork);
        }

        /// <summary>
        /// Lists every FilterProperty as a nested settings object for SettingsBase; a new
        /// FilterProperty added to this class must also be yielded here to be handled with the
        /// others.
        /// </summary>
        protected override IEnumerable<SettingsBase> NestedSettings
        {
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
                yield return PipeNetwork;
                yield return PressureNetwork;
            }
        }
    }
}

/*
 * Decides whether an object passes a user's filter. Five FilterProperty values, one for each
 * attribute of a FilterCriteria, each hold comma-separated wildcard include and exclude lists.
 * Matches requires every one of them to accept its attribute. Setters go through SetProperty so
 * bound views see edits. Json.NET writes the five properties and leaves out null include or
 * exclude strings.
 */
using Newtonsoft.Json;
using TELBEZO.CIM.PipePlanner.Wrappers;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    [JsonObject]
    public class FilterSettings : BindableBase
    {
        [JsonObject]
        public class FilterProperty : BindableBase
        {
            private string _Include;
            /// <summary>
            /// A null Include is left out of the JSON, so a reload keeps it null, which Matches
            /// treats as accepting every value.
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
                    SetProperty(ref _Include, value);
                }
            }
            private string _Exclude;
            [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
            public string Exclude
            {
                get
                {
                    return _Exclude;
                }
                set
                {
                    SetProperty(ref _Exclude, value);
                }
            }
            /// <summary>
            /// The copy's backing fields are assigned directly, so no change notification fires on
            /// the new object.
            /// </summary>
            public FilterProperty Clone()
            {
                return new FilterProperty
                {
                    _Include = Include,
                    _Exclude = Exclude,
                };
            }
            /// <summary>
            /// Splits on commas, then trims and lowercases each pattern. It escapes regex
            /// characters, turns escaped ? into one character and * into any run, and anchors both
            /// ends. Example: "Grade*, e?g" matches "grade_top" and "EDG" but not "xgrade". An
            /// empty entry from "a,," becomes "^$", which never matches because blank input already
            /// returns false.
            /// </summary>
            public static bool MatchPatterns(string patterns, string str)
            {
                if (string.IsNullOrWhiteSpace(str))
                {
                    return false;
                }
                else
                {
                    str = str.ToLower();
                    return
                    (
                        from s in patterns.Split(',')
                        select s.Trim().ToLower()
                        into s
                        select Regex.Escape(s)
                        into s
                        select s.Replace(@"\?", ".").Replace(@"\*", ".*")
                        into s
                        select $"^{s}$"
                    )
                    .Any(s => Regex.IsMatch(str, s));
                }
            }
            /// <summary>
            /// A blank Include accepts everything, even null, and a blank Exclude rejects nothing;
            /// exclude wins over include. Example: Include "C-*" and Exclude "*-TEMP" pass
            /// "c-grade" but reject "C-TEMP". A null value fails any non-blank Include.
            /// </summary>
            public bool Matches(string value)
            {
                bool
                    isInc = string.IsNullOrWhiteSpace(Include) || MatchPatterns(Include, value),
                    isExc = !string.IsNullOrWhiteSpace(Exclude) && MatchPatterns(Exclude, value);
                return isInc && !isExc;
            }
        }
        private FilterProperty _Layer;
        [JsonProperty]
        public FilterProperty Layer
        {
            get
            {
                return _Layer;
            }
            set
            {
                SetProperty(ref _Layer, value);
            }
        }
        private FilterProperty _LayerDesc;
        [JsonProperty]
        public FilterProperty LayerDesc
        {
            get
            {
                return _LayerDesc;
            }
            set
            {
                SetProperty(ref _LayerDesc, value);
            }
        }
        private FilterProperty _ObjectName;
        [JsonProperty]
        public FilterProperty ObjectName
        {
            get
            {
                return _ObjectName;
            }
            set
            {
                SetProperty(ref _ObjectName, value);
            }
        }
        private FilterProperty _ObjectStyle;
        [JsonProperty]
        public FilterProperty ObjectStyle
        {
            get
            {
                return _ObjectStyle;
            }
            set
            {
                SetProperty(ref _ObjectStyle, value);
            }
        }
        private FilterProperty _Site;
        [JsonProperty]
        public FilterProperty Site
        {
            get
            {
                return _Site;
            }
            set
            {
                SetProperty(ref _Site, value);
            }
        }
        /// <summary>
        /// All five start non-null, so Matches and Clone can dereference them.
        /// </summary>
        public FilterSettings()
        {
            _Layer = new FilterProperty();
            _LayerDesc = new FilterProperty();
            _ObjectName = new FilterProperty();
            _ObjectStyle = new FilterProperty();
            _Site = new FilterProperty();
        }
        /// <summary>
        /// Every attribute must pass, and &amp;&amp; stops at the first failure. ObjectName,
        /// ObjectStyle and Site may still be null on the criteria and pass only where that
        /// property's Include is blank.
        /// </summary>
        internal bool Matches(FilterCriteria filter)
        {
            return
                Layer.Matches(filter.Layer) &&
                LayerDesc.Matches(filter.LayerDesc) &&
                ObjectName.Matches(filter.ObjectName) &&
                ObjectStyle.Matches(filter.ObjectStyle) &&
                Site.Matches(filter.Site);
        }
        /// <summary>
        /// Makes a deep copy by cloning each FilterProperty into the backing fields, so edits to
        /// the copy leave this instance unchanged.
        /// </summary>
        internal FilterSettings Clone()
        {
            return new FilterSettings
            {
                _Layer = Layer.Clone(),
                _LayerDesc = LayerDesc.Clone(),
                _ObjectName = ObjectName.Clone(),
                _ObjectStyle = ObjectStyle.Clone(),
                _Site = Site.Clone(),
            };
        }
    }
}

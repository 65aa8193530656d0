/*
 * Stores which contour types get each kind of surface contour label, with Major, Minor and User
 * distances for the interval and the vertical and horizontal grids. Three lookups map a single
 * Major, Minor or User value to the matching distance. All distances start at 50. IntervalEnabled
 * starts at ContourTypes.All, and the other enabled fields start at the enum's default value.
 * Clone copies all sixteen values and calls ResetEdit on the copy.
 */
using System.Reflection;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class SurfaceContourSettings : SettingsBase
    {
        /// <summary>
        /// The only enabled field with an explicit default. MidpointEnabled, StartEnabled,
        /// EndEnabled, PoiEnabled, VerticalGridEnabled and HorizontalGridEnabled start at the
        /// enum's zero value.
        /// </summary>
        private ContourTypes _IntervalEnabled = ContourTypes.All;
        [JsonProperty]
        public ContourTypes IntervalEnabled { get => _IntervalEnabled; set { _IntervalEnabled = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Read through GetInterval when ContourTypes.Major is passed.
        /// </summary>
        private double _MajorIntervalDistance = 50;
        [JsonProperty]
        public double MajorIntervalDistance { get => _MajorIntervalDistance; set { _MajorIntervalDistance = value; RaisePropertyChanged(); } }

        private double _MinorIntervalDistance = 50;
        [JsonProperty]
        public double MinorIntervalDistance { get => _MinorIntervalDistance; set { _MinorIntervalDistance = value; RaisePropertyChanged(); } }

        private double _UserIntervalDistance = 50;
        [JsonProperty]
        public double UserIntervalDistance { get => _UserIntervalDistance; set { _UserIntervalDistance = value; RaisePropertyChanged(); } }

        private ContourTypes _MidpointEnabled;
        [JsonProperty]
        public ContourTypes MidpointEnabled { get => _MidpointEnabled; set { _MidpointEnabled = value; RaisePropertyChanged(); } }

        private ContourTypes _StartEnabled;
        [JsonProperty]
        public ContourTypes StartEnabled { get => _StartEnabled; set { _StartEnabled = value; RaisePropertyChanged(); } }

        private ContourTypes _EndEnabled;
        [JsonProperty]
        public ContourTypes EndEnabled { get => _EndEnabled; set { _EndEnabled = value; RaisePropertyChanged(); } }

        private ContourTypes _PoiEnabled;
        [JsonProperty]
        public ContourTypes PoiEnabled { get => _PoiEnabled; set { _PoiEnabled = value; RaisePropertyChanged(); } }

        private ContourTypes _VerticalGridEnabled;
        [JsonProperty]
        public ContourTypes VerticalGridEnabled { get => _VerticalGridEnabled; set { _VerticalGridEnabled = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Read through GetVerticalDistance for ContourTypes.Major. Minor and User follow the same
        /// pattern below.
        /// </summary>
        private double _MajorVerticalGridDistance = 50;
        [JsonProperty]
        public double MajorVerticalGridDistance { get => _MajorVerticalGridDistance; set { _MajorVerticalGridDistance = value; RaisePropertyChanged(); } }

        private double _MinorVerticalGridDistance = 50;
        [JsonProperty]
        public double MinorVerticalGridDistance { get => _MinorVerticalGridDistance; set { _MinorVerticalGridDistance = value; RaisePropertyChanged(); } }

        private double _UserVerticalGridDistance = 50;
        [JsonProperty]
        public double UserVerticalGridDistance { get => _UserVerticalGridDistance; set { _UserVerticalGridDistance = value; RaisePropertyChanged(); } }

        private ContourTypes _HorizontalGridEnabled;
        [JsonProperty]
        public ContourTypes HorizontalGridEnabled { get => _HorizontalGridEnabled; set { _HorizontalGridEnabled = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Read through GetHorizontalDistance for ContourTypes.Major. Minor and User follow the
        /// same pattern below.
        /// </summary>
        private double _MajorHorizontalGridDistance = 50;
        [JsonProperty]
        public double MajorHorizontalGridDistance { get => _MajorHorizontalGridDistance; set { _MajorHorizontalGridDistance = value; RaisePropertyChanged(); } }

        private double _MinorHorizontalGridDistance = 50;
        [JsonProperty]
        public double MinorHorizontalGridDistance { get => _MinorHorizontalGridDistance; set { _MinorHorizontalGridDistance = value; RaisePropertyChanged(); } }

        private double _UserHorizontalGridDistance = 50;
        [JsonProperty]
        public double UserHorizontalGridDistance { get => _UserHorizontalGridDistance; set { _UserHorizontalGridDistance = value; RaisePropertyChanged(); } }

        /// <summary>
        /// The initializer runs every setter, and ResetEdit is called afterwards. The order of the
        /// initializer entries has no effect on the result, because no setter reads another value.
        /// </summary>
        internal SurfaceContourSettings Clone()
        {
            var returnValue = new SurfaceContourSettings()
            {
                IntervalEnabled = IntervalEnabled,
                EndEnabled = EndEnabled,
                StartEnabled = StartEnabled,
                HorizontalGridEnabled = HorizontalGridEnabled,
                MidpointEnabled = MidpointEnabled,
                PoiEnabled = PoiEnabled,
                VerticalGridEnabled = VerticalGridEnabled,
                MajorHorizontalGridDistance = MajorHorizontalGridDistance,
                MajorIntervalDistance = MajorIntervalDistance,
                MajorVerticalGridDistance = MajorVerticalGridDistance,
                MinorHorizontalGridDistance = MinorHorizontalGridDistance,
                MinorIntervalDistance = MinorIntervalDistance,
                MinorVerticalGridDistance = MinorVerticalGridDistance,
                UserHorizontalGridDistance = UserHorizontalGridDistance,
                UserIntervalDistance = UserIntervalDistance,
                UserVerticalGridDistance = UserVerticalGridDistance
            };
            returnValue.ResetEdit();
            return returnValue;
        }

        /// <summary>
        /// Accepts exactly one of Major, Minor or User. Any other value throws ArgumentException,
        /// including All or a combined value. With defaults,
        /// GetHorizontalDistance(ContourTypes.Minor) returns 50.
        /// </summary>
        internal double GetHorizontalDistance(ContourTypes type)
        {
            switch (type)
            {
                case ContourTypes.Major:
                    return MajorHorizontalGridDistance;
                case ContourTypes.Minor:
                    return MinorHorizontalGridDistance;
                case ContourTypes.User:
                    return UserHorizontalGridDistance;
                default:
                    throw new System.ArgumentException();
            }
        }
        /// <summary>
        /// Same mapping as GetHorizontalDistance, but over the vertical grid distances. Values
        /// other than Major, Minor or User throw.
        /// </summary>
        internal double GetVerticalDistance(ContourTypes type)
        {
            switch (type)
            {
                case ContourTypes.Major:
                    return MajorVerticalGridDistance;
                case ContourTypes.Minor:
                    return MinorVerticalGridDistance;
                case ContourTypes.User:
                    return UserVerticalGridDistance;
                default:
                    throw new System.ArgumentException();
            }
        }
        /// <summary>
        /// Maps a single contour type to its interval distance. For example, after
        /// MajorIntervalDistance is set to 10, GetInterval(ContourTypes.Major) returns 10, while
        /// Minor and User still return 50.
        /// </summary>
        internal double GetInterval(ContourTypes type)
        {
            switch (type)
            {
                case ContourTypes.Major:
                    return MajorIntervalDistance;
                case ContourTypes.Minor:
                    return MinorIntervalDistance;
                case ContourTypes.User:
                    return UserIntervalDistance;
                default:
                    throw new System.ArgumentException();
            }
        }
    }
}

/*
 * Holds the saved label options for surface contours: which label kinds are enabled, as
 * ContourTypes flag values, and the Major, Minor and User spacing for interval stations and for
 * the vertical and horizontal grids. Each public property stores into its private field and then
 * calls RaisePropertyChanged from SettingsBase with its own name. The constructor sets defaults
 * without raising notifications. Clone copies every value into a fresh instance and then calls
 * ResetEdit on it. The three Get methods turn a single ContourTypes value into the matching
 * distance.
 */
using Newtonsoft.Json;
using TELBEZO.C3D.Shared.Classes;
using System.Runtime.CompilerServices;
using System;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    /// <summary>
    /// Newtonsoft.Json serializes this through the public [JsonProperty] members; the private
    /// fields are only their backing store.
    /// </summary>
    [JsonObject]
    internal class SurfaceContourSettings : SettingsBase
    {
        /// <summary>
        /// Which label types get interval station labels; it is the only flag field that the
        /// constructor gives a non-default starting value (All).
        /// </summary>
        private Enums.ContourTypes _IntervalEnabled;
        /// <summary>
        /// Interval spacings, one for each ContourTypes value that GetInterval accepts; each starts
        /// at 50.0.
        /// </summary>
        private double _MajorIntervalDistance;
        private double _MinorIntervalDistance;
        private double _UserIntervalDistance;
        /// <summary>
        /// These four flag fields have no matching distance fields and start at the enum's default
        /// value.
        /// </summary>
        private Enums.ContourTypes _MidpointEnabled;
        private Enums.ContourTypes _StartEnabled;
        private Enums.ContourTypes _EndEnabled;
        private Enums.ContourTypes _PoiEnabled;
        /// <summary>
        /// Flags indicating which vertical grid labels are enabled
        /// </summary>
        private Enums.ContourTypes _VerticalGridEnabled;
        /// <summary>
        /// Vertical grid spacings read by GetVerticalDistance; each starts at 50.0.
        /// </summary>
        private double _MajorVerticalGridDistance;
        private double _MinorVerticalGridDistance;
        private double _UserVerticalGridDistance;
        /// <summary>
        /// Flags indicating which horizontal grid labels are enabled
        /// </summary>
        private Enums.ContourTypes _HorizontalGridEnabled;
        /// <summary>
        /// Horizontal grid spacings read by GetHorizontalDistance; each starts at 50.0.
        /// </summary>
        private double _MajorHorizontalGridDistance;
        private double _MinorHorizontalGridDistance;
        private double _UserHorizontalGridDistance;
        /// <summary>
        /// Interval station labels enabled flag
        /// </summary>
        [JsonProperty]
        public Enums.ContourTypes IntervalEnabled {
            // Every setter in this class assigns and then notifies with no equality check, so
            // assigning the same value again still raises a change notification.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._IntervalEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._IntervalEnabled = value; this.RaisePropertyChanged(nameof(IntervalEnabled)); }
        }
        /// <summary>
        /// Interval distance for Major Intervals
        /// </summary>
        [JsonProperty]
        public double MajorIntervalDistance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._MajorIntervalDistance;
            // The distance setters store any double, including zero or negative values, without
            // checking it; the Get methods return whatever was stored.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._MajorIntervalDistance = value; this.RaisePropertyChanged(nameof(MajorIntervalDistance)); }
        }
        /// <summary>
        /// Interval distance for Minor Intervals
        /// </summary>
        [JsonProperty]
        public double MinorIntervalDistance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._MinorIntervalDistance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._MinorIntervalDistance = value; this.RaisePropertyChanged(nameof(MinorIntervalDistance)); }
        }
        /// <summary>
        /// Interval distance user defined for intervals
        /// </summary>
        [JsonProperty]
        public double UserIntervalDistance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._UserIntervalDistance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._UserIntervalDistance = value; this.RaisePropertyChanged(nameof(UserIntervalDistance)); }
        }
        /// <summary>
        /// Midpoint labels enabled flags (labels at the midpoint of the intervals
        /// </summary>
        [JsonProperty]
        public Enums.ContourTypes MidpointEnabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._MidpointEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._MidpointEnabled = value; this.RaisePropertyChanged(nameof(MidpointEnabled)); }
        }
        /// <summary>
        /// Start labels enabled flag
        /// </summary>
        [JsonProperty]
        public Enums.ContourTypes StartEnabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._StartEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._StartEnabled = value; this.RaisePropertyChanged(nameof(StartEnabled)); }
        }
        /// <summary>
        /// End labels enabled flag
        /// </summary>
        [JsonProperty]
        public Enums.ContourTypes EndEnabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._EndEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._EndEnabled = value; this.RaisePropertyChanged(nameof(EndEnabled)); }
        }
        /// <summary>
        /// POI labels enabled flag
        /// </summary>
        [JsonProperty]
        public Enums.ContourTypes PoiEnabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._PoiEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._PoiEnabled = value; this.RaisePropertyChanged(nameof(PoiEnabled)); }
        }
        /// <summary>
        /// Vertical grid labels enabled flag
        /// </summary>
        [JsonProperty]
        public Enums.ContourTypes VerticalGridEnabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._VerticalGridEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._VerticalGridEnabled = value; this.RaisePropertyChanged(nameof(VerticalGridEnabled)); }
        }
        /// <summary>
        /// Interval distance for Major vertical grid
        /// </summary>
        [JsonProperty]
        public double MajorVerticalGridDistance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._MajorVerticalGridDistance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._MajorVerticalGridDistance = value; this.RaisePropertyChanged(nameof(MajorVerticalGridDistance)); }
        }
        /// <summary>
        /// Interval distance for Minor vertical grid
        /// </summary>
        [JsonProperty]
        public double MinorVerticalGridDistance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._MinorVerticalGridDistance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._MinorVerticalGridDistance = value; this.RaisePropertyChanged(nameof(MinorVerticalGridDistance)); }
        }
        /// <summary>
        /// Interval distance for user defined vertical grid
        /// </summary>
        [JsonProperty]
        public double UserVerticalGridDistance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._UserVerticalGridDistance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._UserVerticalGridDistance = value; this.RaisePropertyChanged(nameof(UserVerticalGridDistance)); }
        }
        /// <summary>
        /// Horizontal grid labels enabled flag
        /// </summary>
        [JsonProperty]
        public Enums.ContourTypes HorizontalGridEnabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._HorizontalGridEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._HorizontalGridEnabled = value; this.RaisePropertyChanged(nameof(HorizontalGridEnabled)); }
        }
        /// <summary>
        /// Interval distance for Major horizontal grid
        /// </summary>
        [JsonProperty]
        public double MajorHorizontalGridDistance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._MajorHorizontalGridDistance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._MajorHorizontalGridDistance = value; this.RaisePropertyChanged(nameof(MajorHorizontalGridDistance)); }
        }
        /// <summary>
        /// Interval distance for Minor horizontal grid
        /// </summary>
        [JsonProperty]
        public double MinorHorizontalGridDistance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._MinorHorizontalGridDistance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._MinorHorizontalGridDistance = value; this.RaisePropertyChanged(nameof(MinorHorizontalGridDistance)); }
        }
        /// <summary>
        /// Interval distance for user defined horizontal grid
        /// </summary>
        [JsonProperty]
        public double UserHorizontalGridDistance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this._UserHorizontalGridDistance;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._UserHorizontalGridDistance = value; this.RaisePropertyChanged(nameof(UserHorizontalGridDistance)); }
        }

        /// <summary>
        /// Creates a clone of this settings object with the same values
        /// </summary>
        /// <returns>The new instance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SurfaceContourSettings Clone() {
            // The object initializer goes through the public setters, so each of the 16 copied
            // values raises a property change on the clone before it is returned; this instance is
            // only read.
            SurfaceContourSettings clone = new() {
                IntervalEnabled = this.IntervalEnabled,
                EndEnabled = this.EndEnabled,
                StartEnabled = this.StartEnabled,
                HorizontalGridEnabled = this.HorizontalGridEnabled,
                MidpointEnabled = this.MidpointEnabled,
                PoiEnabled = this.PoiEnabled,
                VerticalGridEnabled = this.VerticalGridEnabled,
                MajorHorizontalGridDistance = this.MajorHorizontalGridDistance,
                MajorIntervalDistance = this.MajorIntervalDistance,
                MajorVerticalGridDistance = this.MajorVerticalGridDistance,
                MinorHorizontalGridDistance = this.MinorHorizontalGridDistance,
                MinorIntervalDistance = this.MinorIntervalDistance,
                MinorVerticalGridDistance = this.MinorVerticalGridDistance,
                UserHorizontalGridDistance = this.UserHorizontalGridDistance,
                UserIntervalDistance = this.UserIntervalDistance,
                UserVerticalGridDistance = this.UserVerticalGridDistance
            };
            // Runs only after all 16 assignments, so it acts on the fully populated clone and
            // after every notification that the initializer raised.
            clone.ResetEdit();
            // The clone shares no mutable state with this instance, because every copied member is
            // an enum or a double value.
            return clone;
        }
        /// <summary>
        /// Gets the horizontal distance setting by type. Throws an exception if the label type does not
        /// have a distance setting (e.g. Midpoint)
        /// </summary>
        /// <param name="type">The label type</param>
        /// <returns>The horizontal distance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double GetHorizontalDistance(Enums.ContourTypes type) {
            // Matches exactly one type: Major, Minor or User. Any other value, such as a bitwise
            // combination like Major | Minor or an enabled-flags property passed as is, falls to
            // the discard arm and throws an ArgumentException with no message. Example: on a fresh
            // instance GetHorizontalDistance(ContourTypes.User) returns 50.0.
            return type switch {
                Enums.ContourTypes.Major => this.MajorHorizontalGridDistance,
                Enums.ContourTypes.Minor => this.MinorHorizontalGridDistance,
                Enums.ContourTypes.User => this.UserHorizontalGridDistance,
                _ => throw new ArgumentException(),
            };
        }
        /// <summary>
        /// Gets the vertical distance setting by type. Throws an exception if the label type does not
        /// have a distance setting (e.g. Midpoint)
        /// </summary>
        /// <param name="type">The label type</param>
        /// <returns>The vertical distance</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double GetVerticalDistance(Enums.ContourTypes type) {
            // Uses the same mapping as GetHorizontalDistance but over the vertical grid fields.
            // For example, with MinorVerticalGridDistance set to 10.0, GetVerticalDistance(Minor)
            // returns 10.0 while Major still returns 50.0.
            return type switch {
                Enums.ContourTypes.Major => this.MajorVerticalGridDistance,
                Enums.ContourTypes.Minor => this.MinorVerticalGridDistance,
                Enums.ContourTypes.User => this.UserVerticalGridDistance,
                _ => throw new ArgumentException(),
            };
        }
        /// <summary>
        /// Returns the interval station spacing for a single label type. It uses the same
        /// Major/Minor/User mapping as the two grid lookups and throws ArgumentException for any
        /// other value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double GetInterval(Enums.ContourTypes type) {
            return type switch {
                Enums.ContourTypes.Major => this.MajorIntervalDistance,
                Enums.ContourTypes.Minor => this.MinorIntervalDistance,
                Enums.ContourTypes.User => this.UserIntervalDistance,
                _ => throw new ArgumentException(),
            };
        }
        /// <summary>
        /// Writes the backing fields directly rather than the properties, so building an instance
        /// raises no property-change notifications. Newtonsoft.Json uses this parameterless
        /// constructor when deserializing and then assigns the saved properties through their
        /// setters, so any property missing from the JSON keeps the default set here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurfaceContourSettings() {
            // All interval label types start enabled. MidpointEnabled, StartEnabled, EndEnabled,
            // PoiEnabled and both grid flags keep the enum's default value.
            this._IntervalEnabled = Enums.ContourTypes.All;
            // All nine spacings start equal at 50.0, so until one is edited the Major, Minor and
            // User lookups return the same number for every label kind.
            this._MajorIntervalDistance = 50.0;
            this._MinorIntervalDistance = 50.0;
            this._UserIntervalDistance = 50.0;
            this._MajorVerticalGridDistance = 50.0;
            this._MinorVerticalGridDistance = 50.0;
            this._UserVerticalGridDistance = 50.0;
            this._MajorHorizontalGridDistance = 50.0;
            this._MinorHorizontalGridDistance = 50.0;
            this._UserHorizontalGridDistance = 50.0;
        }
    }
}

/*
 * Holds a surface's contour labelling options as sixteen values. Interval, vertical grid and
 * horizontal grid each have a ContourTypes switch plus separate Major, Minor and User distances,
 * and midpoint, start, end and POI have switches only. Every setter stores its value and then
 * calls RaisePropertyChanged from SettingsBase, so both edits and JSON loading produce
 * notifications. Clone copies all values through those setters before calling ResetEdit. The three
 * Get methods map a single Major, Minor or User kind onto its matching distance.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    /// <summary>
    /// Newtonsoft.Json builds the object with the public parameterless constructor and then assigns
    /// only the properties found in the JSON, so any property absent from saved data keeps its
    /// constructor default, such as 50 for each distance.
    /// </summary>
    [Newtonsoft.Json.JsonObject]
    internal class SurfaceContourSettings : SettingsBase
    {

        /// <summary>
        /// The switches are typed as ContourTypes rather than bool, the same enum that picks a
        /// distance in the Get methods; only the interval, vertical and horizontal switches have
        /// distances stored alongside them.
        /// </summary>
        private Enums.ContourTypes _IntervalEnabled;
        private double _MajorIntervalDistance;
        private double _MinorIntervalDistance;
        private double _UserIntervalDistance;
        /// <summary>
        /// Midpoint, start, end and POI have a switch but no distances of their own, and the
        /// constructor leaves them, like the two grid switches, at the enum's default value.
        /// </summary>
        private Enums.ContourTypes _MidpointEnabled;
        private Enums.ContourTypes _StartEnabled;
        private Enums.ContourTypes _EndEnabled;
        private Enums.ContourTypes _PoiEnabled;
        private Enums.ContourTypes _VerticalGridEnabled;
        private double _MajorVerticalGridDistance;
        private double _MinorVerticalGridDistance;
        private double _UserVerticalGridDistance;
        private Enums.ContourTypes _HorizontalGridEnabled;
        private double _MajorHorizontalGridDistance;
        private double _MinorHorizontalGridDistance;
        private double _UserHorizontalGridDistance;

        [Newtonsoft.Json.JsonProperty]
        public Enums.ContourTypes IntervalEnabled
        {
            get { return _IntervalEnabled; }
            // The backing field is written before RaisePropertyChanged, so a handler reading the
            // property sees the new value; the name argument comes from StringTable.Get rather
            // than a literal, and every setter below follows this pattern. There is no equality
            // check, so assigning the current value still raises a notification.
            set { this._IntervalEnabled = value; RaisePropertyChanged(StringTable.Get(11884)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public double MajorIntervalDistance
        {
            get { return _MajorIntervalDistance; }
            set { this._MajorIntervalDistance = value; RaisePropertyChanged(StringTable.Get(6584)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public double MinorIntervalDistance
        {
            get { return _MinorIntervalDistance; }
            set { this._MinorIntervalDistance = value; RaisePropertyChanged(StringTable.Get(6630)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public double UserIntervalDistance
        {
            get { return _UserIntervalDistance; }
            set { this._UserIntervalDistance = value; RaisePropertyChanged(StringTable.Get(6676)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public Enums.ContourTypes MidpointEnabled
        {
            get { return _MidpointEnabled; }
            set { this._MidpointEnabled = value; RaisePropertyChanged(StringTable.Get(11918)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public Enums.ContourTypes StartEnabled
        {
            get { return _StartEnabled; }
            set { this._StartEnabled = value; RaisePropertyChanged(StringTable.Get(11952)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public Enums.ContourTypes EndEnabled
        {
            get { return _EndEnabled; }
            set { this._EndEnabled = value; RaisePropertyChanged(StringTable.Get(11980)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public Enums.ContourTypes PoiEnabled
        {
            get { return _PoiEnabled; }
            set { this._PoiEnabled = value; RaisePropertyChanged(StringTable.Get(12004)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public Enums.ContourTypes VerticalGridEnabled
        {
            get { return _VerticalGridEnabled; }
            set { this._VerticalGridEnabled = value; RaisePropertyChanged(StringTable.Get(12028)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public double MajorVerticalGridDistance
        {
            get { return _MajorVerticalGridDistance; }
            set { this._MajorVerticalGridDistance = value; RaisePropertyChanged(StringTable.Get(6720)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public double MinorVerticalGridDistance
        {
            get { return _MinorVerticalGridDistance; }
            set { this._MinorVerticalGridDistance = value; RaisePropertyChanged(StringTable.Get(6774)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public double UserVerticalGridDistance
        {
            get { return _UserVerticalGridDistance; }
            set { this._UserVerticalGridDistance = value; RaisePropertyChanged(StringTable.Get(6828)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public Enums.ContourTypes HorizontalGridEnabled
        {
            get { return _HorizontalGridEnabled; }
            set { this._HorizontalGridEnabled = value; RaisePropertyChanged(StringTable.Get(12070)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public double MajorHorizontalGridDistance
        {
            get { return _MajorHorizontalGridDistance; }
            set { this._MajorHorizontalGridDistance = value; RaisePropertyChanged(StringTable.Get(6880)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public double MinorHorizontalGridDistance
        {
            get { return _MinorHorizontalGridDistance; }
            set { this._MinorHorizontalGridDistance = value; RaisePropertyChanged(StringTable.Get(6938)); }
        }

        [Newtonsoft.Json.JsonProperty]
        public double UserHorizontalGridDistance
        {
            get { return _UserHorizontalGridDistance; }
            set { this._UserHorizontalGridDistance = value; RaisePropertyChanged(StringTable.Get(6996)); }
        }

        /// <summary>
        /// Creates a copy of these settings with its edit state reset
        /// </summary>
        internal SurfaceContourSettings Clone()
        {
            // Each value goes through its property setter, so filling the copy raises one
            // notification per property; the assignments are independent, so their order does not
            // matter.
            var settings = new SurfaceContourSettings
            {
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

            // ResetEdit runs only after every assignment, so whatever the setters' notifications
            // record happens before the reset, and the copy starts from a reset edit state rather
            // than looking changed.
            settings.ResetEdit();

            return settings;
        }

        /// <summary>
        /// Picks the horizontal grid distance for one contour kind; for example, Minor returns
        /// MinorHorizontalGridDistance, which is 50 on a fresh instance.
        /// </summary>
        internal double GetHorizontalDistance(Enums.ContourTypes type)
        {
            switch(type)
            {
                case Enums.ContourTypes.Major: return MajorHorizontalGridDistance;
                case Enums.ContourTypes.Minor: return MinorHorizontalGridDistance;
                case Enums.ContourTypes.User: return UserHorizontalGridDistance;
            }

            // Any value other than Major, Minor or User, including All, falls through the switch
            // and ends here with an ArgumentException that carries no message, so callers must
            // pass a single kind.
            throw new ArgumentException();
        }

        internal double GetVerticalDistance(Enums.ContourTypes type)
        {
            switch (type)
            {
                case Enums.ContourTypes.Major: return MajorVerticalGridDistance;
                case Enums.ContourTypes.Minor: return MinorVerticalGridDistance;
                case Enums.ContourTypes.User: return UserVerticalGridDistance;
            }

            throw new ArgumentException();
        }

        /// <summary>
        /// Given All, which is the constructor default of IntervalEnabled, this throws rather than
        /// returning a distance, so that switch value cannot be passed straight in unless it holds
        /// a single kind.
        /// </summary>
        internal double GetInterval(Enums.ContourTypes type)
        {
            switch (type)
            {
                case Enums.ContourTypes.Major: return MajorIntervalDistance;
                case Enums.ContourTypes.Minor: return MinorIntervalDistance;
                case Enums.ContourTypes.User: return UserIntervalDistance;
            }

            throw new ArgumentException();
        }

        /// <summary>
        /// Defaults are written to the backing fields directly rather than through the properties,
        /// so construction raises no change notifications.
        /// </summary>
        public SurfaceContourSettings() : base()
        {
            // Only the interval switch gets an explicit default of All; the six other switches
            // keep the enum's default value.
            _IntervalEnabled = Enums.ContourTypes.All;

            // All nine distances start at 50, so Major, Minor and User give the same spacing until
            // they are changed.
            _MajorIntervalDistance = 50;
            _MinorIntervalDistance = 50;
            _UserIntervalDistance = 50;

            _MajorVerticalGridDistance = 50;
            _MinorVerticalGridDistance = 50;
            _UserVerticalGridDistance = 50;

            _MajorHorizontalGridDistance = 50;
            _MinorHorizontalGridDistance = 50;
            _UserHorizontalGridDistance = 50;
        }
    }
}

/*
 * Presents contour labelling options as separate properties that a view can bind to, while the
 * values themselves stay in one SurfaceContourSettings instance reached through Settings. Each
 * placement (interval, midpoint, start, end, points of interest, vertical grid and horizontal
 * grid) is one ContourTypes flags field in settings. Three bool properties per field read and
 * write its Major, Minor and User bits. The double properties pass distances straight through to
 * the matching settings members. Every setter writes to settings first and then calls
 * RaisePropertyChanged from the base class, so a listener that reads the property back sees the
 * new value.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    /// <summary>
    /// Holds no state of its own beyond the two settings references, and every getter reads through
    /// to settings. Changes made to those objects elsewhere show up the next time a binding reads a
    /// property, but this class raises notification only from its own setters.
    /// </summary>
    internal class SurfaceContourVM : CivilViewModelBase
    {
        /// <summary>
        /// Exposed read-only through LabelSettings; no other member of this class reads it.
        /// </summary>
        private readonly LabelSettings labelSettings;
        /// <summary>
        /// Backing store for every property below. The reference is readonly, so the settings
        /// object cannot be swapped after construction; only its members change.
        /// </summary>
        private readonly SurfaceContourSettings settings;

        public LabelSettings LabelSettings => labelSettings;
        public SurfaceContourSettings Settings => settings;

        //Intervals
        public bool MajorInterval
        {
            // HasFlag is true only when every bit of ContourTypes.Major is set in IntervalEnabled.
            // For example, with IntervalEnabled holding Major | Minor, this returns true and
            // UserInterval returns false.
            get { return Settings.IntervalEnabled.HasFlag(ContourTypes.Major); }
            set
            {
                // Only the Major bits are touched and the others stay as they were. Starting from
                // Major | Minor, assigning false runs IntervalEnabled &= ~Major and leaves Minor,
                // while assigning true ORs Major back in. Repeating either assignment leaves the
                // field unchanged.
                if (value)
                    Settings.IntervalEnabled |= ContourTypes.Major;
                else
                    Settings.IntervalEnabled &= ~ContourTypes.Major;

                // Raised after the write so a listener reading MajorInterval back sees the new
                // bit. It is raised on every assignment, even when the bit already had that state.
                RaisePropertyChanged(nameof(MajorInterval));
            }
        }

        public bool MinorInterval
        {
            get { return Settings.IntervalEnabled.HasFlag(ContourTypes.Minor); }
            set
            {
                if (value)
                    Settings.IntervalEnabled |= ContourTypes.Minor;
                else
                    Settings.IntervalEnabled &= ~ContourTypes.Minor;

                RaisePropertyChanged(nameof(MinorInterval));
            }
        }

        public bool UserInterval
        {
            get { return Settings.IntervalEnabled.HasFlag(ContourTypes.User); }
            set
            {
                if (value)
                    Settings.IntervalEnabled |= ContourTypes.User;
                else
                    Settings.IntervalEnabled &= ~ContourTypes.User;

                RaisePropertyChanged(nameof(UserInterval));
            }
        }

        //Midpoints
        public bool MajorMidpoint
        {
            // Midpoint options live in their own MidpointEnabled field, so turning on
            // MajorMidpoint has no effect on MajorInterval even though both test
            // ContourTypes.Major.
            get { return Settings.MidpointEnabled.HasFlag(ContourTypes.Major); }
            set
            {
                if (value)
                    Settings.MidpointEnabled |= ContourTypes.Major;
                else
                    Settings.MidpointEnabled &= ~ContourTypes.Major;

                RaisePropertyChanged(nameof(MajorMidpoint));
            }
        }

        public bool MinorMidpoint
        {
            get { return Settings.MidpointEnabled.HasFlag(ContourTypes.Minor); }
            set
            {
                if (value)
                    Settings.MidpointEnabled |= ContourTypes.Minor;
                else
                    Settings.MidpointEnabled &= ~ContourTypes.Minor;

                RaisePropertyChanged(nameof(MinorMidpoint));
            }
        }

        public bool UserMidpoint
        {
            get { return Settings.MidpointEnabled.HasFlag(ContourTypes.User); }
            set
            {
                if (value)
                    Settings.MidpointEnabled |= ContourTypes.User;
                else
                    Settings.MidpointEnabled &= ~ContourTypes.User;

                RaisePropertyChanged(nameof(UserMidpoint));
            }
        }

        //Start
        public bool MajorStart
        {
            // StartEnabled follows the same pattern. If only the Minor bit is set here, MinorStart
            // reads true while MajorStart and UserStart read false.
            get { return Settings.StartEnabled.HasFlag(ContourTypes.Major); }
            set
            {
                if (value)
                    Settings.StartEnabled |= ContourTypes.Major;
                else
                    Settings.StartEnabled &= ~ContourTypes.Major;

                RaisePropertyChanged(nameof(MajorStart));
            }
        }

        public bool MinorStart
        {
            get { return Settings.StartEnabled.HasFlag(ContourTypes.Minor); }
            set
            {
                if (value)
                    Settings.StartEnabled |= ContourTypes.Minor;
                else
                    Settings.StartEnabled &= ~ContourTypes.Minor;

                RaisePropertyChanged(nameof(MinorStart));
            }
        }

        public bool UserStart
        {
            get { return Settings.StartEnabled.HasFlag(ContourTypes.User); }
            set
            {
                if (value)
                    Settings.StartEnabled |= ContourTypes.User;
                else
                    Settings.StartEnabled &= ~ContourTypes.User;

                RaisePropertyChanged(nameof(UserStart));
            }
        }

        //End
        public bool MajorEnd
        {
            // EndEnabled is a separate field from StartEnabled, so Major can be set in one and
            // clear in the other.
            get { return Settings.EndEnabled.HasFlag(ContourTypes.Major); }
            set
            {
                if (value)
                    Settings.EndEnabled |= ContourTypes.Major;
                else
                    Settings.EndEnabled &= ~ContourTypes.Major;

                RaisePropertyChanged(nameof(MajorEnd));
            }
        }

        public bool MinorEnd
        {
            get { return Settings.EndEnabled.HasFlag(ContourTypes.Minor); }
            set
            {
                if (value)
                    Settings.EndEnabled |= ContourTypes.Minor;
                else
                    Settings.EndEnabled &= ~ContourTypes.Minor;

                RaisePropertyChanged(nameof(MinorEnd));
            }
        }

        public bool UserEnd
        {
            get { return Settings.EndEnabled.HasFlag(ContourTypes.User); }
            set
            {
                if (value)
                    Settings.EndEnabled |= ContourTypes.User;
                else
                    Settings.EndEnabled &= ~ContourTypes.User;

                RaisePropertyChanged(nameof(UserEnd));
            }
        }

        //Points of Interest
        public bool MajorPoi
        {
            // PoiEnabled is tested bit by bit in the same way as the fields above.
            get { return Settings.PoiEnabled.HasFlag(ContourTypes.Major); }
            set
            {
                if (value)
                    Settings.PoiEnabled |= ContourTypes.Major;
                else
                    Settings.PoiEnabled &= ~ContourTypes.Major;

                RaisePropertyChanged(nameof(MajorPoi));
            }
        }

        public bool MinorPoi
        {
            get { return Settings.PoiEnabled.HasFlag(ContourTypes.Minor); }
            set
            {
                if (value)
                    Settings.PoiEnabled |= ContourTypes.Minor;
                else
                    Settings.PoiEnabled &= ~ContourTypes.Minor;

                RaisePropertyChanged(nameof(MinorPoi));
            }
        }

        public bool UserPoi
        {
            get { return Settings.PoiEnabled.HasFlag(ContourTypes.User); }
            set
            {
                // The clearing branch ANDs with the complement ~ContourTypes.User. This keeps
                // every other bit of PoiEnabled, including any ContourTypes bits not exposed by
                // these three properties.
                if (value)
                    Settings.PoiEnabled |= ContourTypes.User;
                else
                    Settings.PoiEnabled &= ~ContourTypes.User;

                RaisePropertyChanged(nameof(UserPoi));
            }
        }

        public bool MajorVerticalGrid
        {
            // VerticalGridEnabled and HorizontalGridEnabled are separate fields, so the vertical
            // and horizontal grid bools for the same contour type switch independently.
            get { return Settings.VerticalGridEnabled.HasFlag(ContourTypes.Major); }
            set
            {
                if (value)
                    Settings.VerticalGridEnabled |= ContourTypes.Major;
                else
                    Settings.VerticalGridEnabled &= ~ContourTypes.Major;

                RaisePropertyChanged(nameof(MajorVerticalGrid));
            }
        }

        public bool MinorVerticalGrid
        {
            get { return Settings.VerticalGridEnabled.HasFlag(ContourTypes.Minor); }
            set
            {
                if (value)
                    Settings.VerticalGridEnabled |= ContourTypes.Minor;
                else
                    Settings.VerticalGridEnabled &= ~ContourTypes.Minor;

                RaisePropertyChanged(nameof(MinorVerticalGrid));
            }
        }

        public bool UserVerticalGrid
        {
            get { return Settings.VerticalGridEnabled.HasFlag(ContourTypes.User); }
            set
            {
                if (value)
                    Settings.VerticalGridEnabled |= ContourTypes.User;
                else
                    Settings.VerticalGridEnabled &= ~ContourTypes.User;

                RaisePropertyChanged(nameof(UserVerticalGrid));
            }
        }

        public bool MajorHorizontalGrid
        {
            get { return Settings.HorizontalGridEnabled.HasFlag(ContourTypes.Major); }
            set
            {
                if (value)
                    Settings.HorizontalGridEnabled |= ContourTypes.Major;
                else
                    Settings.HorizontalGridEnabled &= ~ContourTypes.Major;

                RaisePropertyChanged(nameof(MajorHorizontalGrid));
            }
        }

        public bool MinorHorizontalGrid
        {
            get { return Settings.HorizontalGridEnabled.HasFlag(ContourTypes.Minor); }
            set
            {
                if (value)
                    Settings.HorizontalGridEnabled |= ContourTypes.Minor;
                else
                    Settings.HorizontalGridEnabled &= ~ContourTypes.Minor;

                RaisePropertyChanged(nameof(MinorHorizontalGrid));
            }
        }

        public bool UserHorizontalGrid
        {
            get { return Settings.HorizontalGridEnabled.HasFlag(ContourTypes.User); }
            set
            {
                // Writes go straight into the settings object, and this class keeps no copy to
                // commit later. Whoever holds the same Settings instance sees the change at once.
                if (value)
                    Settings.HorizontalGridEnabled |= ContourTypes.User;
                else
                    Settings.HorizontalGridEnabled &= ~ContourTypes.User;

                RaisePropertyChanged(nameof(UserHorizontalGrid));
            }
        }

        //Distances
        public double MajorIntervalDistance
        {
            // Distance properties are plain pass-throughs with no range check here. Zero, negative
            // or NaN values are handed to Settings.MajorIntervalDistance as given.
            get { return Settings.MajorIntervalDistance; }
            set
            {
                Settings.MajorIntervalDistance = value;
                // Raised even when the new value equals the old one, because the setter does not
                // compare them.
                RaisePropertyChanged(nameof(MajorIntervalDistance));
            }
        }

        public double MinorIntervalDistance
        {
            get { return Settings.MinorIntervalDistance; }
            set
            {
                Settings.MinorIntervalDistance = value;
                RaisePropertyChanged(nameof(MinorIntervalDistance));
            }
        }

        /// <summary>
        /// UserIntervalDistance is stored apart from the UserInterval flag. Setting a distance does
        /// not turn the matching bit on, and clearing the bit leaves the distance as it is in
        /// settings.
        /// </summary>
        public double UserIntervalDistance
        {
            get { return Settings.UserIntervalDistance; }
            set
            {
                Settings.UserIntervalDistance = value;
                RaisePropertyChanged(nameof(UserIntervalDistance));
            }
        }
        /// <summary>
        /// Grid distances follow the same split: MajorVerticalGridDistance keeps its value whether
        /// or not MajorVerticalGrid is set.
        /// </summary>
        public double MajorVerticalGridDistance
        {
            get { return Settings.MajorVerticalGridDistance; }
            set
            {
                Settings.MajorVerticalGridDistance = value;
                RaisePropertyChanged(nameof(MajorVerticalGridDistance));
            }
        }
        public double MinorVerticalGridDistance
        {
            get { return Settings.MinorVerticalGridDistance; }
            set
            {
                Settings.MinorVerticalGridDistance = value;
                RaisePropertyChanged(nameof(MinorVerticalGridDistance));
            }
        }
        public double UserVerticalGridDistance
        {
            get { return Settings.UserVerticalGridDistance; }
            set
            {
                Settings.UserVerticalGridDistance = value;
                RaisePropertyChanged(nameof(UserVerticalGridDistance));
            }
        }
        public double MajorHorizontalGridDistance
        {
            get { return Settings.MajorHorizontalGridDistance; }
            set
            {
                Settings.MajorHorizontalGridDistance = value;
                RaisePropertyChanged(nameof(MajorHorizontalGridDistance));
            }
        }
        public double MinorHorizontalGridDistance
        {
            get { return Settings.MinorHorizontalGridDistance; }
            set
            {
                Settings.MinorHorizontalGridDistance = value;
                RaisePropertyChanged(nameof(MinorHorizontalGridDistance));
            }
        }
        /// <summary>
        /// Last of the nine distance pass-throughs, one per contour type for interval, vertical
        /// grid and horizontal grid. Midpoint, start, end and points of interest have no distance
        /// property here.
        /// </summary>
        public double UserHorizontalGridDistance
        {
            get { return Settings.UserHorizontalGridDistance; }
            set
            {
                Settings.UserHorizontalGridDistance = value;
                RaisePropertyChanged(nameof(UserHorizontalGridDistance));
            }
        }
    }
}

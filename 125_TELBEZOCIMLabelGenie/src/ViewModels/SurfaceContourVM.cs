/*
 * Presents one contour-labeling settings object to a bound view as flat properties. Six flag-enum
 * fields on the settings each get three bool properties, one per ContourTypes member Major, Minor
 * and User, so eighteen toggles each read or flip a single bit. Nine double properties pass
 * distances straight through. Every setter writes into the settings first and then raises a change
 * notice for its own property name, so the stored value is already current when listeners react.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class SurfaceContourVM : CivilViewModelBase
    {
        /// <summary>
        /// No member below reads this field; it is only handed out through LabelSettings for
        /// bindings or callers that need it.
        /// </summary>
        readonly LabelSettings m_labelSettings;
        /// <summary>
        /// Backing store for every property below. Getters read from it on each call, so nothing is
        /// cached here. A change made on this object by other code shows up on the next read, but
        /// this class raises no notice for it.
        /// </summary>
        readonly SurfaceContourSettings m_contourSettings;

        public LabelSettings LabelSettings { get { return m_labelSettings; } }
        public SurfaceContourSettings ContourSettings { get { return m_contourSettings; } }

        /// <summary>
        /// The getter uses HasFlag, which is true only when every bit of ContourTypes.Major is set
        /// in IntervalEnabled. The setter ORs the bit in for true and ANDs with its complement for
        /// false, leaving the Minor and User bits untouched. For example, Major|User becomes
        /// Major|Minor|User when MinorInterval is set to true, and then becomes Major|Minor when
        /// UserInterval is set to false.
        /// </summary>
        public bool MajorInterval
        {
            get { return m_contourSettings.IntervalEnabled.HasFlag(ContourTypes.Major); }
            // The notice fires on every set, even when the bit already had the requested state, so
            // listeners may get a change event with no real change.
            set { if (value) m_contourSettings.IntervalEnabled |= ContourTypes.Major; else m_contourSettings.IntervalEnabled &= ~ContourTypes.Major; RaisePropertyChanged(nameof(MajorInterval)); }
        }

        /// <summary>
        /// Same pattern as MajorInterval, applied to the Minor bit of IntervalEnabled.
        /// </summary>
        public bool MinorInterval
        {
            get { return m_contourSettings.IntervalEnabled.HasFlag(ContourTypes.Minor); }
            set { if (value) m_contourSettings.IntervalEnabled |= ContourTypes.Minor; else m_contourSettings.IntervalEnabled &= ~ContourTypes.Minor; RaisePropertyChanged(nameof(MinorInterval)); }
        }

        public bool UserInterval
        {
            get { return m_contourSettings.IntervalEnabled.HasFlag(ContourTypes.User); }
            set { if (value) m_contourSettings.IntervalEnabled |= ContourTypes.User; else m_contourSettings.IntervalEnabled &= ~ContourTypes.User; RaisePropertyChanged(nameof(UserInterval)); }
        }

        /// <summary>
        /// Midpoint toggles follow the same read, OR and clear pattern against MidpointEnabled, and
        /// each of the three touches only its own ContourTypes bit.
        /// </summary>
        public bool MajorMidpoint
        {
            get { return m_contourSettings.MidpointEnabled.HasFlag(ContourTypes.Major); }
            set { if (value) m_contourSettings.MidpointEnabled |= ContourTypes.Major; else m_contourSettings.MidpointEnabled &= ~ContourTypes.Major; RaisePropertyChanged(nameof(MajorMidpoint)); }
        }

        public bool MinorMidpoint
        {
            get { return m_contourSettings.MidpointEnabled.HasFlag(ContourTypes.Minor); }
            set { if (value) m_contourSettings.MidpointEnabled |= ContourTypes.Minor; else m_contourSettings.MidpointEnabled &= ~ContourTypes.Minor; RaisePropertyChanged(nameof(MinorMidpoint)); }
        }

        public bool UserMidpoint
        {
            get { return m_contourSettings.MidpointEnabled.HasFlag(ContourTypes.User); }
            set { if (value) m_contourSettings.MidpointEnabled |= ContourTypes.User; else m_contourSettings.MidpointEnabled &= ~ContourTypes.User; RaisePropertyChanged(nameof(UserMidpoint)); }
        }

        /// <summary>
        /// Start toggles work on StartEnabled in the same way. Turning all three off leaves
        /// StartEnabled with none of the Major, Minor or User bits set.
        /// </summary>
        public bool MajorStart
        {
            get { return m_contourSettings.StartEnabled.HasFlag(ContourTypes.Major); }
            set { if (value) m_contourSettings.StartEnabled |= ContourTypes.Major; else m_contourSettings.StartEnabled &= ~ContourTypes.Major; RaisePropertyChanged(nameof(MajorStart)); }
        }

        public bool MinorStart
        {
            get { return m_contourSettings.StartEnabled.HasFlag(ContourTypes.Minor); }
            set { if (value) m_contourSettings.StartEnabled |= ContourTypes.Minor; else m_contourSettings.StartEnabled &= ~ContourTypes.Minor; RaisePropertyChanged(nameof(MinorStart)); }
        }

        public bool UserStart
        {
            get { return m_contourSettings.StartEnabled.HasFlag(ContourTypes.User); }
            set { if (value) m_contourSettings.StartEnabled |= ContourTypes.User; else m_contourSettings.StartEnabled &= ~ContourTypes.User; RaisePropertyChanged(nameof(UserStart)); }
        }

        /// <summary>
        /// End toggles act on EndEnabled. The three properties are independent, so any combination
        /// of Major, Minor and User can be on at once.
        /// </summary>
        public bool MajorEnd
        {
            get { return m_contourSettings.EndEnabled.HasFlag(ContourTypes.Major); }
            set { if (value) m_contourSettings.EndEnabled |= ContourTypes.Major; else m_contourSettings.EndEnabled &= ~ContourTypes.Major; RaisePropertyChanged(nameof(MajorEnd)); }
        }

        public bool MinorEnd
        {
            get { return m_contourSettings.EndEnabled.HasFlag(ContourTypes.Minor); }
            set { if (value) m_contourSettings.EndEnabled |= ContourTypes.Minor; else m_contourSettings.EndEnabled &= ~ContourTypes.Minor; RaisePropertyChanged(nameof(MinorEnd)); }
        }

        public bool UserEnd
        {
            get { return m_contourSettings.EndEnabled.HasFlag(ContourTypes.User); }
            set { if (value) m_contourSettings.EndEnabled |= ContourTypes.User; else m_contourSettings.EndEnabled &= ~ContourTypes.User; RaisePropertyChanged(nameof(UserEnd)); }
        }

        /// <summary>
        /// Poi toggles act on PoiEnabled with the same bitwise set and clear.
        /// </summary>
        public bool MajorPoi
        {
            get { return m_contourSettings.PoiEnabled.HasFlag(ContourTypes.Major); }
            set { if (value) m_contourSettings.PoiEnabled |= ContourTypes.Major; else m_contourSettings.PoiEnabled &= ~ContourTypes.Major; RaisePropertyChanged(nameof(MajorPoi)); }
        }

        public bool MinorPoi
        {
            get { return m_contourSettings.PoiEnabled.HasFlag(ContourTypes.Minor); }
            set { if (value) m_contourSettings.PoiEnabled |= ContourTypes.Minor; else m_contourSettings.PoiEnabled &= ~ContourTypes.Minor; RaisePropertyChanged(nameof(MinorPoi)); }
        }

        public bool UserPoi
        {
            get { return m_contourSettings.PoiEnabled.HasFlag(ContourTypes.User); }
            set { if (value) m_contourSettings.PoiEnabled |= ContourTypes.User; else m_contourSettings.PoiEnabled &= ~ContourTypes.User; RaisePropertyChanged(nameof(UserPoi)); }
        }

        /// <summary>
        /// Vertical grid toggles act on VerticalGridEnabled. Only the toggle's own name is
        /// announced, not the matching distance property's.
        /// </summary>
        public bool MajorVerticalGrid
        {
            get { return m_contourSettings.VerticalGridEnabled.HasFlag(ContourTypes.Major); }
            set { if (value) m_contourSettings.VerticalGridEnabled |= ContourTypes.Major; else m_contourSettings.VerticalGridEnabled &= ~ContourTypes.Major; RaisePropertyChanged(nameof(MajorVerticalGrid)); }
        }

        public bool MinorVerticalGrid
        {
            get { return m_contourSettings.VerticalGridEnabled.HasFlag(ContourTypes.Minor); }
            set { if (value) m_contourSettings.VerticalGridEnabled |= ContourTypes.Minor; else m_contourSettings.VerticalGridEnabled &= ~ContourTypes.Minor; RaisePropertyChanged(nameof(MinorVerticalGrid)); }
        }

        public bool UserVerticalGrid
        {
            get { return m_contourSettings.VerticalGridEnabled.HasFlag(ContourTypes.User); }
            set { if (value) m_contourSettings.VerticalGridEnabled |= ContourTypes.User; else m_contourSettings.VerticalGridEnabled &= ~ContourTypes.User; RaisePropertyChanged(nameof(UserVerticalGrid)); }
        }

        /// <summary>
        /// Horizontal grid toggles act on HorizontalGridEnabled, mirroring the vertical grid group.
        /// </summary>
        public bool MajorHorizontalGrid
        {
            get { return m_contourSettings.HorizontalGridEnabled.HasFlag(ContourTypes.Major); }
            set { if (value) m_contourSettings.HorizontalGridEnabled |= ContourTypes.Major; else m_contourSettings.HorizontalGridEnabled &= ~ContourTypes.Major; RaisePropertyChanged(nameof(MajorHorizontalGrid)); }
        }

        public bool MinorHorizontalGrid
        {
            get { return m_contourSettings.HorizontalGridEnabled.HasFlag(ContourTypes.Minor); }
            set { if (value) m_contourSettings.HorizontalGridEnabled |= ContourTypes.Minor; else m_contourSettings.HorizontalGridEnabled &= ~ContourTypes.Minor; RaisePropertyChanged(nameof(MinorHorizontalGrid)); }
        }

        public bool UserHorizontalGrid
        {
            get { return m_contourSettings.HorizontalGridEnabled.HasFlag(ContourTypes.User); }
            set { if (value) m_contourSettings.HorizontalGridEnabled |= ContourTypes.User; else m_contourSettings.HorizontalGridEnabled &= ~ContourTypes.User; RaisePropertyChanged(nameof(UserHorizontalGrid)); }
        }

        /// <summary>
        /// Distance setters store any double unchecked, including zero, negative or NaN. They do
        /// not depend on whether the matching toggle is on, so a disabled interval keeps its
        /// distance.
        /// </summary>
        public double MajorIntervalDistance { get { return m_contourSettings.MajorIntervalDistance; } set { m_contourSettings.MajorIntervalDistance = value; RaisePropertyChanged(nameof(MajorIntervalDistance)); } }
        public double MinorIntervalDistance { get { return m_contourSettings.MinorIntervalDistance; } set { m_contourSettings.MinorIntervalDistance = value; RaisePropertyChanged(nameof(MinorIntervalDistance)); } }
        public double UserIntervalDistance { get { return m_contourSettings.UserIntervalDistance; } set { m_contourSettings.UserIntervalDistance = value; RaisePropertyChanged(nameof(UserIntervalDistance)); } }
        /// <summary>
        /// Grid distances are kept separately for Major, Minor and User, just as the interval
        /// distances are, and each maps to one field on the settings.
        /// </summary>
        public double MajorVerticalGridDistance { get { return m_contourSettings.MajorVerticalGridDistance; } set { m_contourSettings.MajorVerticalGridDistance = value; RaisePropertyChanged(nameof(MajorVerticalGridDistance)); } }
        public double MinorVerticalGridDistance { get { return m_contourSettings.MinorVerticalGridDistance; } set { m_contourSettings.MinorVerticalGridDistance = value; RaisePropertyChanged(nameof(MinorVerticalGridDistance)); } }
        public double UserVerticalGridDistance { get { return m_contourSettings.UserVerticalGridDistance; } set { m_contourSettings.UserVerticalGridDistance = value; RaisePropertyChanged(nameof(UserVerticalGridDistance)); } }
        public double MajorHorizontalGridDistance { get { return m_contourSettings.MajorHorizontalGridDistance; } set { m_contourSettings.MajorHorizontalGridDistance = value; RaisePropertyChanged(nameof(MajorHorizontalGridDistance)); } }
        public double MinorHorizontalGridDistance { get { return m_contourSettings.MinorHorizontalGridDistance; } set { m_contourSettings.MinorHorizontalGridDistance = value; RaisePropertyChanged(nameof(MinorHorizontalGridDistance)); } }
        /// <summary>
        /// Like the rest, this setter writes before it notifies, so a listener that reads the
        /// property back inside its handler gets the new value.
        /// </summary>
        public double UserHorizontalGridDistance { get { return m_contourSettings.UserHorizontalGridDistance; } set { m_contourSettings.UserHorizontalGridDistance = value; RaisePropertyChanged(nameof(UserHorizontalGridDistance)); } }
    }
}

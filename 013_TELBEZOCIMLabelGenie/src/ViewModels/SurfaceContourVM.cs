/*
 * Exposes one contour label configuration to WPF binding as flat bool and double properties that
 * read and write a working copy of the surface contour settings. The constructor keeps the
 * LabelSettings it was given and stores in Settings the result of calling Clone on its
 * SurfaceContourSettings. Every property below reads and writes Settings, never
 * LabelSettings.SurfaceContourSettings. Each bool maps one ContourTypes bit (Major, Minor or User)
 * in one of seven flag fields, so a labelling feature can be on for any mix of the three contour
 * kinds. Each double forwards to one distance field, and every setter raises a change notification
 * after storing.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.Wpf.Shared.Handles;
using System.Windows.Forms;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class SurfaceContourVM : TELBEZO.C3D.Shared.ViewModels.CivilViewModelBase
    {
        /// <summary>
        /// Passes the add-in command object, the title "Surface Contour" and a wrapper around
        /// MainWindow.Instance to the base view model; a null settings argument throws
        /// NullReferenceException because the body dereferences it at once.
        /// </summary>
        public SurfaceContourVM(LabelSettings settings)
            :base(
                 Commands.CivilAddIn
                 , "Surface Contour"
                 , new Win32WinFormWrapper(MainWindow.Instance)
                 )
        {
            LabelSettings = settings;
            // Nothing in this class writes LabelSettings.SurfaceContourSettings, so a caller that
            // wants the edits made here has to read them from Settings.
            Settings = settings.SurfaceContourSettings.Clone();
        }

        /// <summary>
        /// Kept exactly as passed in; within this class it is only read in the constructor.
        /// </summary>
        public LabelSettings LabelSettings { get; }
        public SurfaceContourSettings Settings { get; }

        /// <summary>
        /// Major bit of IntervalEnabled. For example, with IntervalEnabled = Major | User, reading
        /// gives true; setting false applies &amp;= ~Major and leaves User; setting true again ORs
        /// Major back; the other two bits never change.
        /// </summary>
        public bool MajorInterval
        {
            get => Settings.IntervalEnabled.HasFlag(ContourTypes.Major);
            set
            {
                // OR sets the bit and AND with the complement clears it, so assigning the same
                // value twice leaves the flags as they were.
                if (value)
                    Settings.IntervalEnabled |= ContourTypes.Major;
                else
                    Settings.IntervalEnabled &= ~ContourTypes.Major;
                // There is no equality check, so a notification fires on every assignment, even
                // one that leaves the flags unchanged.
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The getter uses HasFlag, so it is true whenever the Minor bit is set, whatever the Major
        /// and User bits hold.
        /// </summary>
        public bool MinorInterval
        {
            get => Settings.IntervalEnabled.HasFlag(ContourTypes.Minor);
            set
            {
                if (value)
                    Settings.IntervalEnabled |= ContourTypes.Minor;
                else
                    Settings.IntervalEnabled &= ~ContourTypes.Minor;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// User bit of IntervalEnabled; toggling it does not touch the Major or Minor bits or raise
        /// their notifications.
        /// </summary>
        public bool UserInterval
        {
            get => Settings.IntervalEnabled.HasFlag(ContourTypes.User);
            set
            {
                if (value)
                    Settings.IntervalEnabled |= ContourTypes.User;
                else
                    Settings.IntervalEnabled &= ~ContourTypes.User;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Midpoint toggles use the same set and clear pattern on MidpointEnabled. A bit here is
        /// separate from the same bit in IntervalEnabled, so Major can have midpoint on and
        /// interval off.
        /// </summary>
        public bool MajorMidpoint
        {
            get => Settings.MidpointEnabled.HasFlag(ContourTypes.Major);
            set
            {
                if (value)
                    Settings.MidpointEnabled |= ContourTypes.Major;
                else
                    Settings.MidpointEnabled &= ~ContourTypes.Major;
                RaisePropertyChanged();
            }
        }

        public bool MinorMidpoint
        {
            get => Settings.MidpointEnabled.HasFlag(ContourTypes.Minor);
            set
            {
                if (value)
                    Settings.MidpointEnabled |= ContourTypes.Minor;
                else
                    Settings.MidpointEnabled &= ~ContourTypes.Minor;
                RaisePropertyChanged();
            }
        }

        public bool UserMidpoint
        {
            get => Settings.MidpointEnabled.HasFlag(ContourTypes.User);
            set
            {
                if (value)
                    Settings.MidpointEnabled |= ContourTypes.User;
                else
                    Settings.MidpointEnabled &= ~ContourTypes.User;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Start toggles work on StartEnabled, one bit per contour kind.
        /// </summary>
        public bool MajorStart
        {
            get => Settings.StartEnabled.HasFlag(ContourTypes.Major);
            set
            {
                if (value)
                    Settings.StartEnabled |= ContourTypes.Major;
                else
                    Settings.StartEnabled &= ~ContourTypes.Major;
                RaisePropertyChanged();
            }
        }

        public bool MinorStart
        {
            get => Settings.StartEnabled.HasFlag(ContourTypes.Minor);
            set
            {
                if (value)
                    Settings.StartEnabled |= ContourTypes.Minor;
                else
                    Settings.StartEnabled &= ~ContourTypes.Minor;
                RaisePropertyChanged();
            }
        }

        public bool UserStart
        {
            get => Settings.StartEnabled.HasFlag(ContourTypes.User);
            set
            {
                if (value)
                    Settings.StartEnabled |= ContourTypes.User;
                else
                    Settings.StartEnabled &= ~ContourTypes.User;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// End toggles work on EndEnabled. Start and End are stored in separate flag fields, so
        /// either can be on for a kind without the other.
        /// </summary>
        public bool MajorEnd
        {
            get => Settings.EndEnabled.HasFlag(ContourTypes.Major);
            set
            {
                if (value)
                    Settings.EndEnabled |= ContourTypes.Major;
                else
                    Settings.EndEnabled &= ~ContourTypes.Major;
                RaisePropertyChanged();
            }
        }

        public bool MinorEnd
        {
            get => Settings.EndEnabled.HasFlag(ContourTypes.Minor);
            set
            {
                if (value)
                    Settings.EndEnabled |= ContourTypes.Minor;
                else
                    Settings.EndEnabled &= ~ContourTypes.Minor;
                RaisePropertyChanged();
            }
        }

        public bool UserEnd
        {
            get => Settings.EndEnabled.HasFlag(ContourTypes.User);
            set
            {
                if (value)
                    Settings.EndEnabled |= ContourTypes.User;
                else
                    Settings.EndEnabled &= ~ContourTypes.User;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Poi toggles work on PoiEnabled with the same Major, Minor and User bit layout.
        /// </summary>
        public bool MajorPoi
        {
            get => Settings.PoiEnabled.HasFlag(ContourTypes.Major);
            set
            {
                if (value)
                    Settings.PoiEnabled |= ContourTypes.Major;
                else
                    Settings.PoiEnabled &= ~ContourTypes.Major;
                RaisePropertyChanged();
            }
        }

        public bool MinorPoi
        {
            get => Settings.PoiEnabled.HasFlag(ContourTypes.Minor);
            set
            {
                if (value)
                    Settings.PoiEnabled |= ContourTypes.Minor;
                else
                    Settings.PoiEnabled &= ~ContourTypes.Minor;
                RaisePropertyChanged();
            }
        }

        public bool UserPoi
        {
            get => Settings.PoiEnabled.HasFlag(ContourTypes.User);
            set
            {
                if (value)
                    Settings.PoiEnabled |= ContourTypes.User;
                else
                    Settings.PoiEnabled &= ~ContourTypes.User;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Vertical grid toggles work on VerticalGridEnabled; each has a matching distance property
        /// further down.
        /// </summary>
        public bool MajorVerticalGrid
        {
            get => Settings.VerticalGridEnabled.HasFlag(ContourTypes.Major);
            set
            {
                if (value)
                    Settings.VerticalGridEnabled |= ContourTypes.Major;
                else
                    Settings.VerticalGridEnabled &= ~ContourTypes.Major;
                RaisePropertyChanged();
            }
        }

        public bool MinorVerticalGrid
        {
            get => Settings.VerticalGridEnabled.HasFlag(ContourTypes.Minor);
            set
            {
                if (value)
                    Settings.VerticalGridEnabled |= ContourTypes.Minor;
                else
                    Settings.VerticalGridEnabled &= ~ContourTypes.Minor;
                RaisePropertyChanged();
            }
        }

        public bool UserVerticalGrid
        {
            get => Settings.VerticalGridEnabled.HasFlag(ContourTypes.User);
            set
            {
                if (value)
                    Settings.VerticalGridEnabled |= ContourTypes.User;
                else
                    Settings.VerticalGridEnabled &= ~ContourTypes.User;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Horizontal grid toggles work on HorizontalGridEnabled, again one ContourTypes bit per
        /// property.
        /// </summary>
        public bool MajorHorizontalGrid
        {
            get => Settings.HorizontalGridEnabled.HasFlag(ContourTypes.Major);
            set
            {
                if (value)
                    Settings.HorizontalGridEnabled |= ContourTypes.Major;
                else
                    Settings.HorizontalGridEnabled &= ~ContourTypes.Major;
                RaisePropertyChanged();
            }
        }

        public bool MinorHorizontalGrid
        {
            get => Settings.HorizontalGridEnabled.HasFlag(ContourTypes.Minor);
            set
            {
                if (value)
                    Settings.HorizontalGridEnabled |= ContourTypes.Minor;
                else
                    Settings.HorizontalGridEnabled &= ~ContourTypes.Minor;
                RaisePropertyChanged();
            }
        }

        public bool UserHorizontalGrid
        {
            get => Settings.HorizontalGridEnabled.HasFlag(ContourTypes.User);
            set
            {
                if (value)
                    Settings.HorizontalGridEnabled |= ContourTypes.User;
                else
                    Settings.HorizontalGridEnabled &= ~ContourTypes.User;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Distances are forwarded to Settings unchanged. No range check happens here, so zero,
        /// negative or NaN values are stored exactly as given.
        /// </summary>
        public double MajorIntervalDistance
        {
            get => Settings.MajorIntervalDistance;
            set
            {
                Settings.MajorIntervalDistance = value;
                RaisePropertyChanged();
            }
        }

        public double MinorIntervalDistance
        {
            get => Settings.MinorIntervalDistance;
            set
            {
                Settings.MinorIntervalDistance = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Stored separately from the UserInterval toggle, so clearing that toggle leaves this
        /// distance in place.
        /// </summary>
        public double UserIntervalDistance
        {
            get => Settings.UserIntervalDistance;
            set
            {
                Settings.UserIntervalDistance = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Grid distances pair with the grid toggles by kind and direction, for example
        /// MajorVerticalGridDistance with MajorVerticalGrid; changing one neither alters nor
        /// notifies the other.
        /// </summary>
        public double MajorVerticalGridDistance
        {
            get => Settings.MajorVerticalGridDistance;
            set
            {
                Settings.MajorVerticalGridDistance = value;
                RaisePropertyChanged();
            }
        }

        public double MinorVerticalGridDistance
        {
            get => Settings.MinorVerticalGridDistance;
            set
            {
                Settings.MinorVerticalGridDistance = value;
                RaisePropertyChanged();
            }
        }

        public double UserVerticalGridDistance
        {
            get => Settings.UserVerticalGridDistance;
            set
            {
                Settings.UserVerticalGridDistance = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Horizontal grid distances mirror the vertical ones, each on its own Settings field.
        /// </summary>
        public double MajorHorizontalGridDistance
        {
            get => Settings.MajorHorizontalGridDistance;
            set
            {
                Settings.MajorHorizontalGridDistance = value;
                RaisePropertyChanged();
            }
        }

        public double MinorHorizontalGridDistance
        {
            get => Settings.MinorHorizontalGridDistance;
            set
            {
                Settings.MinorHorizontalGridDistance = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Last of the nine distance properties; like the rest, it raises its notification only
        /// after the value is stored in Settings.
        /// </summary>
        public double UserHorizontalGridDistance
        {
            get => Settings.UserHorizontalGridDistance;
            set
            {
                Settings.UserHorizontalGridDistance = value;
                RaisePropertyChanged();
            }
        }

    }
}

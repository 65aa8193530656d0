namespace TELBEZO.SELTEVIA.LabelGenie.ViewModels
{
    using TELBEZO.SELTEVIA.LabelGenie.Classes.Settings;
    using TELBEZO.SELTEVIA.LabelGenie.Enums;

    /// <summary>
    /// This is the main VM for the surface contour callout label collection
    /// </summary>
    internal class SurfaceContourVM : ViewModelBase
    {
        /// <summary>
        /// The LabelSettings creating this User Control
        /// </summary>
        private readonly LabelSettings _labelSettings;

        /// <summary>
        /// Settings controling the surface contour callout labels
        /// </summary>
        private readonly SurfaceContourSettings _settings;

        /// <summary>
        /// Instantiate a SurfaceContourVM object
        /// </summary>
        /// <param name="settings">The <see cref="LabelSettings"/> controling this View Model</param>
        public SurfaceContourVM(LabelSettings settings)
        {
            // The owning LabelSettings is kept so the view can reach it, while all flag and
            // distance edits below go only to the cloned copy.
            this._labelSettings = settings;
            // Clone so that edits made on this screen change a copy, not the
            // SurfaceContourSettings held by the LabelSettings. The instance given by
            // LabelSettings stays as it was until something copies Settings back.
            this._settings = settings.SurfaceContourSettings.Clone();
        }

        #region Properties

        /// <summary>
        /// Gets the LabelSettings controlling the label
        /// </summary>
        public LabelSettings LabelSettings => this._labelSettings;

        /// <summary>
        /// Gets the SurfaceContourSettings controling the label
        /// </summary>
        public SurfaceContourSettings Settings => this._settings;

        /// <summary>
        /// Gets or sets a value indicating whether a major contour interval label should be draw for the major interval
        /// </summary>
        public bool MajorInterval
        {
            get
            {
                // True only while the Major bit is set, whatever other bits IntervalEnabled also
                // holds.
                return Settings.IntervalEnabled.HasFlag(ContourTypes.Major);
            }

            set
            {
                if (value)
                {
                    // OR sets only the Major bit, so other types already enabled for interval
                    // labels are kept. Setting true when Major is already on leaves the value
                    // unchanged.
                    Settings.IntervalEnabled |= ContourTypes.Major;
                }
                else
                {
                    // AND with the complement clears only the Major bit. For example, Major|User
                    // becomes User, and clearing a bit that is already off changes nothing.
                    Settings.IntervalEnabled &= ~ContourTypes.Major;
                }

                // Notification is raised for Settings, not for MajorInterval. A binding on this
                // bool property is not told of the change by this setter, while bindings whose
                // path runs through Settings are refreshed.
                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour interval label should be drawn for the minor contour interval
        /// </summary>
        public bool MinorInterval
        {
            get
            {
                return Settings.IntervalEnabled.HasFlag(ContourTypes.Minor);
            }

            set
            {
                if (value)
                {
                    // Adds Minor without disturbing the Major or User bits of the same setting.
                    Settings.IntervalEnabled |= ContourTypes.Minor;
                }
                else
                {
                    // Removes only Minor, and clearing it again is harmless.
                    Settings.IntervalEnabled &= ~ContourTypes.Minor;
                }

                // This raises the same Settings notification as every flag setter, so any flag
                // change refreshes every binding that runs through Settings.
                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour interval label should be drawn for a user defined interval
        /// </summary>
        public bool UserInterval
        {
            get
            {
                return Settings.IntervalEnabled.HasFlag(ContourTypes.User);
            }

            set
            {
                if (value)
                {
                    // Adds User to the interval flags and leaves Major and Minor as they are.
                    Settings.IntervalEnabled |= ContourTypes.User;
                }
                else
                {
                    // Clears only User. If User was the only bit, IntervalEnabled is left with no
                    // flags set.
                    Settings.IntervalEnabled &= ~ContourTypes.User;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour midpoint label should be draw for the major interval
        /// </summary>
        public bool MajorMidpoint
        {
            get
            {
                return Settings.MidpointEnabled.HasFlag(ContourTypes.Major);
            }

            set
            {
                if (value)
                {
                    // Midpoint flags are a separate field from interval flags, so this does not
                    // affect MajorInterval.
                    Settings.MidpointEnabled |= ContourTypes.Major;
                }
                else
                {
                    // Clears only Major from the midpoint flags.
                    Settings.MidpointEnabled &= ~ContourTypes.Major;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour midpoint label should be drawn for the minor contour interval
        /// </summary>
        public bool MinorMidpoint
        {
            get
            {
                return Settings.MidpointEnabled.HasFlag(ContourTypes.Minor);
            }

            set
            {
                if (value)
                {
                    // Adds Minor to the midpoint flags only.
                    Settings.MidpointEnabled |= ContourTypes.Minor;
                }
                else
                {
                    // Clears only Minor from the midpoint flags.
                    Settings.MidpointEnabled &= ~ContourTypes.Minor;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour midpoint label should be drawn for a user defined interval
        /// </summary>
        public bool UserMidpoint
        {
            get
            {
                return Settings.MidpointEnabled.HasFlag(ContourTypes.User);
            }

            set
            {
                if (value)
                {
                    // Adds User to the midpoint flags only.
                    Settings.MidpointEnabled |= ContourTypes.User;
                }
                else
                {
                    // Clears only User from the midpoint flags.
                    Settings.MidpointEnabled &= ~ContourTypes.User;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour start label should be draw for the major interval
        /// </summary>
        public bool MajorStart
        {
            get
            {
                return Settings.StartEnabled.HasFlag(ContourTypes.Major);
            }

            set
            {
                if (value)
                {
                    // Start flags are kept apart from the end flags, so enabling a start label
                    // does not enable an end label.
                    Settings.StartEnabled |= ContourTypes.Major;
                }
                else
                {
                    // Clears only Major from the start flags.
                    Settings.StartEnabled &= ~ContourTypes.Major;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour start label should be draw for the minor contour interval
        /// </summary>
        public bool MinorStart
        {
            get
            {
                return Settings.StartEnabled.HasFlag(ContourTypes.Minor);
            }

            set
            {
                if (value)
                {
                    // Adds Minor to the start flags only.
                    Settings.StartEnabled |= ContourTypes.Minor;
                }
                else
                {
                    // Clears only Minor from the start flags.
                    Settings.StartEnabled &= ~ContourTypes.Minor;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour start label should be drawn for a user defined interval
        /// </summary>
        public bool UserStart
        {
            get
            {
                return Settings.StartEnabled.HasFlag(ContourTypes.User);
            }

            set
            {
                if (value)
                {
                    // Adds User to the start flags only.
                    Settings.StartEnabled |= ContourTypes.User;
                }
                else
                {
                    // Clears only User from the start flags.
                    Settings.StartEnabled &= ~ContourTypes.User;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour end label should be draw for the major interval
        /// </summary>
        public bool MajorEnd
        {
            get
            {
                return Settings.EndEnabled.HasFlag(ContourTypes.Major);
            }

            set
            {
                if (value)
                {
                    // Sets Major in the end flags only, independently of StartEnabled.
                    Settings.EndEnabled |= ContourTypes.Major;
                }
                else
                {
                    // Clears only Major from the end flags.
                    Settings.EndEnabled &= ~ContourTypes.Major;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour end label should be draw for the minor contour interval
        /// </summary>
        public bool MinorEnd
        {
            get
            {
                return Settings.EndEnabled.HasFlag(ContourTypes.Minor);
            }

            set
            {
                if (value)
                {
                    // Adds Minor to the end flags only.
                    Settings.EndEnabled |= ContourTypes.Minor;
                }
                else
                {
                    // Clears only Minor from the end flags.
                    Settings.EndEnabled &= ~ContourTypes.Minor;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour end label should be drawn for a user defined interval
        /// </summary>
        public bool UserEnd
        {
            get
            {
                return Settings.EndEnabled.HasFlag(ContourTypes.User);
            }

            set
            {
                if (value)
                {
                    // Adds User to the end flags only.
                    Settings.EndEnabled |= ContourTypes.User;
                }
                else
                {
                    // Clears only User from the end flags.
                    Settings.EndEnabled &= ~ContourTypes.User;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour poi label should be draw for the major interval
        /// </summary>
        public bool MajorPoi
        {
            get
            {
                return Settings.PoiEnabled.HasFlag(ContourTypes.Major);
            }

            set
            {
                if (value)
                {
                    // Sets Major in the point of interest flags only.
                    Settings.PoiEnabled |= ContourTypes.Major;
                }
                else
                {
                    // Clears only Major from the point of interest flags.
                    Settings.PoiEnabled &= ~ContourTypes.Major;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour poi label should be draw for the minor contour interval
        /// </summary>
        public bool MinorPoi
        {
            get
            {
                return Settings.PoiEnabled.HasFlag(ContourTypes.Minor);
            }

            set
            {
                if (value)
                {
                    // Adds Minor to the point of interest flags only.
                    Settings.PoiEnabled |= ContourTypes.Minor;
                }
                else
                {
                    // Clears only Minor from the point of interest flags.
                    Settings.PoiEnabled &= ~ContourTypes.Minor;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour poi label should be drawn for a user defined interval
        /// </summary>
        public bool UserPoi
        {
            get
            {
                return Settings.PoiEnabled.HasFlag(ContourTypes.User);
            }

            set
            {
                if (value)
                {
                    // Adds User to the point of interest flags only.
                    Settings.PoiEnabled |= ContourTypes.User;
                }
                else
                {
                    // Clears only User from the point of interest flags.
                    Settings.PoiEnabled &= ~ContourTypes.User;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour vertical grid label should be draw for the major interval
        /// </summary>
        public bool MajorVerticalGrid
        {
            get
            {
                return Settings.VerticalGridEnabled.HasFlag(ContourTypes.Major);
            }

            set
            {
                if (value)
                {
                    // Vertical and horizontal grid flags are separate fields, so this leaves the
                    // horizontal grid labels untouched.
                    Settings.VerticalGridEnabled |= ContourTypes.Major;
                }
                else
                {
                    // Clears only Major from the vertical grid flags.
                    Settings.VerticalGridEnabled &= ~ContourTypes.Major;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour vertical grid label should be draw for the minor contour interval
        /// </summary>
        public bool MinorVerticalGrid
        {
            get
            {
                return Settings.VerticalGridEnabled.HasFlag(ContourTypes.Minor);
            }

            set
            {
                if (value)
                {
                    // Adds Minor to the vertical grid flags only.
                    Settings.VerticalGridEnabled |= ContourTypes.Minor;
                }
                else
                {
                    // Clears only Minor from the vertical grid flags.
                    Settings.VerticalGridEnabled &= ~ContourTypes.Minor;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour vertical grid label should be drawn for a user defined interval
        /// </summary>
        public bool UserVerticalGrid
        {
            get
            {
                return Settings.VerticalGridEnabled.HasFlag(ContourTypes.User);
            }

            set
            {
                if (value)
                {
                    // Adds User to the vertical grid flags only.
                    Settings.VerticalGridEnabled |= ContourTypes.User;
                }
                else
                {
                    // Clears only User from the vertical grid flags.
                    Settings.VerticalGridEnabled &= ~ContourTypes.User;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour horizontal grid label should be draw for the major interval
        /// </summary>
        public bool MajorHorizontalGrid
        {
            get
            {
                return Settings.HorizontalGridEnabled.HasFlag(ContourTypes.Major);
            }

            set
            {
                if (value)
                {
                    // Sets Major in the horizontal grid flags only.
                    Settings.HorizontalGridEnabled |= ContourTypes.Major;
                }
                else
                {
                    // Clears only Major from the horizontal grid flags.
                    Settings.HorizontalGridEnabled &= ~ContourTypes.Major;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour horizontal grid label should be draw for the minor contour interval
        /// </summary>
        public bool MinorHorizontalGrid
        {
            get
            {
                return Settings.HorizontalGridEnabled.HasFlag(ContourTypes.Minor);
            }

            set
            {
                if (value)
                {
                    // Adds Minor to the horizontal grid flags only.
                    Settings.HorizontalGridEnabled |= ContourTypes.Minor;
                }
                else
                {
                    // Clears only Minor from the horizontal grid flags.
                    Settings.HorizontalGridEnabled &= ~ContourTypes.Minor;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a major contour horizontal grid label should be drawn for a user defined interval
        /// </summary>
        public bool UserHorizontalGrid
        {
            get
            {
                return Settings.HorizontalGridEnabled.HasFlag(ContourTypes.User);
            }

            set
            {
                if (value)
                {
                    // Adds User to the horizontal grid flags only.
                    Settings.HorizontalGridEnabled |= ContourTypes.User;
                }
                else
                {
                    // Clears only User from the horizontal grid flags.
                    Settings.HorizontalGridEnabled &= ~ContourTypes.User;
                }

                RaisePropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Gets or sets a double representing the distance the first major interval label from the first major contour label
        /// </summary>
        public double MajorIntervalDistance
        {
            get
            {
                return Settings.MajorIntervalDistance;
            }

            set
            {
                // The value is stored unchecked, so zero or negative distances reach the cloned
                // settings as entered.
                Settings.MajorIntervalDistance = value;
                // Unlike the flag setters, distance setters announce their own property name, so
                // only bindings to this property refresh.
                RaisePropertyChanged(nameof(MajorIntervalDistance));
            }
        }

        /// <summary>
        /// Gets or sets a double representing the distance the first minor interval label from the first minor contour label
        /// </summary>
        public double MinorIntervalDistance
        {
            get
            {
                return Settings.MinorIntervalDistance;
            }

            set
            {
                // Stored unchecked into the cloned settings, with no range limit applied here.
                Settings.MinorIntervalDistance = value;
                RaisePropertyChanged(nameof(MinorIntervalDistance));
            }
        }

        /// <summary>
        /// Gets or sets a double representing the distance the first user interval label from the first user contour label
        /// </summary>
        public double UserIntervalDistance
        {
            get
            {
                return Settings.UserIntervalDistance;
            }

            set
            {
                // Stored unchecked, so a zero or negative user interval distance is kept as is.
                Settings.UserIntervalDistance = value;
                RaisePropertyChanged(nameof(UserIntervalDistance));
            }
        }

        /// <summary>
        /// Gets or sets a double representing the distance the first major vertical grid label from the first major contour label
        /// </summary>
        public double MajorVerticalGridDistance
        {
            get
            {
                return Settings.MajorVerticalGridDistance;
            }

            set
            {
                // Stored unchecked into the cloned settings.
                Settings.MajorVerticalGridDistance = value;
                RaisePropertyChanged(nameof(MajorVerticalGridDistance));
            }
        }

        /// <summary>
        /// Gets or sets a double representing the distance the first minor vertical grid label from the first minor contour label
        /// </summary>
        public double MinorVerticalGridDistance
        {
            get
            {
                return Settings.MinorVerticalGridDistance;
            }

            set
            {
                // Stored unchecked into the cloned settings.
                Settings.MinorVerticalGridDistance = value;
                RaisePropertyChanged(nameof(MinorVerticalGridDistance));
            }
        }

        /// <summary>
        /// Gets or sets a double representing the distance the first user vertical grid label from the first user contour label
        /// </summary>
        public double UserVerticalGridDistance
        {
            get
            {
                return Settings.UserVerticalGridDistance;
            }

            set
            {
                // Stored unchecked into the cloned settings.
                Settings.UserVerticalGridDistance = value;
                RaisePropertyChanged(nameof(UserVerticalGridDistance));
            }
        }

        /// <summary>
        /// Gets or sets a double representing the distance the first major horizontal grid label from the first major contour label
        /// </summary>
        public double MajorHorizontalGridDistance
        {
            get
            {
                return Settings.MajorHorizontalGridDistance;
            }

            set
            {
                // Stored unchecked into the cloned settings.
                Settings.MajorHorizontalGridDistance = value;
                RaisePropertyChanged(nameof(MajorHorizontalGridDistance));
            }
        }

        /// <summary>
        /// Gets or sets a double representing the distance the first minor horizontal grid label from the first minor contour label
        /// </summary>
        public double MinorHorizontalGridDistance
        {
            get
            {
                return Settings.MinorHorizontalGridDistance;
            }

            set
            {
                // Stored unchecked into the cloned settings.
                Settings.MinorHorizontalGridDistance = value;
                RaisePropertyChanged(nameof(MinorHorizontalGridDistance));
            }
        }
        
        /// <summary>
        /// Gets or sets a double representing the distance the first user horizontal grid label from the first user contour label
        /// </summary>
        public double UserHorizontalGridDistance
        {
            get
            {
                return Settings.UserHorizontalGridDistance;
            }

            set
            {
                // Stored unchecked, and only this property name is raised, not Settings.
                Settings.UserHorizontalGridDistance = value;
                RaisePropertyChanged(nameof(UserHorizontalGridDistance));
            }
        }

        #endregion
    }
}

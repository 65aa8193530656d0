using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.Utils;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.Wpf.Shared.Commands;
using Region = TELBEZO.CIM.EarthworkProcessor.Models.Region;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    /// <summary>
    /// Wrapper around <see cref="Region"/> used for our <see cref="RegionListControl"/>
    /// </summary>
    internal partial class RegionWrapper : ModelWrapper<Region>
    {
        #region Constructors / Destructors

            /// <inheritdoc />
            /// <summary>
            /// Initializes a new instance of the <see cref="T:TELBEZO.CIM.EarthworkProcessor.Wrappers.RegionWrapper" /> class.
            /// </summary>
            /// <param name="model">The model.</param>
            public RegionWrapper(Region model) : base(model)
            {
                // The command is built once here; its setter is private, so bindings see one
                // instance for the wrapper's lifetime.
                ZoomToRegionCommand = new AddInRelayCommand(ZoomToRegion);
            }

            #endregion

        #region Columns

            /// <summary>
            /// Gets or sets the handle.
            /// </summary>
            /// <value>The handle.</value>
            public Handle Handle
            {
                // Values are read from and written to the wrapped model through the base class by
                // property name, so the property name must match the model member.
                get => GetValue<Handle>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets the name.
            /// </summary>
            /// <value>The name.</value>
            public string Name
            {
                get => GetValue<string>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets the name of the display.
            /// </summary>
            /// <value>The name of the display.</value>
            [StringLength(100, ErrorMessage = "Name cannot exceed 100 characters.")]
            [Required]
            public string DisplayName
            {
                get => GetValue<string>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets the layer.
            /// </summary>
            /// <value>The layer.</value>
            public string LayerName
            {
                get => GetValue<string>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets the subgrade depth.
            /// </summary>
            /// <value>The subgrade depth.</value>
            public string SubgradeDepth
            {
                // Held as text so it can show a placeholder or formatted value rather than only a
                // number.
                get => GetValue<string>();
                set => SetValue(value);
            }

        /// <summary>
        /// Gets or sets the overridden subgrade depth.
        /// </summary>
        /// <value>The overridden subgrade depth.</value>
        public double OverridenSubgradeDepth
        {
            // Used together with IsOverrideSubgradeDepth; the value carries meaning only when that
            // flag is set.
            get => GetValue<double>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is override subgrade depth.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is override subgrade depth; otherwise, <c>false</c>.
        /// </value>
        public bool IsOverrideSubgradeDepth
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

            /// <summary>
            /// Gets or sets the cut factor.
            /// </summary>
            /// <value>The cut factor.</value>
            [Required]
            [Range(0.0, 999.0, ErrorMessage = "Please enter valid double Number")]
            public double CutFactor
            {
                get => GetValue<double>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets the fill factor.
            /// </summary>
            /// <value>The fill factor.</value>
            [Required]
            [Range(0.0, 999.0, ErrorMessage = "Please enter valid double Number")]
            public double FillFactor
            {
                get => GetValue<double>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets the cut.
            /// </summary>
            /// <value>The cut.</value>
            public string Cut
            {
                get => GetValue<string>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets the fill.
            /// </summary>
            /// <value>The fill.</value>
            public string Fill
            {
                get => GetValue<string>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets the net.
            /// </summary>
            /// <value>The net.</value>
            public string Net
            {
                get => GetValue<string>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets the stripping depth.
            /// </summary>
            /// <value>The stripping depth.</value>
            [Range(0.0, double.MaxValue, ErrorMessage = "Please enter valid number!")]
            public double StrippingDepth
            {
                get => GetValue<double>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets the stripping volume.
            /// </summary>
            /// <value>The stripping volume.</value>
            public string StrippingVolume
            {
                get => GetValue<string>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets a value indicating whether the label should be included in the earthwork calculation.
            /// </summary>
            /// <value>
            ///   <c>true</c> if label should be included; otherwise, <c>false</c>.
            /// </value>
            public bool IncludeLabel
            {
                get => GetValue<bool>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets or sets a value indicating whether this object is shaded to denote whether it should be included
            ///     in the earthwork calculation.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance is shaded; otherwise, <c>false</c>.
            /// </value>
            public bool IncludeShade
            {
                get => GetValue<bool>();
                set => SetValue(value);
            }

            /// <summary>
            /// Gets the area.
            /// </summary>
            /// <value>The area.</value>
            public double Area => GetValue<double>();
        #endregion

        #region Propeties

            private bool _isIllegalBoundedPolygon;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is illegal bounded polygon.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is illegal bounded polygon; otherwise, <c>false</c>.
        /// </value>
        public bool IsIllegalBoundedPolygon
        {
            get => _isIllegalBoundedPolygon;
            set
            {
                // Raised on every set, even when the value is unchanged, because this flag is kept
                // on the wrapper, not the model.
                _isIllegalBoundedPolygon = value;
                OnPropertyChanged(nameof(IsIllegalBoundedPolygon));
            }
        }

        private bool _isSelected;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Selection is UI state only and is never written to the model.
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

            #endregion

        #region Commands
            private void ZoomToRegion(object o)
            {
                // Zooms to the drawing object by its handle with a 1.75 factor; the point passed
                // is the origin.
                ZoomUtils.ZoomObject(Handle, 1.75, new Point3d());
            }

            public ICommand ZoomToRegionCommand { get; private set; }

            #endregion

            internal void ClearResult()
            {
                // Results are reset to the "---" placeholder, which is why these columns are
                // strings rather than numbers.
                Cut = Fill = Net = StrippingVolume = @"---";
            }
        }
}

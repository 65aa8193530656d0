/*
 * Wraps a Models.Region for binding, exposing its handle, names, layer and style text, cut and
 * fill factors, volume texts and display flags through the base class's GetValue and SetValue.
 * Data-annotation attributes declare the limits on DisplayName, the factors and the stripping
 * depth. The two subgrade-override properties keep their values in fields on the wrapper instead
 * of the model, and ClearVolumes blanks the volume texts.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.Models;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    using System;
    using System.ComponentModel.DataAnnotations;

    internal class RegionWrapper : ModelWrapper<Models.Region>
    {
        public RegionWrapper(Models.Region model) : base(model)
        {
        }

        public Handle Handle
        {
            get { return GetValue<Handle>(); }
            set { SetValue(value); }
        }

        public string Name
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }


        /// <summary>
        /// DisplayName must be present under Required and may be at most 100 characters long.
        /// </summary>
        [Required]
        [StringLength(100, ErrorMessage = "Name cannot exceed 100 characters.")]
        public string DisplayName
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public string LayerName
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public string LayerDescription
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public string StyleName
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public string StyleDescription
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public string SubgradeDepth
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Held in a field on the wrapper rather than passed through SetValue, so this class does
        /// not write it to the model.
        /// </summary>
        public double OverridenSubgradeDepth
        {
            get { return _overridenSubgradeDepth; }
            set
            {
                _overridenSubgradeDepth = value;
                OnPropertyChanged("Override Subgrade Depth");
            }
        }

        public bool IsOverrideSubgradeDepth
        {
            get { return _isOverrideSubgradeDepth; }
            set
            {
                _isOverrideSubgradeDepth = value;
                OnPropertyChanged("_IsOverrideSubgradeDepth");
            }
        }


        public double _overridenSubgradeDepth;
        private bool _isOverrideSubgradeDepth;


        /// <summary>
        /// Accepts 0 through 999 inclusive, so 1.25 passes while -0.5 or 1000 fails the range
        /// check.
        /// </summary>
        [Required]
        [Range(0, 999, ErrorMessage = "Please enter valid double Number")]
        public double CutFactor
        {
            get { return GetValue<double>(); }
            set { SetValue(value); }

        }

        [Required]
        [Range(0, 999, ErrorMessage = "Please enter valid double Number")]
        public double FillFactor
        {
            get { return GetValue<double>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Volume results are held as text, which lets ClearVolumes set them to an empty string.
        /// </summary>
        public string Cut
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public string Fill
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public string Net
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Any non-negative depth passes; only negative values fail the range.
        /// </summary>
        [Range(0d, double.MaxValue, ErrorMessage = "Please enter valid number!")]
        public double StrippingDepth
        {
            get { return GetValue<double>(); }
            set { SetValue(value); }
        }

        public string StrippingVolume
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public bool IncludeLabel
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public bool IncludeShade
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Has no setter, so bindings can read the area but cannot write it.
        /// </summary>
        public double Area
        {
            get { return GetValue<double>(); }
        }


        internal void ClearVolumes()
        {
            // The chained assignment runs right to left: StrippingVolume is set to an empty string
            // first, then Net, and the same value lands in VolumeValue for Fill and Cut, so all
            // four volume texts end up empty, each through its own setter.
            var VolumeValue = Net = StrippingVolume = "";
            Fill = VolumeValue;
            Cut = VolumeValue;
        }
    }
}

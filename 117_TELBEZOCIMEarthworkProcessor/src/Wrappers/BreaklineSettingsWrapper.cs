namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    using TELBEZO.CIM.EarthworkProcessor.Models;
    using TELBEZO.Wpf.Shared;

    /// <summary>
    /// Provides a wrapper for the Models.BreaklineSettings object.
    /// </summary>
    /// <seealso cref="TELBEZO.Wpf.Shared.ModelWrapper{TELBEZO.CIM.EarthworkProcessor.Models.BreaklineSettings}" />
    internal partial class BreaklineSettingsWrapper : ModelWrapper<BreaklineSettings>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BreaklineSettingsWrapper"/> class.
        /// </summary>
        /// <param name="breaklineSettings">The breakline settings.</param>
        public BreaklineSettingsWrapper(BreaklineSettings breaklineSettings)
            : base(breaklineSettings)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether [supp distance check].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [supp distance check]; otherwise, <c>false</c>.
        /// </value>
        public bool SuppDistanceCheck
        {
            // Every property is read and written through ModelWrapper by its string name. Each
            // literal must exactly match the property name on the BreaklineSettings model.
            get => this.GetValue<bool>("SuppDistanceCheck");
            // Writes go through ModelWrapper.SetValue rather than straight to the model field, so
            // the wrapper's own set logic runs.
            set => this.SetValue(value, "SuppDistanceCheck");
        }

        /// <summary>
        /// Gets or sets the supp distance.
        /// </summary>
        /// <value>
        /// The supp distance.
        /// </value>
        public double SuppDistance
        {
            // Paired with SuppDistanceCheck, which holds the on or off flag for this distance.
            get => this.GetValue<double>("SuppDistance");
            set => this.SetValue(value, "SuppDistance");
        }

        /// <summary>
        /// Gets or sets the supp mid ord distance.
        /// </summary>
        /// <value>
        /// The supp mid ord distance.
        /// </value>
        public double SuppMidOrdDistance
        {
            get => this.GetValue<double>("SuppMidOrdDistance");
            set => this.SetValue(value, "SuppMidOrdDistance");
        }

        /// <summary>
        /// Gets or sets a value indicating whether [weeding distance check].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [weeding distance check]; otherwise, <c>false</c>.
        /// </value>
        public bool WeedingDistanceCheck
        {
            // Each weeding value sits beside its own Check flag. The flag and the number are
            // copied separately, so turning a check off leaves its stored value unchanged.
            get => this.GetValue<bool>("WeedingDistanceCheck");
            set => this.SetValue(value, "WeedingDistanceCheck");
        }

        /// <summary>
        /// Gets or sets the weeding distance.
        /// </summary>
        /// <value>
        /// The weeding distance.
        /// </value>
        public double WeedingDistance
        {
            get => this.GetValue<double>("WeedingDistance");
            set => this.SetValue(value, "WeedingDistance");
        }

        /// <summary>
        /// Gets or sets a value indicating whether [weeding angle check].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [weeding angle check]; otherwise, <c>false</c>.
        /// </value>
        public bool WeedingAngleCheck
        {
            get => this.GetValue<bool>("WeedingAngleCheck");
            set => this.SetValue(value, "WeedingAngleCheck");
        }

        /// <summary>
        /// Gets or sets the weeding angle.
        /// </summary>
        /// <value>
        /// The weeding angle.
        /// </value>
        public double WeedingAngle
        {
            get => this.GetValue<double>("WeedingAngle");
            set => this.SetValue(value, "WeedingAngle");
        }


        /// <summary>
        /// Gets a new Models.BreaklineSettings built from the wrapped values.
        /// </summary>
        /// <returns>The breaklineSettings object.</returns>
        internal BreaklineSettings GetBreaklineSettings()
        {
            // Builds a new instance rather than returning the wrapped model. Later edits to the
            // wrapper therefore do not reach the returned object. Any property added to the
            // wrapper must also be copied here, or it will be dropped.
            return new BreaklineSettings
            {
                SuppDistanceCheck = this.SuppDistanceCheck,
                SuppDistance = this.SuppDistance,
                SuppMidOrdDistance = this.SuppMidOrdDistance,

                WeedingDistanceCheck = this.WeedingDistanceCheck,
                WeedingDistance = this.WeedingDistance,

                WeedingAngleCheck = this.WeedingAngleCheck,
                WeedingAngle = this.WeedingAngle
            };
        }
    }
}

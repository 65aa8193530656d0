/*
 * Wraps a SurfacesStyles model so that its six surface values can be bound and edited through
 * ModelWrapper's GetValue and SetValue. ExtractEntity copies the current wrapper values into a new
 * SurfacesStyles, giving callers a separate object rather than the wrapped one.
 */
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    partial class SufacesStylesWrapper : ModelWrapper<Models.SurfacesStyles>
    {
        #region Constructors

        /// <summary>
        /// The model is handed to ModelWrapper, which supplies the initial property values read by
        /// GetValue.
        /// </summary>
        public SufacesStylesWrapper( Models.SurfacesStyles surveySettings ) : base(surveySettings)
        {
        }


        #endregion

        #region Properties

        /// <summary>
        /// Each of the following properties uses the same long-valued get and set pair through the
        /// base class, with no validation.
        /// </summary>
        public long SubgradeDepthSurface
        {
            get => GetValue<long>();
            set => SetValue(value);
        }


        public long SubgradeTINSurface
        {
            get => GetValue<long>();
            set => SetValue(value);
        }



        public long SubgradeVolSurface
        {
            get => GetValue<long>();
            set => SetValue(value);
        }

        public long EarthworkSurface
        {
            get => GetValue<long>();
            set => SetValue(value);
        }


        public long StrippingDepthSurface
        {
            get => GetValue<long>();
            set => SetValue(value);
        }

        public long StrippingVolSurface
        {
            get => GetValue<long>();
            set => SetValue(value);
        }


        #endregion


        #region Public methods    

        /// <summary>
        /// Builds a fresh model from the current wrapper values. Later edits to the wrapper do not
        /// reach an entity already extracted, and the wrapped model itself is not returned.
        /// </summary>
        internal Models.SurfacesStyles ExtractEntity()
        {
            return new Models.SurfacesStyles()
            {
                SubgradeDepthSurface = this.SubgradeDepthSurface,
                SubgradeTINSurface = this.SubgradeTINSurface,
                SubgradeVolSurface = this.SubgradeVolSurface,
                EarthworkSurface = this.EarthworkSurface,
                StrippingDepthSurface = this.StrippingDepthSurface,
                StrippingVolSurface = this.StrippingVolSurface
            };
        }

        #endregion
    }
}

/*
 * Holds the user's settings for placing profile view shapes and their masking blocks, and checks
 * them before use. Distances, offsets and the scale are kept as strings and are only parsed inside
 * CheckSettings, through SheetGenerator.DoValidateDouble and DoValidateScale. The constructor sets
 * the starting values. CheckSettings also reads the layer and block names held in a
 * GeneralSettings object. It runs its checks in a fixed order and stops at the first failure, so
 * the user sees a single error balloon for each call.
 */
using System;
using TELBEZO.Analytics.Client;
using TELBEZO.Authentication.Shared.AddIn;
using TELBEZO.Util.DebugTools;
using TELBEZO.Analytics.Shared;
using TELBEZO.Util.CommonDialogs;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.ApplicationServices;
using TELBEZO.Client.Shared.ProductProvision;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Serializable marks this type for runtime serialization, which works on fields. Renaming or
    /// retyping a backing field therefore changes what gets written and read, even when the public
    /// property stays the same.
    /// </summary>
    [Serializable]
    public class ProfileViewShapesSettings
    {

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private string _matchAlignmentName;
        public string MatchAlignmentName
        {
            get
            {
                return _matchAlignmentName;
            }
            set { _matchAlignmentName = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private bool _positionAlignWithPlanMatchline;
        /// <summary>
        /// The constructor sets only this positioning flag to true; the offset and centered flags
        /// keep the default false. When this flag is true, CheckSettings requires a match
        /// alignment, plan print area block name and plan viewshape layer.
        /// </summary>
        public bool PositioningAlignWithPlanMatchline
        {
            get
            {
                return _positionAlignWithPlanMatchline;
            }
            set { _positionAlignWithPlanMatchline = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private bool _positionOffsetFromProfileViewPoint;
        public bool PositioningOffsetFromInsertionPointOfProfileView
        {
            get
            {
                return _positionOffsetFromProfileViewPoint;
            }
            set { _positionOffsetFromProfileViewPoint = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private bool _positionCentered;
        public bool PositioningCentered
        {
            get
            {
                return _positionCentered;
            }
            set { _positionCentered = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private string _distanceToAlign;
        /// <summary>
        /// Stored as text. A blank value is allowed and skips the parse check; any other value must
        /// pass DoValidateDouble when plan matchline alignment is on.
        /// </summary>
        public string DistanceToAlign
        {
            get
            {
                return _distanceToAlign;
            }
            set { _distanceToAlign = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private string _xOffset;
        /// <summary>
        /// Checked on every CheckSettings call, whichever positioning flag is set, so the
        /// constructor's default must pass DoValidateDouble.
        /// </summary>
        public string XOffset
        {
            get
            {
                return _xOffset;
            }
            set { _xOffset = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private string _yOffset;
        public string YOffset
        {
            get
            {
                return _yOffset;
            }
            set { _yOffset = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private string _viewportScale;
        /// <summary>
        /// Checked with DoValidateScale rather than DoValidateDouble, so this string follows the
        /// scale format that method accepts.
        /// </summary>
        public string ViewportScale
        {
            get
            {
                return _viewportScale;
            }
            set { _viewportScale = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private bool _maskingOverBufferArea;
        /// <summary>
        /// When true, CheckSettings requires both MaskingBlockName and MaskingBlockLayer to be
        /// non-blank.
        /// </summary>
        public bool MaskingOverBufferArea
        {
            get
            {
                return _maskingOverBufferArea;
            }
            set { _maskingOverBufferArea = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private string _maskingBlockName;
        public string MaskingBlockName
        {
            get
            {
                return _maskingBlockName;
            }
            set { _maskingBlockName = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private string _maskingBlockLayer;
        public string MaskingBlockLayer
        {
            get
            {
                return _maskingBlockLayer;
            }
            set { _maskingBlockLayer = value; }
        }

        /// <summary>
        /// Do not refer to backing field directly unless during parameter retrieval.
        /// </summary>
        private string _maskingHorizontalOffset;
        /// <summary>
        /// An empty string skips the parse check, but a whitespace-only string is not empty and
        /// still goes to DoValidateDouble.
        /// </summary>
        public string MaskingHorizontalOffset
        {
            get
            {
                return _maskingHorizontalOffset;
            }
            set { _maskingHorizontalOffset = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ProfileViewShapesSettings()
        {
            _matchAlignmentName = Strings.DefaultMatchAlignmentName;
            // PositioningOffsetFromInsertionPointOfProfileView and PositioningCentered are not
            // assigned here, so they start as false.
            _positionAlignWithPlanMatchline = true;
            // Empty means no distance was given, and CheckSettings lets that through.
            _distanceToAlign = string.Empty;
            _xOffset = Strings.DefaultValue;
            _yOffset = Strings.DefaultValue;
            _viewportScale = Strings.DefaultViewportScale;
            _maskingOverBufferArea = true;
            _maskingBlockName = Strings.DefaultMaskingBlockName;
            _maskingBlockLayer = Strings.DefaultValue;
            _maskingHorizontalOffset = Strings.DefaultValue;
        }

        /// <summary>
        /// Returns true only when every check below passes. On the first failed check it shows one
        /// error balloon, passing showTip through, and returns false without running the later
        /// checks.
        /// </summary>
        internal bool CheckSettings(GeneralSettings generalSettings, bool showTip)
        {
            // The first four checks apply only with plan matchline alignment. With it off, an
            // empty MatchAlignmentName passes, and the checks effectively begin at XOffset.
            if (PositioningAlignWithPlanMatchline && string.IsNullOrWhiteSpace(MatchAlignmentName))
            {
                Common.ShowErrorBalloon(Strings.PleaseSelectMatchAlign, showTip);
                return false;
            }
            if(PositioningAlignWithPlanMatchline && string.IsNullOrWhiteSpace(generalSettings.PlanPrintAreaBlockName))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterPrintAreaPlanName, showTip);
                return false;
            }
            if (PositioningAlignWithPlanMatchline && string.IsNullOrWhiteSpace(generalSettings.PlanViewshapeLayer))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterPlanViewshapeLayer, showTip);
                return false;
            }
            // For example, with alignment on: DistanceToAlign "" skips this check and moves on. A
            // non-blank value that DoValidateDouble rejects stops here with the distance error.
            if (PositioningAlignWithPlanMatchline && !string.IsNullOrWhiteSpace(DistanceToAlign) && !SheetGenerator.DoValidateDouble(DistanceToAlign, out _))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterValidDistanceToAlign, showTip);
                return false;
            }
            // The parsed value is thrown away; the check only proves that the text can be parsed.
            if (!SheetGenerator.DoValidateDouble(XOffset, out _))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterValidXOffset, showTip);
                return false;
            }
            if (!SheetGenerator.DoValidateDouble(YOffset, out _))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterValidYOffset, showTip);
                return false;
            }
            // IsNullOrEmpty is used here, unlike the IsNullOrWhiteSpace guard on DistanceToAlign.
            if(!string.IsNullOrEmpty(MaskingHorizontalOffset) && !SheetGenerator.DoValidateDouble(MaskingHorizontalOffset, out _))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterValidMaskingHorizontalOffset, showTip);
                return false;
            }
            // These three GeneralSettings checks run whatever the flags are, because every profile
            // viewshape needs its layer and its print area block.
            if (string.IsNullOrWhiteSpace(generalSettings.ProfileViewshapeLayer))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterProfileViewshapeLayer, showTip);
                return false;
            }
            if (string.IsNullOrWhiteSpace(generalSettings.ProfilePrintAreaBlockLayer))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterProfilePrintAreaBlockLayer, showTip);
                return false;
            }
            if (string.IsNullOrWhiteSpace(generalSettings.ProfilePrintAreaBlockName))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterPrintAreaProfileName, showTip);
                return false;
            }
            if (!SheetGenerator.DoValidateScale(ViewportScale, out _))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterValidViewportScale, showTip);
                return false;
            }
            // A masking block is needed only when masking over the buffer area is on. With it off,
            // the block name and layer may be blank.
            if (MaskingOverBufferArea && string.IsNullOrWhiteSpace(MaskingBlockName))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterMaskingBlockName, showTip);
                return false;
            }
            if (MaskingOverBufferArea && string.IsNullOrWhiteSpace(MaskingBlockLayer))
            {
                Common.ShowErrorBalloon(Strings.PleaseEnterMaskingBlockLayer, showTip);
                return false;
            }
            // Reached only after all checks above have passed.
            return true;
        }
    }
}

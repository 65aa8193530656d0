/*
 * Holds the user's options for laying viewshapes, matchlines and tick marks along an alignment,
 * and checks them before generation. Numeric options are stored as text and only parsed inside
 * Validate. Validate parses them through SheetGenerator's length and scale helpers, together with
 * the shared GeneralSettings and the chosen alignment. It stops at the first problem, reports it
 * through Common.ShowError and returns false. It only reads the settings and changes none of them.
 */
using Autodesk.Aec.Geometry;
using Autodesk.AutoCAD.BoundaryRepresentation;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.SheetGenerator.Classes.Models;
using System;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.Settings;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.SheetGenerator
{
    [Serializable]
    public class ViewShapesSettings
    {
        public bool AvoidVertices { get; set; }
        public string AlignmentName { get; set; } = "Alignment 1";
        public string StartStation { get; set; } = "0 + 00";
        public string EndStation { get; set; } = "1 + 00";
        /// <summary>
        /// Length text, parsed only when AvoidVertices is set; it must then be positive and at most
        /// half the matchline spacing.
        /// </summary>
        public string VertexBuffer { get; set; } = "5";
        public string TickMarkLayer { get; set; } = "0";
        public bool ClippingAtMatchLine { get; set; } = true;
        public bool PositioningCentered { get; set; } = true;
        /// <summary>
        /// Checked only when PositioningCentered is false, so unparsable text is accepted while
        /// centering is on.
        /// </summary>
        public string PositioningOffset { get; set; } = "10";
        public string DistanceBetweenMatchLines { get; set; } = "100";
        /// <summary>
        /// Blank or whitespace turns station rounding off; otherwise it must be a positive length
        /// that divides DistanceBetweenMatchLines evenly.
        /// </summary>
        public string RoundStationToNearest { get; set; } = "10";
        public bool AutoDistanceBetweenMatchLines { get; set; } = true;
        public bool CreateTickMarks { get; set; } = true;
        public bool StartStationTickMarkClipping { get; set; }
        public bool EndStationTickMarkClipping { get; set; }
        public bool StartStationMatchlineAndTickMark { get; set; }
        public bool EndStationMatchlineAndTickMark { get; set; }
        /// <summary>
        /// Backed by a field created up front, so Validate can read its Avoid flags and buffers on
        /// a fresh instance; it must not be null when Validate runs.
        /// </summary>
        public MatchlineAvoidObjectType MatchlineAvoidObjectType { get => _matchlineAvoidObjectType; set => _matchlineAvoidObjectType = value; }

        MatchlineAvoidObjectType _matchlineAvoidObjectType = new MatchlineAvoidObjectType();

        /// <summary>
        /// Runs the checks in a fixed order and returns false at the first failure, so only one
        /// message is shown per call; showMessages is passed to Common.ShowError on every failure.
        /// generalSettings is dereferenced without a null test and must be supplied, whereas a null
        /// alignment is reported rather than thrown on.
        /// </summary>
        internal bool Validate(GeneralSettings generalSettings, Civil3DAlignment civil3DAlignment, bool showMessages)
        {
            if (civil3DAlignment == null)
            {
                Common.ShowError("No valid alignment has been selected.", showMessages);
                return false;
            }

            // The parsed scale is not kept; this only confirms that the viewport scale text from
            // the general settings can be read.
            if (!SheetGenerator.TryGetScaleValue(generalSettings.ViewportScale, out var result))
            {
                Common.ShowError("The specified scale value is invalid.", showMessages);
                return false;
            }
            if (!civil3DAlignment.TryGetDistanceAtStation(StartStation, out var stationDistanceValue))
            {
                Common.ShowError("The specified start station is invalid.", showMessages);
                return false;
            }
            if (!civil3DAlignment.TryGetDistanceAtStation(EndStation, out var stationDistanceValue2))
            {
                Common.ShowError("The specified end station is invalid.", showMessages);
                return false;
            }
            // Only an end lying strictly before the start fails; equal start and end stations are
            // accepted.
            if (stationDistanceValue2 < stationDistanceValue)
            {
                Common.ShowError("The specified start station is after the specified end station.", showMessages);
                return false;
            }
            // The block name and layer checks only test for blank text; whether the block or the
            // layers exist in the drawing is not checked here.
            if (string.IsNullOrWhiteSpace(generalSettings.PlanPrintAreaBlockName))
            {
                Common.ShowError("There is no Print Area Block selected.", showMessages);
                return false;
            }
            if (string.IsNullOrWhiteSpace(generalSettings.PlanPrintAreaBlockLayer))
            {
                Common.ShowError("The print area block layer is invalid.", showMessages);
                return false;
            }
            if (string.IsNullOrWhiteSpace(TickMarkLayer))
            {
                Common.ShowError("The tick mark layer is invalid.", showMessages);
                return false;
            }
            if (string.IsNullOrWhiteSpace(generalSettings.PlanViewshapeLayer))
            {
                Common.ShowError("The viewshape layer is invalid.", showMessages);
                return false;
            }
            bool positioningCentered = PositioningCentered;
            if (!positioningCentered)
            {
                string positioningOffset = PositioningOffset;
                // stationDistanceValue is reused as the out target; its station value is no longer
                // needed after the order check above.
                if (!SheetGenerator.TryParseLengthValue(positioningOffset, out stationDistanceValue))
                {
                    Common.ShowError("The specified offset value is invalid.", showMessages);
                    return false;
                }
            }
            // From here on stationDistanceValue2 holds the matchline spacing, not the end-station
            // distance, and the rounding and vertex buffer checks below compare against it. A
            // spacing of zero or less is rejected.
            if (!SheetGenerator.TryParseLengthValue(DistanceBetweenMatchLines, out stationDistanceValue2) || stationDistanceValue2 <= 0d)
            {
                Common.ShowError("The specified value for distance between matchlines is invalid.", showMessages);
                return false;
            }
            if (!string.IsNullOrWhiteSpace(RoundStationToNearest))
            {
                if (!SheetGenerator.TryParseLengthValue(RoundStationToNearest, out double result2) || result2 <= 0.0)
                {
                    Common.ShowError("The specified value for rounding stations is invalid.", showMessages);
                    return false;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(RoundStationToNearest))
                    {
                        // The ratio of spacing to rounding step must match GetRoundedValue of that
                        // ratio at step 1.0 to within 1E-08, and the spacing must span at least
                        // two steps. Example: spacing 10 with step 10 fails because 10 < 2 × 10,
                        // while spacing 20 meets the two-step part.
                        if (Math.Abs(stationDistanceValue2 / result2 - SheetGenerator.GetRoundedValue(stationDistanceValue2 / result2, 1.0)) > 1E-08 || stationDistanceValue2 < 2.0 * result2)
                        {
                            Common.ShowError("The distance between matchlines is not multiples of the specified rounding value for stations.", showMessages);

                            return false;
                        }
                    }
                    // The general buffer must be positive and no more than half the spacing.
                    // Example: spacing 100 accepts a buffer of 5 or 50 but rejects 60, since 100 <
                    // 120.
                    if (AvoidVertices && (!SheetGenerator.TryParseLengthValue(VertexBuffer, out result2) || result2 <= 0.0 || stationDistanceValue2 < 2.0 * result2))
                    {
                        Common.ShowError("The specified vertex buffer is invalid. Must be positive and no more than half of the distance between matchlines.", showMessages);

                        return false;
                    }
                    // Each object-specific buffer is parsed only when its Avoid flag is on and
                    // need only be positive; unlike the general buffer, it is not limited by the
                    // spacing.
                    if (MatchlineAvoidObjectType.AvoidBlockVertices && (!SheetGenerator.TryParseLengthValue(MatchlineAvoidObjectType.VertexBufferBlock, out result2) || result2 <= 0.0))
                    {
                        Common.ShowError("The specified vertex buffer for Blocks is invalid. Must be positive.", showMessages);

                        return false;
                    }
                    if (MatchlineAvoidObjectType.AvoidCogoVertices && (!SheetGenerator.TryParseLengthValue(MatchlineAvoidObjectType.VertexBufferCogoPoint, out result2) || result2 <= 0.0))
                    {
                        Common.ShowError("The specified vertex buffer for Cogo/Survey Points is invalid. Must be positive.", showMessages);

                        return false;
                    }
                    if (MatchlineAvoidObjectType.AvoidCrossAlignmentVertices && (!SheetGenerator.TryParseLengthValue(MatchlineAvoidObjectType.VertexBufferAlignment, out result2) || result2 <= 0.0))
                    {
                        Common.ShowError("The specified vertex buffer for Crossing Alignments is invalid. Must be positive.", showMessages);

                        return false;
                    }
                    if (MatchlineAvoidObjectType.AvoidPipeVertices && (!SheetGenerator.TryParseLengthValue(MatchlineAvoidObjectType.VertexBufferPipe, out result2) || result2 <= 0.0))
                    {
                        Common.ShowError("The specified vertex buffer for Pipe Networks is invalid. Must be positive.", showMessages);

                        return false;
                    }
                    if (MatchlineAvoidObjectType.AvoidPressureVertices && (!SheetGenerator.TryParseLengthValue(MatchlineAvoidObjectType.VertexBufferPressure, out result2) || result2 <= 0.0))
                    {
                        Common.ShowError("The specified vertex buffer for Appurtenances and Fittings is invalid. Must be positive.", showMessages);

                        return false;
                    }
                    // Reached only when station rounding is set and every rounding and buffer
                    // check has passed.
                    return true;
                }

            }
            else
            {
                // Rounding is off here, so the multiple-of-step test is skipped. The buffer checks
                // below repeat those in the rounding branch, so a change to one set must be made
                // to the other.
                if (AvoidVertices && (!SheetGenerator.TryParseLengthValue(VertexBuffer, out double result2) || result2 <= 0.0 || stationDistanceValue2 < 2.0 * result2))
                {
                    Common.ShowError("The specified vertex buffer is invalid. Must be positive and no more than half of the distance between matchlines.", showMessages);

                    return false;
                }
                if (MatchlineAvoidObjectType.AvoidBlockVertices && (!SheetGenerator.TryParseLengthValue(MatchlineAvoidObjectType.VertexBufferBlock, out result2) || result2 <= 0.0))
                {
                    Common.ShowError("The specified vertex buffer for Blocks is invalid. Must be positive.", showMessages);

                    return false;
                }
                if (MatchlineAvoidObjectType.AvoidCogoVertices && (!SheetGenerator.TryParseLengthValue(MatchlineAvoidObjectType.VertexBufferCogoPoint, out result2) || result2 <= 0.0))
                {
                    Common.ShowError("The specified vertex buffer for Cogo/Survey Points is invalid. Must be positive.", showMessages);

                    return false;
                }
                if (MatchlineAvoidObjectType.AvoidCrossAlignmentVertices && (!SheetGenerator.TryParseLengthValue(MatchlineAvoidObjectType.VertexBufferAlignment, out result2) || result2 <= 0.0))
                {
                    Common.ShowError("The specified vertex buffer for Crossing Alignments is invalid. Must be positive.", showMessages);

                    return false;
                }
                if (MatchlineAvoidObjectType.AvoidPipeVertices && (!SheetGenerator.TryParseLengthValue(MatchlineAvoidObjectType.VertexBufferPipe, out result2) || result2 <= 0.0))
                {
                    Common.ShowError("The specified vertex buffer for Pipe Networks is invalid. Must be positive.", showMessages);

                    return false;
                }
                if (MatchlineAvoidObjectType.AvoidPressureVertices && (!SheetGenerator.TryParseLengthValue(MatchlineAvoidObjectType.VertexBufferPressure, out result2) || result2 <= 0.0))
                {
                    Common.ShowError("The specified vertex buffer for Appurtenances and Fittings is invalid. Must be positive.", showMessages);

                    return false;
                }
                return true;
            } 
        }
    }
}

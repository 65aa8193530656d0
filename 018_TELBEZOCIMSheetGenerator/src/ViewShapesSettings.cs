/*
 * Holds the user's choices for generating view shapes, match lines and tick marks along an
 * alignment. Stations, distances and buffers are kept as text as entered and parsed only when
 * checked. VerifyInputs runs with the related general settings and the chosen alignment, reports
 * the first invalid value through Common.DisplayErrorMsg and returns whether every check passed.
 * The numeric defaults agree with those rules: 600 between match lines is three times the 200
 * rounding and twelve times the 50 vertex buffer.
 */
using System;
using TELBEZO.CIM.SheetGenerator.Classes.Models;

#pragma warning disable SA1360
namespace TELBEZO.CIM.SheetGenerator
{
    [Serializable]
    public class ViewShapesSettings
    {
        public string AlignmentName { get; set; }
        public string StartStation { get; set; }
        public string EndStation { get; set; }

        /// <summary>
        /// VertexBuffer is only validated while AvoidVertices is on.
        /// </summary>
        public bool AvoidVertices { get; set; }
        public string VertexBuffer { get; set; }
        public string TickMarkLayer { get; set; }

        public bool ClippingAtMatchLine { get; set; }
        public bool PositioningCentered { get; set; }
        public string PositioningOffset { get; set; }
        public string DistanceBetweenMatchLines { get; set; }
        /// <summary>
        /// May be left blank, which skips both rounding checks. When set, DistanceBetweenMatchLines
        /// must be a whole multiple of it and at least twice as large.
        /// </summary>
        public string RoundStationToNearest { get; set; }
        public bool AutoDistanceBetweenMatchLines { get; set; }
        public bool StartStationTickMarkClipping { get; set; }
        public bool EndStationTickMarkClipping { get; set; }
        public bool StartStationMatchlineAndTickMark { get; set; }
        public bool EndStationMatchlineAndTickMark { get; set; }

        public bool CreateTickMarks { get; set; }
        public MatchlineAvoidObjectType MatchlineAvoidObjectType { get; set; }

        /// <summary>
        /// PositioningCentered defaults to true, so the "200" offset is not validated until
        /// centering is turned off. AvoidVertices defaults to false, so the 50.0 buffer is likewise
        /// unchecked. A fresh MatchlineAvoidObjectType is created so a new instance has one for the
        /// avoid checks to read.
        /// </summary>
        public ViewShapesSettings()
        {
            AlignmentName = "<Select an Alignment>";
            StartStation = "0+00.00";
            EndStation = "10+00.00";
            VertexBuffer = "50.0";
            TickMarkLayer = "TS-MATCHLINE-TKMARK";
            PositioningOffset = "200";
            DistanceBetweenMatchLines = "600";
            PositioningCentered = true;
            ClippingAtMatchLine = true;
            RoundStationToNearest = "200";
            AutoDistanceBetweenMatchLines = true;
            CreateTickMarks = true;
            MatchlineAvoidObjectType = new MatchlineAvoidObjectType();
        }

        /// <summary>
        /// The checks form one else-if chain, so only the first failure is reported and later
        /// checks are not reached. showMsgs is passed to every error report. Returns true only from
        /// the final else branch.
        /// </summary>
        internal bool VerifyInputs(GeneralSettings generalSettings, Civil3DAlignment alignment, bool showMsgs)
        {
            // Check objects for null
            if (alignment == null)
            {
                // A null alignment fails at once, since parsing the stations needs it.
                Common.DisplayErrorMsg(
                    string.Format("{0} in Settings are Alignment is null.", nameof(ViewShapesSettings)),
                    showMsgs);
            }
            else
            {
                // Check for parsable strings
                if (!double.TryParse(generalSettings.ViewportScale, out var parsedScale))
                {
                    // parsedScale receives the viewport scale only to prove it parses. It is
                    // overwritten by the distance check further down.
                    Common.DisplayErrorMsg(
                        string.Format("Failed to parse {0} Settings {1}.", generalSettings.GetType().Name,
                            generalSettings.ViewportScale), showMsgs);
                }
                else if (!alignment.TryParseSpecialStationForCurrentPoints(StartStation, out var parsedStartSta))
                {
                    Common.DisplayErrorMsg(
                        string.Format("View shape {0} Settings not a valid station.",
                            "Start Station"), showMsgs);
                }
                else if (!alignment.TryParseSpecialStationForCurrentPoints(EndStation, out var parsedEndSta))
                {
                    Common.DisplayErrorMsg(
                        string.Format("View shape {0} Settings not a valid station.",
                            "End Station"), showMsgs);
                }
                else if (parsedEndSta < parsedStartSta)
                {
                    // Equal start and end stations pass; only an end before the start is rejected.
                    Common.DisplayErrorMsg(
                        $"View shape {nameof(StartStation)} Settings cannot end up to be before {nameof(EndStation)}.", showMsgs);
                }
                else if (string.IsNullOrWhiteSpace(generalSettings.PlanPrintAreaBlockName))
                {
                    Common.DisplayErrorMsg(
                        string.Format("{0} in {1} Settings is not properly set.",
                            nameof(generalSettings.PlanPrintAreaBlockName), generalSettings.GetType().Name), showMsgs);
                }
                else if (string.IsNullOrWhiteSpace(generalSettings.PlanPrintAreaBlockLayer))
                {
                    Common.DisplayErrorMsg(
                        string.Format("{0} in {1} Settings is not properly set.",
                            nameof(generalSettings.PlanPrintAreaBlockLayer), generalSettings.GetType().Name), showMsgs);
                }
                else if (string.IsNullOrWhiteSpace(TickMarkLayer))
                {
                    Common.DisplayErrorMsg(
                        string.Format("{0} is not properly set.",
                            nameof(TickMarkLayer)), showMsgs);
                }
                else if (string.IsNullOrWhiteSpace(generalSettings.PlanViewshapeLayer))
                {
                    Common.DisplayErrorMsg(
                        string.Format("{0} in {1} Settings is not properly set.",
                            nameof(generalSettings.PlanViewshapeLayer), generalSettings.GetType().Name), showMsgs);
                }
                else if (!PositioningCentered && !double.TryParse(PositioningOffset, out _))
                {
                    // The offset is only parsed when centering is off.
                    Common.DisplayErrorMsg(
                        string.Format("{0} in {1} is not properly set.",
                            nameof(PositioningOffset), nameof(ViewShapesSettings)), showMsgs);
                }
                else if (!double.TryParse(DistanceBetweenMatchLines, out parsedScale) || parsedScale <= 0)
                {
                    // From this check on, parsedScale holds DistanceBetweenMatchLines for the
                    // later comparisons. parsedEndSta no longer holds the end station and is
                    // reused for each value parsed below.
                    Common.DisplayErrorMsg(
                        string.Format("{0} in {1} must be a positive number.",
                            nameof(DistanceBetweenMatchLines), nameof(ViewShapesSettings)), showMsgs);
                }
                else if (!string.IsNullOrWhiteSpace(RoundStationToNearest) &&
                         (!double.TryParse(RoundStationToNearest, out parsedEndSta) || parsedEndSta <= 0))
                {
                    // When this check passes, parsedEndSta holds the rounding value that the next
                    // condition divides by. The same blank test guards both checks.
                    Common.DisplayErrorMsg(
                        string.Format("{0} in {1} is not properly set.",
                            nameof(RoundStationToNearest), nameof(ViewShapesSettings)), showMsgs);
                }
                else if (!string.IsNullOrWhiteSpace(RoundStationToNearest) &&
                         (Math.Abs(parsedScale / parsedEndSta - Math.Round(parsedScale / parsedEndSta, 0)) >
                          0.00000001d || parsedScale < 2 * parsedEndSta))
                {
                    // The ratio must be within 1e-8 of a whole number, and the distance must be at
                    // least twice the rounding. With rounding 200, a distance of 600 gives 3 and
                    // passes, 500 gives 2.5 and fails, and 200 gives 1 but is under 400 and fails.
                    Common.DisplayErrorMsg(
                        $"{nameof(DistanceBetweenMatchLines)} in {nameof(ViewShapesSettings)} must be a multiple of " +
                        $"{nameof(RoundStationToNearest)} and no smaller than {2 * parsedEndSta}.", showMsgs);
                }
                else if (AvoidVertices && (!double.TryParse(VertexBuffer, out parsedEndSta) || parsedEndSta <= 0 ||
                                      parsedScale < 2 * parsedEndSta))
                {
                    // With AvoidVertices on, the buffer must be positive and fit twice into the
                    // distance. A buffer of 50 needs a distance of at least 100, while a buffer of
                    // 400 fails against 600.
                    Common.DisplayErrorMsg(
                        $"{nameof(VertexBuffer)} in {nameof(ViewShapesSettings)} is not properly set or " +
                        $"{nameof(DistanceBetweenMatchLines)} is too small to accommodate two buffers plus 10' view shape.", showMsgs);
                }
                else if (MatchlineAvoidObjectType.AvoidBlockVertices && (!double.TryParse(
                             MatchlineAvoidObjectType.VertexBufferBlock,
                             out parsedEndSta) || parsedEndSta <= 0))
                {
                    // Each avoid option is checked the same way: when its flag is set, its own
                    // buffer text must parse to a positive number. Unlike VertexBuffer, these
                    // buffers are not compared with the match line distance.
                    Common.DisplayErrorMsg(
                        $"{MatchlineAvoidObjectType.VertexBufferBlock} in {MatchlineAvoidObjectType} is not properly set.",
                        showMsgs);
                }
                else if (MatchlineAvoidObjectType.AvoidCogoVertices && (!double.TryParse(
                             MatchlineAvoidObjectType.VertexBufferCogoPoint,
                             out parsedEndSta) || parsedEndSta <= 0))
                {
                    Common.DisplayErrorMsg(
                        $"{MatchlineAvoidObjectType.VertexBufferCogoPoint} in {MatchlineAvoidObjectType} is not properly set.",
                        showMsgs);
                }
                else if (MatchlineAvoidObjectType.AvoidCrossAlignmentVertices && (!double.TryParse(
                             MatchlineAvoidObjectType.VertexBufferAlignment,
                             out parsedEndSta) || parsedEndSta <= 0))
                {
                    Common.DisplayErrorMsg(
                        $"{MatchlineAvoidObjectType.VertexBufferAlignment} in {MatchlineAvoidObjectType} is not properly set.",
                        showMsgs);
                }
                else if (MatchlineAvoidObjectType.AvoidPipeVertices && (!double.TryParse(
                             MatchlineAvoidObjectType.VertexBufferPipe,
                             out parsedEndSta) || parsedEndSta <= 0))
                {
                    Common.DisplayErrorMsg(
                        $"{MatchlineAvoidObjectType.VertexBufferPipe} in {MatchlineAvoidObjectType} is not properly set.",
                        showMsgs);
                }
                else if (MatchlineAvoidObjectType.AvoidPressureVertices && (!double.TryParse(
                             MatchlineAvoidObjectType.VertexBufferPressure,
                             out parsedEndSta) || parsedEndSta <= 0))
                {
                    Common.DisplayErrorMsg(
                        $"{MatchlineAvoidObjectType.VertexBufferPressure} in {MatchlineAvoidObjectType} is not properly set.",
                        showMsgs);
                }
                else
                {
                    // Reached only when the alignment is non-null and no check above failed.
                    return true;
                }
            }

            // Every failed check and the null alignment end here after their message.
            return false;
        }
    }
}

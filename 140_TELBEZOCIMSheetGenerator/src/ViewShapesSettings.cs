/*
 * Holds the user's view-shape options for one alignment as text fields and switches, and checks
 * them before sheets are generated. Numbers and stations stay as strings until IsValid parses them
 * against the alignment and the shared general settings, so a bad entry is caught only there.
 * IsValid runs its checks in a fixed order and stops at the first failure, showing an alert unless
 * silenced and returning false. The class is marked serializable so the settings can be stored as
 * a whole.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
    [Serializable]
    public class ViewShapesSettings
    {
        /// <summary>
        /// Text fields start empty rather than null. Matchline clipping, centered positioning,
        /// automatic matchline spacing and tick mark creation start enabled, while AvoidVertices
        /// and the start/end station switches keep the false default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewShapesSettings()
        {
            _alignmentName = "";
            _startStation = "";
            _endStation = ""; 
            _vertexBuffer = "";
            _tickMarkLayer = "";
            _clippingAtMatchLine = true;
            _positioningCentered = true;
            _positioningOffset = "";
            _distanceBetweenMatchLines = "";
            _roundStationToNearest = "";
            _autoDistanceBetweenMatchLines = true;
            _createMatchlineTickMarks = true;
        }

        private string _alignmentName;
        public string AlignmentName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _alignmentName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _alignmentName = value;
        }

        private string _startStation;
        public string StartStation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _startStation;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _startStation = value;
        }

        private string _endStation;
        public string EndStation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _endStation;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _endStation = value;
        }

        /// <summary>
        /// Turns on the VertexBuffer check in IsValid; when false, VertexBuffer is never parsed.
        /// </summary>
        private bool _avoidVertices;
        public bool AvoidVertices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _avoidVertices;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _avoidVertices = value;
        }

        private string _vertexBuffer;
        public string VertexBuffer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _vertexBuffer;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _vertexBuffer = value;
        }

        private string _tickMarkLayer;
        public string TickMarkLayer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _tickMarkLayer;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _tickMarkLayer = value;
        }

        private bool _clippingAtMatchLine;
        public bool ClippingAtMatchLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _clippingAtMatchLine;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _clippingAtMatchLine = value;
        }

        private bool _positioningCentered;
        public bool PositioningCentered
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _positioningCentered;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _positioningCentered = value;
        }

        private string _positioningOffset;
        public string PositioningOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _positioningOffset;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _positioningOffset = value;
        }

        private string _distanceBetweenMatchLines;
        public string DistanceBetweenMatchLines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _distanceBetweenMatchLines;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _distanceBetweenMatchLines = value;
        }

        /// <summary>
        /// Optional: blank text skips both rounding checks in IsValid; otherwise it must be a
        /// positive number that divides DistanceBetweenMatchLines.
        /// </summary>
        private string _roundStationToNearest;
        public string RoundStationToNearest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _roundStationToNearest;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _roundStationToNearest = value;
        }

        private bool _autoDistanceBetweenMatchLines;
        public bool AutoDistanceBetweenMatchLines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _autoDistanceBetweenMatchLines;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _autoDistanceBetweenMatchLines = value;
        }

        private bool _startStationTickMarkClipping;
        public bool StartStationTickMarkClipping
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _startStationTickMarkClipping;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _startStationTickMarkClipping = value;
        }

        private bool _endStationTickMarkClipping;
        public bool EndStationTickMarkClipping
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _endStationTickMarkClipping;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _endStationTickMarkClipping = value;
        }

        private bool _startStationMatchlineAndTickMark;
        public bool StartStationMatchlineAndTickMark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _startStationMatchlineAndTickMark;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _startStationMatchlineAndTickMark = value;
        }

        private bool _endStationMatchlineAndTickMark;
        public bool EndStationMatchlineAndTickMark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _endStationMatchlineAndTickMark;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _endStationMatchlineAndTickMark = value;
        }

        /// <summary>
        /// Backs CreateTickMarks; the field and property names differ, so a rename must cover both.
        /// </summary>
        private bool _createMatchlineTickMarks;
        public bool CreateTickMarks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _createMatchlineTickMarks;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _createMatchlineTickMarks = value;
        }

        /// <summary>
        /// Returns true only when every check passes; silence is passed unchanged to each alert
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsValid(GeneralSettings generalSettings, Civil3DAlignment alignment, bool silence)
        {
            // A missing alignment is rejected first because the station checks below parse through
            // it.
            if (alignment == null)
            {
                Common.ShowAlert("", silence);
                return false;
            }

            // Only whether the viewport scale text parses matters here.
            if (!SheetGenerator.TryParseScale(generalSettings.ViewportScale, out var viewportScale))
            {
                Common.ShowAlert("", silence);
                return false;
            }

            // Stations are parsed by the alignment itself, so the accepted text is whatever that
            // alignment's TryParseStation accepts.
            if (!alignment.TryParseStation(StartStation, out var startStation))
            {
                Common.ShowAlert("", silence);
                return false;
            }

            if (!alignment.TryParseStation(EndStation, out var endStation))
            {
                Common.ShowAlert("", silence);
                return false;
            }

            // Equal start and end stations pass; only a reversed range fails.
            if (endStation < startStation)
            {
                Common.ShowAlert("", silence);
                return false;
            }

            // This and the next three name checks reject null, empty or whitespace-only text.
            if (string.IsNullOrWhiteSpace(generalSettings.PlanPrintAreaBlockName))
            {
                Common.ShowAlert("", silence);
                return false;
            }

            if (string.IsNullOrWhiteSpace(generalSettings.PlanPrintAreaBlockLayer))
            {
                Common.ShowAlert("", silence);
                return false;
            }

            if (string.IsNullOrWhiteSpace(TickMarkLayer))
            {
                Common.ShowAlert("", silence);
                return false;
            }

            if (string.IsNullOrWhiteSpace(generalSettings.PlanViewshapeLayer))
            {
                Common.ShowAlert("", silence);
                return false;
            }

            // Short-circuit: when positioning is centered the offset is never parsed, so its text
            // may be anything.
            if (!PositioningCentered && !SheetGenerator.TryParseDouble(PositioningOffset, out var positioningOffset))
            {
                Common.ShowAlert("", silence);
                return false;
            }

            // Spacing must parse and be positive; for example 0 or -50 fail. It is checked even
            // when AutoDistanceBetweenMatchLines is set.
            if (!SheetGenerator.TryParseDouble(DistanceBetweenMatchLines, out var distanceBetweenMatchLines) || distanceBetweenMatchLines <= 0)
            {
                Common.ShowAlert("", silence);
                return false;
            }

            // Stays 0 when no rounding is given; the next block also tests for blank text, which
            // keeps this 0 out of the division.
            double roundStationToNearest = 0;
            if (!string.IsNullOrWhiteSpace(RoundStationToNearest))
            {
                if (!SheetGenerator.TryParseDouble(RoundStationToNearest, out roundStationToNearest) || roundStationToNearest <= 0)
                {
                    Common.ShowAlert("", silence);
                    return false;
                }
            }

            if (!string.IsNullOrWhiteSpace(RoundStationToNearest))
            {
                // The ratio of spacing to rounding step must equal, within 1E-8, its value rounded
                // to step 1, and the spacing must be at least two steps. For example, 100 over 20
                // gives 5 and 100 is at least 40, so it passes. 100 over 30 gives about 3.33 and
                // fails. 20 over 20 gives 1, but 20 is less than 40, so it fails.
                if (Math.Abs(distanceBetweenMatchLines / roundStationToNearest - SheetGenerator.RoundToNearest(distanceBetweenMatchLines / roundStationToNearest, 1)) > 1E-8
                    || distanceBetweenMatchLines < 2 * roundStationToNearest)
                {
                    Common.ShowAlert("", silence);
                    return false;
                }
            }

            // The vertex buffer must be positive and fit twice within the spacing. For example,
            // spacing 100 with buffer 50 passes, while buffer 60 fails because 100 is less than
            // 120.
            if (AvoidVertices)
            {
                if (!SheetGenerator.TryParseDouble(VertexBuffer, out var vertexBuffer) || vertexBuffer <= 0 || distanceBetweenMatchLines < 2 * vertexBuffer)
                {
                    Common.ShowAlert("", silence);
                    return false;
                }
            }

            return true;
        }
    }
}

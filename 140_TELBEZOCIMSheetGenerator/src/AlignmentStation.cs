/*
 * Captures one station on a Civil 3D alignment: the given station, its raw value from the
 * alignment wrapper, and a display label with station equations applied. ToString returns that
 * label.
 */
using System.Runtime.CompilerServices;


namespace TELBEZO.CIM.SheetGenerator
{
    internal class AlignmentStation
    {
        internal string Label;

        internal double Station;

        internal double ConvertedStation;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Label;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AlignmentStation(Civil3DAlignment civilAlignment, Autodesk.Civil.DatabaseServices.Alignment alignment, double station)
        {
            // Only values strictly between double.MinValue and double.MaxValue are converted. The
            // sentinels, infinities and NaN leave Station and ConvertedStation at 0 and get the
            // label from lookup index 0.
            if (station > double.MinValue && station < double.MaxValue)
            {
                Station = station;
                ConvertedStation = civilAlignment.GetRawStation(station);
                Label = civilAlignment.GetStationStringWithEquationsAtDistance(station, true, null);
            }
            else
            {
                Label = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0);
            }
        }
    }
}

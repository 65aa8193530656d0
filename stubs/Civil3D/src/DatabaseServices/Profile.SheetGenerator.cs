// Part of the stand-in for Autodesk.Civil.DatabaseServices.Profile (members SheetGenerator calls): its kind and the
// elevation at a station (straight between its vertices; outside them there is none).
using System;

namespace Autodesk.Civil.DatabaseServices
{
    public enum ProfileType { EG = 0, FG = 1, File = 2, CorridorFeature = 3, OffsetProfile = 4, QuickProfile = 5 }

    public partial class Profile
    {
        public ProfileType ProfileType { get; set; } = ProfileType.FG;

        public double ElevationAt(double station)
        {
            for (int i = 1; i < Vertices.Count; i++)
            {
                var a = Vertices[i - 1]; var b = Vertices[i];
                if (station >= a.X - 1e-9 && station <= b.X + 1e-9)
                    return b.X == a.X ? a.Y : a.Y + (b.Y - a.Y) * (station - a.X) / (b.X - a.X);
            }
            if (Vertices.Count == 1 && Math.Abs(Vertices[0].X - station) < 1e-9) return Vertices[0].Y;
            throw new ArgumentException("The station is outside the profile.", nameof(station));
        }
    }
}

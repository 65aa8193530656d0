// Stand-in for Autodesk.Civil.DatabaseServices.ProfilePVI: a PVI of a layout profile, its station and elevation and
// the grades of the tangents into and out of it (rise over run; none before the first or after the last).
using System;

namespace Autodesk.Civil.DatabaseServices
{
    public class ProfilePVI
    {
        private readonly Profile _profile;
        private readonly int _index;

        internal ProfilePVI(Profile profile, int index)
        {
            if (index < 0 || index >= profile.Vertices.Count) throw new ArgumentOutOfRangeException(nameof(index));
            _profile = profile;
            _index = index;
        }

        public double Station => _profile.Vertices[_index].X;
        public double Elevation => _profile.Vertices[_index].Y;

        public double GradeIn => _index == 0 ? throw new InvalidOperationException("The first PVI has no tangent in.") : Grade(_index - 1, _index);
        public double GradeOut => _index == _profile.Vertices.Count - 1 ? throw new InvalidOperationException("The last PVI has no tangent out.") : Grade(_index, _index + 1);

        private double Grade(int from, int to) =>
            (_profile.Vertices[to].Y - _profile.Vertices[from].Y) / (_profile.Vertices[to].X - _profile.Vertices[from].X);
    }
}

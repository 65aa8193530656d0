// Stand-in for Autodesk.Civil.DatabaseServices.ProfileEntityCollection: adds a layout profile's tangents. A tangent
// starting where the last one ended goes on from it; any other starts a PVI of its own.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class ProfileEntityCollection
    {
        private readonly Profile _profile;

        internal ProfileEntityCollection(Profile profile) { _profile = profile; }

        public void AddFixedTangent(Point2d startPoint, Point2d endPoint)
        {
            var pvis = _profile.Vertices;
            double last = pvis.Count == 0 ? double.MinValue : pvis[pvis.Count - 1].X;
            if (endPoint.X <= startPoint.X || startPoint.X < last)
                throw new ArgumentException("A tangent runs up station, after the profile's last PVI.");
            _profile.Database?.Touch(_profile);
            if (pvis.Count == 0 || !pvis[pvis.Count - 1].IsEqualTo(startPoint)) pvis.Add(startPoint);
            pvis.Add(endPoint);
        }
    }
}

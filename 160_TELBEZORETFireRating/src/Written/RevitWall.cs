using Autodesk.Revit.DB;

namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// A wall of the document or of a linked model, with its location line and the link's transform
    /// (the identity for the document's own walls).
    /// </summary>
    internal class RevitWall
    {
        /// <summary>Height of a plan's cut plane above its level: a wall is seen in the plan when it reaches it.</summary>
        private const double CutPlaneOffset = 4.0;

        private const double Tolerance = 1.0e-6;

        private readonly RevitLinkInstance linkInstance;
        private readonly Curve curve;
        private readonly Transform transform;

        internal RevitWall(Wall wall, RevitLinkInstance linkInstance, Curve curve, Transform transform)
        {
            Wall = wall;
            this.linkInstance = linkInstance;
            this.curve = curve;
            this.transform = transform;
        }

        internal Wall Wall { get; }

        internal LinkElementId LinkElementId => linkInstance == null ? new LinkElementId(Wall.Id) : new LinkElementId(linkInstance.Id, Wall.Id);

        internal Reference Reference => linkInstance == null ? new Reference(Wall) : new Reference(Wall).CreateLinkReference(linkInstance);

        /// <summary>
        /// The wall's location line at the elevation of the view's level; null when the view has no level or
        /// the wall does not reach the plan's cut plane.
        /// </summary>
        internal Curve GetLine(View view)
        {
            Level level = view.GenLevel;
            BoundingBoxXYZ box = Wall.get_BoundingBox(null);
            if (level == null || box == null)
            {
                return null;
            }

            double cutPlane = level.ProjectElevation + CutPlaneOffset;
            if (transform.OfPoint(box.Min).Z > cutPlane + Tolerance || transform.OfPoint(box.Max).Z < cutPlane - Tolerance)
            {
                return null;
            }

            return Common.TransformCurve(curve, Common.CreateTranslation(new XYZ(0, 0, level.ProjectElevation - Common.GetCurveElevation(curve))));
        }
    }
}

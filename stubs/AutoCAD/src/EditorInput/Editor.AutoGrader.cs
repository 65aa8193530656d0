// Part of the stand-in for Autodesk.AutoCAD.EditorInput.Editor (members AutoGrader calls): a point prompt with options
// (an empty answer gives None when allowed), and Civil 3D's OFFSETFEATURE command (distance, feature line, point on the
// side to offset to, elevation difference): the copy is offset as OFFSET does and raised by the difference.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class Editor
    {
        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            var answer = Ask(options.Message);
            if (options.AllowNone && (answer ?? string.Empty).Trim().Length == 0) return new PromptPointResult(PromptStatus.None, Point3d.Origin);
            return ParsePoint(answer);
        }

        private void OffsetFeature(object[] parameters)
        {
            var copy = Offset(Convert.ToDouble(parameters[1]), (ObjectId)parameters[2], (Point3d)parameters[3]);
            double rise = parameters.Length > 4 && !(parameters[4] is string) ? Convert.ToDouble(parameters[4]) : 0;
            if (copy == null || rise == 0) return;
            var vertices = copy.OffsetVertices();
            copy.SetOffsetVertices(vertices.ConvertAll(v => new Point3d(v.X, v.Y, v.Z + rise)));
        }
    }
}

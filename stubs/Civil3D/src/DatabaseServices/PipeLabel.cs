// Stand-in for Autodesk.Civil.DatabaseServices.PipeLabel: a plan label of a pipe (its feature), at a ratio along it.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class PipeLabel : FeatureLabel
    {
        public double Ratio { get; set; }

        public static ObjectId Create(ObjectId pipeId, double ratio)
        {
            var pipe = (Pipe)pipeId.GetObject(OpenMode.ForRead);
            return Add(pipeId.Database, new PipeLabel { FeatureId = pipeId, Ratio = ratio }, pipe.StartPoint + (pipe.EndPoint - pipe.StartPoint) * ratio);
        }
    }
}

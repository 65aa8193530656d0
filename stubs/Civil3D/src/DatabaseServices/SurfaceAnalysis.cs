// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceAnalysis: the elevation ranges a surface is shaded by.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.DatabaseServices
{
    public class SurfaceAnalysis
    {
        public List<SurfaceAnalysisElevationData> ElevationData { get; set; } = new List<SurfaceAnalysisElevationData>();

        public SurfaceAnalysisElevationData[] GetElevationData() => ElevationData.ToArray();

        public void SetElevationData(SurfaceAnalysisElevationData[] data) => ElevationData = data.ToList();
    }
}

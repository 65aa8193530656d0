// Stand-in for Autodesk.AutoCAD.PlottingServices.PlotInfo: what a plot plots (the layout).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.PlottingServices
{
    public class PlotInfo
    {
        public ObjectId Layout { get; set; }
    }
}

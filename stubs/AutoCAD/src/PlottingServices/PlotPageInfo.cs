// Stand-in for Autodesk.AutoCAD.PlottingServices.PlotPageInfo: a page of a plot.
namespace Autodesk.AutoCAD.PlottingServices
{
    public class PlotPageInfo
    {
    }
}

// Stand-in for Autodesk.AutoCAD.PlottingServices.PlotFactory: gives the plot engine.
namespace Autodesk.AutoCAD.PlottingServices
{
    public static class PlotFactory
    {
        public static PlotEngine CreatePublishEngine() => new PlotEngine();
    }
}

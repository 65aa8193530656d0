// Stand-in for Autodesk.AutoCAD.PlottingServices.PlotEngine. AutoCAD's plotting (its renderer and plotter drivers) is
// not rebuilt: the stand-in goes through a plot's steps and writes no file.
using System;

namespace Autodesk.AutoCAD.PlottingServices
{
    public class PlotEngine : IDisposable
    {
        public void BeginPlot(object plotProgress, object parameters) { }
        public void BeginDocument(PlotInfo plotInfo, string documentName, object parameters, int copies, bool plotToFile, string fileName) { }
        public void BeginPage(PlotPageInfo pageInfo, PlotInfo plotInfo, bool lastPage, object parameters) { }
        public void BeginGenerateGraphics(object parameters) { }
        public void EndGenerateGraphics(object parameters) { }
        public void EndPage(object parameters) { }
        public void EndDocument(object parameters) { }
        public void EndPlot(object parameters) { }
        public void Dispose() { }
    }
}

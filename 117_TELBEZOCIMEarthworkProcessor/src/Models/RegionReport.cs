/*
 * Describes one region in a report by its handle, display and object names, layer, set name,
 * result text and extents, and exposes a command that zooms the drawing to it.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Utils;
using TELBEZO.Wpf.Shared.Commands;
using System.Windows.Input;
using TELBEZO.Wpf.Shared.Extensions;
namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    class RegionReport
    {
        public RegionReport()
        {
            ZoomToRegionCommand = new AddInRelayCommand(ZoomToRegion, null, null, nameof(ZoomToRegionCommand), false, false);
        }

        /// <summary>
        /// Zooms to the object by its stored handle with factor 1.75. If that throws for any
        /// reason, it zooms to the saved bounding box corners with the same factor instead, so the
        /// fallback depends on BoundingBox having been set, for example through SetExtents.
        /// </summary>
        private void ZoomToRegion(object parameter)
        {
            try
            {
                ZoomUtils.ZoomObject(Handle, 1.75, new Autodesk.AutoCAD.Geometry.Point3d());
            }
            catch
            {
                ZoomUtils.ZoomExtents(BoundingBox.MinPoint, BoundingBox.MaxPoint, 1.75);
            }
          
        }
        public Handle Handle { get; set; }
        public string DisplayName
        {
            get;set;
        }

        public string ObjectName
        {
            get;set;
        }
        public string LayerName
        {
            get; set;
        }
        public Extents3d BoundingBox
        {
            get; set;
        }

        public string SetName
        {
            get;set;
        }
        public string SuccessResult
        {
            get;set;
        }

        public ICommand ZoomToRegionCommand { get; private set; }

        internal void SetExtents(Extents3d extents) => BoundingBox = extents;
    }
}

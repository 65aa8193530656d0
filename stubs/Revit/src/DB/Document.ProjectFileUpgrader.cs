// Stand-in for Revit's Autodesk.Revit.DB.Document (members the project file upgrader uses): the
// transmitted flag of a model file, and the export of views as images.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>(Stand-in) whether the model file was marked as transmitted, as written in the document file.</summary>
        public bool IsTransmitted { get; set; }

        public bool ShouldSerializeIsTransmitted() => IsTransmitted;

        /// <summary>
        /// Writes an image of each view of the set: a blank image of the options' pixel size (the stand-in draws
        /// nothing), to FilePath with the file type's extension (" - " and the view's name added when there are several).
        /// </summary>
        public void ExportImage(ImageExportOptions options)
        {
            IList<ElementId> viewIds = options.GetViewsAndSheets();
            foreach (ElementId viewId in viewIds)
            {
                View view = GetElement(viewId) as View;
                if (view == null) throw new Exceptions.ArgumentException("The element " + viewId + " is not a view of the document.");
                string path = viewIds.Count == 1 ? options.FilePath : options.FilePath + " - " + view.Name;
                using (Bitmap image = new Bitmap(options.PixelSize, options.PixelSize))
                {
                    using (Graphics graphics = Graphics.FromImage(image)) graphics.Clear(System.Drawing.Color.White);
                    image.Save(path + ".jpg", ImageFormat.Jpeg);
                }
            }
        }
    }
}

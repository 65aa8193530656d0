// Stand-in for Autodesk.Gis.Map.ProjectCollection: a project for each drawing open in AutoCAD, found by its file name
// (null when no open drawing has that name).
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Gis.Map.Project;

namespace Autodesk.Gis.Map
{
    public class ProjectCollection
    {
        internal ProjectCollection() { }

        public ProjectModel this[string name]
        {
            get
            {
                var document = Application.DocumentManager.Cast<Autodesk.AutoCAD.ApplicationServices.Document>()
                    .FirstOrDefault(d => string.Equals(Path.GetFileName(d.Database.Filename), name, StringComparison.OrdinalIgnoreCase));
                return document == null ? null : new ProjectModel(document.Database);
            }
        }
    }
}

using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>What the callers ask of the settings and DataWizardSettings doesn't hold (written from them).</summary>
    public partial class DataWizardSettings
    {
        /// <summary>Highlights the displayed objects of the current drawing and zooms the view to them.</summary>
        internal void ZoomExtentsAndHighlight()
        {
            var ids = ObjectTypeFilters.Where(f => f.WillShow).SelectMany(f => f.DisplayedObjects)
                .Where(o => o.DatabaseInfo.IsCurrentDatabase).Select(o => o.ObjectId).ToList();
            DataWizard.ZoomToObjects(ids, true);
        }
    }
}

/*
 * Tab panel contract: Initialize receives a ViewCreatorDS and Revit Document, and
 * UpdateProgressBar receives a tool strip progress bar.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ViewCreator
{
    internal interface IBaseTabPanel
    {
        void Initialize(ViewCreatorDS ds, Document doc);
        void UpdateProgressBar(ToolStripProgressBar progressBar);
    }
}

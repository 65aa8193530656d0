// ProfileViewShapesForm (140's .Wizard piece): the two ISheetGeneratorForm members no piece holds, written as the other
// forms hold them: the drawing the form works on, and the controls switched off while it works; and the reset its
// Reset Settings button runs.
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class ProfileViewShapesForm
    {
        public Autodesk.AutoCAD.ApplicationServices.Document Document { get; set; }

        public void EnableControls(bool nowEnabled)
        {
            Cursor.Current = nowEnabled ? Cursors.Default : Cursors.WaitCursor;
            foreach (Control control in Controls)
                control.Enabled = nowEnabled;
        }
    
        /// <summary>The reset its Reset Settings button hands to PerformDWGUserInteraction: the controls show the
        /// default settings.</summary>
        private void ResetSettings() => LoadSettings(new GeneralSettings(), new ProfileViewShapesSettings());
}
}

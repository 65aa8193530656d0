using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>What the callers ask of the sources and DataWizardSourcesSettings doesn't hold (written from them).</summary>
    public partial class DataWizardSourcesSettings
    {
        /// <summary>Whether the sources are limited to model space (its layout, "Model") rather than a paper layout.</summary>
        internal bool IsModelSpace() => string.IsNullOrWhiteSpace(LayoutName) || LayoutName.Equals("Model");

        /// <summary>Whether the sources depend on a layout of the drawing (limited to one), which must be found again.</summary>
        internal bool RequiresPageNumber() => SearchMethod == SearchMethod.LimitToLayout;

        /// <summary>Whether the layout the sources are limited to is still in the drawing.</summary>
        internal bool GetTableAndSourceInfo(Transaction tx, Database db) => !GetLayoutObjectId(tx, db).IsNull;
    }
}

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.C3D.Shared.Classes.Providers.DataSources
{
    public partial class FeatureLineProvider
    {
        /// <summary>
        /// A feature line picked inside a block or an xref (LabelGenie's feature line provider hands its pick on to this).
        /// </summary>
        public override ObjectId GetNestedSelection() => GetNestedEntitySelection(typeof(FeatureLine));
    }
}

// Written from their callers: the station option settings (003) read the station format under another name, and the
// create layer and create site windows (003) check the typed name before they make the layer or site.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        private static readonly char[] InvalidSymbolNameCharacters = "<>/\\\":;?*|,=`".ToCharArray();

        internal static string GetCurrentStationFormat() => GetStationStringFormat();

        /// <summary>
        /// A name a new layer can take: not blank, at most 255 characters, none of &lt; &gt; / \ " : ; ? * | , = `, and no
        /// layer of the drawing has it yet.
        /// </summary>
        internal static bool IsValidLayerName(string layerName)
        {
            if (string.IsNullOrWhiteSpace(layerName) || layerName.Length > 255 || layerName.IndexOfAny(InvalidSymbolNameCharacters) >= 0)
            {
                return false;
            }

            using (Transaction trans = Document.TransactionManager.StartTransaction())
            {
                var layerTable = (LayerTable)trans.GetObject(Document.Database.LayerTableId, OpenMode.ForRead);
                return !layerTable.Has(layerName);
            }
        }

        /// <summary>
        /// A name a new site can take: not blank, and no site of the drawing has it yet.
        /// </summary>
        internal static bool IsValidSiteName(string siteName)
        {
            return !string.IsNullOrWhiteSpace(siteName) && !GetAllSitesAsStringList().Contains(siteName);
        }
    }
}

/*
 * Lists, defaults, resolves and checks surface spot elevation label style names. Every method
 * except Parse reads the current document's database, and no document lock is taken in this class.
 * GetOptions opens each style in a local transaction and returns the names sorted. Parse maps a
 * name to its ObjectId in whichever database it is given.
 */
#region

using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Extensions;

#endregion

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    /// <summary>
    /// Surface spot elevation label styles; defaults, options and validation use the current document's database.
    /// </summary>
    internal class SurfaceSpotLabelStyleTemplate : ISelectionTemplate
    {
        public bool AllowTextEditing => false;

        /// <summary>
        /// Reads the spot elevation default from the surface settings as a name, without a
        /// transaction; the settings object is not disposed here.
        /// </summary>
        public string GetDefault()
        {
            using (var civilDoc = CivilDocument.GetCivilDocument(Application.DocumentManager.CurrentDocument.Database))
                return civilDoc.Settings.GetSettings<Autodesk.Civil.Settings.SettingsSurface>().Styles
                    .SurfaceSpotElevationLabel.Value;
        }

        public IEnumerable<string> GetOptions()
        {
            // The transaction is only used to open the styles for their names and is disposed
            // uncommitted, so nothing in the database changes.
            using (var tr = Application.DocumentManager.CurrentDocument.Database.TransactionManager.StartTransaction())
            using (var civilDoc = CivilDocument.GetCivilDocument(Application.DocumentManager.CurrentDocument.Database))
            {
                var result = new List<string>();
                foreach (ObjectId styleId in civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles)
                {
                    // Each id is opened read-only as a LabelStyle and released right after its
                    // name is added.
                    using (var style = tr.Get<LabelStyle>(styleId, OpenMode.ForRead))
                        result.Add(style.Name);
                }

                // The default string comparer sorts the names alphabetically by culture, so
                // callers do not see collection order.
                result.Sort();
                return result;
            }
        }

        /// <summary>
        /// The lookup uses the given database db.
        /// </summary>
        public ObjectId Parse(Database db, string value)
        {
            // Resolves the name through the collection indexer alone, with no transaction around
            // it.
            using (var civilDoc = CivilDocument.GetCivilDocument(db))
                return civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles[value];
        }

        /// <summary>
        /// Null signals a defined spot elevation label style; any other name yields an error
        /// message.
        /// </summary>
        public string Validate(Database db, string value)
        {
            using (var civilDoc = CivilDocument.GetCivilDocument(Application.DocumentManager.CurrentDocument.Database))
                return civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles.Contains(value)
                    ? null
                    : $"Surface spot label style \"{value}\" is not defined";
        }
    }
}

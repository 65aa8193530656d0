/*
 * Lists, defaults, resolves and checks surface slope label style names. GetDefault, GetOptions and
 * Validate read the current document's database directly, with no document lock taken here. Parse
 * resolves the name against the database it is given. Unlike the templates built on DocLockBundle,
 * GetOptions returns the names sorted.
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
    /// Surface slope label styles.
    /// </summary>
    internal class SurfaceSlopeLabelStyleTemplate : ISelectionTemplate
    {
        public bool AllowTextEditing => false;

        /// <summary>
        /// Reads the default name from the surface settings without opening a transaction; the
        /// settings object returned by GetSettings is not wrapped in a using here.
        /// </summary>
        public string GetDefault()
        {
            using (var civilDoc = CivilDocument.GetCivilDocument(Application.DocumentManager.CurrentDocument.Database))
                return civilDoc.Settings.GetSettings<Autodesk.Civil.Settings.SettingsSurface>().Styles.SurfaceSlopeLabel
                    .Value;
        }

        public IEnumerable<string> GetOptions()
        {
            // A local transaction on the current database opens each style; it is never committed,
            // so disposing it leaves the database unchanged.
            using (var tr = Application.DocumentManager.CurrentDocument.Database.TransactionManager.StartTransaction())
            using (var civilDoc = CivilDocument.GetCivilDocument(Application.DocumentManager.CurrentDocument.Database))
            {
                var result = new List<string>();
                foreach (ObjectId styleId in civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles)
                {
                    // Each id is opened as a LabelStyle read-only and disposed once its name is
                    // copied.
                    using (var style = tr.Get<LabelStyle>(styleId, OpenMode.ForRead))
                        result.Add(style.Name);
                }

                // Sort uses the default string comparer, so names come back in culture-aware
                // alphabetical order rather than collection order.
                result.Sort();
                return result;
            }
        }

        /// <summary>
        /// The lookup uses the given db.
        /// </summary>
        public ObjectId Parse(Database db, string value)
        {
            // No transaction is started here; the collection indexer alone maps the name to its
            // ObjectId.
            using (var civilDoc = CivilDocument.GetCivilDocument(db))
                return civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles[value];
        }

        /// <summary>
        /// The check is made against the current document, not db.
        /// </summary>
        public string Validate(Database db, string value)
        {
            // Null means the name is a defined slope label style; otherwise the message names the
            // missing style.
            using (var civilDoc = CivilDocument.GetCivilDocument(Application.DocumentManager.CurrentDocument.Database))
                return civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles.Contains(value)
                    ? null
                    : $"Surface slope label style \"{value}\" is not defined";
        }
    }
}

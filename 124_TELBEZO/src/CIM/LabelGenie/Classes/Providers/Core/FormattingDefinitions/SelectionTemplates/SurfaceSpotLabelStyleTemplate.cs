/*
 * Supplies the selection data for Civil 3D surface spot elevation label styles: the default style
 * name from the drawing's surface settings, a sorted list of all spot elevation label style names,
 * the ObjectId for a given name, and a check that a name exists. Each method gets its own
 * CivilDocument, and opens a transaction only where style objects must be read, so the methods
 * share no state and can be called in any order.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    class SurfaceSpotLabelStyleTemplate : ISelectionTemplate
    {
        /// <summary>
        /// Fixed at false for this template.
        /// </summary>
        public bool UpdateAnalytics => false;

        public string GetCurrentFormattingStyleName()
        {
            using(CivilDocument civDoc = CivilDocument.GetCivilDocument(Application.DocumentManager.CurrentDocument.Database))
            {
                SettingsSurface surfaceSettings = civDoc.Settings.GetSettings<SettingsSurface>();
                // The name is read from the surface settings, not from the label style collection,
                // so it is not looked up as a style object here.
                return surfaceSettings.Styles.SurfaceSpotElevationLabel.Value;
            }
        }

        public IEnumerable<string> GetFormattingStyleSetOptions()
        {
            // The transaction lets each style id be opened so its name can be read. It is disposed
            // without a commit because the styles are only read.
            using (Transaction actTrans = Application.DocumentManager.CurrentDocument.Database.TransactionManager.StartTransaction())
            using (CivilDocument civDoc = CivilDocument.GetCivilDocument(Application.DocumentManager.CurrentDocument.Database))
            {
                List<string> options = new List<string>();

                foreach (ObjectId spotLabelId in civDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles)
                {
                    using (LabelStyle spotLabel = actTrans.Into<LabelStyle>(spotLabelId))
                    {
                        options.Add(spotLabel.Name);
                    }
                }

                // Sorting with the default string comparison makes the list alphabetical, whatever
                // order the collection yields the ids in.
                options.Sort();

                return options;
            }
        }

        public ObjectId GetStyleByName(Database db, string name)
        {
            // The lookup runs against the given database db.
            using(CivilDocument civDoc = CivilDocument.GetCivilDocument(db))
            {
                return civDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles[name];
            }
        }

        public string Validate(Database db, string name)
        {
            using (CivilDocument civDoc = CivilDocument.GetCivilDocument(Application.DocumentManager.CurrentDocument.Database))
            {
                // A null result means the name was found. Otherwise the result is a message naming
                // the missing style.
                if(!civDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles.Contains(name))
                {
                    return "The label styles selected does not exist in this drawing: " + name + ".";
                }

                return null;
            }
        }
    }
}

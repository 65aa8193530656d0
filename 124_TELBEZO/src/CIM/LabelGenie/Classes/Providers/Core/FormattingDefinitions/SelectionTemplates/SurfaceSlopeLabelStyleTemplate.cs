/*
 * Supplies surface slope label styles as a list to choose from, by plain style name.
 * GetCurrentName reads the default from the surface settings. GetExisting opens each slope label
 * style in a transaction on the current document's database and returns the sorted names. GetId
 * and Validate look names up in the same slope style collection. None of these members takes a
 * document lock.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

using System;
using System.Collections.Generic;
using System.Linq;

using AcRx = Autodesk.AutoCAD.Runtime;
using acApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.Util.ErrorHandling;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class SurfaceSlopeLabelStyleTemplate: ISelectionTemplate
    {
        public bool AllowNone
        {
            get { return false; }
        }

        public string GetCurrentName()
        {
            using (var civ = CivilDocument.GetCivilDocument(acApp.DocumentManager.CurrentDocument.Database))
            {
                // Returns the name held in settings directly, without opening the style object or
                // starting a transaction.
                return civ.Settings.GetSettings<Autodesk.Civil.Settings.SettingsSurface>().Styles.SurfaceSlopeLabel.Value;
            }
        }

        public IEnumerable<string> GetExisting()
        {
            using (var tr = acApp.DocumentManager.CurrentDocument.Database.TransactionManager.StartTransaction())
            {
                using (var civ = CivilDocument.GetCivilDocument(acApp.DocumentManager.CurrentDocument.Database))
                {
                    List<string> items = new List<string>();

                    // Each id is opened read-only and disposed as soon as its name is copied out,
                    // so the list holds only strings once the transaction ends.
                    foreach (var id in civ.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles)
                    {
                        using (var s = tr.GetObject<Autodesk.Civil.DatabaseServices.Styles.LabelStyle>(id, OpenMode.ForRead))
                        {
                            items.Add(s.Name);
                        }
                    }

                    items.Sort();

                    return items;
                }
            }
        }

        public ObjectId GetId(Database db, string name)
        {
            using (var civ = CivilDocument.GetCivilDocument(db))
            {
                // Resolves against the styles of the database passed in.
                return civ.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles[name];
            }
        }

        public string Validate(Database db, string value)
        {
            using (var civ = CivilDocument.GetCivilDocument(acApp.DocumentManager.CurrentDocument.Database))
            {
                // Returns null when the name exists and a message naming the missing style
                // otherwise.
                return civ.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles.Contains(value) ? null : "Surface slope label style " + value + " does not exist in the current drawing."; 
            }
        }
    }
}

/*
 * Supplies the general note label styles of a Civil 3D drawing as a list to choose from. It reads
 * the drawing's default note label style name from the general settings, lists the name of every
 * general note label style, resolves a name to its ObjectId and checks whether a name exists. The
 * two current-document members run inside a DocLockBundle and open styles through its transaction.
 * GetId and Validate start their own transaction on the database they are given. Names are plain
 * style names, so a value from GetExisting can be passed straight to GetId or Validate.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

using System;
using System.Collections.Generic;
using System.Linq;

using AcRx = Autodesk.AutoCAD.Runtime;
using LGUtils = TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.StyleFormattingMethods;
using acApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.Util.ErrorHandling;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class NoteLabelStyleTemplate: ISelectionTemplate
    {
        public bool AllowNone
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the name stored in the general settings rather than opening the style object, so
        /// nothing is read through the bundle's transaction here.
        /// </summary>
        public string GetCurrentName()
        {
            using (new DocLockBundle(acApp.DocumentManager.CurrentDocument))
            {
                using (var civ = CivilDocument.GetCivilDocument(LGUtils.CurrentDatabase))
                {
                    using (var civSettings = civ.Settings.GetSettings<Autodesk.Civil.Settings.SettingsGeneral>())
                    {
                        return civSettings.Styles.NoteLabel.Value;
                    }
                }
            }
        }

        public IEnumerable<string> GetExisting()
        {
            using (var bundle = new DocLockBundle(acApp.DocumentManager.CurrentDocument))
            {
                using (var civ = CivilDocument.GetCivilDocument(LGUtils.CurrentDatabase))
                {
                    // ToList runs the query while the bundle and Civil document are still open; a
                    // lazy sequence returned from these using blocks would try to open the styles
                    // only after they were disposed.
                    return civ.Styles.LabelStyles.GeneralNoteLabelStyles.Select(id =>
                    {
                        using (var style = bundle.Trans.GetObject<Autodesk.Civil.DatabaseServices.Styles.StyleBase>(id, OpenMode.ForRead))
                        {
                            return style.Name;
                        }
                    }).ToList();
                }
            };
        }

        public ObjectId GetId(Database db, string name)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var civ = CivilDocument.GetCivilDocument(db))
                {
                    return civ.Styles.LabelStyles.GeneralNoteLabelStyles[name];
                }
            }
        }

        public string Validate(Database db, string value)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var civ = CivilDocument.GetCivilDocument(db))
                {
                    // A null result means the name is valid; any other string is the message to
                    // show.
                    if (civ.Styles.LabelStyles.GeneralNoteLabelStyles.Contains(value))
                    {
                        return null;
                    }

                    return "Note label style " + value + " does not exist in the current drawing.";
                }
            }
        }
    }
}

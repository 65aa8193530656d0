/*
 * Supplies the alignment spiral label styles as a list to choose from, keyed by style paths built
 * by the LGUtils helpers rather than by bare names. GetCurrentName and GetExisting build those
 * paths inside a DocLockBundle. GetId turns a path back into an ObjectId with GetStyleByPath, and
 * Validate reuses GetId, so lookup and checking follow the same path form that GetExisting lists.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

using System;
using System.Collections.Generic;
using System.Linq;

using LGUtils = TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.StyleFormattingMethods;
using acApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.Util.ErrorHandling;

using AcRx = Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class SpiralLabelStyleTemplate: ISelectionTemplate
    {
        public bool AllowNone
        {
            get { return false; }
        }

        /// <summary>
        /// The default spiral style is kept in the alignment settings as an ObjectId, not a name,
        /// so the style is opened read-only and turned into a name through GetStyleFullName.
        /// </summary>
        public string GetCurrentName()
        {
            using (var bundle = new DocLockBundle(acApp.DocumentManager.CurrentDocument))
            {
                using (var civ = CivilDocument.GetCivilDocument(LGUtils.CurrentDatabase))
                {
                    using (var settingsAlign = civ.Settings.GetSettings<Autodesk.Civil.Settings.SettingsAlignment>())
                    {
                        using (var s = bundle.Trans.GetObject<Autodesk.Civil.DatabaseServices.Styles.LabelStyle>(settingsAlign.StyleSettings.SpiralLabelStyleId.Value, OpenMode.ForRead))
                        {
                            return LGUtils.GetStyleFullName(bundle.Trans, s);
                        }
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
                    List<string> items = new List<string>();

                    // One style can add several entries because GetAllStylePaths returns a
                    // collection; each opened style is disposed right after its paths are read.
                    foreach (var style in civ.Styles.LabelStyles.AlignmentLabelStyles.SpiralLabelStyles.Select(id => bundle.Trans.GetObject<Autodesk.Civil.DatabaseServices.Styles.LabelStyle>(id, OpenMode.ForRead)))
                    {
                        using (style)
                        {
                            items.AddRange(LGUtils.GetAllStylePaths(bundle.Trans, style));
                        }

                    }

                    // Sorting orders the combined paths of all styles together, not style by
                    // style.
                    items.Sort();

                    return items;
                }
            }
        }

        public ObjectId GetId(Database db, string name)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var civ = CivilDocument.GetCivilDocument(db))
                {
                    return LGUtils.GetStyleByPath(tr, civ.Styles.LabelStyles.AlignmentLabelStyles.SpiralLabelStyles, name);
                }
            }
        }

        public string Validate(Database db, string value)
        {
            // A null ObjectId from the path lookup is taken as an unknown style; any non-null id
            // counts as valid and null is returned.
            var objId = GetId(db, value);

            if (objId.IsNull)
            {
                return "Spiral label style " + value + " does not exist in the current drawing.";
            }

            return null;
        }
    }
}

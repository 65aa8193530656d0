/*
 * Supplies the selection data for AutoCAD text styles: the name of the text style held by the
 * default style set, a sorted list of the non-blank names in the text style table, the ObjectId
 * for a given name, and a check that a name exists. The first two methods lock the current
 * document through DocLockBundle and read through its transaction. The last two start a
 * transaction on whatever database they are given, so they can work on a drawing other than the
 * current one.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    class TextStyleTemplate : ISelectionTemplate
    {
        public bool UpdateAnalytics => false;

        public string GetCurrentFormattingStyleName()
        {
            using (DocLockBundle docLock = new DocLockBundle(Application.DocumentManager.CurrentDocument))
            using (TextStyleTableRecord currTextStyle = docLock.EstablishTransaction().Into<TextStyleTableRecord>(StyleFormattingMethods.GetDefaultStyleSet().Textstyle))
            {
                return currTextStyle.Name;
            }
        }

        public IEnumerable<string> GetFormattingStyleSetOptions()
        {
            using (DocLockBundle docLock = new DocLockBundle(Application.DocumentManager.CurrentDocument))
            using (TextStyleTable actTextStyleTable = docLock.EstablishTransaction().Into<TextStyleTable>(StyleFormattingMethods.GetDefaultStyleSet().TextStyleTableId))
            {
                List<string> options = new List<string>();

                // Select is lazy, so each record is opened only as the loop reaches it. The using
                // block inside the loop disposes each record once its name has been read.
                foreach (TextStyleTableRecord compTextStyle in actTextStyleTable.Cast<ObjectId>().Select(id => docLock.EstablishTransaction().Into<TextStyleTableRecord>(id)))
                {
                    using (compTextStyle)
                    {
                        // Records whose names are empty or whitespace-only are left out of the
                        // options.
                        if (!string.IsNullOrWhiteSpace(compTextStyle.Name))
                        {
                            options.Add(compTextStyle.Name);
                        }
                    }
                }

                options.Sort();

                return options;
            }
        }

        public ObjectId GetStyleByName(Database db, string name)
        {
            using (Transaction actTrans = db.TransactionManager.StartTransaction())
            using (TextStyleTable actTextStyleTable = actTrans.Into<TextStyleTable>(db.TextStyleTableId))
            {
                // The ObjectId returned by the indexer stays valid after the uncommitted
                // transaction is disposed, because an id does not depend on the transaction that
                // read it.
                return actTextStyleTable[name];
            }
        }

        public string Validate(Database db, string name)
        {
            using (Transaction actTrans = db.TransactionManager.StartTransaction())
            using (TextStyleTable actTextStyleTable = actTrans.Into<TextStyleTable>(db.TextStyleTableId))
            {
                // Returns null when the name is in the table and a message naming the missing
                // style otherwise, the same contract as SurfaceSpotLabelStyleTemplate.
                if (!actTextStyleTable.Has(name))
                {
                    return "The text styles selected does not exist in this drawing: " + name + ".";
                }
            }

            return null;
        }
    }
}

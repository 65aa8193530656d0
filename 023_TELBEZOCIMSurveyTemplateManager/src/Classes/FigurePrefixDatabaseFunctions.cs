/*
 * Creates or updates Civil 3D survey figure prefix databases through the survey COM interop,
 * driven by DataTable rows. CreateNewFigurePrefixDatabase is the entry point. It first gets or
 * creates the named database in one committed transaction. It then opens a second transaction,
 * turns the new and changed rows into CustomisedSurveyFigurePrefix objects, writes each prefix and
 * removes the deleted ones. While converting rows it adds any layers, figure styles and sites the
 * rows name that the drawing lacks. Each public method initialises its own AeccSurveyApplication
 * against the running AutoCAD application, and no state is kept between calls.
 */
using Autodesk.AECC.Interop.Survey;
using Autodesk.AECC.Interop.UiSurvey;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CivilApplication = Autodesk.Civil.ApplicationServices.CivilApplication;
using AeccSurveyDocument = Autodesk.AECC.Interop.UiSurvey.AeccSurveyDocument;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    /// <summary>
    /// Holds only static helpers and no fields.
    /// </summary>
    internal class FigurePrefixDatabaseFunctions
    {
        /// <summary>
        /// Collects every figure prefix database of the active survey document and returns true
        /// when one has exactly the given name. The transaction only reads, so it is aborted rather
        /// than committed, and the name comparison runs after it has ended.
        /// </summary>
        internal static bool FigurePrefixDatabaseExists(string figurePrefixDatabase)
        {
            bool exists = false;
            var allExistingFigurePrefixDBs = new List<AeccSurveyFigurePrefixDatabase>();
            using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                AeccSurveyApplication oSurveyApplication = new AeccSurveyApplicationClass();
                // Init binds the survey application to the running AutoCAD COM application;
                // ActiveDocument is read only after this call.
                oSurveyApplication.Init((Autodesk.AutoCAD.Interop.AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);
                AeccSurveyDatabase oSurveyDatabase = (AeccSurveyDatabase)oSurveyApplication.ActiveDocument.Database;
                AeccSurveyDocument oSurveyDocument = (AeccSurveyDocument)oSurveyApplication.ActiveDocument;

                foreach (AeccSurveyFigurePrefixDatabase figurePrefixDB in oSurveyDatabase.FigurePrefixDatabases)
                {
                    allExistingFigurePrefixDBs.Add(figurePrefixDB);
                }
                tr.Abort();
            }
            foreach (AeccSurveyFigurePrefixDatabase database in allExistingFigurePrefixDBs)
            {
                // String.Equals is ordinal and case-sensitive, so "Topo" does not match an
                // existing "topo" and the method returns false.
                if (database.Name.Equals(figurePrefixDatabase))
                {
                    exists = true;
                    break;
                }
            }
            return exists;
        }

        /// <summary>
        /// Each row of newKeys and changedKeys must follow the column layout read by
        /// ConvertDataTableRowToFigurePrefix, and newKeys is iterated without a null check.
        /// changedKeys and deletedKeys are skipped when null. New and changed rows go through the
        /// same add-or-modify path, so a new key whose name already exists overwrites that prefix
        /// instead of duplicating it.
        /// </summary>
        internal static void CreateNewFigurePrefixDatabase(string figurePrefixDatabaseName, bool includePointStyles, DataTable newKeys, DataTable changedKeys = null, DataTable deletedKeys = null, DataTable unchangedKeys = null)
        {
            //create new fpdb in a transaction
            AeccSurveyApplication oSurveyApplication = new AeccSurveyApplicationClass();

            oSurveyApplication.Init((Autodesk.AutoCAD.Interop.AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);

            AeccSurveyDatabase oSurveyDatabase = (AeccSurveyDatabase)oSurveyApplication.ActiveDocument.Database;
            AeccSurveyDocument oSurveyDocument = (AeccSurveyDocument)oSurveyApplication.ActiveDocument;

            using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                // Gets or creates the database and commits it before any prefix is written; the
                // second transaction then looks the database up again by name.
                AeccSurveyFigurePrefixDatabase fpDatabase = CreateFigurePrefixDatabase(figurePrefixDatabaseName, oSurveyDocument);
                tr.Commit();
            }

            //open a new transaction and add the new figure prefixes
            using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                AeccSurveyFigurePrefixDatabases figurePrefixDatabases = oSurveyDocument.FigurePrefixDatabases;
                AeccSurveyFigurePrefixDatabase fpdb = null;

                // Finds the database from the first step by exact, case-sensitive name in the same
                // survey document.
                foreach (AeccSurveyFigurePrefixDatabase database in figurePrefixDatabases)
                {
                    if (database.Name.Equals(figurePrefixDatabaseName))
                    {
                        fpdb = database;
                        break;
                    }
                }

                //convert the figure prefixes into classes handled easily
                List<CustomisedSurveyFigurePrefix> newFigurePrefixes = ConvertDataTableRowToFigurePrefix(newKeys, includePointStyles);
                // New rows are written first, then changed rows, then deletions, so a name that
                // appears in both newKeys and deletedKeys is removed at the end.
                foreach (CustomisedSurveyFigurePrefix customizedSurveyFigurePrefix in newFigurePrefixes)
                {
                    AddNewOrModifyFigurePrefix(tr, customizedSurveyFigurePrefix.Name, fpdb, customizedSurveyFigurePrefix);
                }

                if (changedKeys != null)
                {
                    //convert the figure prefixes into classes handled easily
                    List<CustomisedSurveyFigurePrefix> modifiedFigurePrefixes = ConvertDataTableRowToFigurePrefix(changedKeys, includePointStyles);
                    foreach (CustomisedSurveyFigurePrefix customizedSurveyFigurePrefix in modifiedFigurePrefixes)
                    {
                        AddNewOrModifyFigurePrefix(tr, customizedSurveyFigurePrefix.Name, fpdb, customizedSurveyFigurePrefix);
                    }
                }

                if (deletedKeys != null)
                {
                    //delete the figure prefixes
                    foreach (DataRow row in deletedKeys.Rows)
                    {
                        // Only column 0, the prefix name, is read from a deleted row.
                        DeleteSurveyFigurePrefix(fpdb, row[0].ToString());
                    }
                }

                tr.Commit();
            }
        }

        /// <summary>
        /// Finds the prefix by name through the database's own matching and removes it by its ID.
        /// </summary>
        private static void DeleteSurveyFigurePrefix(AeccSurveyFigurePrefixDatabase figurePrefixDatabase, string figurePrefix)
        {
            AeccSurveyFigurePrefix pfx = (figurePrefixDatabase).GetMatchedFigurePrefix(figurePrefix);
            figurePrefixDatabase.Remove(pfx.ID);
        }

        /// <summary>
        /// Get-or-create: returns the existing database with an exact name match, else creates an
        /// empty one. An existing database is returned with its contents untouched.
        /// </summary>
        private static AeccSurveyFigurePrefixDatabase CreateFigurePrefixDatabase(string figurePrefixDatabaseName, AeccSurveyDocument oSurveyDocument)
        {
            AeccSurveyFigurePrefixDatabases figurePrefixDatabases = oSurveyDocument.FigurePrefixDatabases;
            AeccSurveyFigurePrefixDatabase oSurveyFigurePrefixDatabase = null;
            foreach (AeccSurveyFigurePrefixDatabase database in figurePrefixDatabases)
            {
                if (database.Name.Equals(figurePrefixDatabaseName))
                {
                    oSurveyFigurePrefixDatabase = database;
                    break;
                }
            }
            //if null, create the figure prefixes
            if (oSurveyFigurePrefixDatabase == null)
            {
                oSurveyFigurePrefixDatabase = figurePrefixDatabases.Create(figurePrefixDatabaseName);
            }
            return oSurveyFigurePrefixDatabase;
        }

        /// <summary>
        /// Same get-or-create pattern for a single prefix, enumerating the database's prefixes
        /// directly and creating one only when no name matches exactly.
        /// </summary>
        private static AeccSurveyFigurePrefix CreateSurveyFigurePrefix(string figurePrefixName, AeccSurveyFigurePrefixDatabase oSurveyFigurePrefixDatabase)
        {
            AeccSurveyFigurePrefix oSurveyFigurePrefix = null;
            //get all existing figure prefixes
            foreach (AeccSurveyFigurePrefix item in oSurveyFigurePrefixDatabase)
            {
                if (item.Name.Equals(figurePrefixName))
                {
                    oSurveyFigurePrefix = item;
                    break;
                }
            }

            //if not null, return it - if null, create the new one
            if (oSurveyFigurePrefix != null)
            {
                return oSurveyFigurePrefix;
            }
            else
            {
                oSurveyFigurePrefix = oSurveyFigurePrefixDatabase.Create(figurePrefixName);
                return oSurveyFigurePrefix;
            }
        }

        /// <summary>
        /// Overwrites all five properties of the found or created prefix with the converted values,
        /// then Save writes them back. Callers pass the converted object's own Name as
        /// figurePrefixName.
        /// </summary>
        internal static void AddNewOrModifyFigurePrefix(Transaction tr, string figurePrefixName, AeccSurveyFigurePrefixDatabase oSurveyFigurePrefixDatabase, CustomisedSurveyFigurePrefix customizedSurveyFigurePrefix)
        {
            //create or modify figure prefix
            AeccSurveyFigurePrefix oSurveyFigurePrefix = CreateSurveyFigurePrefix(figurePrefixName, oSurveyFigurePrefixDatabase);

            //create or modify figure prefix
            oSurveyFigurePrefix.IsBreakline = customizedSurveyFigurePrefix.IsBreakline;
            oSurveyFigurePrefix.IsLotLine = customizedSurveyFigurePrefix.IsLotLine;
            oSurveyFigurePrefix.Layer = customizedSurveyFigurePrefix.Layer;
            oSurveyFigurePrefix.Style = customizedSurveyFigurePrefix.Style;
            oSurveyFigurePrefix.Site = customizedSurveyFigurePrefix.Site;
            oSurveyFigurePrefix.Save();
        }

        /// <summary>
        /// Builds one CustomisedSurveyFigurePrefix per row, in row order. Layer checks ignore case,
        /// while style and site checks use List.Contains with the default case-sensitive comparer.
        /// The layer and site lists are re-read for every row, so a layer or site created for one
        /// row is found for later rows.
        /// </summary>
        private static List<CustomisedSurveyFigurePrefix> ConvertDataTableRowToFigurePrefix(DataTable figurePrefixDataTable, bool includeFigureStyles)
        {
            List<CustomisedSurveyFigurePrefix> figurePrefixList = new List<CustomisedSurveyFigurePrefix>();

            List<string> surveyFigureStyles = DrawingDetails.GetAllSurveyFigureStyles();

            foreach (DataRow row in figurePrefixDataTable.Rows)
            {
                //each row contains an entry with the following
                //0 - name
                //1 - isbreakline
                //2 - islotline
                //3 - layer
                //4 - style
                //5 - site
                CustomisedSurveyFigurePrefix figurePrefix = new CustomisedSurveyFigurePrefix()
                {
                    Name = row[0].ToString(),
                    IsBreakline = Utils.GetCheckedStatus(row[1].ToString()),
                    IsLotLine = Utils.GetCheckedStatus(row[2].ToString()),
                    Layer = row[3].ToString(),
                };

                //check that the layer exists - if it doesnt, create it
                List<string> allDrawingLayers = DrawingDetails.GetAllLayerNames();
                // Case-insensitive, so a row naming "curb" reuses an existing "CURB" layer instead
                // of calling CreateNewLayer.
                if (!allDrawingLayers.Contains(figurePrefix.Layer, StringComparer.OrdinalIgnoreCase))
                {
                    DrawingDetails.CreateNewLayer(figurePrefix.Layer);
                }

                //if we are including the styles and the style doesnt exist - reset the style value to be the row.item[4], otherwise - include it as standard
                //if its not been chosen to include the figure styles, it will get a styles value of Standard so its functional.
                //if its not choosing to include figure styles, we need to set the name to an existing style name already in drawing for that value
                if (!surveyFigureStyles.Contains(row[4].ToString()) & includeFigureStyles)
                {
                    // Reached only when the style is missing and includeFigureStyles is true. The
                    // & evaluates both operands, but both are plain booleans, so the result
                    // matches &&.
                    figurePrefix.Style = row[4].ToString();

                    //check that it exists, add it in if not.
                    CreateSurveyFigureStyle(figurePrefix.Style);

                    // Re-read so that a later row naming the same new style, e.g. two rows with
                    // "Fence", takes the branch below instead of creating the style again.
                    surveyFigureStyles = DrawingDetails.GetAllSurveyFigureStyles();

                }
                else if (surveyFigureStyles.Contains(row[4].ToString()))
                {
                    // An existing style is used whatever includeFigureStyles is set to.
                    figurePrefix.Style = row[4].ToString();
                }
                else
                {
                    // Example: row style "Fence" is absent and includeFigureStyles is false, so
                    // the prefix gets "Standard" and no style is created.
                    figurePrefix.Style = "Standard";
                }

                //if it is a new site, add the site to the drawing
                figurePrefix.Site = row[5].ToString();

                // A blank or whitespace site creates nothing, but the blank value is still stored
                // on the prefix.
                List<string> allSites = DrawingDetails.GetAllSites();
                if (!string.IsNullOrWhiteSpace(figurePrefix.Site) && !allSites.Contains(figurePrefix.Site))
                {
                    CreateNewSite(figurePrefix.Site);
                }

                figurePrefixList.Add(figurePrefix);
            }

            return figurePrefixList;
        }

        private static void CreateNewSite(string site)
        {
            // Creates the site in its own committed transaction on the active document's database.
            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                CivilDocument civilDoc = CivilApplication.ActiveDocument;
                Site.Create(civilDoc, site);
                tr.Commit();
            }
        }

        /// <summary>
        /// Adds a figure style with the given name to the active Civil document. Every plan, model,
        /// profile and section display style is set to colour and linetype ByLayer, so figures
        /// drawn with it take both from their prefix layer.
        /// </summary>
        private static void CreateSurveyFigureStyle(string style)
        {
            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                ObjectId surveyFigureStyleId = CivilApplication.ActiveDocument.Styles.SurveyFigureStyles.Add(style);
                // The as cast yields null if the object is not a SurveyFigureStyle; the
                // transaction still commits, keeping the added style with its display settings
                // untouched.
                SurveyFigureStyle oSurveyFigureStyle = tr.GetObject(surveyFigureStyleId, OpenMode.ForWrite) as SurveyFigureStyle;

                if (oSurveyFigureStyle != null)
                {
                    //do for all plan display types
                    foreach (SurveyFigureDisplayType displayType in Enum.GetValues(typeof(SurveyFigureDisplayType)))
                    {
                        DisplayStyle displayStylePlan = oSurveyFigureStyle.GetDisplayStylePlan(displayType);
                        // ACI index 256 is the ByLayer colour, matching ColorMethod.ByLayer.
                        displayStylePlan.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByLayer, 256);
                        displayStylePlan.Linetype = "ByLayer";

                        //do for all model display type
                        DisplayStyle displayStyleModel = oSurveyFigureStyle.GetDisplayStyleModel(displayType);
                        displayStyleModel.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByLayer, 256);
                        displayStyleModel.Linetype = "ByLayer";
                    }
                    //do for all profile display type
                    foreach (SurveyFigureProfileDisplayType displayTypeProfile in Enum.GetValues(typeof(SurveyFigureProfileDisplayType)))
                    {
                        // Profile views use their own display-type enum, so they need a separate
                        // loop.
                        DisplayStyle displayStyleProfile = oSurveyFigureStyle.GetDisplayStyleProfile(displayTypeProfile);
                        displayStyleProfile.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByLayer, 256);
                        displayStyleProfile.Linetype = "ByLayer";
                    }

                    //do for all section display type
                    foreach (SurveyFigureSectionDisplayType displayTypeSection in Enum.GetValues(typeof(SurveyFigureSectionDisplayType)))
                    {
                        // Section views also have their own enum and are handled the same way as
                        // profile views.
                        DisplayStyle displayStyleSection = oSurveyFigureStyle.GetDisplayStyleSection(displayTypeSection);
                        displayStyleSection.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByLayer, 256);
                        displayStyleSection.Linetype = "ByLayer";
                    }
                }
                tr.Commit();
            }
        }
    }
}

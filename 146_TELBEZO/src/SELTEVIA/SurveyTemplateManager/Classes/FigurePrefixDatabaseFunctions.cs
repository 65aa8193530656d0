/*
 * Manages Civil 3D survey figure prefix databases through the survey COM interop: it checks
 * whether a named database exists, creates it if missing, and then adds, updates and deletes
 * figure prefixes from rows of DataTables. CreateAndUpdateFigurePrefixDatabase drives the flow:
 * CreateCustomizedFPD turns table rows into prefix objects, creating any missing layers, figure
 * styles and sites in the drawing as it goes, and CreateOrUpdate_Prefix copies each object onto a
 * stored prefix. Name lookups for databases and prefixes are linear scans with case-sensitive
 * string equality.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

using AeccApp = Autodesk.AECC.Interop.UiSurvey;
using Autodesk.AutoCAD.Interop;
using Autodesk.AECC.Interop.Survey;
using Autodesk.AECC.Interop.UiSurvey;
using Autodesk.AECC.Interop.DynamicsMemoryLine;
using Autodesk.AECC.Interop.Aim;
using Autodesk.AutoCAD.Colors;
using Autodesk.Civil;
using System.Linq;

namespace TELBEZO.SELTEVIA.SurveyTemplateManager.Classes
{
    class FigurePrefixDatabaseFunctions
    {
        internal static bool CheckIfFigurePrefixDatabaseExists(string fpdbName)
        {
            // Becomes true only when a database with exactly the given name is found, so an empty
            // collection yields false.
            bool userConfirmed = false;
            List<AeccSurveyFigurePrefixDatabase> existingFPDItems = new List<AeccSurveyFigurePrefixDatabase>();
            using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                // A new survey application object is bound to the running AutoCAD instance on each
                // call before the active survey document can be read.
                AeccSurveyApplication aeccSurveyApplication = new AeccSurveyApplication();
                aeccSurveyApplication.Init((AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);
                AeccSurveyDatabase aeccSurveyDatabase = (AeccSurveyDatabase)aeccSurveyApplication.ActiveDocument.Database;
                AeccSurveyDocument aeccSurveyDocument = (AeccSurveyDocument)aeccSurveyApplication.ActiveDocument;

                foreach (AeccSurveyFigurePrefixDatabase fpdb in aeccSurveyDatabase.FigurePrefixDatabases)
                {
                    existingFPDItems.Add(fpdb);
                }
                // The transaction is only a read scope, so it is aborted and no drawing change is
                // kept.
                tr.Abort();
            }

            // Matching is case-sensitive, so "Topo" and "topo" count as different databases; the
            // first match ends the scan.
            foreach (AeccSurveyFigurePrefixDatabase fpdbnew in existingFPDItems)
            {
                if (fpdbnew.Name.Equals(fpdbName))
                {
                    userConfirmed = true;
                    break;
                }
            }

            return userConfirmed;
        }

        /// <summary>
        /// Column 0 of fpdbAdd and fpdbUpdt is the prefix name, followed by breakline flag, lot
        /// line flag, layer, style and site in columns 1 to 5; fpdbDelete needs only the name in
        /// column 0, and overwrite decides whether unknown style names are created.
        /// </summary>
        internal static void CreateAndUpdateFigurePrefixDatabase(string fpdbName, bool overwrite, DataTable fpdbAdd, DataTable fpdbUpdt = null, DataTable fpdbDelete = null, DataTable selectedFeatureLines = null)
        {
            AeccSurveyApplication aeccSurveyApplication = new AeccSurveyApplication();
            aeccSurveyApplication.Init((AcadApplication)Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication);
            AeccSurveyDatabase aeccSurveyDatabase = (AeccSurveyDatabase)aeccSurveyApplication.ActiveDocument.Database;
            AeccSurveyDocument aeccSurveyDocument = (AeccSurveyDocument)aeccSurveyApplication.ActiveDocument;
            // The database is created and committed in its own transaction first, so the second
            // transaction finds it by name in the document's collection.
            using (Transaction tr1 = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                AeccSurveyFigurePrefixDatabase fpDatabase = CreateOrGetFPD(fpdbName, aeccSurveyDocument);
                tr1.Commit();
            }
            using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                AeccSurveyFigurePrefixDatabases fpDatabases = aeccSurveyDocument.FigurePrefixDatabases;
                AeccSurveyFigurePrefixDatabase fpDatabase = null;
                foreach (AeccSurveyFigurePrefixDatabase db in fpDatabases)
                {
                    if (db.Name.Equals(fpdbName))
                    {
                        fpDatabase = db;
                        break;
                    }
                }
                // Added rows are applied before updated rows and deletions last, so a name listed
                // both for adding and for deletion ends up removed.
                List<CustomisedSurveyFigurePrefix> fpdbAddList = CreateCustomizedFPD(fpdbAdd, overwrite);
                foreach (CustomisedSurveyFigurePrefix surveyFigurePrefix in fpdbAddList)
                {
                    CreateOrUpdate_Prefix(tr, surveyFigurePrefix.Name, fpDatabase, surveyFigurePrefix);
                }
                if (fpdbUpdt != null)
                {
                    // Update rows go through the same create-or-get path as added rows, so an
                    // update naming a prefix that does not exist yet creates it.
                    List<CustomisedSurveyFigurePrefix> fpdbUpdtList = CreateCustomizedFPD(fpdbUpdt, overwrite);
                    foreach (CustomisedSurveyFigurePrefix surveyFigurePrefix in fpdbUpdtList)
                    {
                        CreateOrUpdate_Prefix(tr, surveyFigurePrefix.Name, fpDatabase, surveyFigurePrefix);
                    }
                }
                if (fpdbDelete != null)
                {
                    foreach (DataRow dr in fpdbDelete.Rows)
                    {
                        DeletePrefix(fpDatabase, dr[0].ToString());
                    }
                }
                tr.Commit();
            }
        }
        /// <summary>
        /// Looks the prefix up through the database's own matching by name and removes it by the ID
        /// of the result.
        /// </summary>
        private static void DeletePrefix(AeccSurveyFigurePrefixDatabase fpDatabase, string prefixName)
        {
            AeccSurveyFigurePrefix sFigurePrefix = fpDatabase.GetMatchedFigurePrefix(prefixName);
            fpDatabase.Remove(sFigurePrefix.ID);
        }
        /// <summary>
        /// Returns the first database whose name matches exactly, or creates one under that name
        /// when none matches.
        /// </summary>
        private static AeccSurveyFigurePrefixDatabase CreateOrGetFPD(string fpdbName, AeccSurveyDocument aeccSurveyDocument)
        {
            AeccSurveyFigurePrefixDatabases fpDatabases = aeccSurveyDocument.FigurePrefixDatabases;

            AeccSurveyFigurePrefixDatabase fpDatabase = null;
            foreach (AeccSurveyFigurePrefixDatabase db in fpDatabases)
            {
                if (db.Name.Equals(fpdbName))
                {
                    fpDatabase = db;
                    break;
                }
            }

            if (fpDatabase == null)
            {
                fpDatabase = fpDatabases.Create(fpdbName);
            }

            return fpDatabase;
        }
        /// <summary>
        /// Despite its name, this finds or creates a figure prefix, not a feature line: it returns
        /// the first prefix with an exactly matching name, otherwise a new one created in the given
        /// database.
        /// </summary>
        private static AeccSurveyFigurePrefix CreateOrGetFeatureLine(string figurePrefixName, AeccSurveyFigurePrefixDatabase fpDatabase)
        {
            AeccSurveyFigurePrefix figurePrefix = null;
            foreach (AeccSurveyFigurePrefix item in fpDatabase)
            {
                if (item.Name.Equals(figurePrefixName))
                {
                    figurePrefix = item;
                    break;
                }
            }

            if (figurePrefix != null) return figurePrefix;

            figurePrefix = fpDatabase.Create(figurePrefixName);

            return figurePrefix;
        }
        /// <summary>
        /// Every call overwrites all five settings of the stored prefix, so an update row must
        /// carry full values, not just the changed ones.
        /// </summary>
        internal static void CreateOrUpdate_Prefix(Transaction tr, string sFPName, AeccSurveyFigurePrefixDatabase fpDatabase,
                                                    CustomisedSurveyFigurePrefix surveyFigurePrefix)
        {
            AeccSurveyFigurePrefix sFigurePrefix = CreateOrGetFeatureLine(sFPName, fpDatabase);
            sFigurePrefix.IsBreakline = surveyFigurePrefix.IsBreakline();
            sFigurePrefix.IsLotLine = surveyFigurePrefix.IsLotLine();
            sFigurePrefix.Layer = surveyFigurePrefix.Layer;
            sFigurePrefix.Style = surveyFigurePrefix.Style;
            sFigurePrefix.Site = surveyFigurePrefix.Site;
            // Save writes the changed properties back to the figure prefix database.
            sFigurePrefix.Save();
        }
        private static List<CustomisedSurveyFigurePrefix> CreateCustomizedFPD(DataTable addDT, bool overwrite)
        {
            List<CustomisedSurveyFigurePrefix> fpList = new List<CustomisedSurveyFigurePrefix>();
            // The style list is fetched once and refreshed only after a new style is added, so a
            // style created for one row is recognised on later rows.
            List<string> liLineStyles = DrawingDetails.GetSurveyFigureStyleNames();
            foreach (DataRow row in addDT.Rows)
            {
                CustomisedSurveyFigurePrefix sFigurePrefix = new CustomisedSurveyFigurePrefix();
                sFigurePrefix.Name = row[0].ToString();
                sFigurePrefix.SetIsBreakline(Utils.GetBooleanStatus(row[1].ToString()));
                sFigurePrefix.SetIsLotLine(Utils.GetBooleanStatus(row[2].ToString()));
                sFigurePrefix.Layer = row[3].ToString();
                // Layer names are re-read for every row, so a layer created for an earlier row is
                // not created again; this comparison ignores case.
                List<string> liLayers = DrawingDetails.GetLayerNames();
                if (!liLayers.Contains(sFigurePrefix.Layer, StringComparer.OrdinalIgnoreCase))
                {
                    DrawingDetails.CreateLayer(sFigurePrefix.Layer);
                }
                // Three cases are chosen here, with case-sensitive names: a missing style with
                // overwrite set is created and used, an existing style is used as given, and
                // otherwise the fallback style is used. For example, row style "Fence" not in the
                // drawing gives "Fence" plus a new style when overwrite is true, but "Standard -
                // No Display" when it is false.
                if (!liLineStyles.Contains(row[4].ToString()) & overwrite)
                {
                    sFigurePrefix.Style = row[4].ToString();
                    AddNewSurveyFigureStyle(sFigurePrefix.Style);
                    liLineStyles = DrawingDetails.GetSurveyFigureStyleNames();
                }
                else if (liLineStyles.Contains(row[4].ToString()))
                {
                    sFigurePrefix.Style = row[4].ToString();
                }
                else
                {
                    sFigurePrefix.Style = "Standard - No Display";
                }
                // A blank or whitespace site name is stored on the prefix as it is, and no site is
                // created for it.
                sFigurePrefix.Site = row[5].ToString();
                // Site names are re-read per row, so two rows naming the same new site create it
                // only once.
                List<string> liSites = DrawingDetails.GetSiteNames();
                if (!string.IsNullOrWhiteSpace(sFigurePrefix.Site) && !liSites.Contains(sFigurePrefix.Site))
                {
                    AddNewSite(sFigurePrefix.Site);
                }
                fpList.Add(sFigurePrefix);
            }
            return fpList;
        }
        private static void AddNewSite(string siteName)
        {
            // Uses the active MDI document's database, which is expected to be the same drawing as
            // CivilApplication.ActiveDocument.
            using (Transaction st = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                CivilDocument civDoc = CivilApplication.ActiveDocument;
                Site.Create(civDoc, siteName);
                st.Commit();
            }
        }
        private static void AddNewSurveyFigureStyle(string styleName)//To add a new style in drawing.
        {
            using (Transaction t = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // Adding a style returns its ObjectId; the style must then be opened for write
                // inside this transaction before its display settings can be changed.
                ObjectId nsrid = CivilApplication.ActiveDocument.Styles.SurveyFigureStyles.Add(styleName);
                SurveyFigureStyle nsrStyle = t.GetObject(nsrid, OpenMode.ForWrite) as SurveyFigureStyle;

                // Every plan and model display type, and below every profile and section display
                // type, gets the same settings: colour index 256 with the ByLayer method, which
                // makes the figure take its colour from its layer, and the fixed linetype name.
                foreach (SurveyFigureDisplayType displayType in Enum.GetValues(typeof(SurveyFigureDisplayType)))
                {
                    DisplayStyle plan = nsrStyle.GetDisplayStylePlan(displayType);
                    plan.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 256);
                    plan.Linetype = "LT_SURVEY-FEATURE_LINE";
                    DisplayStyle model = nsrStyle.GetDisplayStyleModel(displayType);
                    model.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 256);
                    model.Linetype = "LT_SURVEY-FEATURE_LINE";
                }
                foreach (SurveyFigureProfileDisplayType displayType in Enum.GetValues(typeof(SurveyFigureProfileDisplayType)))
                {
                    DisplayStyle profile = nsrStyle.GetDisplayStyleProfile(displayType);
                    profile.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 256);
                    profile.Linetype = "LT_SURVEY-FEATURE_LINE";
                }
                foreach (SurveyFigureSectionDisplayType displayType in Enum.GetValues(typeof(SurveyFigureSectionDisplayType)))
                {
                    DisplayStyle section = nsrStyle.GetDisplayStyleSection(displayType);
                    section.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 256);
                    section.Linetype = "LT_SURVEY-FEATURE_LINE";
                }
                // Committing keeps the new style and all of its display changes; without it the
                // added style would be rolled back.
                t.Commit();
            }
        }
    }
}

/*
 * Reads and writes plan-group and site-settings data kept as strings in a drawing's custom
 * summary-info properties. Each reader wraps a DatabaseSummaryInfoBuilder around the database's
 * SummaryInfo, looks up one key and deserializes its value, swallowing any exception so a missing
 * key or bad JSON leaves the method's starting value in place. Each writer removes an existing
 * entry under its key, adds the new serialized string and assigns the rebuilt summary info back to
 * the database inside a transaction. GetDBHostPlanGroups widens the read of the PLAN_GROUPS list
 * to the host drawing and its resolved xrefs, tagging each group with the database it came from.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using WF = System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    #region HELPERS

    internal static partial class SheetGenerator
    {
        /// <summary>
        /// Deserializes the PLAN_GROUPS JSON list and stamps each group with the given database, so
        /// later code knows which drawing the group belongs to; any exception is caught and
        /// whatever planGroups holds at that moment is returned.
        /// </summary>
        internal static List<PlanGroup> GetPlanGroups(Autodesk.AutoCAD.DatabaseServices.Database database)
        {
            List<PlanGroup> planGroups = new List<PlanGroup>();

            Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder builder =
                new Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder(database.SummaryInfo);

            try
            {
                // Indexing a key that is not in the table is expected to fail here, which the
                // catch turns into returning the initial empty list.
                planGroups = Newtonsoft.Json.JsonConvert.DeserializeObject((string)builder.CustomPropertyTable["PLAN_GROUPS"],
                        typeof(List<PlanGroup>)) as List<PlanGroup>;

                foreach (PlanGroup planGroup in planGroups)
                {
                    planGroup.Database = database;
                }
            }
            catch { }

            return planGroups;
        }

        /// <summary>
        /// Gathers plan groups from the host drawing first and then from each resolved xref, so for
        /// equal groups the host's copy and its database win.
        /// </summary>
        internal static List<PlanGroup> GetDBHostPlanGroups(Autodesk.AutoCAD.DatabaseServices.Database database)
        {
            List<PlanGroup> planGroups = new List<PlanGroup>();

            List<Autodesk.AutoCAD.DatabaseServices.Database> dbs = new List<Autodesk.AutoCAD.DatabaseServices.Database>();

            try
            {
                dbs.Add(database);

                Autodesk.AutoCAD.DatabaseServices.XrefGraph xg =
                    database.GetHostDwgXrefGraph(false);

                // Node 0 of the host xref graph is the host drawing itself, already added above,
                // so the loop starts at 1.
                for (int i = 1; i < xg.NumNodes; i++)
                {
                    Autodesk.AutoCAD.DatabaseServices.XrefGraphNode xgn =
                        xg.GetXrefNode(i);

                    // Only resolved xrefs have a loaded Database to read; unresolved, unloaded or
                    // missing ones are skipped.
                    if (xgn.XrefStatus == Autodesk.AutoCAD.DatabaseServices.XrefStatus.Resolved)
                    {
                        dbs.Add(xgn.Database);

                    }
                }

                foreach (Autodesk.AutoCAD.DatabaseServices.Database db in dbs)
                {
                    // This inner try keeps one drawing's failure from stopping the reads of the
                    // remaining drawings.
                    try
                    {
                    List<PlanGroup> tempPlanGroups = new List<PlanGroup>();

                    Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder builder =
                        new Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder(db.SummaryInfo);

                    // A drawing without the PLAN_GROUPS property is expected to throw here, which
                    // the inner catch turns into skipping that drawing.
                    string planGroupsJson = (string)builder.CustomPropertyTable["PLAN_GROUPS"];

                    if (!String.IsNullOrEmpty(planGroupsJson))
                    {
                        tempPlanGroups = Newtonsoft.Json.JsonConvert.DeserializeObject(planGroupsJson,
                        typeof(List<PlanGroup>)) as List<PlanGroup>;

                        if (tempPlanGroups != null)
                        {
                            foreach (PlanGroup pg in tempPlanGroups)
                            {
                                // Duplicates are judged by PlanGroup's equality, and the Database
                                // stamp is set only on groups actually kept.
                                if (!planGroups.Contains(pg))
                                {
                                    pg.Database = db;
                                    planGroups.Add(pg);
                                }
                            }
                        }
                    }
                    }
                    catch { }
                }
            }
            catch { }

            return planGroups;
        }

        /// <summary>
        /// Stores one PlanGroup as compact JSON under the PLAN_GROUP key, replacing any earlier
        /// value; failures are swallowed, so a caller cannot tell whether the save happened.
        /// </summary>
        internal static void SavePlanGroup(Autodesk.AutoCAD.DatabaseServices.Database database,
            PlanGroup planGroup)
        {
            try
            {
                using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = database.TransactionManager.StartTransaction())
                {
                    Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder builder =
                           new Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder(database.SummaryInfo);

                    // The existing entry is removed before Add because adding a key that is
                    // already present throws; the break leaves the loop at once, since changing
                    // the table while enumerating its keys breaks the enumerator.
                    foreach (var key in builder.CustomPropertyTable.Keys)
                    {
                        if (String.Equals((string)key, "PLAN_GROUP"))
                        {
                            builder.CustomPropertyTable.Remove(key);
                            break;
                        }
                    }

                    string planGroupJson = Newtonsoft.Json.JsonConvert.SerializeObject(planGroup,
                        Newtonsoft.Json.Formatting.None);

                    builder.CustomPropertyTable.Add("PLAN_GROUP", planGroupJson);

                    // The builder works on a copy, so nothing reaches the drawing until the
                    // rebuilt summary info is assigned back.
                    database.SummaryInfo = builder.ToDatabaseSummaryInfo();

                    tr.Commit();
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns a blank PlanGroup with an empty name when the PLAN_GROUP key is absent, empty,
        /// holds the marker "NONE", or fails to parse.
        /// </summary>
        internal static PlanGroup GetPlanGroup(Autodesk.AutoCAD.DatabaseServices.Database database)
        {
            PlanGroup planGroup = new PlanGroup(String.Empty, null);

            Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder builder =
                    new Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder(database.SummaryInfo);

            try
            {


                string planGroupJson = (string)builder.CustomPropertyTable["PLAN_GROUP"];

                if (!String.IsNullOrEmpty(planGroupJson) && planGroupJson != "NONE")
                {
                    planGroup = Newtonsoft.Json.JsonConvert.DeserializeObject(planGroupJson,
                        typeof(PlanGroup)) as PlanGroup;

                }
            }
            catch { }

            return planGroup;
        }

        /// <summary>
        /// Same replace-then-add pattern as SavePlanGroup, but with no catch, so any exception
        /// propagates to the caller.
        /// </summary>
        internal static void SaveSiteSettings(Autodesk.AutoCAD.DatabaseServices.Database database,
            Classes.SiteSettings siteSettings)
        {
            using (Autodesk.AutoCAD.DatabaseServices.Transaction tr = database.TransactionManager.StartTransaction())
            {

                Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder builder =
                    new Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder(database.SummaryInfo);

                foreach (var key in builder.CustomPropertyTable.Keys)
                {
                    if (String.Equals((string)key, "SITE_SETTINGS"))
                    {
                        builder.CustomPropertyTable.Remove(key);
                        break;
                    }
                }

                string ss = siteSettings.Serialize();
                builder.CustomPropertyTable.Add("SITE_SETTINGS", ss);

                database.SummaryInfo = builder.ToDatabaseSummaryInfo();

                tr.Commit();
            }
        }

        /// <summary>
        /// The caller's siteSettings is the fallback returned when the SITE_SETTINGS key is missing
        /// or its text fails to deserialize.
        /// </summary>
        internal static Classes.SiteSettings GetSiteSettings(Autodesk.AutoCAD.DatabaseServices.Database database,
                Classes.SiteSettings siteSettings)
        {
            Classes.SiteSettings settings = siteSettings;

            Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder builder =
             new Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfoBuilder(database.SummaryInfo);

            try
            {
                settings = Classes.SiteSettings.Deserialize((string)builder.CustomPropertyTable["SITE_SETTINGS"]);
            }
            catch { }

            return settings;
        }

        #endregion
    }
}

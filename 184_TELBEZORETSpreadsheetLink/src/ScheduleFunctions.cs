/*
 * Reads a document's schedule definitions, fields, filters, groups and key schedule values into a
 * DashboardDS. It also maps a schedule's element ID back to a Revit Category using the definition
 * rows that Common.RetDashboardDS holds for the current snapshot, returning null when no row
 * matches or the category cannot be fetched. A third method looks for a schedule whose element ID
 * matches the given ID and adds the first schedulable field with the given name. That change runs
 * in a sub-transaction of the caller's transaction, which is rolled back and the exception
 * rethrown if it fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;

namespace TELBEZO.RET.SpreadsheetLink
{
	internal partial class ScheduleFunctions
	{
        internal static DashboardDS GetScheduleData(Document revitDocument)
        {
            if (revitDocument == null)
            {
                throw new ArgumentNullException("revitDocument");
            }

            // Only schedule data is gathered here; other elements and parameter values are left out.
            GetProjectDataFilters projectDataFilters = new GetProjectDataFilters();
            projectDataFilters.IncludeAllValues(false);  // sets all returned elements to false
            projectDataFilters.ClearFilters();       // clears all filters so none are on by default

            // These five parts are turned back on only after the reset above; setting them before
            // the reset would switch them off again.
            projectDataFilters.IncludeProjectScheduleDefinition = true;
            projectDataFilters.IncludeProjectScheduleField = true;
            projectDataFilters.IncludeProjectScheduleFilter = true;
            projectDataFilters.IncludeProjectScheduleGroup = true;
            projectDataFilters.IncludeProjectKeyScheduleParameterValue = true;
            DashboardDS result = null;
            try
            {
                // Runs without a progress bar and without a parent form.
                result = Common.AddInFunctions().GetProjectData(revitDocument, projectDataFilters, "Finding schedule data...", false, false, null, null);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message, so the inner exception and its stack trace are lost.
                throw new Exception(String.Format("There was a problem retreiving view and schedule data from your Revit file. Technical information: {0}", ex.Message));
            }
            return result;
        }

        internal static Category GetRevitCategoryFromScheduleID(int scheduleElementID, Document revitDocument)
		{
			if (revitDocument == null)
			{
				throw new ArgumentNullException("revitDocument");
			}
			Category result = null;
			DashboardDS.ProjectFileSnapshotRow selectedProjectFileSnapshot = SnapshotTableFunctions.GetCurrentProjectFileSnapshot(Common.RetDashboardDS());
			// The row is found by the schedule element ID together with the current snapshot's ID,
			// so a definition from another snapshot is not matched.
			DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow = Common.RetDashboardDS().ProjectScheduleDefinition.FindByElementIDProjectFileSnapshotID(scheduleElementID, selectedProjectFileSnapshot.ID);
			if (projectScheduleDefinitionRow != null)
			{
				Autodesk.Revit.DB.BuiltInCategory builtInCategory = (Autodesk.Revit.DB.BuiltInCategory)projectScheduleDefinitionRow.CategoryElementID;
				try
				{
					// If get_Item throws, the exception is swallowed and null is returned, just as
					// when no definition row exists.
					result = revitDocument.Settings.Categories.get_Item(builtInCategory);
				}
				catch {
                    // will be Null
                };
			}
			return result;
		}

		internal static void AddToScheduleParameterFieldsCollection(int parameterElementID, string parameterName, Document revitDocument, Transaction parentTransaction)
		{
			if (String.IsNullOrWhiteSpace(parameterName))
			{
				throw new ArgumentNullException("parameterName");
			}
			if (revitDocument == null)
			{
				throw new ArgumentNullException("revitDocument");
			}
			bool fieldAdded = false;
			// Every schedule in the document is collected, and parameterElementID is compared with
			// each schedule's own element ID.
			List<ViewSchedule> viewSchedules = new FilteredElementCollector(revitDocument).OfClass(typeof(ViewSchedule)).ToElements().Cast<ViewSchedule>().ToList<ViewSchedule>();
			foreach (ViewSchedule viewSchedule in viewSchedules)
			{
				if (viewSchedule.Definition != null)
				{
					if (((Element)viewSchedule).Id.IntegerValue == parameterElementID)
					{
						List<SchedulableField> schedulableFields = viewSchedule.Definition.GetSchedulableFields().ToList<SchedulableField>();
						foreach (SchedulableField current in schedulableFields)
						{
							// string.Equals is an ordinal, case-sensitive comparison, so "Mark"
							// does not match "mark".
							if (current.GetName(revitDocument).Equals(parameterName))
							{
								SubTransaction subTransaction = null;
								try
								{
									// subTransaction starts as null and is filled in by reference,
									// which lets the catch block roll back whatever was started.
									TransactionFunctions.StartSubTransaction(revitDocument, "Adding Key Parameter to Schedule", ref parentTransaction, ref subTransaction);
									viewSchedule.Definition.AddField(current);
									TransactionFunctions.CommitSubTransaction(parentTransaction, subTransaction);
									fieldAdded = true;
									break;
								}
								catch
								{
									TransactionFunctions.RollbackSubTransaction(parentTransaction, subTransaction);
									throw;
								}
							}
						}
						// Breaking here as well as in the inner loop means at most one field is
						// added in total, and when nothing matches the method returns quietly.
						if (fieldAdded)
						{
							break;
						}
					}
				}
			}
		}
	}
}

/*
 * Rebuilds the shared Common.ViewCreatorDS data set from a Revit document by clearing and
 * refilling its tables one after another: levels, schedules, view-type and view-template
 * abbreviations, level abbreviations, phase abbreviations, views to duplicate and user worksets.
 * Phase abbreviations come from a stored settings data set when one loads. Otherwise they come
 * from extensible storage, and the table is then saved and that storage deleted. The filled data
 * set has its changes accepted and is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

namespace TELBEZO.RET.ViewCreator
{
    static internal class ViewCreatorDSFunctions
    {
        /// <summary>
        /// Fills the shared instance in place and returns that same object, so anyone already
        /// holding Common.ViewCreatorDS sees the new rows. A null document throws
        /// ArgumentNullException before any table is cleared.
        /// </summary>
        internal static ViewCreatorDS FillAllTables(Document currentDoc)
        {
            if (currentDoc is null)
            {
                throw new ArgumentNullException("currentDoc");
            }

            Common.ViewCreatorDS.Level.Clear();
            foreach (Level level in LevelFunctions.GetAllLevelsInDocument(currentDoc))
            {
                var pElevation = level.get_Parameter(BuiltInParameter.LEVEL_ELEV);
                // The row starts with an empty elevation string and double.MinValue. Both are then
                // replaced by the parameter's value, or set to DBNull when the level has no
                // elevation parameter.
                var levelRow   = Common.ViewCreatorDS.Level.AddLevelRow(level.Id.IntegerValue,level.Name,string.Empty,double.MinValue);
                if (pElevation is not null)
                {
                    levelRow.ElevationAsDouble = pElevation.AsDouble();
                    levelRow.Elevation = pElevation.AsValueString();
                }
                else
                {
                    levelRow.SetElevationAsDoubleNull();
                    levelRow.SetElevationNull();
                }
            }

            Common.ViewCreatorDS.ScheduleView.Clear();
            foreach(ViewSchedule item in ViewFunctions.GetAllViewSchedules(currentDoc))
            {
                Common.ViewCreatorDS.ScheduleView.AddScheduleViewRow(item.Id.IntegerValue,item.Name,false,false);
            }

            Common.ViewCreatorDS.ViewTemplateAbbreviation.Clear();

            // Rows for each view-type dictionary entry share this table with the template rows
            // added below. Each is keyed by the dictionary key, named after the enum value, and
            // given an empty abbreviation.
            foreach (var viewType in ViewFunctions.GetViewTypeEnumDict())
            {
                var viewTypeName = viewType.Value.ToString();
                Common.ViewCreatorDS.ViewTemplateAbbreviation.AddViewTemplateAbbreviationRow(false, viewType.Key, viewTypeName,string.Empty);
            }

            foreach (View viewTemplate in ViewFunctions.GetAllViewTemplates(currentDoc))
            {
                var viewTemplateRow = Common.ViewCreatorDS.ViewTemplateAbbreviation.AddViewTemplateAbbreviationRow(false, viewTemplate.Id.IntegerValue, viewTemplate.Name, string.Empty);

                // Finds the shared parameter by its definition name. FirstOrDefault gives null
                // when the template lacks it. A missing, valueless or blank mark all end as a null
                // abbreviation.
                var pURNS_Mark = viewTemplate.GetSharedParameters().Where(x => x.Definition.Name.Equals("URNS_Mark")).FirstOrDefault();
                var mark       = string.Empty;
                if (pURNS_Mark is not null && pURNS_Mark.HasValue)
                {
                    mark = pURNS_Mark.AsString();
                }
                if (string.IsNullOrWhiteSpace(mark))
                {
                    viewTemplateRow.SetAbbreviationNull();
                }
                else
                {
                    viewTemplateRow.Abbreviation = mark;
                }
            }

            Common.ViewCreatorDS.LevelAbbreviation.Clear();
            // FillLevelAbbreviationTable clears the table again itself and fills the shared table,
            // so its return value is not needed here.
            FillLevelAbbreviationTable(currentDoc);

            Common.ViewCreatorDS.PhaseAbbreviation.Clear();

            // A null result selects the extensible-storage fallback here and the save-then-delete
            // step after the phase loop.
            var dataStorage = DataStorageFunctions.LoadExtensibleStoragePhaseAbbreviationDS(currentDoc);

            IDictionary<int,string> extensibleStorageDictionary = null;
            if (dataStorage is null)
            {
                extensibleStorageDictionary = ExtensibleStorageFunctions.RetrievePhaseAbbreviations(currentDoc);
            }

            foreach (var phase in PhaseFunctions.GetAllPhasesInDocument(currentDoc))
            {
                var phaseRow = Common.ViewCreatorDS.PhaseAbbreviation.AddPhaseAbbreviationRow(false, phase.Id.IntegerValue, phase.Name, string.Empty,false);
                string mark = string.Empty;
                if (dataStorage is not null)
                {
                    // The first stored row whose PhaseId matches wins. With no match the mark
                    // stays empty and the abbreviation becomes null.
                    foreach(PhaseAbbreviationSettingsDS.PhaseAbbreviationRow markRow in dataStorage.PhaseAbbreviation)
                    {
                        if (markRow.PhaseId.Equals(phase.Id.IntegerValue))
                        {
                            mark = markRow.Abbreviation;
                            break;
                        }
                    }
                }
                else
                {
                    if (extensibleStorageDictionary is not null && extensibleStorageDictionary.ContainsKey(phase.Id.IntegerValue))
                    {
                        mark = extensibleStorageDictionary[phase.Id.IntegerValue];
                    }
                }

                // this happens so now the phases don't all come in with a mark
                if (mark.Equals("-"))
                {
                    // A "-" mark sets No_Abbreviation and nulls the abbreviation. A blank mark
                    // also nulls the abbreviation but leaves No_Abbreviation false, so the two
                    // cases stay distinguishable.
                    phaseRow.No_Abbreviation = true;
                    phaseRow.SetAbbreviationNull();
                }
                else if (string.IsNullOrWhiteSpace(mark))
                {
                    phaseRow.SetAbbreviationNull();
                }
                else
                {
                    phaseRow.Abbreviation = mark;
                }
            }

            // save initial settings from model
            if (dataStorage is null)
            {
                // Saving comes before deleting, so the marks just read from extensible storage are
                // written out before that storage is removed.
                PhaseFunctions.SaveAbbreviations(Common.ViewCreatorDS,currentDoc);
                ExtensibleStorageFunctions.DeletePhaseAbbreviations(currentDoc);
            }

            Common.ViewCreatorDS.DuplicateView.Clear();
            foreach (var viewPlan in ViewFunctions.GetViewsOfTypes(false, ViewFunctions.GetListOfVisibleViewTemplateFamilyTypes(), currentDoc))
            {
                // Titleblock revision schedules are skipped, so they never appear as duplicate
                // candidates. Each other view is stored with a humanized view-type name.
                if (viewPlan is ViewSchedule && (viewPlan as ViewSchedule).IsTitleblockRevisionSchedule)
                {
                    continue;
                }
                var viewType = EnumFunctions.HumanizedEnumName(viewPlan.ViewType);
                Common.ViewCreatorDS.DuplicateView.AddDuplicateViewRow(false, viewPlan.Name, viewPlan.Id.IntegerValue, viewType, string.Empty);
            }

            // fill 3D View Table with info
            Common.ViewCreatorDS._3DView.Clear();
            // Only workshared documents are queried for user worksets. Otherwise the 3D view table
            // stays empty.
            if (currentDoc.IsWorkshared)
            {
                var checkLengths = new FilteredWorksetCollector(currentDoc).OfKind(WorksetKind.UserWorkset).ToWorksets().ToList();
                foreach (Workset workset in checkLengths)
                {
                    Common.ViewCreatorDS._3DView.Add_3DViewRow(false, workset.Id.IntegerValue, workset.Name);
                }
            }
            // Marks every row in every table as unchanged, so later edits show up as row changes.
            Common.ViewCreatorDS.AcceptChanges();
            return Common.ViewCreatorDS;
        }

        /// <summary>
        /// Clears and refills only the level abbreviation table, nulling blank abbreviations. It
        /// accepts changes on that table alone and returns the shared table itself. Unlike
        /// FillAllTables, it does not check the document for null.
        /// </summary>
        internal static ViewCreatorDS.LevelAbbreviationDataTable FillLevelAbbreviationTable(Document currentDoc)
        {
            Common.ViewCreatorDS.LevelAbbreviation.Clear();
            foreach (Level level in LevelFunctions.GetAllLevelsInDocument(currentDoc))
            {
                var levelMark  = LevelFunctions.GetLevelAbbreviation(level);
                var levelRow = Common.ViewCreatorDS.LevelAbbreviation.AddLevelAbbreviationRow(false,level.Id.IntegerValue, level.Name, levelMark);
                if (string.IsNullOrWhiteSpace(levelMark))
                {
                    levelRow.SetAbbreviationNull();
                }
            }
            Common.ViewCreatorDS.LevelAbbreviation.AcceptChanges();
            return Common.ViewCreatorDS.LevelAbbreviation;
        }
    }
}

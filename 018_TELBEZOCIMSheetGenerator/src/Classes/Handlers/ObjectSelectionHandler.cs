/*
 * Lets the user pick the drawing objects of one category for a MatchlineAvoidObjectType through a
 * filter dialog, then stores the chosen handles and filter settings back on that object type.
 * SelectObjects maps the category to the object types the dialog may offer and to the settings
 * already stored for that category. It shows the dialog, and on OK passes the merged handle list
 * to AssigningObjectsToObjectType, which writes it into the matching fields.
 * GetFilterSettingsFromObjectType repeats the same category mapping without a dialog and refreshes
 * the settings through FilterObjectUpdater. The category-to-field mapping is written out three
 * times, so a new category must be added to all three chains.
 */
namespace TELBEZO.CIM.SheetGenerator.Classes.Handlers
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.Civil.DatabaseServices;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Forms;
    using System.Linq;
    using TELBEZO.C3D.Shared.Classes;
    using TELBEZO.CIM.SheetGenerator.Forms;
    using TELBEZO.CIM.SheetGenerator.Classes.Models;
    using TELBEZO.C3D.Shared;
    using TELBEZO.C3D.Shared.ViewModels.Windows;
    using TELBEZO.Wpf.Shared;

    internal class ObjectSelectionHandler
    {
        /// <summary>
        /// A category outside the five handled branches leaves the type list empty and keeps a
        /// fresh FilterSettings, so the dialog still opens but has no object types to offer.
        /// multiSelect is passed straight through to the view model.
        /// </summary>
        internal static void SelectObjects(MatchlineAvoidObjectType objectType, MatchlineAvoidObjectCategory category, bool multiSelect = false)
        {
            FilterSettings filterSettings = new FilterSettings();
            var objectTypeList = new List<Type>();
            bool allowSelectYourself = false;
            if (category == MatchlineAvoidObjectCategory.Blocks)
            {
                objectTypeList.Add(typeof(BlockReference));
                filterSettings = objectType.FilterSettingsBlocks;
            }
            else if (category == MatchlineAvoidObjectCategory.CogoPoints)
            {
                objectTypeList.Add(typeof(CogoPoint));
                filterSettings = objectType.FilterSettingsCogoPoints;
            }
            else if (category == MatchlineAvoidObjectCategory.PipeNetworks)
            {
                objectTypeList.Add(typeof(Structure));
                filterSettings = objectType.FilterSettingsPipe;
            }
            else if (category == MatchlineAvoidObjectCategory.PressureNetworks)
            {
                // Pressure networks are the only category that offers two object types,
                // appurtenances and fittings, under one settings slot.
                objectTypeList.Add(typeof(PressureAppurtenance));
                objectTypeList.Add(typeof(PressureFitting));
                filterSettings = objectType.FilterSettingsPressure;
            }
            else if (category == MatchlineAvoidObjectCategory.Alignments)
            {
                objectTypeList.Add(typeof(Alignment));
                filterSettings = objectType.FilterSettingsAlignments;
            }

            try
            {
                if (objectTypeList != null)
                {
                    // Start a transaction
                    using (Transaction tr =
                        SheetGenerator.DocumentManager.MdiActiveDocument.Database.TransactionManager.
                        StartTransaction())
                    {
                        var filterViewModel = new FilterViewModel(Commands.SheetGenerator,
                                                filterSettings, objectTypeList, allowSelectYourself, false, false,
                                                multiSelect);

                        var filterForm = new FilterWindowForm(filterViewModel, category);


                        // Only OK writes anything back; cancelling leaves the object type's
                        // handles and settings as they were, though the transaction below is still
                        // committed.
                        if (filterForm.ShowDialog() == DialogResult.OK)
                        {
                            // The settings are read back from the dialog's data context, so any
                            // edits made in the dialog replace the category's previous settings.
                            filterSettings = filterForm.GetDataContext().Settings;
                            // Either handle list may be null, so each one starts as an empty list
                            // to keep the Concat below from getting a null source.
                            IEnumerable<Handle> manuallySelectedHandles = new List<Handle>();
                            if (filterSettings.ManuallySelectedObjects != null)
                            {
                                manuallySelectedHandles = filterSettings.ManuallySelectedObjects;
                            }
                            IEnumerable<Handle> filterSelectedHandles = new List<Handle>();
                            if (filterSettings.FilterSelectedObjects != null)
                            {
                                filterSelectedHandles = filterSettings.FilterSelectedObjects;
                            }
                            // Manual handles come first, then filter handles, and duplicates are
                            // kept. For example, manual {A, B} and filter {B, C} give {A, B, B,
                            // C}.
                            IEnumerable<Handle> allHandles = manuallySelectedHandles.Concat(filterSelectedHandles);
                            AssigningObjectsToObjectType(objectType, filterSettings, allHandles, category);                           
                        }
                        tr.Commit();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the dialog or from storing the result is shown in a message
                // box and swallowed, so the caller cannot tell success from failure.
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Overwrites both the handle list and the settings of the one given category and leaves
        /// the other categories alone. An unmatched category stores nothing. ToList takes a
        /// snapshot of the concatenated sequence, so the stored list no longer depends on the
        /// settings' handle lists.
        /// </summary>
        private static void AssigningObjectsToObjectType(MatchlineAvoidObjectType objectType, FilterSettings filterSettings, IEnumerable<Handle> allHandles, MatchlineAvoidObjectCategory category)
        {
            if (category == MatchlineAvoidObjectCategory.Blocks)
            {
                objectType.BlockHandles = allHandles.ToList();
                objectType.FilterSettingsBlocks = filterSettings;
            }
            else if (category == MatchlineAvoidObjectCategory.CogoPoints)
            {
                objectType.CogoPointHandles = allHandles.ToList();
                objectType.FilterSettingsCogoPoints = filterSettings;
            }
            else if (category == MatchlineAvoidObjectCategory.PipeNetworks)
            {
                objectType.PipeHandles = allHandles.ToList();
                objectType.FilterSettingsPipe = filterSettings;
            }
            else if (category == MatchlineAvoidObjectCategory.PressureNetworks)
            {
                objectType.PressureHandles = allHandles.ToList();
                objectType.FilterSettingsPressure = filterSettings;
            }
            else if (category == MatchlineAvoidObjectCategory.Alignments)
            {
                objectType.AlignmentHandles = allHandles.ToList();
                objectType.FilterSettingsAlignments = filterSettings;
            }
        }
        /// <summary>
        /// Returns the category's settings after refreshing them through FilterObjectUpdater,
        /// without showing any dialog. The result is never null: a category with no stored
        /// settings, or an unmatched category, yields a fresh FilterSettings. An unmatched category
        /// also gets an empty type list.
        /// </summary>
        internal static FilterSettings GetFilterSettingsFromObjectType(MatchlineAvoidObjectType objectType, MatchlineAvoidObjectCategory category)
        {
           
            FilterSettings filterSettings = new FilterSettings();
            var objectTypeList = new List<Type>();
            bool allowSelectYourself = false;
            if (category == MatchlineAvoidObjectCategory.Blocks)
            {
                objectTypeList.Add(typeof(BlockReference));
                filterSettings = objectType.FilterSettingsBlocks;
            }
            else if (category == MatchlineAvoidObjectCategory.CogoPoints)
            {
                objectTypeList.Add(typeof(CogoPoint));
                filterSettings = objectType.FilterSettingsCogoPoints;
            }
            else if (category == MatchlineAvoidObjectCategory.PipeNetworks)
            {
                objectTypeList.Add(typeof(Structure));
                filterSettings = objectType.FilterSettingsPipe;
            }
            else if (category == MatchlineAvoidObjectCategory.PressureNetworks)
            {
                objectTypeList.Add(typeof(PressureAppurtenance));
                objectTypeList.Add(typeof(PressureFitting));
                filterSettings = objectType.FilterSettingsPressure;
            }
            else if (category == MatchlineAvoidObjectCategory.Alignments)
            {
                objectTypeList.Add(typeof(Alignment));
                filterSettings = objectType.FilterSettingsAlignments;
            }

            // Unlike SelectObjects, this path replaces missing stored settings with an empty
            // object, so the updater and the caller always get an instance.
            if (filterSettings == null)
            {
                filterSettings = new FilterSettings();
            }

            try
            {
                if (objectTypeList != null)
                {
                    // Failures inside the update are written to the add-in's file log rather than
                    // shown to the user. The settings are then returned in whatever state the
                    // update left them.
                    FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();
                    try
                    {
                        // Same flags as the dialog path but with multi-select off. The settings
                        // object is updated in place, so the returned reference is the one held on
                        // objectType, unless none was stored there and a fresh one is used.
                        filterObjectUpdater.UpdateFilterObjects(filterSettings, objectTypeList, allowSelectYourself, false, false, false);

                    }
                    catch (Exception ex)
                    {
                        ((AddIn)Commands.SheetGenerator).FileLogger.Log(ex.Message, LoggingTools.LogType.Error);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ((AddIn)Commands.SheetGenerator).FileLogger.Log(ex.Message, LoggingTools.LogType.Error);
            }

            // This is the same reference that was stored on objectType when one existed, so
            // callers share it with the object type.
            return filterSettings;
        }
    }  
}

/*
 * Lets the user choose, per category, which drawing objects matchlines should avoid, and stores
 * those choices on a MatchlineAvoidObjectType model. GetHandlesOfType maps a
 * MatchlineAvoidObjectCategory to the AutoCAD or Civil 3D object types it covers and to the
 * model's stored FilterSettings for that category. It then shows a FilterWindowForm, and on OK
 * merges the manual and filter-selected handles and passes them to SetFilterSettingsAndHandles,
 * which writes them back into the matching model properties. UpdateHandlesOfType uses the same
 * category mapping to re-run the stored filter through FilterObjectUpdater without a dialog.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.ViewModels.Windows;
using TELBEZO.CIM.SheetGenerator.Classes.Models;
using TELBEZO.CIM.SheetGenerator.Forms;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static TELBEZO.CIM.SheetGenerator.Commands;
using Alignment = Autodesk.Civil.DatabaseServices.Alignment;
using CogoPoint = Autodesk.Civil.DatabaseServices.CogoPoint;
using PressureAppurtenance = Autodesk.Civil.DatabaseServices.PressureAppurtenance;
using PressureFitting = Autodesk.Civil.DatabaseServices.PressureFitting;
using Structure = Autodesk.Civil.DatabaseServices.Structure;

namespace TELBEZO.CIM.SheetGenerator.Classes.Handlers
{
    /// <summary>
    /// Stateless: every member is static, and the only data they change is the
    /// MatchlineAvoidObjectType passed in.
    /// </summary>
    internal class ObjectSelectionHandler
    {



        /// <summary>
        /// Nothing is returned. The model changes only when the dialog closes with OK, and any
        /// other result leaves it as it was. Exceptions from building or showing the dialog go to a
        /// message box and are not thrown to the caller.
        /// </summary>
        internal static void GetHandlesOfType(MatchlineAvoidObjectType matchlineAvoidObjectType, MatchlineAvoidObjectCategory matchlineAvoidObjectCategory, bool shouldIncludeXrefs)
        {
            // Starts as a fresh instance, so a category value outside the five cases still passes
            // settings and an empty type list to the dialog. For a known category it is replaced
            // by the model's stored settings, which may be null.
            FilterSettings filterSettings = new FilterSettings();
            List<Type> objectTypes = new List<Type>();
            // Fixed at false and passed straight to the filter view model.
            bool showEntryPoint = false;

            switch (matchlineAvoidObjectCategory)
            {
                case MatchlineAvoidObjectCategory.Blocks:
                    objectTypes.Add(typeof(BlockReference));
                    filterSettings = matchlineAvoidObjectType.FilterSettingsBlocks;
                    break;
                case MatchlineAvoidObjectCategory.CogoPoints:
                    objectTypes.Add(typeof(CogoPoint));
                    filterSettings = matchlineAvoidObjectType.FilterSettingsCogoPoints;
                    break;
                case MatchlineAvoidObjectCategory.PipeNetworks:
                    objectTypes.Add(typeof(Structure));
                    filterSettings = matchlineAvoidObjectType.FilterSettingsPipe;
                    break;
                // Pressure networks are the only category that covers two types, so the filter
                // sees both appurtenances and fittings.
                case MatchlineAvoidObjectCategory.PressureNetworks:
                    objectTypes.Add(typeof(PressureAppurtenance));
                    objectTypes.Add(typeof(PressureFitting));
                    filterSettings = matchlineAvoidObjectType.FilterSettingsPressure;
                    break;
                case MatchlineAvoidObjectCategory.Alignments:
                    objectTypes.Add(typeof(Alignment));
                    filterSettings = matchlineAvoidObjectType.FilterSettingsAlignments;
                    break;
            }

            try
            {
                // Start a transaction
                using (Transaction transaction = SheetGenerator.Document.Database.TransactionManager.StartTransaction())
                {
                    // The dialog is built and shown while the transaction is open. The transaction
                    // is committed after the dialog closes, whether or not the user pressed OK.
                    FilterWindowForm filterWindowForm = new
                        FilterWindowForm(new FilterViewModel(Commands.CivilAddIn, filterSettings, objectTypes, showEntryPoint, false, false, shouldIncludeXrefs),
                        matchlineAvoidObjectCategory);
                    if (filterWindowForm.ShowDialog() == DialogResult.OK)
                    {
                        // Reads the settings back as the dialog left them.
                        filterSettings = filterWindowForm.GetDataContext().Settings;
                        // Null selection lists are replaced by empty lists, so Concat below never
                        // receives null.
                        IEnumerable<Handle> manualHandles = new List<Handle>();
                        if (filterSettings.ManuallySelectedObjects != null)
                        {
                            manualHandles = filterSettings.ManuallySelectedObjects;
                        }
                        IEnumerable<Handle> filterHandles = new List<Handle>();
                        if (filterSettings.FilterSelectedObjects != null)
                        {
                            filterHandles = filterSettings.FilterSelectedObjects;
                        }
                        // Manual picks come first, then filter results. Concat keeps duplicates,
                        // so a handle that was both picked and matched appears twice. Example:
                        // manual {A} and filter {A, B} give A, A, B.
                        IEnumerable<Handle> combinedHandles = manualHandles.Concat(filterHandles);
                        SetFilterSettingsAndHandles(matchlineAvoidObjectType, filterSettings, combinedHandles, matchlineAvoidObjectCategory);
                    }
                    // Commit the transaction
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // Only the message text is shown; the exception is not rethrown or logged.
                System.Windows.MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Writes one category's handles and settings into the matching pair of model properties. A
        /// category value outside the five cases changes nothing.
        /// </summary>
        private static void SetFilterSettingsAndHandles(
            MatchlineAvoidObjectType matchlineAvoidObjectType,
            FilterSettings filterSettings,
            IEnumerable<Handle> handles,
            MatchlineAvoidObjectCategory matchlineAvoidObjectCategory)
        {
            switch (matchlineAvoidObjectCategory)
            {
                case MatchlineAvoidObjectCategory.Blocks:
                    // ToList runs the lazy Concat once and stores a new list, which replaces the
                    // previous list instead of adding to it.
                    matchlineAvoidObjectType.BlockHandles = handles.ToList();
                    matchlineAvoidObjectType.FilterSettingsBlocks = filterSettings;
                    break;
                case MatchlineAvoidObjectCategory.CogoPoints:
                    matchlineAvoidObjectType.CogoPointHandles = handles.ToList();
                    matchlineAvoidObjectType.FilterSettingsCogoPoints = filterSettings;
                    break;
                case MatchlineAvoidObjectCategory.PipeNetworks:
                    matchlineAvoidObjectType.PipeHandles = handles.ToList();
                    matchlineAvoidObjectType.FilterSettingsPipe = filterSettings;
                    break;
                case MatchlineAvoidObjectCategory.PressureNetworks:
                    matchlineAvoidObjectType.PressureHandles = handles.ToList();
                    matchlineAvoidObjectType.FilterSettingsPressure = filterSettings;
                    break;
                case MatchlineAvoidObjectCategory.Alignments:
                    matchlineAvoidObjectType.AlignmentHandles = handles.ToList();
                    matchlineAvoidObjectType.FilterSettingsAlignments = filterSettings;
                    break;
            }
        }
        /// <summary>
        /// Re-runs the stored filter for one category against the drawing without showing a dialog.
        /// It returns the settings object that was passed to the updater (a new one only when the
        /// category had none stored), and the model itself is not updated here. Errors are logged
        /// to the add-in's file log and never rethrown.
        /// </summary>
        internal static FilterSettings UpdateHandlesOfType(MatchlineAvoidObjectType matchlineAvoidObjectType, MatchlineAvoidObjectCategory matchlineAvoidObjectCategory)
        {
            FilterSettings filterSettings = new FilterSettings();
            List<Type> objectTypes = new List<Type>();
            bool showEntryPoint = false;

            switch (matchlineAvoidObjectCategory)
            {
                case MatchlineAvoidObjectCategory.Blocks:
                    objectTypes.Add(typeof(BlockReference));
                    filterSettings = matchlineAvoidObjectType.FilterSettingsBlocks;
                    break;
                case MatchlineAvoidObjectCategory.CogoPoints:
                    objectTypes.Add(typeof(CogoPoint));
                    filterSettings = matchlineAvoidObjectType.FilterSettingsCogoPoints;
                    break;
                case MatchlineAvoidObjectCategory.PipeNetworks:
                    objectTypes.Add(typeof(Structure));
                    filterSettings = matchlineAvoidObjectType.FilterSettingsPipe;
                    break;
                case MatchlineAvoidObjectCategory.PressureNetworks:
                    objectTypes.Add(typeof(PressureAppurtenance));
                    objectTypes.Add(typeof(PressureFitting));
                    filterSettings = matchlineAvoidObjectType.FilterSettingsPressure;
                    break;
                case MatchlineAvoidObjectCategory.Alignments:
                    objectTypes.Add(typeof(Alignment));
                    filterSettings = matchlineAvoidObjectType.FilterSettingsAlignments;
                    break;
            }

            // The model leaves its FilterSettings properties unset until a dialog run stores them,
            // so a category that was never filtered arrives here as null. A fresh instance is
            // substituted so the updater never gets null.
            if (filterSettings == null)
            {
                filterSettings = new FilterSettings();
            }

            try
            {
                // The outer catch handles failures the inner one does not reach, such as
                // constructing the updater or an error raised while logging the inner failure.
                var filterObjectUpdater = new FilterObjectUpdater();
                try
                {
                    // All three trailing flags are false, including the position where the dialog
                    // path passes shouldIncludeXrefs. The settings returned below are in whatever
                    // state the updater leaves this object.
                    filterObjectUpdater.UpdateFilterObjects(filterSettings, objectTypes, showEntryPoint, false, false, false);
                }
                catch (Exception ex)
                {
                    // The add-in is cast to TELBEZO.Wpf.Shared.AddIn to reach its FileLogger.
                    TELBEZO.Wpf.Shared.AddIn supressAddIn = (TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn;
                    supressAddIn.FileLogger.Log(ex.Message, "Error updating object handles from drawing");
                }
            }
            catch (Exception ex)
            {
                TELBEZO.Wpf.Shared.AddIn supressAddIn = (TELBEZO.Wpf.Shared.AddIn)Commands.CivilAddIn;
                supressAddIn.FileLogger.Log(ex.Message, "Error updating object handles from drawing");
            }
            // Returned even after a logged error, so the return value alone does not tell a caller
            // whether the update succeeded.
            return filterSettings;

        }

    }
}

/*
 * Supports the sheet generator's WinForms dialogs: it fills and selects items in combo and list
 * boxes, reads and sets checked items, and opens the about, video, feedback and user guide pages.
 * Each helper that asks SheetGenerator for a default alignment, layer, block, profile views or
 * station runs that call through RunWithLockAndWaitForFormClosed. That wrapper disables and
 * minimizes the form, starts an editor user interaction and locks the document before running the
 * action, then restores the form even when the action throws. Values found inside those lambdas
 * reach the caller through captured locals that the lambda assigns. After a box is refilled, the
 * previous text is selected again by exact match, then prefix match, then optionally a
 * normalized-name match, and otherwise the first item if the box shows no text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static class ControlsHelpers
    {
        /// <summary>
        /// Exact match wins over prefix match, so with items {"Road", "Roadway"} and itemStr
        /// "Roadw" the exact search fails and the prefix search picks index 1. The fuzzy pass runs
        /// only when asked for. If nothing matches and the box already shows text, the selection is
        /// left as it is.
        /// </summary>
        internal static void SelectItemOrFirstIfEmpty(ComboBox comboBox, string itemStr, bool fuzzySearch = false)
        {
            int index = comboBox.FindStringExact(itemStr);

            if (index < 0)
            {
                index = comboBox.FindString(itemStr);
            }

            if (index >= 0)
            {
                comboBox.SelectedIndex = index;
                return;
            }

            if (fuzzySearch && FindFuzzyStringContainIndex(comboBox, itemStr) >= 0)
            {
                comboBox.SelectedIndex = FindFuzzyStringContainIndex(comboBox, itemStr);
                return;
            }

            if (string.IsNullOrEmpty(comboBox.Text) && comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Both itemStr and each item go through SheetGenerator.GetNormalizedBlockNameString, and
        /// the index of the first item that is equal after normalization is returned, or -1 if none
        /// is. Items are cast to string, so the box must hold only strings.
        /// </summary>
        private static int FindFuzzyStringContainIndex(ComboBox comboBox, string itemStr)
        {
            string normalizedString = SheetGenerator.GetNormalizedBlockNameString(itemStr);

            foreach (string item in comboBox.Items)
            {
                if (string.Equals(SheetGenerator.GetNormalizedBlockNameString(item), normalizedString))
                {
                    return comboBox.Items.IndexOf(item);
                }
            }

            return -1;
        }

        /// <summary>
        /// Selects the object's name with the non-fuzzy rule and never adds an item. A null object
        /// leaves the box untouched.
        /// </summary>
        private static void SetComboAndAddItemIfMissing(ComboBox comboBox, NamedDBObject unNamedDBObject)
        {
            if (unNamedDBObject != null)
            {
                ControlsHelpers.SelectItemOrFirstIfEmpty(comboBox,
                    unNamedDBObject.GetName(), false);
            }
        }

        /// <summary>
        /// Same exact-then-prefix-then-first-item rule as the ComboBox overload, without fuzzy
        /// matching.
        /// </summary>
        internal static void SelectItemOrFirstIfEmpty(ListBox comboBox, string itemStr)
        {
            int index = comboBox.FindStringExact(itemStr);

            if (index < 0)
            {
                index = comboBox.FindString(itemStr);
            }

            if (index >= 0)
            {
                comboBox.SelectedIndex = index;
                return;
            }

            if (string.IsNullOrEmpty(comboBox.Text) && comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The optional none entry goes in first, at index 0, so the empty-text fallback selects it
        /// rather than the first real item.
        /// </summary>
        internal static void SetItemsAndSelectItem(ComboBox comboBox,
            IList<string> items,
            bool includeNoneString = false)
        {
            // Captured before clearing, because clearing the items can drop the current selection
            // and its text.
            string originalText = comboBox.Text;

            comboBox.Items.Clear();

            if (includeNoneString)
            {
                comboBox.Items.Add(Common.UIStrings.NONE_OPTION_STRING);
            }

            foreach (string item in items)
            {
                comboBox.Items.Add(item);
            }

            SelectItemOrFirstIfEmpty(comboBox, originalText, false);
        }

        /// <summary>
        /// The stations are added as objects, so the box shows them, and matches the remembered
        /// text against them, through their ToString text.
        /// </summary>
        internal static void SetItemsAndSelectItem(ComboBox comboBox,
            IList<AlignmentStation> collection)
        {
            string originalText = comboBox.Text;

            comboBox.Items.Clear();

            foreach (AlignmentStation collectionItem in collection)
            {
                comboBox.Items.Add(collectionItem);
            }

            SelectItemOrFirstIfEmpty(comboBox, originalText, false);
        }

        /// <summary>
        /// Same refill-and-reselect sequence as the ComboBox overload, using the ListBox selection
        /// rule, which has no fuzzy pass.
        /// </summary>
        internal static void SetItemsAndSelectItem(ListBox listbox,
            List<string> items,
            bool includeNoneString = false)
        {
            string originalText = listbox.Text;

            listbox.Items.Clear();

            if (includeNoneString)
            {
                listbox.Items.Add(Common.UIStrings.NONE_OPTION_STRING);
            }

            items.ForEach(item =>
            {
                listbox.Items.Add(item);
            });

            SelectItemOrFirstIfEmpty(listbox, originalText);
        }

        internal static List<string> GetCheckedItems(CheckedListBox clb)
        {
            List<string> result = new List<string>();

            // Each checked item is cast to string, so the box must contain only strings.
            foreach (string checkedItem in clb.CheckedItems)
            {
                result.Add(checkedItem);
            }

            return result;
        }

        /// <summary>
        /// Every item gets a check state, so items missing from checkedItems are unchecked. The
        /// match ignores case: items {"A", "b"} with checkedItems {"B"} leave "A" unchecked and "b"
        /// checked.
        /// </summary>
        internal static void SetCheckedItems(CheckedListBox clb, List<string> checkedItems)
        {
            for (int n = 0; n < clb.Items.Count; n++)
            {
                clb.SetItemChecked(n, checkedItems.Contains(clb.Items[n].ToString(),
                     StringComparer.InvariantCultureIgnoreCase));
            }
        }

        /// <summary>
        /// The returned alignment is whatever the lambda assigned. It stays null if the action
        /// throws before the assignment, because the wrapper catches the exception.
        /// </summary>
        internal static Civil3DAlignment SetSelectedAlignment(ISheetGeneratorForm form, ComboBox alignmentCombobox)
        {
            Civil3DAlignment alignment = null;

            RunWithLockAndWaitForFormClosed(form, () =>
            {
                alignment = SheetGenerator.GetDefaultAlignment(form.Document, null);
                ControlsHelpers.SetComboAndAddItemIfMissing(alignmentCombobox, alignment);
            });

            return alignment;
        }

        internal static void SetLayerList(ISheetGeneratorForm form,
            ComboBox layerCombobox,
            bool getNested = false)
        {
            RunWithLockAndWaitForFormClosed(form, () =>
            {
                NamedDBObject layerDbo = SheetGenerator.GetDefaultLayerName<Entity>(form.Document, getNested, "");
                ControlsHelpers.SetComboAndAddItemIfMissing(layerCombobox, layerDbo);
            });
        }

        internal static void SetBlockAndLayerLists(ISheetGeneratorForm form,
            ComboBox blockCombobox,
            ComboBox layerCombobox,
            bool getNested)
        {
            RunWithLockAndWaitForFormClosed(form, () =>
            {
                NamedDBObject namedLayer = null;
                AutoCADBlockDefinition autoCADBlock;

                SheetGenerator.GetDefaultBlockAndLayer(form.Document,
                    getNested, out autoCADBlock, out namedLayer);

                ControlsHelpers.SetComboAndAddItemIfMissing(blockCombobox, autoCADBlock);
                ControlsHelpers.SetComboAndAddItemIfMissing(layerCombobox, namedLayer);
            });
        }

        internal static void SetBlockList(ISheetGeneratorForm form,
            ComboBox blockCombobox,
            bool getNested = false)
        {
            RunWithLockAndWaitForFormClosed(form, () =>
            {
                AutoCADBlockDefinition autoCADBlock =
                    SheetGenerator.GetDefaultAutoCADBlockDefinition(form.Document, getNested);

                ControlsHelpers.SetComboAndAddItemIfMissing(blockCombobox, autoCADBlock);
            });
        }

        internal static void SetTextStyleList(
            ISheetGeneratorForm form,
            List<ComboBox> comboBoxes,
            bool forceRegenList = false)
        {
            // Runs without the document lock or the minimized form, unlike the other
            // SheetGenerator lookups here.
            NamedDBObject textStyle = SheetGenerator.GetTextStyle(
                form, forceRegenList);

            // The name is appended to every box, but only the first box's text is set. The list
            // must be non-empty whenever a style is found, or First throws.
            if (textStyle != null)
            {
                foreach (ComboBox textSizeCombobox in comboBoxes)
                {
                    textSizeCombobox.Items.Add(textStyle.GetName());
                }

                comboBoxes.First().Text = textStyle.GetName();
            }
        }

        /// <summary>
        /// Because result starts as an empty list, the caller gets an empty list, not null, if the
        /// selection throws before assigning.
        /// </summary>
        internal static List<SheetGeneratorBaseDBObject> GetProfileViewCollectionFromUser(
             ISheetGeneratorForm form,
             List<SheetGeneratorBaseDBObject> previouslySelectedProfileViews,
             ObjectHostStatus hostingStatus)
        {
            // result is required to be instantiated higher than the lambda
            List<SheetGeneratorBaseDBObject> result = new List<SheetGeneratorBaseDBObject>();

            RunWithLockAndWaitForFormClosed(form, () =>
            {
                result = SheetGenerator.GetProfileViewCollectionFromUser(
                    form.Document, previouslySelectedProfileViews, hostingStatus);
            });

            return result;
        }

        // general function for endeavoring to run things modelessly while the document is locked
        internal static void RunWithLockAndWaitForFormClosed(ISheetGeneratorForm form, Action actionWhileLockedAndWaiting)
        {
            // save form management isn't ideal here
            FormWindowState originalWindowState = form.WindowState;

            // Steps run in this order: disable the form, start the editor interaction, lock the
            // document, focus the drawing, minimize, run the action. The lock is released before
            // the interaction ends.
            try
            {
                form.EnableControls(false);

                // Starting the interaction with this form as the owner lets the user pick in the
                // drawing while the form stays open.
                using (EditorUserInteraction editorUserInteraction = form.Document.Editor.StartUserInteraction((Form)form))
                {
                    // Locking is needed because the actions read or change the drawing's database
                    // from a modeless form.
                    using (DocumentLock docLock = form.Document.LockDocument())
                    {
                        // causes the document window to receive focus, behind the modal form
                        Utils.SetFocusToDwgView();

                        // minimize the form to see the changes
                        form.WindowState = FormWindowState.Minimized;

                        actionWhileLockedAndWaiting();
                    }

                    // Reached only when the action completes. On an exception the using block
                    // still disposes the interaction.
                    editorUserInteraction.End();
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether locking, the interaction or the action itself, is reported
                // with the stuck-in-command prompt text and not rethrown.
                Common.ErrorWarningMessage(ex, Common.ExceptionStrings.STUCK_IN_COMMAND_RESOLVE_PROMPT_TEXT, null);
            }
            finally
            {
                // The form is restored only if it still exists. It is shown and returned to the
                // state saved before minimizing, so a maximized form comes back maximized.
                if (form != null && !form.IsDisposed)
                {
                    form.EnableControls(true);

                    // bring form back into view
                    form.Show();

                    // set original window state for form
                    form.WindowState = originalWindowState;
                }
            }
        }

        /// <summary>
        /// When alreadySetControl is a ComboBox, its items are treated as preset stations and cast
        /// to AlignmentStation. Any other control passes null. blockCombobox's text is used as the
        /// alignment name, and getNested is passed as the extension flag.
        /// </summary>
        internal static void SetBlockList(ISheetGeneratorForm form,
            ComboBox blockCombobox,
            Control alreadySetControl,
            bool getNested)
        {
            List<AlignmentStation> listOfPresetAlignmentStations = null;

            if (alreadySetControl is ComboBox)
            {
                listOfPresetAlignmentStations = new List<AlignmentStation>();

                foreach (AlignmentStation alignmentStation in ((ComboBox)alreadySetControl).Items)
                {
                    listOfPresetAlignmentStations.Add(alignmentStation);
                }
            }

            string previouslyEnteredStation = SetBlockList(form, blockCombobox, listOfPresetAlignmentStations, getNested);

            // The control's text is replaced only when a valid station came back, so a blank
            // alignment name or a rejected station keeps what the user had typed.
            if (!string.IsNullOrEmpty(previouslyEnteredStation))
            {
                alreadySetControl.Text = previouslyEnteredStation;
            }
        }

        /// <summary>
        /// Returns an empty string when the box text is blank, when no alignment has that name in
        /// the database, or when IsValidStationForAlignment reports false. Otherwise it returns the
        /// station it produced.
        /// </summary>
        private static string SetBlockList(ISheetGeneratorForm form,
            ComboBox alignmentCombobox,
            List<AlignmentStation> presetStations,
            bool allowAlignmentExtension)
        {
            // result is required to be instantiated higher than the lambda
            string result = string.Empty;

            RunWithLockAndWaitForFormClosed(form, () =>
            {
                if (string.IsNullOrWhiteSpace(alignmentCombobox.Text))
                {
                    return;
                }

                Civil3DAlignment alignment = SheetGenerator.GetAlignment(form.Document.Database, alignmentCombobox.Text);

                string validStation = string.Empty;

                if (alignment != null)
                {
                    if (SheetGenerator.IsValidStationForAlignment(form.Document, alignment, presetStations, allowAlignmentExtension, out validStation))
                    {
                        result = validStation;
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// Both URLs come from the shared authentication logic before the dialog is built. The
        /// about data also carries version, serial and license strings plus the executing assembly,
        /// with the product family forced to CIM.
        /// </summary>
        internal static void OpenEmbeddedLicenseForm(System.Windows.Forms.Form parentForm)
        {
            string updateStr = string.Empty;

            string AuthBuyNowStr = Common.SharedAuthenticationLogic().GetBuyNowUrl();

            updateStr = Common.SharedAuthenticationLogic()
                      .GetLatestInstallerDownloadUrl();

            // Create an About Form object.
            TELBEZO.Util.CommonDialogs.AboutForm form = new TELBEZO.Util.CommonDialogs.AboutForm(
                new TELBEZO.Util.CommonDialogs.AboutFormData(
                    Common.GetProductName(),
                    Common.GetMajorReleaseVersion(),
                    Common.GetSerialNumberFromSettingsFile(),
                    Common.GetDLLFocalVersion(),
                    Common.GetLicenseVersionString(),
                    Common.GetProductFamilyString(),
                    System.Reflection.Assembly.GetExecutingAssembly(),
                    updateStr,
                    AuthBuyNowStr,
                    Common.UpdateStrings.GENERAL_EMAIL_URL,
                    Common.UpdateStrings.GENERAL_FACEBOOK_URL)
                {
                    ProductFamily = Util.CommonDialogs.ProductFamily.CIM
                });

            // Open form as a modal dialog box.
            form.ShowDialog(parentForm);
        }

        /// <summary>
        /// Process.Start receives a URL built from the product name and opens it with the system's
        /// default handler.
        /// </summary>
        internal static void OpenVideoFormCommand()
        {
            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetProductName()));
        }

        /// <summary>
        /// The request URL combines the general email setting, the product name and the executing
        /// assembly.
        /// </summary>
        internal static void RequestUpdateFormCommand()
        {
            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL(Common.UpdateStrings.GENERAL_EMAIL_URL,
                Common.GetProductName(),
                System.Reflection.Assembly.GetExecutingAssembly()));
        }

        /// <summary>
        /// The product family string decides which user guide is shown, with parentForm as its
        /// owner.
        /// </summary>
        internal static void OpenUserGuideCommand(System.Windows.Forms.Form parentForm)
        {
            Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.GetProductFamilyString(), parentForm);
        }

        /// <summary>
        /// The bug report URL includes the serial number from the settings file along with the
        /// product name and assembly.
        /// </summary>
        internal static void ReportBugFormCommand()
        {
            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateReportBugURL(Common.UpdateStrings.GENERAL_FACEBOOK_URL,
                Common.GetProductName(),
                Common.GetSerialNumberFromSettingsFile(),
                System.Reflection.Assembly.GetExecutingAssembly()));
        }
    }
}

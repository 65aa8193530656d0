/*
 * Keeps WinForms combo, list and checked list boxes in step with name lists and with objects the
 * user picks in the drawing. Before refilling a box, the code saves its text. It then reselects
 * through SetComboboxValue or SetListBoxValue, so a choice survives a reload when its entry is
 * still there. Each pick helper wraps a SheetGenerator call in PerformDWGUserInteraction. That
 * method hands input to the drawing with the document locked and the form minimized, then restores
 * the form even on error. The remaining members open about, help, video and support actions
 * through Common and shared dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using TELBEZO.Client.Shared.Data;
using TELBEZO.Client.Shared.Utils;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static partial class ControlsHelpers
    {
        internal static void SetComboboxValue(ComboBox comboBox, string desiredValueString, bool acceptLocalNameMatch = false)
        {
            // An exact entry is taken first; only without one does FindString's case-insensitive
            // prefix match apply, so "Road" selects "Road" even when "Road 2" comes first.
            int index = comboBox.FindStringExact(desiredValueString);

            if (index < 0)
            {
                index = comboBox.FindString(desiredValueString);
            }

            if (index >= 0)
            {
                comboBox.SelectedIndex = index;
            }
            else if (acceptLocalNameMatch && FindLocalStringIndex(comboBox, desiredValueString) >= 0)
            {
                // The local-name match is a last resort. It runs only when the caller asks for it
                // and neither the exact nor the prefix search finds an entry, and the index is
                // computed again here to select it.
                comboBox.SelectedIndex = FindLocalStringIndex(comboBox, desiredValueString);
            }
            else
            {
                // With no match, the current text is kept unless it is empty. An empty box that
                // has items falls back to its first entry, so it shows something rather than
                // nothing.
                if (string.IsNullOrEmpty(comboBox.Text) && comboBox.Items.Count > 0)
                {
                    // set to the first value
                    comboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Compares the SheetGenerator.GetLocalName form of the wanted value with that of each
        /// item. Returns the index of the first equal one, or -1 when none is equal or the box has
        /// no items.
        /// </summary>
        private static int FindLocalStringIndex(ComboBox combobox, string valueString)
        {
            var localString = SheetGenerator.GetLocalName(valueString);

            foreach (string item in combobox.Items)
            {
                if (string.Equals(SheetGenerator.GetLocalName(item), localString))
                {
                    return combobox.Items.IndexOf(item);
                }
            }

            return -1;
        }

        /// <summary>
        /// A null object, as when a pick gives nothing back, leaves the box unchanged. Otherwise
        /// the box is set by display name, trying an exact match and then a prefix match.
        /// </summary>
        private static void ChangeComboboxValue(ComboBox comboBox, NamedDBObject namedDBObject)
        {
            if (namedDBObject != null)
            {
                SetComboboxValue(comboBox, namedDBObject.DisplayName);
            }
        }

        /// <summary>
        /// Uses the same order as SetComboboxValue without the local-name fallback: exact, then
        /// prefix, then the first item only when the list has no text.
        /// </summary>
        internal static void SetListBoxValue(ListBox listBox, string desiredValueString)
        {
            int index = listBox.FindStringExact(desiredValueString);
            if (index < 0)
            {
                index = listBox.FindString(desiredValueString);
            }
            if (index >= 0)
            {
                listBox.SelectedIndex = index;
            }
            else
            {
                if (string.IsNullOrEmpty(listBox.Text) && listBox.Items.Count > 0)
                {
                    // set to the first value
                    listBox.SelectedIndex = 0;
                }
            }
        }

        internal static void SetComboboxItems(ComboBox comboBox, IList<string> items, bool addNone = false)
        {
            // Text is read before Clear so the earlier choice can be restored. For example, text
            // "Road" with new items "Rail" and "Road" and addNone set gives "<None>", "Rail",
            // "Road", and index 2 is reselected.
            string valueBefore = comboBox.Text;
            comboBox.Items.Clear();

            if (addNone)
            {
                comboBox.Items.Add("<None>");
            }

            foreach (var item in items)
            {
                comboBox.Items.Add(item);
            }

            SetComboboxValue(comboBox, valueBefore);
        }

        /// <summary>
        /// Items are stored as AlignmentStation objects, so matching against the old text runs on
        /// each item's display text.
        /// </summary>
        internal static void SetComboboxItems(ComboBox comboBox, IList<AlignmentStation> items)
        {
            string valueBefore = comboBox.Text;
            comboBox.Items.Clear();

            foreach (var item in items)
            {
                comboBox.Items.Add(item);
            }

            SetComboboxValue(comboBox, valueBefore);
        }

        internal static void SetListBoxItems(ListBox listBox, List<string> items, bool addNone = false)
        {
            string valueBefore = listBox.Text;
            listBox.Items.Clear();

            if (addNone)
            {
                listBox.Items.Add("<None>");
            }

            items.ForEach(item => listBox.Items.Add(item));

            SetListBoxValue(listBox, valueBefore);
        }

        internal static List<string> GetCheckedListBoxCheckedItems(CheckedListBox checkedListBox)
        {
            // Returns the checked entries as strings in the box's item order, or an empty list
            // when nothing is checked.
            List<string> CheckedItems = new List<string>();
            foreach (string checkedItem in checkedListBox.CheckedItems)
            {
                CheckedItems.Add(checkedItem);
            }

            return CheckedItems;
        }

        internal static void SetCheckedListBoxCheckedItems(CheckedListBox checkedListBox, List<string> checkedItems)
        {
            // Every item is set, so items missing from checkedItems become unchecked. Matching
            // ignores case, so "Road" in the list checks an item shown as "ROAD".
            for (int i = 0; i < checkedListBox.Items.Count; i++)
            {
                checkedListBox.SetItemChecked(i, checkedItems.Contains(checkedListBox.Items[i].ToString(), StringComparer.InvariantCultureIgnoreCase));
            }
        }

        /// <summary>
        /// Returns the picked alignment, or null if the pick throws, because
        /// PerformDWGUserInteraction catches and shows the exception. The combobox changes only on
        /// a non-null pick.
        /// </summary>
        internal static Civil3DAlignment SelectAlignment(ISheetGeneratorForm form, ComboBox alignmentCombobox)
        {
            Civil3DAlignment alignment = null;

            PerformDWGUserInteraction(form,
                () =>
                {
                    alignment = SheetGenerator.GetAnAlignment(form.Document, null);
                    ChangeComboboxValue(alignmentCombobox, alignment);
                });
            return alignment;
        }

        internal static void SelectLayer(ISheetGeneratorForm form, ComboBox layerCombobox, bool getNested = false)
        {
            PerformDWGUserInteraction(form,
                () =>
                {
                    var layer = SheetGenerator.GetALayer<Autodesk.AutoCAD.DatabaseServices.Entity>(form.Document, getNested, "\nSelect an object to use its layer: ");
                    ChangeComboboxValue(layerCombobox, layer);
                }
            );
        }

        internal static void SelectBlockAndViewshapeLayer(ISheetGeneratorForm form, ComboBox blockCombobox, ComboBox layerCombobox, bool getNested)
        {
            PerformDWGUserInteraction(form,
                () =>
                {
                    NamedDBObject layer = null;
                    AutoCADBlockDefinition block = null;
                    // One pick yields both a block and a layer, and each box is updated only for
                    // its own non-null result.
                    SheetGenerator.GetALayerAndABlock(form.Document, getNested, out block, out layer);
                    ChangeComboboxValue(blockCombobox, block);
                    ChangeComboboxValue(layerCombobox, layer);
                }
            );
        }

        internal static void SelectNewLayer(ISheetGeneratorForm form, List<ComboBox> layerComboboxes, bool saveDocument = false)
        {
            // The layer is created without the lock, focus and minimize steps of
            // PerformDWGUserInteraction.
            var layer = SheetGenerator.CreateNewLayer(form, saveDocument);

            if (layer != null)
            {
                foreach (var layerComboBox in layerComboboxes)
                {
                    // The name is added to every given box so they all offer the same layers, but
                    // only the first box takes it as its text. The list must therefore hold at
                    // least one box whenever a layer comes back.
                    layerComboBox.Items.Add(layer.DisplayName);
                }

                layerComboboxes.First().Text = layer.DisplayName;
            }
        }

        internal static List<SheetGeneratorBaseDBObject> SelectProfileViews(ISheetGeneratorForm form, List<SheetGeneratorBaseDBObject> previouslySelectedProfileViews, ObjectHostStatus hostingStatus)
        {
            // Starts as an empty list, so a selection that throws returns empty rather than null.
            List<SheetGeneratorBaseDBObject> result = new List<SheetGeneratorBaseDBObject>();
            PerformDWGUserInteraction(form,
                () =>
                {
                    result = SheetGenerator.GetProfileViewSelection(form.Document, previouslySelectedProfileViews, hostingStatus);
                }
            );
            return result;
        }

        internal static void PerformDWGUserInteraction(ISheetGeneratorForm form, System.Action interactionMethod)
        {
            // The window state is saved before minimizing so the finally block can restore it; a
            // maximized form comes back maximized.
            var windowState = form.WindowState;
            try
            {
                form.EnableControls(false);
                // The document lock is taken inside the editor interaction and released before End
                // is called. The form is minimized only after focus has moved to the drawing view.
                using (EditorUserInteraction userInteraction = form.Document.Editor.StartUserInteraction((Form)form))
                {
                    using (var t = form.Document.LockDocument())
                    {
                        Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                        form.WindowState = FormWindowState.Minimized;
                        // Exceptions from the interaction are caught below and shown rather than
                        // passed to the caller, so callers keep whatever default result they set
                        // up.
                        interactionMethod();
                    }
                    userInteraction.End();
                }
            }
            catch (Exception ex)
            {
                // in case the user's interaction is NOT successful, but throws an exception, we want to show the exception
                Common.ShowException(ex, "performing user interaction", null);
            }
            finally
            {
                // I added this to be sure that the form gets back to the way it was before, even if there is an exception.
                if (form != null && !form.IsDisposed)
                {
                    // Runs after success, cancel or exception alike. It is skipped only when the
                    // form was disposed during the interaction.
                    form.EnableControls(true);
                    form.Show();
                    form.WindowState = windowState;
                }
            }
        }

        internal static void SelectBlock(ISheetGeneratorForm form, ComboBox blockCombobox, bool getNested = false)
        {
            PerformDWGUserInteraction(form,
                () =>
                {
                    var block = SheetGenerator.GetABlock(form.Document, getNested);
                    ChangeComboboxValue(blockCombobox, block);
                }
            );
        }

        internal static void GetSelectedAlignmentStation(ISheetGeneratorForm form, ComboBox alignmentCombobox, Control stationTextOrComboBox, bool allowAlignmentExtension)
        {
            List<AlignmentStation> presetStations = null;
            // Preset stations are collected only when the station control is a combobox, whose
            // items must be AlignmentStation objects. A text box passes null.
            if (stationTextOrComboBox is ComboBox)
            {
                presetStations = new List<AlignmentStation>();
                foreach (AlignmentStation item in ((ComboBox)stationTextOrComboBox).Items)
                {
                    presetStations.Add(item);
                }
            }

            string stationString = GetAnAlignmentStation(form, alignmentCombobox, presetStations, allowAlignmentExtension);

            // An empty result leaves the station text as it was. This happens when there is no
            // alignment, no pick, or a failure.
            if (!string.IsNullOrEmpty(stationString))
            {
                stationTextOrComboBox.Text = stationString;
            }
        }

        private static string GetAnAlignmentStation(ISheetGeneratorForm form, ComboBox alignmentCombobox, List<AlignmentStation> presetStations, bool allowAlignmentExtension)
        {
            string stationString = string.Empty;

            PerformDWGUserInteraction(form,
                () =>
                {

                    // When the alignment box is blank, no alignment is resolved and the user is
                    // never prompted for a station.
                    if (!string.IsNullOrWhiteSpace(alignmentCombobox.Text))
                    {
                        var alignment = SheetGenerator.GetAlignment(form.Document.Database, alignmentCombobox.Text);

                        string station = string.Empty;
                        // The station is used only when the alignment exists and
                        // GetAnAlignmentStationString reports success. allowAlignmentExtension is
                        // passed through unchanged.
                        if (alignment != null && SheetGenerator.GetAnAlignmentStationString(form.Document, alignment, presetStations, allowAlignmentExtension, out station))
                        {
                            stationString = station;
                        }
                    }
                });

            return stationString;
        }

        internal static void HelpAbout(System.Windows.Forms.Form form)
        {
            var buyNowUrl = Common.ProductData.GetBuyNowUrl();
            var downloadUrl = Common.ProductData.GetLatestInstallerDownloadUrl();
            // About data combines the product deployment data, the AutoCAD version, build and
            // language that ValidateEnvironment sets, and the assembly's folder. The dialog is
            // shown modally over the given form.
            AboutForm aboutForm = new(new AboutFormData(Common.GetApplicationDisplayName(), Common.ApplicationDescription,
                Common.Version, Common.AutoCADVersionBuild, Common.AutoCADLanguage, System.Reflection.Assembly.GetExecutingAssembly(),
                downloadUrl, buyNowUrl, "mailto://featurerequests@vendor.example", "mailto://bugreports@vendor.example", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)));

            aboutForm.ShowDialog(form);
        }

        internal static void ShowVideos()
        {
            var startArguments = new System.Diagnostics.ProcessStartInfo(TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetApplicationDisplayName()));
            startArguments.UseShellExecute = true;
            // Opens the videos address through the shell first. If that throws, it retries once
            // without the shell, and a second failure is not caught here.
            try
            {
                System.Diagnostics.Process.Start(startArguments);
            }
            catch
            {
                // re-try it with UseShellExecute = false
                startArguments.UseShellExecute = false;
                System.Diagnostics.Process.Start(startArguments);
            }
        }

        internal static void RequestFeature(System.Windows.Forms.Form form)
        {
            // Errors while contacting support are caught and shown by Common.ContactSupport, with
            // this form as parent.
            Common.ContactSupport(TELBEZOSupportType.Feature, form);
        }

        internal static void Help(System.Windows.Forms.Form form)
        {
            try
            {
                // this specific help documentation utils knows how to read the required product data folder.
                // it's already found in the Common static class, so just send that in.
                var openHelp = new OpenHelpDocumentationData()
                {
                    ProductDataFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),
                    CurrentToolId = Common.ToolId
                };

                // Help is found from the assembly's folder and the tool id. Any failure is shown
                // as an exception dialog over the form.
                HelpDocumentationUtils.OpenHelpDocumentation(openHelp);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "showing the help for this application", form);
            }
        }


        internal static void ReportBug(System.Windows.Forms.Form form)
        {
            // Takes the same path as RequestFeature, but with the bug support type.
            Common.ContactSupport(TELBEZOSupportType.Bug, form);
        }
    }
}

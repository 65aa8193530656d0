/*
 * Helpers shared by the sheet generator forms fill and select WinForms combo boxes, list boxes and
 * checked list boxes, and let the user pick alignments, layers, blocks, profile views and stations
 * in the drawing. Each drawing pick runs through RunUserInteraction, which disables and minimizes
 * the form, locks the document, runs the pick and then restores the form. The pick results feed
 * the same selection helpers, so a picked object shows up as the matching entry in the form's
 * combo box. The remaining methods open the about dialog, videos, help documentation and support
 * through the Common helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.SheetGenerator
{
	/// <summary>
	/// Stateless helpers; every method works only on the controls and form passed in.
	/// </summary>
	internal static class ControlsHelpers
    {
        #region Private Methods

        /// <summary>
        /// Selects the exact item, otherwise the first item that starts with value, otherwise a
        /// normalized match when ignoreCase is set, otherwise falls back to index 0 only if the box
        /// has no text.
        /// </summary>
        internal static void SelectComboBoxItem(ComboBox comboBox, string value, bool ignoreCase = false)
        {
            // Example: with items "Layer-A" and "Layer-B" and value "Layer", the exact search
            // returns -1, and the prefix search (case-insensitive in WinForms) returns 0, so
            // "Layer-A" is selected.
            int index = comboBox.FindStringExact(value);

            if (index < 0)
            {
                index = comboBox.FindString(value);
            }

            if (index >= 0)
            {
                comboBox.SelectedIndex = index;
                return;
            }

            // Only reached when neither search found the value; items are compared after both
            // sides go through SheetGenerator.LOGGPIEALHJEIOBDIKGEIBLJCNEFFACFHIFA.
            if (ignoreCase && FindComparableItemIndex(comboBox, value) >= 0)
            {
                comboBox.SelectedIndex = FindComparableItemIndex(comboBox, value);
                return;
            }

            // If the box already shows text that matches nothing, the selection is left alone so
            // the typed text stays.
            if (string.IsNullOrEmpty(comboBox.Text) && comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns the index of the first item whose converted form equals the converted value, or
        /// -1 when none does; items are cast to string in the loop.
        /// </summary>
        private static int FindComparableItemIndex(ComboBox comboBox, string value)
        {
            string comparableOfValue = SheetGenerator.LOGGPIEALHJEIOBDIKGEIBLJCNEFFACFHIFA(value);
            foreach (string item in comboBox.Items)
            {
                if (string.Equals(SheetGenerator.LOGGPIEALHJEIOBDIKGEIBLJCNEFFACFHIFA(item), comparableOfValue))
                {
                    return comboBox.Items.IndexOf(item);
                }
            }
            return -1;
        }

        /// <summary>
        /// A null pick, such as a cancelled selection, leaves the combo box unchanged; otherwise
        /// the object's Name goes through the exact, then prefix matching without the ignore-case
        /// fallback.
        /// </summary>
        private static void SelectNamedObject(ComboBox comboBox, NamedDBObject namedDbObject)
        {
            if (namedDbObject != null)
            {
                SelectComboBoxItem(comboBox, namedDbObject.Name);
            }
        }

        /// <summary>
        /// Same order as SelectComboBoxItem without the ignore-case step: an exact match, then the
        /// first case-insensitive prefix match, then index 0 only when the list box has no text.
        /// </summary>
        internal static void SelectListBoxItem(ListBox listBox, string value)
        {
            int index = listBox.FindStringExact(value);

            if (index < 0)
            {
                index = listBox.FindString(value);
            }

            if (index >= 0)
            {
                listBox.SelectedIndex = index;
                return;
            }

            if (string.IsNullOrEmpty(listBox.Text) && listBox.Items.Count > 0)
            {
                listBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the list and then tries to keep what the user had. The text is read before
        /// Clear so it can be matched against the new items.
        /// </summary>
        internal static void FillComboBox(ComboBox comboBox, IList<string> items, bool showAsNone = false)
        {
            string originalText = comboBox.Text;
            comboBox.Items.Clear();

            if (showAsNone)
            {
                // The None entry goes in at index 0, so it is what the index-0 fallback selects
                // when the old text matches nothing and the box is empty.
                comboBox.Items.Add(Resources.None);
            }

            foreach (string item in items)
            {
                comboBox.Items.Add(item);
            }

            SelectComboBoxItem(comboBox, originalText);
        }

        /// <summary>
        /// Stores AlignmentStation objects themselves; the reselection matches the old text against
        /// each item's displayed text.
        /// </summary>
        internal static void FillComboBox(ComboBox comboBox, IList<AlignmentStation> items)
        {
            string originalText = comboBox.Text;
            comboBox.Items.Clear();

            foreach (AlignmentStation item in items)
            {
                comboBox.Items.Add(item);
            }

            SelectComboBoxItem(comboBox, originalText);
        }

        /// <summary>
        /// List box version of FillComboBox: the current text is captured, the items are replaced,
        /// then SelectListBoxItem restores the match or falls back to index 0.
        /// </summary>
        internal static void FillListBox(ListBox listBoxView, List<string> items, bool showAsNone = false)
        {
            string originalText = listBoxView.Text;
            listBoxView.Items.Clear();

            if (showAsNone)
            {
                listBoxView.Items.Add(Resources.None);
            }

            items.ForEach(item => listBoxView.Items.Add(item));
            SelectListBoxItem(listBoxView, originalText);
        }

        /// <summary>
        /// Returns the checked items in their display order; each checked item is cast to string.
        /// </summary>
        internal static List<string> GetCheckedItems(CheckedListBox checkedListBix)
        {
            List<string> values = new List<string>();

            foreach (string item in checkedListBix.CheckedItems)
            {
                values.Add(item);
            }

            return values;
        }

        /// <summary>
        /// Sets every item's check state, so items missing from the list are unchecked. Example:
        /// box items "Grid" and "Title" with items ["grid"] give Grid checked and Title unchecked,
        /// because the match ignores case under the invariant culture.
        /// </summary>
        internal static void SetCheckedItems(CheckedListBox checkedListBix, List<string> items)
        {
            for (int currentItemIndex = 0; currentItemIndex < checkedListBix.Items.Count; currentItemIndex++)
            {
                checkedListBix.SetItemChecked(currentItemIndex,
                                    items.Contains(checkedListBix.Items[currentItemIndex].ToString(),
                                                   StringComparer.InvariantCultureIgnoreCase)
                                              );
            }
        }

        /// <summary>
        /// Returns null when the pick yields nothing or the interaction throws, since alignment is
        /// only assigned inside the action.
        /// </summary>
        internal static Civil3DAlignment PickAlignment(ISheetGeneratorForm form,
                                                                             ComboBox alignmentCombobox)
        {
            Civil3DAlignment alignment = null;
            RunUserInteraction(form, delegate
            {
                alignment = SheetGenerator.NHEDFENPNMEIHDDONCOFHAIHLKHOPBCOOJAA(form.Document, null);
                SelectNamedObject(alignmentCombobox, alignment);
            });
            return alignment;
        }

        /// <summary>
        /// The picked entity's layer, found through
        /// SheetGenerator.AIEAGLFHIHNNBKKBLBADCMDJNBOONEMAOBCG with getNested and the search-area
        /// prompt, selects the matching layer combo box entry.
        /// </summary>
        internal static void PickLayer(ISheetGeneratorForm form, ComboBox layerCombobox, bool getNested = false)
        {
            RunUserInteraction(form, delegate
            {
                NamedDBObject layer = SheetGenerator.AIEAGLFHIHNNBKKBLBADCMDJNBOONEMAOBCG<Entity>(form.Document, getNested, Resources.PickAreaSearchArea);
                SelectNamedObject(layerCombobox, layer);
            });
        }

        /// <summary>
        /// One pick fills two combo boxes: the block definition and the layer both come back
        /// through out parameters, and each is selected only if it is not null.
        /// </summary>
        internal static void PickBlockAndLayer(ISheetGeneratorForm form, ComboBox blockCombobox, ComboBox layerCombobox, bool getNested)
        {
            RunUserInteraction(form, delegate
            {
                NamedDBObject layer = null;
                AutoCADBlockDefinition blockDefinition = null;

                SheetGenerator.PJOBNGCNBBADMDCBIBOIAGJKLIIPCCDIMBGL(form.Document,
                                                      getNested,
                                                      out blockDefinition,
                                                      out layer);
                SelectNamedObject(blockCombobox, blockDefinition);
                SelectNamedObject(layerCombobox, layer);
            });
        }

        /// <summary>
        /// Runs SheetGenerator.AGALKNDCBJHOBMACNMCJNDBJMJHENPAAKDFB with the form itself, not
        /// through RunUserInteraction. On a result, the name is added to every given combo box and
        /// only the first one's text is set, so at least one box is needed, because First() throws
        /// on an empty list.
        /// </summary>
        internal static void PickProfileView(ISheetGeneratorForm form, List<ComboBox> profileViewComboboxes, bool getNested = false)
        {
            NamedDBObject profileView = SheetGenerator.AGALKNDCBJHOBMACNMCJNDBJMJHENPAAKDFB(form, getNested);
            if (profileView != null)
            {
                foreach (ComboBox pvCombobox in profileViewComboboxes)
                {
                    pvCombobox.Items.Add(profileView.Name);
                }

                profileViewComboboxes.First().Text = profileView.Name;
            }
        }

        /// <summary>
        /// Returns an empty list if the interaction throws, because result is only replaced inside
        /// the action.
        /// </summary>
        internal static List<SheetGeneratorBaseDBObject> PickProfileViews(ISheetGeneratorForm form, List<SheetGeneratorBaseDBObject> previouslySelectedProfileViews, ObjectHostStatus hostingStatus)
        {
            List<SheetGeneratorBaseDBObject> result = new List<SheetGeneratorBaseDBObject>();
            RunUserInteraction(form, delegate
            {
                result = SheetGenerator.PNGDHHBJEMBPLFGOHMDEFDECEBJAFICLAGHD(form.Document, previouslySelectedProfileViews, hostingStatus);
            });

            return result;
        }

        /// <summary>
        /// Order matters: controls are disabled before the editor interaction starts, and the
        /// document is locked before the action touches the drawing. The finally block re-enables
        /// and shows the form and restores its earlier window state even when the action fails,
        /// unless the form was disposed meanwhile.
        /// </summary>
        internal static void RunUserInteraction(ISheetGeneratorForm form,
                                                                 Action action)
        {
            FormWindowState windowState = form.WindowState;
            try
            {
                form.EnableControls(false);
                // The form is cast to Form here, so an ISheetGeneratorForm that is not a Form
                // throws, and the catch below reports it.
                using (EditorUserInteraction inter = form.Document.Editor.StartUserInteraction((Form)form))
                {
                    using (form.Document.LockDocument())
                    {
                        Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                        form.WindowState = FormWindowState.Minimized;
                        action();
                    }
                    // End is called only when the action finishes without throwing; the using
                    // block still disposes the interaction either way.
                    inter.End();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported with the UserInteractionError message and a null owner
                // rather than rethrown, so callers just see their default result.
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, Resources.UserInteractionError, null);
            }
            finally 
            {
                if (form != null && !form.IsDisposed)
                {
                    form.EnableControls(true);
                    form.Show();
                    form.WindowState = windowState;
                }
            }
        }

        /// <summary>
        /// Selects the block definition returned by
        /// SheetGenerator.HECPLKJIFHGMEJHHHNMENJKOBDMCLMGDGGEA; a null result leaves the combo box
        /// as it was.
        /// </summary>
        internal static void PickBlock(ISheetGeneratorForm form, ComboBox blockCombobox, bool getNested = false)
        {
            RunUserInteraction(form, delegate
            {
                AutoCADBlockDefinition blockDefinition = SheetGenerator.HECPLKJIFHGMEJHHHNMENJKOBDMCLMGDGGEA(form.Document,
                                                                                                      getNested);
                SelectNamedObject(blockCombobox, blockDefinition);
            });
        }

        /// <summary>
        /// Writes the picked station as text into the target control. The target keeps its text
        /// when the pick yields an empty string.
        /// </summary>
        internal static void PickStation(ISheetGeneratorForm form,
                                                                 ComboBox alignmentCombobox,
                                                                 Control controlToReceiveValue,
                                                                 bool allowAlignmentExtension)
        {
            List<AlignmentStation> presetAlignmentStations = null;
            // Only a combo box target supplies preset stations, and its items must be
            // AlignmentStation objects for the cast in the loop; other controls pass null.
            if (controlToReceiveValue is ComboBox)
            {
                presetAlignmentStations = new List<AlignmentStation>();
                foreach (AlignmentStation alignmentStation in ((ComboBox)controlToReceiveValue).Items)
                {
                    presetAlignmentStations.Add(alignmentStation);
                }
            }
            string stationText = GetStationFromDrawing(form,
                                                                 alignmentCombobox,
                                                                 presetAlignmentStations,
                                                                 allowAlignmentExtension);
            if (!string.IsNullOrEmpty(stationText))
            {
                controlToReceiveValue.Text = stationText;
            }
        }

        /// <summary>
        /// Returns an empty string unless an alignment name is entered, the alignment is found in
        /// the database by that name, and the station pick returns true.
        /// </summary>
        private static string GetStationFromDrawing(ISheetGeneratorForm form,
                                                                 ComboBox alignmentCombobox,
                                                                 List<AlignmentStation> presetStations,
                                                                 bool allowAlignmentExtension)
        {
            string result = string.Empty;
            RunUserInteraction(form, delegate
            {
                // A blank alignment box skips the drawing pick entirely, though the form is still
                // minimized and restored.
                if (!string.IsNullOrWhiteSpace(alignmentCombobox.Text))
                {
                    Civil3DAlignment alignment = SheetGenerator.OIAKFBGKLJIAHACMDGDPELLHCOMGEPPHPDJP(form.Document.Database,
                                                                                                  alignmentCombobox.Text);
                    string valueFromClickingInaMap = string.Empty;
                    if (alignment != null &&
                        SheetGenerator.ODIGPDDFICMFDIOIAGLJEIEOEJENJNNLIKPP(form.Document,
                                                          alignment,
                                                          presetStations,
                                                          allowAlignmentExtension,
                                                          out valueFromClickingInaMap))
                    {
                        result = valueFromClickingInaMap;
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// Collects the product values from the Common accessors and the two URLs, then shows the
        /// about form modally with rootForm as owner; the data folder is the executing assembly's
        /// directory.
        /// </summary>
        internal static void ShowAboutDialog(Form rootForm)
        {
            string buyNowUrl = Common.HOINKKAKNEJBBHMDHKPDKJCNCOCEJFAPDJHP().GetBuyNowUrl();
            string latestInstallerDownloadUrl = Common.HOINKKAKNEJBBHMDHKPDKJCNCOCEJFAPDJHP().GetLatestInstallerDownloadUrl();
            AboutFormData data = new AboutFormData(Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE(),
                                                   Common.KPGDDHEAPFGNICAIDJEGKKGLFKKENACFPCLA(),
                                                   Common.OIKBHHCJIHPJBAEAJPMEJAPPOLBIJEGJABPD(),
                                                   Common.IJJHPCBOFCFHOGMJMBHPEIHAACFEMNCAJJOA(),
                                                   Common.GKAHAPAKBFLOMCGDMCPJAJEOFDFGPJLCDNHK(),
                                                   System.Reflection.Assembly.GetExecutingAssembly(),
                                                   latestInstallerDownloadUrl,
                                                   buyNowUrl,
                                                   Resources.AboutCimSheetGeneratorDialogDescription,
                                                   Resources.ProductFeaturesListURL,
                                                   System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));

            new AboutForm(data).ShowDialog(rootForm);
        }

        /// <summary>
        /// The URL comes from AboutForm.GetVideosURL using the same Common value passed first to
        /// the about form data.
        /// </summary>
        internal static void OpenVideos()
        {
            System.Diagnostics.ProcessStartInfo processInfo = new System.Diagnostics.ProcessStartInfo(AboutForm.GetVideosURL(Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE()))
            {
                UseShellExecute = true
            };
            try
            {
                System.Diagnostics.Process.Start(processInfo);
            }
            catch
            {
                // Because of an old issue with shell execute support, we are going to try running it without UseShellExecute as well if the first attempt fails
                processInfo.UseShellExecute = false;
                // If this second attempt also throws, the exception goes to the caller.
                System.Diagnostics.Process.Start(processInfo);
            }
        }

        /// <summary>
        /// Shares one Common call with ShowProductSupport; only the support type differs.
        /// </summary>
        internal static void ShowProductHelpSupport(Form rootForm)
        {
            Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZOSupportType.ForProductHelp, rootForm);
        }

        /// <summary>
        /// Help is located from the folder holding the executing assembly, and
        /// Common.IKPGDAACDEAJDMEBCAALKNANLFILABNGBPCE is passed as the tool id.
        /// </summary>
        internal static void OpenHelpDocumentation(Form rootForm)
        {
            try
            {
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                TELBEZO.Client.Shared.Utils.HelpDocumentationUtils.OpenHelpDocumentation(new TELBEZO.Client.Shared.Data.OpenHelpDocumentationData()
                {
                    ProductDataFolder = path,
                    CurrentToolId = Common.IKPGDAACDEAJDMEBCAALKNANLFILABNGBPCE
                });
            }
            catch (Exception ex)
            {
                // Failures are reported with rootForm as owner instead of propagating.
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, Resources.ProductHelpWindowFailedLaunch, rootForm);
            }
        }

        /// <summary>
        /// Same call as ShowProductHelpSupport with the ForProductSupport type.
        /// </summary>
        internal static void ShowProductSupport(Form rootForm)
        {
            Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZOSupportType.ForProductSupport, rootForm);
        }
        #endregion
    }
}

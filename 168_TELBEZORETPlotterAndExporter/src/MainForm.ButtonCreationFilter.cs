/*
 * Adds an "Options..." button to tree nodes whose text names an export format, and opens that
 * format's settings dialog when the button is clicked. As an Infragistics creation filter, the
 * nested class is called around the building of each UI element's children.
 * BeforeCreateChildElements leaves default creation in place, and AfterCreateChildElements then
 * appends the button to matching tree node elements, sizing and placing it from the measured label
 * text. The click handler finds the node that owns the button, reads its Guid tag, and picks the
 * settings form by testing the node text against the same format keys in the same order. The
 * MainForm passed to the constructor supplies the suite values, file paths and validation check
 * used by every dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace TELBEZO.RET.PlotterAndExporter
{
    #region MainForm Class

    /// <summary>
    /// Main form class.
    /// </summary>
    internal partial class MainForm : Form
    {
        #region ButtonCreationFilter Class

        /// <summary>
        /// Button Creation Filter Class.
        /// </summary>
        public partial class ButtonCreationFilter : IUIElementCreationFilter
        {
            #region Instance Variables

            // Main Form
            private MainForm mainForm = null;

            // Format keys matched by the click handler.
            private static readonly string[] formatKeys = { "DWG Print", "PDF Plot", "DWG Plot", "DXF Plot", "DGN Plot", "DWF/DWFX Plot", "Navisworks Plot", "IFC Plot", "FBX Plot", "Model Comparison Plot" };

            #endregion

            #region Constructor

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="form"></param>
            public ButtonCreationFilter(MainForm form)
            {
                // Assignment.
                mainForm = form;
            }

            #endregion

            #region Methods

            /// <summary>
            /// After Create Child Elements.
            /// </summary>
            /// <param name="parent"></param>
            void IUIElementCreationFilter.AfterCreateChildElements(UIElement parent)
            {
                // The filter is called for every element whose children are built, so anything
                // other than a tree node element passes through unchanged.
                if (parent is TreeNodeUIElement)
                {
                    // The button is added only to nodes whose text contains one of the format
                    // keys checked by the click handler below.
                    string formatKey = formatKeys.FirstOrDefault(k => parent.SelectableItem.ToString().Contains(k));
                    // Nodes whose text holds none of the keys get no button. FirstOrDefault takes
                    // the first key in array order, so when a text holds two keys, the earlier one
                    // decides both the placement and the dialog.
                    if (formatKey != null)
                    {
                        // The pre-node area and the selectable area are looked up among the node's
                        // freshly built children, and the button is placed relative to the
                        // selectable area.
                        PreNodeAreaUIElement prenode = parent.ChildElements.OfType<PreNodeAreaUIElement>().FirstOrDefault();
                        NodeSelectableAreaUIElement selArea = parent.ChildElements.OfType<NodeSelectableAreaUIElement>().FirstOrDefault();

                        // When either area is absent, the node is left without a button instead of
                        // failing on a null rectangle below.
                        if (prenode == null || selArea == null)
                        {
                            return;
                        }

                        // The button is created with the node element as its parent. A new
                        // Appearance object is assigned here so that the back colour set next has
                        // an object of its own to go on.
                        ButtonUIElement gearButton = new ButtonUIElement(parent)
                        {
                            Text = "Options...",
                            TextVAlign = VAlign.Bottom,
                            Appearance = new Infragistics.Win.Appearance()
                        };

                        ButtonUIElement gearButton2 = gearButton;
                        gearButton2 .Appearance.BackColor = Color.Transparent;
                        // A new button and a new handler subscription are made each time this
                        // node's children are rebuilt. The handler only reads the clicked element,
                        // so each button works on its own.
                        gearButton2.ElementClick += new UIElementEventHandler(GearButton_ElementClick);

                        // Both dimensions come from the selectable area's left edge. For example,
                        // a left edge of 40 gives a width of 20 and a height of 17.
                        int sizeWidth = (selArea.Rect.Left - 20);
                        int sizeHeight = (selArea.Rect.Left - 23);

                        string temp = parent.SelectableItem.ToString();
                        // This keeps the text up to the end of the format name in the match.
                        // For "Sheets PDF Plot", IndexOf gives 7, so the substring is "Sheets PDF"
                        // (length 10). Its measured width places the button next to the label.
                        int precautionInteger = temp.IndexOf(formatKey) + formatKey.LastIndexOf(' ');
                        temp = temp.Substring(0, precautionInteger);
                        SizeF textSize;

                        // A 1x1 bitmap supplies a Graphics object for measuring text without
                        // drawing to any visible surface.
                        using (Graphics graphics = Graphics.FromImage(new Bitmap(1, 1)))
                        {
                            // Font size on TR Click : 8.25
                            float fontSize = 8.25f;
                            // The measurement assumes this font and size. If the tree draws its
                            // labels in a different font, the button drifts away from the end of
                            // the label.
                            textSize = graphics.MeasureString(temp, new System.Drawing.Font("Microsoft Sans Serif", fontSize, FontStyle.Regular, GraphicsUnit.Point));
                        }

                        // The button starts at the selectable area's left edge plus the measured
                        // text width, and 4 pixels below its top. For example, a left of 40 and a
                        // width of 58.4 give x = 98. Convert.ToInt16 rounds to the nearest whole
                        // number and throws OverflowException above 32767.
                        gearButton2.Rect = new Rectangle(selArea.Rect.Left + Convert.ToInt16(textSize.Width), selArea.Rect.Top + 4, sizeWidth, sizeHeight);
                        // The node element is widened by the button width so the appended button
                        // lies inside its parent's rectangle.
                        parent.Rect = new Rectangle(parent.Rect.Location, new Size(parent.Rect.Width + sizeWidth, parent.Rect.Height));
                        // The offset is zero in both directions, so the selectable area keeps its
                        // position. The true argument also applies the offset to its child
                        // elements.
                        selArea.Offset(0, 0, true);
                        // The button is added after the default children, so it joins them in the
                        // node element's child collection.
                        parent.ChildElements.Add(gearButton2);
                    }
                }
            }

            /// <summary>
            /// Before Create Child Elements.
            /// </summary>
            /// <param name="e"></param>
            /// <returns></returns>
            bool IUIElementCreationFilter.BeforeCreateChildElements(UIElement e)
            {
                // Returning false lets the tree build its default child elements.
                // AfterCreateChildElements above then runs on the result and adds the button.
                return false;
            }

            /// <summary>
            /// Opens the export settings form matching the clicked node.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void GearButton_ElementClick(object sender, UIElementEventArgs e)
            {
                // GetContext searches the clicked button's element chain for the UltraTreeNode it
                // belongs to, which here is the node the button was added to.
                UltraTreeNode t = e.Element.GetContext(typeof(UltraTreeNode)) as UltraTreeNode;
                // The node's Tag must hold a boxed Guid. Unboxing anything else throws, and this
                // happens outside every try block below, so such an exception reaches the caller.
                Guid drawingTypeFormatFkidGuidOfTreeimt = (Guid)t.Tag;

                // The branches test the keys in the same order as formatKeys, and only the first
                // matching branch runs. A text with no key opens nothing.
                if (t.Text.Contains("DWG Print"))
                {
                    try
                    {
                        // The dialog opens only when the main form's validation returns true.
                        // Otherwise the click does nothing further.
                        if (mainForm.IsDesignOptionSelectionValid(true) == true)
                        {
                            // Every settings form receives the same five values: the suite object,
                            // the suite id, the share and backup path texts as they currently
                            // stand, and the node's Guid.
                            frmExportSettingsPrinter frmESP = new frmExportSettingsPrinter(mainForm.JMSSuite,
                                                                                            mainForm.SuiteId,
                                                                                            mainForm.teShareFilePath.Text,
                                                                                            mainForm.txtBackupFilePath.Text,
                                                                                            drawingTypeFormatFkidGuidOfTreeimt);
                            // ShowDialog is modal with the main form as owner, so the click
                            // handler waits here until the dialog closes. The dialog result is not
                            // used.
                            frmESP.ShowDialog(mainForm);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from validation, from building the form or from the dialog
                        // itself are passed to the common handler with a caption naming the
                        // format.
                        Common.HandleUnanticipatedException(ex, "Invalid Settings - Print", mainForm);
                    }
                }
                else if (t.Text.Contains("PDF Plot"))
                {
                    try
                    {
                        if (mainForm.IsDesignOptionSelectionValid(true) == true)
                        {
                            // The PDF branch follows the same validate, construct and show steps
                            // as the print branch above.
                            frmExportSettingsPDF frmESPDF = new frmExportSettingsPDF(mainForm.JMSSuite,
                                                                                        mainForm.SuiteId,
                                                                                        mainForm.teShareFilePath.Text,
                                                                                        mainForm.txtBackupFilePath.Text,
                                                                                        drawingTypeFormatFkidGuidOfTreeimt);
                            // The handler is blocked here while the PDF dialog is open.
                            frmESPDF.ShowDialog(mainForm);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The caption suffix tells the PDF case apart from the other formats in
                        // reported errors.
                        Common.HandleUnanticipatedException(ex, "Invalid Settings - PDF", mainForm);
                    }
                }
                else if (t.Text.Contains("DWG Plot"))
                {
                    try
                    {
                        if (mainForm.IsDesignOptionSelectionValid(true) == true)
                        {
                            // "DWG Plot" is tested after "DWG Print", and neither key contains the
                            // other, so a print node never reaches this branch.
                            frmExportSettingsDWG frmESDWG = new frmExportSettingsDWG(mainForm.JMSSuite,
                                                                                        mainForm.SuiteId,
                                                                                        mainForm.teShareFilePath.Text,
                                                                                        mainForm.txtBackupFilePath.Text,
                                                                                        drawingTypeFormatFkidGuidOfTreeimt);
                            frmESDWG.ShowDialog(mainForm);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the DWG branch are reported with their own caption.
                        Common.HandleUnanticipatedException(ex, "Invalid Settings - DWG", mainForm);
                    }
                }
                else if (t.Text.Contains("DXF Plot"))
                {
                    try
                    {
                        if (mainForm.IsDesignOptionSelectionValid(true) == true)
                        {
                            // The DXF settings form takes the same constructor values as every
                            // other format.
                            frmExportSettingsDXF frmESDXF = new frmExportSettingsDXF(mainForm.JMSSuite,
                                                                                        mainForm.SuiteId,
                                                                                        mainForm.teShareFilePath.Text,
                                                                                        mainForm.txtBackupFilePath.Text,
                                                                                        drawingTypeFormatFkidGuidOfTreeimt);
                            frmESDXF.ShowDialog(mainForm);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the DXF branch are reported with their own caption.
                        Common.HandleUnanticipatedException(ex, "Invalid Settings - DXF", mainForm);
                    }
                }
                else if (t.Text.Contains("DGN Plot"))
                {
                    try
                    {
                        if (mainForm.IsDesignOptionSelectionValid(true) == true)
                        {
                            // The DGN settings form takes the same constructor values as every
                            // other format.
                            frmExportSettingsDGN frmESDGN = new frmExportSettingsDGN(mainForm.JMSSuite,
                                                                                        mainForm.SuiteId,
                                                                                        mainForm.teShareFilePath.Text,
                                                                                        mainForm.txtBackupFilePath.Text,
                                                                                        drawingTypeFormatFkidGuidOfTreeimt);
                            frmESDGN.ShowDialog(mainForm);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the DGN branch are reported with their own caption.
                        Common.HandleUnanticipatedException(ex, "Invalid Settings - DGN", mainForm);
                    }
                }
                else if (t.Text.Contains("DWF/DWFX Plot"))
                {
                    try
                    {
                        if (mainForm.IsDesignOptionSelectionValid(true) == true)
                        {
                            frmExportSettingsDWFDWFx frmESDWFDWF = new frmExportSettingsDWFDWFx(mainForm.JMSSuite,
                                                                                                mainForm.SuiteId,
                                                                                                mainForm.teShareFilePath.Text,
                                                                                                mainForm.txtBackupFilePath.Text,
                                                                                                drawingTypeFormatFkidGuidOfTreeimt);
                            frmESDWFDWF.ShowDialog(mainForm);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The caption keeps the combined DWF/DWFX name used by the key.
                        Common.HandleUnanticipatedException(ex, "Invalid Settings - DWF/DWFX", mainForm);
                    }
                }
                else if (t.Text.Contains("Navisworks Plot"))
                {
                    try
                    {
                        if (mainForm.IsDesignOptionSelectionValid(true) == true)
                        {
                            // The Navisworks settings form takes the same constructor values as
                            // every other format.
                            frmExportSettingsNavisworks frmESNAV = new frmExportSettingsNavisworks(mainForm.JMSSuite,
                                                                                                    mainForm.SuiteId,
                                                                                                    mainForm.teShareFilePath.Text,
                                                                                                    mainForm.txtBackupFilePath.Text,
                                                                                                    drawingTypeFormatFkidGuidOfTreeimt);
                            frmESNAV.ShowDialog(mainForm);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The caption uses an abbreviated suffix rather than the full key text.
                        Common.HandleUnanticipatedException(ex, "Invalid Settings - NAV", mainForm);
                    }
                }
                else if (t.Text.Contains("IFC Plot"))
                {
                    try
                    {
                        if (mainForm.IsDesignOptionSelectionValid(true) == true)
                        {
                            // The IFC settings form takes the same constructor values as every
                            // other format.
                            frmExportSettingsIFC frmESIFC = new frmExportSettingsIFC(mainForm.JMSSuite,
                                                                                        mainForm.SuiteId,
                                                                                        mainForm.teShareFilePath.Text,
                                                                                        mainForm.txtBackupFilePath.Text,
                                                                                        drawingTypeFormatFkidGuidOfTreeimt);
                            frmESIFC.ShowDialog(mainForm);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the IFC branch are reported with their own caption.
                        Common.HandleUnanticipatedException(ex, "Invalid Settings - IFC", mainForm);
                    }
                }
                else if (t.Text.Contains("FBX Plot"))
                {
                    try
                    {
                        if (mainForm.IsDesignOptionSelectionValid(true) == true)
                        {
                            // The FBX settings form takes the same constructor values as every
                            // other format.
                            frmExportSettingsFBX frmESFBX = new frmExportSettingsFBX(mainForm.JMSSuite,
                                                                                        mainForm.SuiteId,
                                                                                        mainForm.teShareFilePath.Text,
                                                                                        mainForm.txtBackupFilePath.Text,
                                                                                        drawingTypeFormatFkidGuidOfTreeimt);
                            frmESFBX.ShowDialog(mainForm);
                        }                    
                    }
                    catch (Exception ex)
                    {
                        // Errors from the FBX branch are reported with their own caption.
                        Common.HandleUnanticipatedException(ex, "Invalid Settings - FBX", mainForm);
                    }
                }
                else if (t.Text.Contains("Model Comparison Plot"))
                {
                    try
                    {
                        if (mainForm.IsDesignOptionSelectionValid(true) == true)
                        {
                            // Model comparison is the last key tested, and it opens its own
                            // settings form with the same five values.
                            frmExportSettingsModelCompare frmModCompare = new frmExportSettingsModelCompare(mainForm.JMSSuite,
                                                                                                            mainForm.SuiteId,
                                                                                                            mainForm.teShareFilePath.Text,
                                                                                                            mainForm.txtBackupFilePath.Text,
                                                                                                            drawingTypeFormatFkidGuidOfTreeimt);
                            frmModCompare.ShowDialog(mainForm);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The abbreviated caption identifies the model comparison case in reported
                        // errors.
                        Common.HandleUnanticipatedException(ex, "Invalid Settings - MOD", mainForm);
                    }
                }
            }

            #endregion
        }

        #endregion
    }

    #endregion
}

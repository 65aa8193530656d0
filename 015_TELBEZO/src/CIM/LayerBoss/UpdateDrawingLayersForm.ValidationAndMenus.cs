/*
 * Checks the rows of a layer grid against what the selected drawing allows and hosts this form's
 * window, help, options and menu handlers. VerifyDrawingLayersTable pulls layer names, linetypes,
 * plot styles and line weights from the drawing once, then walks every row. Each cell is coloured
 * red when invalid or green when valid but different from the matching existing layer, and bad
 * columns are flagged in the shared excelErrors map. Unknown linetypes fall back to a search of
 * the .lin files on the AutoCAD support path. Window bounds are restored when the form is shown
 * and saved while it closes, and the licence manager is released once it has closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.LayerBoss
{
    internal partial class UpdateDrawingLayersForm : Form
    {
        /// <summary>
        /// Replaces both the text and the colour of the status strip label, so each call wipes out
        /// the previous message.
        /// </summary>
        private void PostMessage(string message, System.Drawing.Color color)
        {
            tsslabel.Text = message;
            tsslabel.ForeColor = color;
        }

        /// <summary>
        /// Returns false if any cell failed, but it checks every row and column anyway so that all
        /// bad cells get coloured in one pass. Failures only ever set entries of excelErrors to
        /// true here, so a caller re-validating must clear that map first. Green marks a valid
        /// value that differs from the same layer in existingDrawingLayers, so rows without a match
        /// never turn green, except through the linetype file search.
        /// </summary>
        private bool VerifyDrawingLayersTable(string drawingSelected, DataTable existingDrawingLayers, Infragistics.Win.UltraWinGrid.UltraGrid ultraGridLayers)
        {
            bool drawingLayerTableValid = true;
            // The Yes/No columns accept these two words under a current-culture, case-insensitive
            // comparison, so "yes" and "NO" both pass.
            List<string> listOn = new List<string> { "Yes", "No" };

            List<string> listPlotStyles = null;
            List<string> listLinetype = null;
            List<string> listLineWeights = null;
            List<string> listLayerNames = null;
            bool isPStyleMode = true;

            // Names already in the drawing are exempt from the illegal-character check below.
            listLayerNames = DrawingDetails.GetAllLayerNames(drawingSelected);

            // When the selected drawing is not the open one, its lists are read by name; otherwise
            // the parameterless overloads are used. isPStyleMode decides later whether plot styles
            // are checked at all.
            if (!drawingSelected.Equals(Common.CurrentDrawing))
            {
                listPlotStyles = DrawingDetails.GetPlotStyles(drawingSelected);
                listLinetype = DrawingDetails.GetLineTypes(drawingSelected);
                isPStyleMode = DrawingDetails.GetPStyleMode(drawingSelected);
            }
            else
            {
                //Get the PStyleMode for the screen that is open.
                isPStyleMode = DrawingDetails.GetPStyleMode();
                listLinetype = DrawingDetails.GetLineTypes();
                listPlotStyles = DrawingDetails.GetPlotStyles(true);
            }

            // Line weights are later matched with a plain, case-sensitive Contains, so the cell
            // text must match an entry exactly.
            listLineWeights = DrawingDetails.GetAllLineWeights();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGridLayers.Rows)
            {
                //Doesnt verify if a drawing layer is on the updated list 
                //Ensures all layer names - use new layer name with .Equals incase the name is changed
                DataRow existingRow = existingDrawingLayers.AsEnumerable().FirstOrDefault(t => t[Common.LAYER_NAME].ToString().Equals(row.Cells[Common.LAYER_NAME].Value.ToString()));

                // ToString() on the cell value assumes every cell holds a non-null value; an empty
                // cell is expected as an empty string.
                string stringLayer = row.Cells[Common.LAYER_NAME].Value.ToString();

                if (!String.IsNullOrEmpty(stringLayer))
                {
                    // Example: "WALLS" is in the drawing and the grid holds "walls"; the
                    // case-insensitive match skips the character check entirely.
                    if (!listLayerNames.Contains(stringLayer, StringComparer.CurrentCultureIgnoreCase))
                    {
                        //check illegal names
                        string s = "<>/\":;?*|,=`";
                        // The first illegal character found marks the cell red, and the break
                        // keeps a name with several bad characters from being processed again.
                        foreach (char c in s)
                        {
                            if (stringLayer.Contains(c))
                            {
                                row.Cells[Common.LAYER_NAME].Appearance.ForeColor = System.Drawing.Color.Red;
                                excelErrors[Common.LAYER_NAME] = true;
                                drawingLayerTableValid = false;
                                break;
                            }
                        }

                    }
                }
                else
                {

                    // An empty layer name is always an error, whether or not the layer exists.
                    row.Cells[Common.LAYER_NAME].Appearance.ForeColor = System.Drawing.Color.Red;
                    excelErrors[Common.LAYER_NAME] = true;
                    drawingLayerTableValid = false;
                }

                //Checks the Yes/No columns
                if (!String.IsNullOrEmpty(row.Cells[Common.LAYER_ON].Value.ToString()))
                {
                    if (!listOn.Contains(row.Cells[Common.LAYER_ON].Value.ToString(), StringComparer.CurrentCultureIgnoreCase))
                    {
                        row.Cells[Common.LAYER_ON].Appearance.ForeColor = System.Drawing.Color.Red;
                        excelErrors[Common.LAYER_ON] = true;
                        drawingLayerTableValid = false;
                    }
                    else
                    {
                        //in the Case the table is not identical colour code the cells
                        if (existingRow != null && !(existingRow[Common.LAYER_ON].ToString().Equals(row.Cells[Common.LAYER_ON].Value.ToString())))
                        {
                            row.Cells[Common.LAYER_ON].Appearance.ForeColor = System.Drawing.Color.Green;
                        }
                    }
                }

                // Freeze follows the same Yes/No rule as the on column.
                if (!String.IsNullOrEmpty(row.Cells[Common.LAYER_FREEZE].Value.ToString()))
                {
                    if (!listOn.Contains(row.Cells[Common.LAYER_FREEZE].Value.ToString(), StringComparer.CurrentCultureIgnoreCase))
                    {
                        row.Cells[Common.LAYER_FREEZE].Appearance.ForeColor = System.Drawing.Color.Red;
                        excelErrors[Common.LAYER_FREEZE] = true;

                        drawingLayerTableValid = false;
                    }
                    else
                    {
                        if (existingRow != null && !(existingRow[Common.LAYER_FREEZE].ToString().Equals(row.Cells[Common.LAYER_FREEZE].Value.ToString())))
                        {
                            row.Cells[Common.LAYER_FREEZE].Appearance.ForeColor = System.Drawing.Color.Green;
                        }
                    }
                }

                // Freeze in new viewports follows the same Yes/No rule.
                if (!String.IsNullOrEmpty(row.Cells[Common.LAYER_NEWVPFREEZE].Value.ToString()))
                {
                    if (!listOn.Contains(row.Cells[Common.LAYER_NEWVPFREEZE].Value.ToString(), StringComparer.CurrentCultureIgnoreCase))
                    {
                        row.Cells[Common.LAYER_NEWVPFREEZE].Appearance.ForeColor = System.Drawing.Color.Red;
                        excelErrors[Common.LAYER_NEWVPFREEZE] = true;

                        drawingLayerTableValid = false;
                    }
                    else
                    {
                        if (existingRow != null && !(existingRow[Common.LAYER_NEWVPFREEZE].ToString().Equals(row.Cells[Common.LAYER_NEWVPFREEZE].Value.ToString())))
                        {
                            row.Cells[Common.LAYER_NEWVPFREEZE].Appearance.ForeColor = System.Drawing.Color.Green;
                        }
                    }
                }

                // Lock follows the same Yes/No rule.
                if (!String.IsNullOrEmpty(row.Cells[Common.LAYER_LOCK].Value.ToString()))
                {
                    if (!listOn.Contains(row.Cells[Common.LAYER_LOCK].Value.ToString(), StringComparer.CurrentCultureIgnoreCase))
                    {
                        row.Cells[Common.LAYER_LOCK].Appearance.ForeColor = System.Drawing.Color.Red;
                        excelErrors[Common.LAYER_LOCK] = true;

                        drawingLayerTableValid = false;
                    }
                    else
                    {
                        if (existingRow != null && !(existingRow[Common.LAYER_LOCK].ToString().Equals(row.Cells[Common.LAYER_LOCK].Value.ToString())))
                        {
                            row.Cells[Common.LAYER_LOCK].Appearance.ForeColor = System.Drawing.Color.Green;
                        }
                    }
                }

                // Plot follows the same Yes/No rule.
                if (!String.IsNullOrEmpty(row.Cells[Common.LAYER_PLOT].Value.ToString()))
                {
                    if (!listOn.Contains(row.Cells[Common.LAYER_PLOT].Value.ToString(), StringComparer.CurrentCultureIgnoreCase))
                    {
                        row.Cells[Common.LAYER_PLOT].Appearance.ForeColor = System.Drawing.Color.Red;
                        excelErrors[Common.LAYER_PLOT] = true;

                        drawingLayerTableValid = false;
                    }
                    else
                    {
                        if (existingRow != null && !(existingRow[Common.LAYER_PLOT].ToString().Equals(row.Cells[Common.LAYER_PLOT].Value.ToString())))
                        {
                            row.Cells[Common.LAYER_PLOT].Appearance.ForeColor = System.Drawing.Color.Green;
                        }
                    }
                }

                //Validate the colour - and compare against existing drawing
                if (!String.IsNullOrEmpty(row.Cells[Common.LAYER_COLOR].Value.ToString()))
                {
                    if (existingRow == null)
                    {
                        if (!ColorValidationCheck(row))
                        {
                            row.Cells[Common.LAYER_COLOR].Appearance.ForeColor = System.Drawing.Color.Red;
                            excelErrors[Common.LAYER_COLOR] = true;

                            drawingLayerTableValid = false;
                        }
                    }
                    else
                    {
                        if (existingRow != null && !(existingRow[Common.LAYER_COLOR].ToString().Equals(row.Cells[Common.LAYER_COLOR].Value.ToString())))
                        {
                            if (!ColorValidationCheck(row))
                            {
                                row.Cells[Common.LAYER_COLOR].Appearance.ForeColor = System.Drawing.Color.Red;
                                excelErrors[Common.LAYER_COLOR] = true;

                                drawingLayerTableValid = false;
                            }
                            else
                            {
                                row.Cells[Common.LAYER_COLOR].Appearance.ForeColor = System.Drawing.Color.Green;
                            }
                        }
                    }
                }

                if (!String.IsNullOrEmpty(row.Cells[Common.LAYER_LINETYPE].Value.ToString()))
                {
                    // A linetype that the drawing does not have is searched for in the .lin files.
                    // If it is found, it is added upper-cased to listLinetype, so later rows using
                    // the same name skip the file search. A new layer that passes gets no colour;
                    // an existing layer that passes turns green.
                    if (existingRow == null && !listLinetype.Contains(row.Cells[Common.LAYER_LINETYPE].Value.ToString(), StringComparer.OrdinalIgnoreCase))
                    {
                        // GetLinFiles rescans the support directories each time a row needs a file
                        // search.
                        List<string> linFiles = GetLinFiles();

                        if (CheckForLinetype(linFiles, row.Cells[Common.LAYER_LINETYPE].Value.ToString().ToUpper()))
                        {
                            listLinetype.Add(row.Cells[Common.LAYER_LINETYPE].Value.ToString().ToUpper());
                        }
                        else
                        {
                            row.Cells[Common.LAYER_LINETYPE].Appearance.ForeColor = System.Drawing.Color.Red;
                            excelErrors[Common.LAYER_LINETYPE] = true;

                            drawingLayerTableValid = false;
                        }

                    }
                    else if (existingRow != null && !listLinetype.Contains(row.Cells[Common.LAYER_LINETYPE].Value.ToString(), StringComparer.OrdinalIgnoreCase))
                    {

                        List<string> linFiles = GetLinFiles();

                        if (CheckForLinetype(linFiles, row.Cells[Common.LAYER_LINETYPE].Value.ToString().ToUpper()))
                        {
                            listLinetype.Add(row.Cells[Common.LAYER_LINETYPE].Value.ToString().ToUpper());
                            row.Cells[Common.LAYER_LINETYPE].Appearance.ForeColor = System.Drawing.Color.Green;
                        }
                        else
                        {
                            row.Cells[Common.LAYER_LINETYPE].Appearance.ForeColor = System.Drawing.Color.Red;
                            excelErrors[Common.LAYER_LINETYPE] = true;

                            drawingLayerTableValid = false;
                        }
                    }

                    else if (existingRow != null && !(existingRow[Common.LAYER_LINETYPE].ToString().ToUpper().Equals(row.Cells[Common.LAYER_LINETYPE].Value.ToString().ToUpper())))
                    {
                        row.Cells[Common.LAYER_LINETYPE].Appearance.ForeColor = System.Drawing.Color.Green;

                    }
                }

                if (!String.IsNullOrEmpty(row.Cells[Common.LAYER_LINEWEIGHT].Value.ToString()))
                {
                    // An unknown line weight is red; a known one turns green only if it differs
                    // from the existing value.
                    if (!(listLineWeights.Contains(row.Cells[Common.LAYER_LINEWEIGHT].Value.ToString())))
                    {
                        row.Cells[Common.LAYER_LINEWEIGHT].Appearance.ForeColor = System.Drawing.Color.Red;
                        excelErrors[Common.LAYER_LINEWEIGHT] = true;

                        drawingLayerTableValid = false;
                    }
                    else
                    {
                        if (existingRow != null && !(existingRow[Common.LAYER_LINEWEIGHT].ToString().Equals(row.Cells[Common.LAYER_LINEWEIGHT].Value.ToString())))
                        {
                            row.Cells[Common.LAYER_LINEWEIGHT].Appearance.ForeColor = System.Drawing.Color.Green;
                        }
                    }
                }

                //Confirm you have the correct amount of columns (incase of vice versa) - Confirms that the plot style is in the Drawings List else Red
                //Else Green
                if (row.Cells.Count == 12 && !String.IsNullOrEmpty(row.Cells[Common.LAYER_PLOTSTYLE].Value.ToString()) && isPStyleMode == false && !Common.IgnorePlotStyle)
                {
                    // The plot style lookup ignores case (ordinal), and so does the change test
                    // below, which upper-cases both sides.
                    if (!listPlotStyles.Contains(row.Cells[Common.LAYER_PLOTSTYLE].Value.ToString(), StringComparer.OrdinalIgnoreCase))
                    {
                        row.Cells[Common.LAYER_PLOTSTYLE].Appearance.ForeColor = System.Drawing.Color.Red;
                        excelErrors[Common.LAYER_PLOTSTYLE] = true;

                        drawingLayerTableValid = false;
                    }
                    else
                    {
                        if (existingRow != null && !(existingRow[Common.LAYER_PLOTSTYLE].ToString().ToUpper().Equals(row.Cells[Common.LAYER_PLOTSTYLE].Value.ToString().ToUpper()) && !Common.IgnorePlotStyle))
                        {
                            row.Cells[Common.LAYER_PLOTSTYLE].Appearance.ForeColor = System.Drawing.Color.Green;
                        }
                    }

                }

                if (!String.IsNullOrEmpty(row.Cells[Common.LAYER_TRANSPARENCY].Value.ToString()))
                {
                    // Transparency must parse as a whole number from 0 to 90 inclusive. "45"
                    // passes, while "95", "-1", "abc" and "12.5" all turn red.
                    int value = 0;
                    bool parsed = int.TryParse(row.Cells[Common.LAYER_TRANSPARENCY].Value.ToString(), out value);
                    if (!parsed || value < 0 || value > 90)
                    {
                        row.Cells[Common.LAYER_TRANSPARENCY].Appearance.ForeColor = System.Drawing.Color.Red;
                        excelErrors[Common.LAYER_TRANSPARENCY] = true;

                        drawingLayerTableValid = false;
                    }
                    else
                    {
                        if (existingRow != null && !(existingRow[Common.LAYER_TRANSPARENCY].ToString().Equals(row.Cells[Common.LAYER_TRANSPARENCY].Value.ToString())))
                        {
                            row.Cells[Common.LAYER_TRANSPARENCY].Appearance.ForeColor = System.Drawing.Color.Green;
                        }
                    }
                }

                // Description is never validated; it only turns green when it differs from the
                // existing layer's text.
                if (existingRow != null && !(existingRow[Common.LAYER_DESCRIPTION].ToString().Equals(row.Cells[Common.LAYER_DESCRIPTION].Value.ToString())))
                {
                    row.Cells[Common.LAYER_DESCRIPTION].Appearance.ForeColor = System.Drawing.Color.Green;
                }
            }
            return drawingLayerTableValid;
        }

        /// <summary>
        /// Reads the support path through the AutoCAD COM preferences and splits it on ';'. Empty
        /// or missing entries fail Directory.Exists and are skipped. Each directory is listed
        /// without recursion.
        /// </summary>
        internal static List<string> GetLinFiles()
        {
            List<string> supportDir = ((Autodesk.AutoCAD.Interop.AcadPreferences)Autodesk.AutoCAD.ApplicationServices.Application.Preferences).Profiles.Application.Preferences.Files.SupportPath.Split(';').ToList();

            List<string> filesFiltered = new List<string>();

            foreach (var item in supportDir)
            {
                if (!Directory.Exists(item))
                {
                    continue;
                }

                string[] files = Directory.GetFiles(item);
                foreach (var file in files.ToList())
                {
                    // EndsWith is case-sensitive here, so a file ending in ".LIN" is not
                    // collected.
                    if (file.EndsWith(".lin"))
                    {
                        filesFiltered.Add(file);
                    }
                }
            }
            return filesFiltered;
        }

        /// <summary>
        /// Scans each file line by line and treats lines starting with '*' as linetype headers. The
        /// name is the text before the first comma with the leading stars removed, so
        /// "*DASHED,Dashed __ __" yields "DASHED". Comparison is by upper-casing both sides. It
        /// returns true at the first match and false if no file contains the name; paths that no
        /// longer exist are skipped.
        /// </summary>
        private bool CheckForLinetype(List<string> linFiles, string linetypeName)
        {
            bool foundLinetype = false;
            foreach (string i in linFiles)
            {
                if (File.Exists(i))
                {
                    string descriptionInet = string.Empty;
                    string desIn = string.Empty;

                    string[] lines = File.ReadAllLines(i);
                    foreach (string item in lines)
                    {
                        if (item.StartsWith("*"))
                        {
                            descriptionInet = item;
                            // The header always starts with '*', so a comma can never be at index
                            // 0. When there is no comma, the whole line is the name.
                            if (item.IndexOf(",") > 0)
                            {
                                desIn = descriptionInet.Substring(0, item.IndexOf(","));
                            }
                            else
                            {
                                desIn = descriptionInet;
                            }
                            //Removes * representing the linetype
                            desIn = desIn.TrimStart(new char[] { '*' });

                            if (desIn.ToUpper() == linetypeName.ToUpper())
                            {
                                foundLinetype = true;
                                return foundLinetype;
                            }
                        }
                    }
                }
            }



            return foundLinetype;
        }

        /// <summary>
        /// Opens the active document's linetype table for read inside a transaction and loads the
        /// named linetype from the file only when the table lacks it. It returns true only when
        /// that load call was made; an already present linetype gives false. The commit ends the
        /// transaction either way.
        /// </summary>
        private bool LoadLinetype(string fileName, string linetypeName)
        {
            bool reqPassed = false;
            Autodesk.AutoCAD.DatabaseServices.Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.LinetypeTable linetypeTable = (Autodesk.AutoCAD.DatabaseServices.LinetypeTable)transaction.GetObject(database.LinetypeTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                if (!linetypeTable.Has(linetypeName))
                {
                    database.LoadLineTypeFile(linetypeName, fileName);
                    reqPassed = true;
                }
                transaction.Commit();
            }

            return reqPassed;
        }

        /// <summary>
        /// Accepts four forms of colour text. A whole number from 0 to 256, where "256" passes and
        /// "257" or "-5" fail. Three comma-separated integers each from 0 to 255, where "255, 128,
        /// 0" passes because Int32.TryParse allows surrounding spaces. Two comma-separated parts
        /// accepted by Color.FromNames. Otherwise, a case-insensitive name from the Colors enum.
        /// </summary>
        private bool ColorValidationCheck(Infragistics.Win.UltraWinGrid.UltraGridRow row)
        {
            bool colorValid = false;
            int indexedColor = -1;
            Colors indexedNameColors;
            if (Int32.TryParse(row.Cells[Common.LAYER_COLOR].Value.ToString(), out indexedColor))
            {
                if (indexedColor >= 0 && indexedColor <= 256)
                {
                    colorValid = true;
                }
                else
                {
                    colorValid = false;
                }
            }
            else if (row.Cells[Common.LAYER_COLOR].Value.ToString().Contains(","))
            {
                bool rgbValid = true;
                List<string> rgbList = row.Cells[Common.LAYER_COLOR].Value.ToString().Split(',').ToList<string>();
                // Any other count of parts, such as "1,2,3,4", falls to the final else and is
                // invalid.
                if (rgbList.Count == 3)
                {
                    // The loop does not stop at the first bad part, but one bad part is enough to
                    // fail the whole value.
                    foreach (string item in rgbList)
                    {
                        int outValue = -1;
                        if (!Int32.TryParse(item, out outValue))
                        {
                            rgbValid = false;
                        }
                        else
                        {
                            if (outValue > 255 || outValue < 0)
                            {
                                rgbValid = false;
                            }
                        }
                    }
                    if (rgbValid)
                    {
                        colorValid = true;
                    }
                    else
                    {
                        colorValid = false;
                    }
                }
                else if (rgbList.Count == 2)
                {
                    // The first part is passed as the colour name and the second as the book name.
                    // Any exception from FromNames counts as invalid.
                    try
                    {
                        Autodesk.AutoCAD.Colors.Color.FromNames(rgbList[0], rgbList[1]);
                        colorValid = true;
                    }
                    catch (Exception)
                    {
                        colorValid = false;
                    }

                }
                else
                {
                    colorValid = false;
                }
            }
            else if (!Enum.TryParse(row.Cells[Common.LAYER_COLOR].Value.ToString(), true, out indexedNameColors))
            {
                colorValid = false;
            }
            else
            {
                colorValid = true;
            }

            return colorValid;
        }

        /// <summary>
        /// Restores each column's caption from Common.DrawingLayersColumnHeaders, indexed by the
        /// column's visible position, so the header array must follow display order. It reads the
        /// cells of Rows[0], so the grid needs at least one row.
        /// </summary>
        private void SetUltragridCaption(Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid, int columnCount)
        {
            //Set Header Names Back
            foreach (var item in ultraGrid.Rows[0].Cells)
            {
                item.Column.Header.Caption = Common.DrawingLayersColumnHeaders[item.Column.Header.VisiblePosition];
            }

            // With plot styles ignored and 11 cells, the column keyed as plot style is given the
            // description caption instead.
            if (Common.IgnorePlotStyle && ultraGrid.Rows[0].Cells.Count == 11)
            {
                ultraGrid.Rows[0].Cells[Common.LAYER_PLOTSTYLE].Column.Header.Caption = Common.DrawingLayersColumnHeaders[Common.LAYER_DESCRIPTION];
            }
        }

        /// <summary>
        /// Maps the saved default filter text to the 1-based FilterIndex of a file dialog. Any
        /// value other than the two known strings falls back to 1.
        /// </summary>
        private int SetFilterIndex()
        {
            //initialise value with dwg as default
            int filterIndex = 1;

            if (UserSettings.Default.DrawingSelectionDefault == "AutoCAD File|*.dwg")
            {
                filterIndex = 1;
            }
            else if (UserSettings.Default.DrawingSelectionDefault == "AutoCAD Template|*.dwt")
            {
                filterIndex = 2;
            }

            return filterIndex;
        }

        /// <summary>
        /// Applies saved bounds only when the remember option is on; otherwise the window goes to
        /// (200,200). Any exception is swallowed so that a bad saved setting never stops the form
        /// from showing.
        /// </summary>
        private void LoadAndApplyMainFormUserSettings()
        {
            try
            {
                if (UserSettings.Default.RememberLastUpdateDrawingLayerFormWindowSizeAndPosition)
                {
                    // The off-screen check runs only with a single screen. Example: a saved X of
                    // 2500 on a 1920-wide working area resets to (200,200) and returns before the
                    // saved size is applied.
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
                    {
                        // Only one screen - make sure the window is on the same screen
                        if (UserSettings.Default.UpdateDrawingLayerFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width
                            ||
                            UserSettings.Default.UpdateDrawingLayerFormWindowPosition.X + UserSettings.Default.UpdateDrawingLayerFormWindowSize.Width < 0)
                        {
                            Location = new System.Drawing.Point(200, 200);
                            return;
                        }
                    }

                    // A saved position of (0,0) or a size of 0×0 is treated as never saved and
                    // leaves the current bounds in place.
                    if (UserSettings.Default.UpdateDrawingLayerFormWindowPosition.X != 0 || UserSettings.Default.UpdateDrawingLayerFormWindowPosition.Y != 0)
                    {
                        Location = UserSettings.Default.UpdateDrawingLayerFormWindowPosition;
                    }

                    if (UserSettings.Default.UpdateDrawingLayerFormWindowSize.Width != 0 || UserSettings.Default.UpdateDrawingLayerFormWindowSize.Height != 0)
                    {
                        Size = UserSettings.Default.UpdateDrawingLayerFormWindowSize;
                    }
                }
                else
                {
                    Location = new System.Drawing.Point(200, 200);
                }
            }
            catch
            {
                // Throw it away
            }
        }

        /// <summary>
        /// Stores bounds only when the window is in the Normal state, so minimised or maximised
        /// bounds are never saved. It saves whatever the remember option is set to, and any
        /// exception is swallowed.
        /// </summary>
        private void SaveMainFormUserSettings()
        {
            try
            {
                if (WindowState == FormWindowState.Normal)
                {
                    UserSettings.Default.UpdateDrawingLayerFormWindowPosition = this.Location;
                    UserSettings.Default.UpdateDrawingLayerFormWindowSize = this.Size;

                    UserSettings.Default.Save();
                }
            }
            catch
            {
                // Throw it away
            }
        }

        /// <summary>
        /// Opens the user guide at the location given by Common, with this form as owner.
        /// </summary>
        private void Help()
        {
            string url = Common.GetUserGuideLocation();
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(url, this);
        }

        /// <summary>
        /// Builds the about data from application and AutoCAD details, plus the update and purchase
        /// links fetched just before, then shows it modally over this form.
        /// </summary>
        private void HelpAbout()
        {
            string latestUpdatesUrl = String.Empty;

            string purchaseUrl = Common.ProductData.GetBuyNowUrl();
            latestUpdatesUrl = Common.ProductData.GetLatestInstallerDownloadUrl();

            TELBEZO.Util.CommonDialogs.AboutForm about = new TELBEZO.Util.CommonDialogs.AboutForm(new TELBEZO.Util.CommonDialogs.AboutFormData(Common.GetApplicationDisplayName(), // Application name
                Common.ApplicationDescription, // Application description
                Common.AutoCADVersionNumber, // AutoCAD Version Number
                Common.AutoCADVersionBuild, // AutoCAD Version Build
                Common.AutoCADLanguage, // AutoCAD Version Language
                Common.GetUserGuideLocation(), // User guide location
                 System.Reflection.Assembly.GetExecutingAssembly(),
                latestUpdatesUrl, // latest update url
                purchaseUrl, // purchase URL for latest version
                 "mailto://wishlist@software.example", // request a feature mailto
                 "mailto://bugreports@software.example") // report a bug mailto
                 { ProductFamily = TELBEZO.Util.CommonDialogs.ProductFamily.VisionForCivil3D });
            about.ShowDialog(this);
        }

        /// <summary>
        /// Opens the options dialog seeded with the current remember setting. The setting is
        /// written and saved only when the dialog returns OK; failures are reported through
        /// Common.ShowException.
        /// </summary>
        private void ShowOptions()
        {
            try
            {
                // Show options dialog
                OptionsForm form = new OptionsForm(UserSettings.Default.RememberLastUpdateDrawingLayerFormWindowSizeAndPosition);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    UserSettings.Default.RememberLastUpdateDrawingLayerFormWindowSizeAndPosition = form.RememberLastWindowSizeAndPositiion;

                    UserSettings.Default.Save();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "showing the options for this application", this);
            }
        }

        /// <summary>
        /// Process.Start opens the address built by AboutForm with the system's default handler for
        /// it.
        /// </summary>
        private void RequestFeature()
        {
            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL("mailto://wishlist@software.example", Common.GetApplicationDisplayName(), System.Reflection.Assembly.GetExecutingAssembly()));
        }

        /// <summary>
        /// Same as RequestFeature, but the built address also carries the AutoCAD version number.
        /// </summary>
        private void ReportBug()
        {

            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateReportBugURL("mailto://bugreports@software.example", Common.GetApplicationDisplayName(), Common.AutoCADVersionNumber, System.Reflection.Assembly.GetExecutingAssembly()));
        }

        /// <summary>
        /// Launches the videos address for this application with the default handler.
        /// </summary>
        private void ShowVideos()
        {
            System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetApplicationDisplayName()));
        }

        #region Event handlers
        /// <summary>
        /// Bounds are applied after the form is first shown, and Refresh repaints it at the new
        /// location and size.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            LoadAndApplyMainFormUserSettings();
            this.Refresh();

        }

        /// <summary>
        /// Saving happens while closing, before the window is gone, so Location, Size and
        /// WindowState are still readable.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveMainFormUserSettings();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "shutting down the main window", this);
            }
        }

        /// <summary>
        /// Ends the session and disposes the licence manager. Nulling the field keeps a later pass
        /// through here from disposing it twice.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Common.EndSession();

            if (m_LicenseManager != null)
            {
                m_LicenseManager.Dispose();
                m_LicenseManager = null;
            }
        }

        /// <summary>
        /// The toolbar button and the menu item both call HelpAbout, each turning a failure into a
        /// message with its own context text.
        /// </summary>
        private void tsbAbout_Click(object sender, EventArgs e)
        {
            try
            {
                HelpAbout();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting information about this application", this);
            }
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            try
            {
                HelpAbout();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting information about this application", this);
            }
        }

        /// <summary>
        /// Close raises FormClosing and FormClosed, so settings are saved and the session is ended
        /// through the handlers above.
        /// </summary>
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "exiting this application", this);
            }
        }

        /// <summary>
        /// The toolbar and menu help entries share Help() and report errors the same way.
        /// </summary>
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            try
            {
                Help();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting help for this application", this);
            }
        }

        private void tsmiHelp_Click(object sender, EventArgs e)
        {
            try
            {
                Help();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting help for this application", this);
            }
        }

        /// <summary>
        /// The toolbar and menu options entries share ShowOptions(); ShowOptions catches its own
        /// errors as well.
        /// </summary>
        private void tsbOptions_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "accessing the options for this application", this);
            }
        }

        private void tsmiOptions_Click(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "accessing the options for this application", this);
            }
        }


        /// <summary>
        /// Hands licensing changes to the licence manager field, which FormClosed sets to null once
        /// the form has closed.
        /// </summary>
        private void tsmiSuiteLicensing_Click(object sender, EventArgs e)
        {
            try
            {
                m_LicenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "accessing the suite licensing information", this);
            }
        }

        /// <summary>
        /// Failures from launching the feature request are shown as messages instead of escaping
        /// the click handler.
        /// </summary>
        private void requestFeatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                RequestFeature();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "requesting a feature", this);
            }

        }

        /// <summary>
        /// Failures from launching the bug report are shown as messages instead of escaping the
        /// click handler.
        /// </summary>
        private void reportBugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ReportBug();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "reporting a bug", this);
            }
        }

        /// <summary>
        /// Failures from launching the videos address are shown as messages instead of escaping the
        /// click handler.
        /// </summary>
        private void tsbVideos_Click(object sender, EventArgs e)
        {
            try
            {
                ShowVideos();
            }
            catch (Exception ex)
            {

                Common.ShowException(ex, "showing videos", this);
            }
        }

        /// <summary>
        /// Lets the user pick a spreadsheet. The chosen path is copied into txtExcelFile only when
        /// the dialog returns OK; nothing is opened here.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog oFile = new OpenFileDialog();

                oFile.Title = "Open Spreadsheet";
                oFile.DefaultExt = "Microsoft Excel 97-2003 Workbook (*.xlsx)|*.xlsx";
                oFile.Filter = "Microsoft Excel 97-2003 Workbook (*.xlsx)|*.xlsx|Microsoft Excel Workbook (*xls)|*.xls";
                try
                {
                    // If the drawing path cannot be found, the error is ignored and the dialog
                    // opens in its default folder.
                    oFile.InitialDirectory = Commands.GetDrawingPath();
                }
                catch { }
                if (oFile.ShowDialog(this) == DialogResult.OK)
                {
                    txtExcelFile.Text = oFile.FileName;
                }
            }
            catch (Exception ex)
            {

                Common.ShowException(ex, "Browse Excel file", this);
            }
        }

        #endregion

    }
}

/*
 * Keeps per-user settings for the add-in in an XML file and runs an interactive loop that
 * renumbers Revit viewport detail numbers one pick at a time. UserSettings is a lazily built
 * singleton: the first read of Instance loads the file, falls back to defaults, or seeds a new
 * file from application settings, and later code reads and changes that one shared object.
 * RenumberSelectedViewPort reads a number format from three text boxes and lets the user pick
 * viewports through ViewPortSelectionFilter. Each pick receives the number currently shown in the
 * boxes, and the boxes then advance to the next value, so they act as the running counter. When
 * the loop ends, Common.PickProcessState is marked completed and no longer in progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using System.Globalization;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace TELBEZO.RET.Renumbering
{
    #region UserSettings Class
    /// <summary>
    /// Serializable by XmlSerializer, which builds an instance with the parameterless constructor
    /// and then sets the public read/write properties, so every value to persist needs both a
    /// getter and a setter.
    /// </summary>
    [Serializable()]
    public class UserSettings
    {
        /// <summary>
        /// Holds the one shared instance; it stays null until Instance is first read.
        /// </summary>
        private static UserSettings m_Instance = null;

        /// <summary>
        /// Loads the settings on first access and returns the cached object on every later call. An
        /// unreadable file yields defaults without rewriting the file. A missing file yields
        /// defaults overlaid with application settings, which are then saved at once.
        /// </summary>
        internal static UserSettings Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    // The path is rebuilt from Common helpers on each load and save, so Save
                    // writes back to the same file that was read.
                    string file = GetSettingsFilePath();
                    // Only the existence of the file is checked here; a file that exists but
                    // cannot be parsed ends up in the catch below.
                    if (File.Exists(file))
                    {
                        try
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
                            using (TextReader r = new StreamReader(file))
                            {
                                m_Instance = (UserSettings)serializer.Deserialize(r);
                            }
                        }
                        catch(Exception ex)
                        {
                            string message = ex.Message;
                            // Deserialization failed, so plain defaults are used for this session;
                            // the file on disk is left as it was until something calls Save.
                            m_Instance = new UserSettings();
                        }
                    }
                    else
                    {
                        // Init default values
                        m_Instance = new UserSettings();

                        // Need to copy any data from the previous version settings.
                        if(Properties.Settings.Default.UpdateRequired == true)
                        {
                            // Migrate the settings from the last version.
                            Properties.Settings.Default.Upgrade();

                            //mark upgrade as done.
                            Properties.Settings.Default.UpdateRequired = false;
                            
                        }

                        // Copies the application settings, after any upgrade above, into the new
                        // instance so a first run keeps values from the settings store instead of
                        // the field defaults.
                        m_Instance.RememberLastWindowSizeAndPosition = Properties.Settings.Default.RememberLastWindowSizeAndPosition;
                        m_Instance.MainFormWindowPosition = Properties.Settings.Default.MainFormWindowPosition;
                        m_Instance.MainFormWindowSize = Properties.Settings.Default.MainFormWindowSize;
                        m_Instance.PromptIfRenumberingMoreThanOnce = Properties.Settings.Default.PromptIfRenumberingMoreThanOnce;
                        m_Instance.IsCharactersOmitted = Properties.Settings.Default.IsCharactersOmitted;
                        m_Instance.OmittedCharacters = Properties.Settings.Default.OmittedCharacters;
                        
                        // Writes the new file at once, so the next session takes the File.Exists
                        // branch instead of seeding again.
                        m_Instance.Save();
                    }

                    // Set to current version
                    if (m_Instance.Version == 0)
                    {
                        // Because the field initializer already sets 1, this branch runs only when
                        // a loaded file explicitly stored 0.
                        m_Instance.Version = 1;
                        m_Instance.Save();
                    }
                }
                return m_Instance;
            }
        }

        // Stores the current version of the settings
        private int m_Version = 1;

        /// <summary>
        /// Defaults used when no settings file exists, before the application settings are copied
        /// over them.
        /// </summary>
        private bool m_bRememberLastWindowSizeAndPosition = true;
        private System.Drawing.Point m_WindowPosition = new System.Drawing.Point(0, 0);
        private Size m_WindowSize = new Size(0, 0);

        /// <summary>
        /// When true, picking a viewport already renumbered in the same session asks the user
        /// before changing it again.
        /// </summary>
        private bool m_PromptIfRenumberingMoreThanOnce = true;

        private bool m_bIsCharactersOmitted = true;
        /// <summary>
        /// Empty by default; the loaded file or the application settings supply the actual
        /// characters.
        /// </summary>
        private string m_OmittedCharacters = string.Empty;

        public int Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        public bool RememberLastWindowSizeAndPosition
        {
            get { return m_bRememberLastWindowSizeAndPosition; }
            set { m_bRememberLastWindowSizeAndPosition = value; }
        }

        public System.Drawing.Point MainFormWindowPosition
        {
            get { return m_WindowPosition; }
            set { m_WindowPosition = value; }
        }

        public Size MainFormWindowSize
        {
            get { return m_WindowSize; }
            set { m_WindowSize = value; }
        }

        public bool PromptIfRenumberingMoreThanOnce
        {
            get { return m_PromptIfRenumberingMoreThanOnce; }
            set { m_PromptIfRenumberingMoreThanOnce = value; }
        }

        public bool IsCharactersOmitted
        {
            get { return m_bIsCharactersOmitted; }
            set { m_bIsCharactersOmitted = value; }
        }

        public string OmittedCharacters
        {
            get { return m_OmittedCharacters; }
            set { m_OmittedCharacters = value; }
        }

        /// <summary>
        /// Deletes any existing file and writes this instance in full as XML, so the file always
        /// holds only the latest state.
        /// </summary>
        internal void Save()
        {
            String filePath = GetSettingsFilePath();
            if(File.Exists(filePath))
            {
                // Deleting first means a StreamWriter on a shorter document leaves no stale bytes
                // from a longer earlier one.
                File.Delete(filePath);
            }
            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
            TextWriter w = new StreamWriter(filePath);
            serializer.Serialize(w, this);
            w.Close();
        }

        /// <summary>
        /// Combines the product data folder with the user file name and a suffix taken from the
        /// display strings.
        /// </summary>
        private static String GetSettingsFilePath()
        {
            return Path.Combine(Common.GetProductSpecificDataFolder(), Common.GetUserAppDataFileName() + Common.GetDisplayString(4463));
        }
    }
    #endregion

    

    #region ViewPortFunctions Class
    /// <summary>
    /// Holds the interactive renumbering routine for viewport detail numbers.
    /// </summary>
    internal class ViewPortFunctions
    {
        /// <summary>
        /// Runs until picking throws, such as when the user cancels. The number written to each
        /// picked viewport is fixedPhrase plus the current box text, and the boxes are then
        /// advanced for the next pick. IgnorePreviousValue turns on conflict handling on the same
        /// sheet, and bIncrementalSequences is passed to the format detection.
        /// </summary>
        internal static void RenumberSelectedViewPort(Document doc, string fixedPhrase, System.Windows.Forms.TextBox range1TextBox, System.Windows.Forms.TextBox range2TextBox, System.Windows.Forms.TextBox range3TextBox, bool IgnorePreviousValue, bool bIncrementalSequences)
        {
            // Fails before any dialog or pick when no document is given.
            if (doc == null)
            {
                throw new ArgumentNullException(Common.GetDisplayString(4464));
            }

            // Element ids renumbered successfully during this call, used only to warn when the
            // same viewport is picked again.
            List<int> myPreviousVPs = new List<int>();

            // Pick the viewport

            try
            {
                //  Figure out the number format of the new number
                //
                string errorMessage = string.Empty;
                // Works out the format once from the starting text; later picks reuse it even
                // though the boxes change after each pick.
                NumberFormat newFormat = NumberFormatFunctions.FigureOutNumberFormat(range1TextBox.Text, range2TextBox.Text, range3TextBox.Text, bIncrementalSequences, ref errorMessage, false);
                // An Invalid format with an empty message does not stop here; it reaches the
                // default case of the switch on each pick instead.
                if (newFormat == NumberFormat.Invalid && !string.IsNullOrWhiteSpace(errorMessage))
                {
                    TaskDialog.Show(Common.GetDisplayString(6704), errorMessage);
                    Common.PickProcessState.SetCompleted(true);
                    Common.PickProcessState.SetInProgress(false);
                    return;
                }


                // Normal exit from the loop is through the catch at the end, since nothing inside
                // sets this flag to false.
                bool bIsPicking = true;
                while (bIsPicking == true)
                {
                    try
                    {
                        // PickObject throws when the user cancels, which lands in the inner catch
                        // and ends the loop.
                        Reference selectedReference = Common.CommandData.Application.ActiveUIDocument.Selection.PickObject(ObjectType.Element, new ViewPortSelectionFilter(), Common.GetDisplayString(4465));
                        Element selectedElement = doc.GetElement(selectedReference);
                        if (selectedElement == null)
                        {
                            TaskDialog.Show(Common.GetDisplayString(258), Common.GetDisplayString(2124));
                            continue;
                        }

                        if (UserSettings.Instance.PromptIfRenumberingMoreThanOnce)
                        {
                            // Only ids added after a committed renumbering are present, so a
                            // failed attempt does not trigger the warning.
                            if (myPreviousVPs.Contains(selectedElement.Id.IntegerValue))
                            {
                                // Warn the user this number has already been changed.
                                TaskDialog d = new TaskDialog(Common.GetDisplayString(4466));
                                d.MainInstruction = Common.GetDisplayString(4467);
                                d.VerificationText = Common.GetDisplayString(3380);
                                d.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
                                d.DefaultButton = TaskDialogResult.Yes;

                                TaskDialogResult tdResult = d.Show();

                                // The user might have checked off the "Don't show me this again", record that information.
                                if (d.WasVerificationChecked() == true)
                                {
                                    // Changes only the in-memory instance; keeping the choice
                                    // across sessions depends on a later Save call.
                                    UserSettings.Instance.PromptIfRenumberingMoreThanOnce = false;
                                }

                                // Skips this viewport but keeps picking; Yes falls through and
                                // renumbers it again.
                                if (tdResult == TaskDialogResult.No)
                                {
                                    continue;
                                }
                            }
                        }

                        Transaction t = null;
                        // Before writing, any viewport on the same sheet that already carries the
                        // target number swaps numbers with the picked one, because Revit does not
                        // allow two viewports on one sheet to share a detail number.
                        if (IgnorePreviousValue == true)
                        {
                            FilteredElementCollector collector = new FilteredElementCollector(doc);
                            collector.OfCategory(BuiltInCategory.OST_Viewports);
                            IList<Element> VPs = collector.ToElements();
                            
                            // The target number before any increment, e.g. phrase "A-" with boxes
                            // "1", "", "" gives "A-1".
                            string viewNumberWithFormat = fixedPhrase + range1TextBox.Text + range2TextBox.Text + range3TextBox.Text;
                            foreach (Element ele in VPs)
                            {
                                // If we are setting identical new number to more than one viewport, we will run into conflict problem.
                                // Any existing viewport on the same sheet that already has the new number first gets an intermediate number,
                                // then its number is swapped with the selected viewport's number.
                                Viewport viewport = ele as Viewport;
                                Viewport s_viewport = selectedElement as Viewport;
                                string currentViewNumber = ele.get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER).AsString();

                                // Viewports are matched by comparing the integer values of their
                                // sheet ids, so a conflict on a different sheet is ignored.
                                if (viewport != null && s_viewport != null
                                    && viewport.SheetId != null && s_viewport.SheetId != null && viewport.SheetId.IntegerValue == s_viewport.SheetId.IntegerValue 
                                    && currentViewNumber.Equals(viewNumberWithFormat))
                                {
                                    //Begin a Transaction
                                    using (t = new Transaction(doc))
                                    {
                                        try
                                        {
                                            if (t.Start(Common.GetDisplayString(4468)) == TransactionStatus.Started)
                                            {
                                                // Gives the conflicting viewport a placeholder
                                                // number first, so the target number is free when
                                                // the next transaction gives it to the picked
                                                // viewport.
                                                ele.get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER).Set((Int32.MinValue).ToString(CultureInfo.InvariantCulture));
                                                t.Commit();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            t.RollBack();
                                            Common.ManageGeneralException(ex, Common.GetDisplayString(4469), null);
                                        }
                                    }
                                    
                                    using (t = new Transaction(doc))
                                    {
                                        try
                                        {
                                            if (t.Start(Common.GetDisplayString(4468)) == TransactionStatus.Started)
                                            {
                                                // Read inside the transaction, before either Set, so
                                                // the picked viewport's old number can go to the
                                                // other viewport.
                                                string s_currentViewNumber = selectedElement.get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER).AsString();
                                                selectedElement.get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER).Set(currentViewNumber);
                                                ele.get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER).Set(s_currentViewNumber);
                                                t.Commit();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                            t.RollBack();
                                            Common.ManageGeneralException(ex, Common.GetDisplayString(4469), null);
                                        }
                                    }

                                }
                            }
                        }


                        // Scratch values for the switch: the length and incremented value of the
                        // number part, the string written now, and the next value for the box.
                        int smallestRange1Number = 0;
                        string fixedRange3 = string.Empty;
                        
                        int largestRange2Number = Int32.MinValue;
                        string fixedRange1 = string.Empty;

                        //  this is where the magic happens, depending on the number format, determine the next number and set the
                        //  parameter accordingly in the revit document.
                        //
                        switch (newFormat)
                        {
                            // The whole first box is a number, e.g. "7": "7" plus the other boxes
                            // is written now, and the box becomes IntToString(8, length) using the
                            // length GetSequenceLength gives for "7".
                            case NumberFormat.NumericSequence:    // check the range 1 input
                                smallestRange1Number = StringFunctions.GetSequenceLength(range1TextBox.Text);
                                int range1TextBoxValue = Int32.Parse(range1TextBox.Text);
                                fixedRange3 = range1TextBox.Text + range2TextBox.Text + range3TextBox.Text;
                                
                                // Adding 1 here overflows for Int32.MaxValue, and Int32.Parse
                                // throws for text too long for an int; either exception leaves the
                                // pick loop.
                                largestRange2Number = range1TextBoxValue + 1;
                                fixedRange1 = StringFunctions.IntToString(largestRange2Number, smallestRange1Number);
                                range1TextBox.Text = fixedRange1;
                                break;

                            // The first box ends in digits: the trailing number is split from its
                            // prefix, the full text is written now, and only the number part is
                            // incremented, then joined back to the prefix.
                            case NumberFormat.SequenceEndsWithNumber: // check the range 1 input
                                string range2TextBoxBufferFront = StringFunctions.GetEndOfSequenceNumberAsString(range1TextBox.Text);
                                smallestRange1Number = StringFunctions.GetSequenceLength(range2TextBoxBufferFront);
                                string range2TextBoxBufferBehind = StringFunctions.GetPrefix(range1TextBox.Text, range2TextBoxBufferFront);
                                fixedRange3 = range2TextBoxBufferBehind + range2TextBoxBufferFront + range2TextBox.Text + range3TextBox.Text;

                                largestRange2Number = Int32.Parse(range2TextBoxBufferFront) + 1;
                                // Padding uses the length of the trailing number only, so the
                                // prefix is kept unchanged in front of the incremented digits.
                                fixedRange1 = range2TextBoxBufferBehind + StringFunctions.IntToString(largestRange2Number, smallestRange1Number);
                                range1TextBox.Text = fixedRange1;
                                break;

                            // Only the first box is written here; the second and third boxes are
                            // not part of the number for this format.
                            case NumberFormat.SequencesEndsWithLetter: // range1 has all letter
                                fixedRange3 = range1TextBox.Text;

                                // The next value comes from StringFunctions.NextString applied to
                                // the first box.
                                fixedRange1 = StringFunctions.NextString(range1TextBox.Text, false);
                                range1TextBox.Text = fixedRange1;
                                break;

                            // Same as the numeric sequence case but applied to the third box, so
                            // the first two boxes stay fixed as a prefix.
                            case NumberFormat.NumericSuffix:  // check the range 3 input
                                smallestRange1Number = StringFunctions.GetSequenceLength(range3TextBox.Text);
                                int range3TextBoxValue = Int32.Parse(range3TextBox.Text);
                                fixedRange3 = range1TextBox.Text + range2TextBox.Text + range3TextBox.Text;

                                largestRange2Number = range3TextBoxValue + 1;
                                fixedRange1 = StringFunctions.IntToString(largestRange2Number, smallestRange1Number);
                                range3TextBox.Text = fixedRange1;
                                break;

                            // The third box holds letters: the full text is written now, and
                            // NextString gives the third box its next value.
                            case NumberFormat.LetterSuffix:   // check range 3 input
                                fixedRange3 = range1TextBox.Text + range2TextBox.Text + range3TextBox.Text;
                                string formattedRange3TextBox = StringFunctions.NextString(range3TextBox.Text, false);
                                range3TextBox.Text = formattedRange3TextBox;
                                break;

                            // Shows the message and waits for the next pick without changing the
                            // document.
                            default:
                                TaskDialog.Show(Common.GetDisplayString(4470), Common.GetDisplayString(2258));
                                continue;
                        }

                        // if we are here, we are ready to actually modify the Revit document.
                        using (t = new Transaction(doc))
                        {
                            if (t.Start(Common.GetDisplayString(2406)) == TransactionStatus.Started)
                            {
                                try
                                {
                                    // fixedPhrase is prepended only here, so the boxes never
                                    // contain it and it stays constant across picks.
                                    string newViewPortSetNumber = fixedPhrase + fixedRange3;
                                    Parameter parViewNumberParameter = selectedElement.get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER);
                                    if (parViewNumberParameter != null)
                                    {
                                        parViewNumberParameter.Set(newViewPortSetNumber);
                                    }
                                    t.Commit();
                                    // Added only after Commit succeeds, so a rolled-back change is
                                    // not treated as a previous renumbering.
                                    myPreviousVPs.Add(selectedElement.Id.IntegerValue);
                                }
                                catch (Exception ex)
                                {
                                    t.RollBack();
                                    Common.ManageGeneralException(ex, Common.GetDisplayString(4471), null);
                                }
                            }
                        }
                        
                    }
                    catch (Exception)
                    {
                        // Any exception in this pick attempt, including a cancelled pick or a
                        // failed parse, ends the loop.
                        bIsPicking = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the pick loop are reported with the command name and the
                // exception text.
                string sMessage = string.Format(Common.GetDisplayString(4472), AddInRevitCommand.RenumberDetailNumber.ToString(), ex.Message);
                Common.ManageGeneralException(ex, sMessage, null);
            }

            // The renumbering process has completed.
            Common.PickProcessState.SetCompleted(true);
            // Runs after both normal and error exits, so callers waiting on the pick state always
            // see it finish; the early return above sets the same two flags itself.
            Common.PickProcessState.SetInProgress(false);
            
        }
    }
    #endregion

    #region

    /// <summary>
    /// Restricts PickObject to viewport elements so selectedElement can be treated as a viewport.
    /// </summary>
    internal class ViewPortSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element element)
        {
            // Compares the element's category id with the built-in viewports category; elements of
            // any other category cannot be picked.
            if (element.Category.Id.IntegerValue == (int)Autodesk.Revit.DB.BuiltInCategory.OST_Viewports)
            {
                return true;
            }
            // Otherwise
            return false;
        }
        /// <summary>
        /// Accepts every reference; the filtering is done in AllowElement.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
    #endregion
}

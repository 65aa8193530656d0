using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.UserControls
{
    /// User control that allows a user to select individual components from one or two 
    /// lists and configure those components in preparation for the user's 
    /// generating a name from these components.
    public class ctlParameterizedNaming : System.Windows.Forms.UserControl
    {

        #region Private Variables
        /// <summary>
        /// Temporarily disable some events handlers while the user control wires up
        /// related UI components.
        /// Set to true in constructor, set to false at end of Initialize method
        /// </summary>
        private bool m_temporarilyDisableCheckedChangedEventHandlers;

        /// <summary>
        /// Holds a string containing the user-defined custom text value #1
        /// saved as part of the ParameterizedNamingData object from which settings
        /// are loaded in the Initialize method.
        /// </summary>
        private string m_CustomText1;


        /// <summary>
        /// Holds a string containing the user-defined custom text value #2
        /// saved as part of the ParameterizedNamingData object from which settings
        /// are loaded in the Initialize method.
        /// </summary>
        private string m_CustomText2;

        /// <summary>
        /// Holds the user-defined component separator value.
        /// </summary>
        private string m_nameComponentSeparator;

        /// <summary>
        /// Set to true when no second source list was supplied, so the controls
        /// associated with the second source list are hidden.
        /// </summary>
        private bool m_hideSecondSourceList;

        /// <summary>
        /// Holds the user-defined additonal suffix to be attached to each name
        /// </summary>
        private string m_additionalSuffix;

        /// <summary>
        /// Holds the user-defined date format defined in the Initialize method.
        /// </summary>
        private string m_dateFormat;

        /// <summary>
        /// Holds the array of characters defined as invalid when generating names.
        /// </summary>
        private char[] m_invalidNameCharacters;

        /// <summary>
        /// Used to hold string to replace invalid characters found when generating names.
        /// </summary>
        private string m_replaceInvalidNameCharsWith;

        /// <summary>
        /// Holds the ParameterizedNamingData reference loaded in the Initialize method.
        /// </summary>
        /// <remarks>
        /// This is used to return components that were not changed or modified
        /// in the GetUpdatedParameterizedNamingData method.  Do not make changes
        /// to this object directly in the GetUpdatedParameterizedNamingData method
        /// as doing so would modify the object as supplied to the user control.
        /// </remarks>
        private ParameterizedNamingData m_ParameterizedNamingData;


        /// <summary>
        ///  Used to store a copy of the list of selected names in the 
        ///  Initialize method
        /// </summary>
        private NamingParameterDS m_SelectedParameters;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;

        #endregion


        #region Controls
        public System.Windows.Forms.Label lblFirstParameters;
        public System.Windows.Forms.Label lblSecondParameters;
        public System.Windows.Forms.ListBox lbxFirstParameters;
        public System.Windows.Forms.ListBox lbxSecondParameters;
        public System.Windows.Forms.Button btnAddSelectedParameters;
        public System.Windows.Forms.Button btnRemoveSelectedParameters;
        public System.Windows.Forms.Label lblSeparator;
        public System.Windows.Forms.ComboBox cboSeparator;
        public System.Windows.Forms.Label lblPreviewHeader;
        public System.Windows.Forms.Label lblPreview;
        public System.Windows.Forms.CheckBox chkUseCustomText1;
        public System.Windows.Forms.TextBox txtCustomText1;
        public System.Windows.Forms.CheckBox chkUseCustomText2;
        public System.Windows.Forms.TextBox txtCustomText2;
        public System.Windows.Forms.CheckBox chkAppendDateTime;
        private System.Windows.Forms.Label lblParametersNotFound;
        public System.Windows.Forms.ListBox lbxSelectedParameters;
        public System.Windows.Forms.Label lblSelectedParameters;
        public System.Windows.Forms.Button btnMoveUp;
        public System.Windows.Forms.Button btnMoveDown;
        #endregion


        #region Constructors
        /// <summary>
        /// ctlParameterizedNaming constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ctlParameterizedNaming()
        {
            // Checked and text changes are ignored until Initialize finishes wiring the lists.
            m_temporarilyDisableCheckedChangedEventHandlers = true;
            m_CustomText1 = string.Empty;
            m_CustomText2 = string.Empty;
            m_additionalSuffix = string.Empty;
            m_dateFormat = DateFormats.GetDefaultDateFormat();
            // These defaults are used by the preview only until Initialize replaces them with the
            // data object's values.
            m_invalidNameCharacters = System.IO.Path.GetInvalidFileNameChars();
            m_replaceInvalidNameCharsWith = string.Empty;
            InitializeComponent();
            // Layout runs once with the designer defaults. m_hideSecondSourceList is still false
            // here, so the second list shows until Initialize.
            PositionControls();
        }
        #endregion


        #region Initialize Method
        /// <summary>
        /// Wires up components of the user control to the parameterized naming data
        /// and performs other initialization tasks.
        /// </summary>
        /// <param name="authorizationKey">
        /// Valid authorization key.
        /// </param>
        /// <param name="parameterizedNamingData"></param>
        /// <param name="eventLog">Optional EventLoggingDS data set containing status and errors that were encountered while loading
        /// source parameters.  If first source and second source are missing or not supplied, error will be logged.</param>
        /// <remarks>
        /// The UI components are wired up directly to their validated
        /// data as part of this method.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize(string authorizationKey, ParameterizedNamingData parameterizedNamingData, out EventLoggingDS eventLog)
        {
            // The key is checked before the arguments, so an invalid key fails even when the data
            // is valid.
            Common.VerifyAuthorizationKey(authorizationKey);

            if (parameterizedNamingData == null)
            {
                throw new ArgumentNullException(nameof(parameterizedNamingData));
            }

            // The first source list is required. The second one may be null, in which case its
            // controls are hidden.
            if (parameterizedNamingData.FirstSourceParametersList == null)
            {
                throw new ArgumentNullException("parameterizedNamingData.FirstSourceParametersList");
            }
            // Kept as a reference, not a copy. GetUpdatedParameterizedNamingData serializes it, so
            // changes the caller makes after Initialize show up in the returned settings.
            m_ParameterizedNamingData = parameterizedNamingData;
            if (parameterizedNamingData.SelectedParameters == null)
            {
                // This writes a new empty dataset into the caller's object when SelectedParameters
                // was null. It is the only change Initialize makes to the supplied object.
                parameterizedNamingData.SelectedParameters = new NamingParameterDS();
            }
            // Create a copy of the NamingParameterDS to simplify updates to the source list
            NamingParameterDS sourceList1 = (NamingParameterDS)parameterizedNamingData.FirstSourceParametersList.Copy();
            // Create a copy of the NamingParameterDS to simplify updates to the list of 
            // items that the user selects
            NamingParameterDS selectedParameters = (NamingParameterDS)parameterizedNamingData.SelectedParameters.Copy();
            // Second list is optional.  Wrap in an if statement to check for null.
            NamingParameterDS sourceList2 = null;
            if (parameterizedNamingData.SecondSourceParametersList != null)
            {
                // Copies are worked on so that renaming rows with " *" and moving rows between
                // list boxes leave the caller's datasets unchanged.
                sourceList2 = (NamingParameterDS)parameterizedNamingData.SecondSourceParametersList.Copy();
            }

            // Set up eventLog to record details about the results of data loading in case the results are needed by another class
            var eventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetDevelopmentAndTestingAuthorizationKey(), true, false, false);
            // The out parameter is assigned before any row is checked. Every warning added through
            // eventLoggingDSFunctions below ends up in this same dataset.
            eventLog = eventLoggingDSFunctions.EventLoggingDS;

            // Clearing the check boxes below and setting them while reading custom-text rows would
            // otherwise run the CheckedChanged handlers. Those handlers would add or remove rows
            // while the list is being built. The flag stays set until the end of this method.
            m_temporarilyDisableCheckedChangedEventHandlers = true;
            // Make sure the description of the source parameters is populated if available
            if (parameterizedNamingData.SourceParameters1Description != null)
            {
                lblFirstParameters.Text = parameterizedNamingData.SourceParameters1Description;
            }
            if (parameterizedNamingData.SourceParameters2Description != null)
            {
                lblSecondParameters.Text = parameterizedNamingData.SourceParameters2Description;
            }

            // Copy the custom text locally.
            m_CustomText1 = parameterizedNamingData.CustomText1;
            m_CustomText2 = parameterizedNamingData.CustomText2;

            // Set the local variables for the user defined name component separator
            m_nameComponentSeparator = parameterizedNamingData.NameComponentSeparator;

            // Copy the additional suffix, date format, invalid characters and
            // replacement for invalid characters used to generate the preview
            m_additionalSuffix = parameterizedNamingData.AdditionalSuffix;
            m_dateFormat = parameterizedNamingData.DateFormat;
            m_invalidNameCharacters = parameterizedNamingData.InvalidNameCharacters;
            m_replaceInvalidNameCharsWith = parameterizedNamingData.ReplaceInvalidNameCharsWith;

            // PositionControls reads this flag, so it must be set before the call just below.
            if (sourceList2 == null)
            {
                // hide second source list when it is not used
                m_hideSecondSourceList = true;
            }
            else
            {
                m_hideSecondSourceList = false;
            }

            // Layout is rerun so the first list grows into the space of a hidden second list.
            PositionControls();

            lblParametersNotFound.Visible = false;
            // Both check boxes start cleared and are set only by a custom-text row found in the
            // selected parameters.
            this.chkUseCustomText1.Checked = false;
            this.chkUseCustomText2.Checked = false;

            this.lbxSelectedParameters.Items.Clear();
            this.lbxSelectedParameters.DisplayMember = "Name";

            // In order to position entries in the selected list box, use a temporary
            // sorted list to sort the entries by sortorder and add
            // these uniquely to the lbxSelectedParameters list box
            System.Collections.Generic.SortedList<int, NamingParameterDS.NamingParameterRow> parametersSortedBySortOrder = new System.Collections.Generic.SortedList<int, NamingParameterDS.NamingParameterRow>();

            // Validate that the selected items are valid, which is that they exist in the source lists:
            // 1) Loop through each of the provided selected parameters.
            //    a) check to see if sourceList2 is null before looping
            // 2) Check to see if the selected parameter is found in its source list.
            // 3) If so, save the value in a temporary list, which will be sorted by sort order.
            // 4) If a selected parameter is not found and the caller specified to discard such parameters,
            //    post an event to the event log that is returned to the caller.
            // 5) If the caller *did not* specify to discard the parameters that were not found, then add those
            //    to the temporary list with an asterisk beside the name.
            // 6) At the end, add the items from the temporary list to lbxSelectedParameters
            bool itemFoundInSourceList = false;
            bool eventLogged = false;
            List<NamingParameterDS.NamingParameterRow> existingParameters = new List<NamingParameterDS.NamingParameterRow>();

            foreach (NamingParameterDS.NamingParameterRow e in selectedParameters.NamingParameter)
            {
                itemFoundInSourceList = false;
                eventLogged = false;

                if (e.IsCustomText1)
                {
                    this.chkUseCustomText1.Checked = true;
                    // The custom text stored in the row takes precedence over CustomText1 of the
                    // data object.
                    m_CustomText1 = e.Value;
                    itemFoundInSourceList = true;
                    // SortedList.Add throws ArgumentException when two selected rows share a
                    // SortOrder. Duplicate sort orders in the supplied data therefore make
                    // Initialize fail.
                    parametersSortedBySortOrder.Add(e.SortOrder, e);
                }

                if (e.IsCustomText2)
                {
                    this.chkUseCustomText2.Checked = true;
                    m_CustomText2 = e.Value;
                    itemFoundInSourceList = true;
                    parametersSortedBySortOrder.Add(e.SortOrder, e);
                }

                if (!e.IsCustomText1 && !e.IsCustomText2)
                {
                    if (e.IsFromFirstSourceList)
                    {
                        foreach (NamingParameterDS.NamingParameterRow sourceItem in sourceList1.NamingParameter)
                        {
                            if (e.Equals(sourceItem, false))
                            {
                                itemFoundInSourceList = true;
                                // The entry is keyed by SortOrder, so the list box later shows
                                // rows in ascending SortOrder regardless of their order in the
                                // dataset.
                                parametersSortedBySortOrder.Add(e.SortOrder, e);
                                break;
                            }
                        }

                        if (itemFoundInSourceList == false)
                        {
                            if (parameterizedNamingData.DiscardParametersNotFoundInSourceList == true)
                            {
                                // With discarding on, the row is left out of the selected list and
                                // out of existingParameters, so it reappears in no list.
                                string description = string.Format("{0} was not found in the source list {1} and was discarded.",
                                                                        e.Name, parameterizedNamingData.SourceParameters1Description);
                                eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                                                 description,
                                                                 parameterizedNamingData.EventLoggingSourceDescription);

                                // Set flag to skip adding this event again in the outer catch all loop below
                                eventLogged = true;
                            }
                            else
                            {
                                // Set the flag to show that the item is not found in the source list
                                e.FoundInSourceList = false;
                                // The " *" marker is added to the row of the local copy only. The
                                // caller's dataset keeps the plain name.
                                e.Name = e.Name + " *";
                                this.lblParametersNotFound.Visible = true;
                                // Kept rows that were not found still take part in sorting and
                                // stay in the selected list, flagged by FoundInSourceList = false.
                                parametersSortedBySortOrder.Add(e.SortOrder, e);
                            }
                        }
                    }
                    else
                    {
                        // Second list can be null
                        if (sourceList2 != null)
                        {
                            foreach (NamingParameterDS.NamingParameterRow sourceItem in sourceList2.NamingParameter)
                            {
                                if (e.Equals(sourceItem, false))
                                {
                                    itemFoundInSourceList = true;
                                    parametersSortedBySortOrder.Add(e.SortOrder, e);
                                    break;
                                }
                            }

                            if (itemFoundInSourceList == false)
                            {
                                if (parameterizedNamingData.DiscardParametersNotFoundInSourceList == true)
                                {
                                    string description = string.Format("{0} was not found in the source list {1} and was discarded.",
                                                                        e.Name, parameterizedNamingData.SourceParameters2Description);
                                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                                                     description,
                                                                     parameterizedNamingData.EventLoggingSourceDescription);

                                    // Set flag to skip adding this event again in the outer catch all loop below
                                    eventLogged = true;
                                }
                                else
                                {
                                    // Set the flag to show that the item is not found in the source list
                                    e.FoundInSourceList = false;
                                    e.Name = e.Name + " *";
                                    this.lblParametersNotFound.Visible = true;
                                    parametersSortedBySortOrder.Add(e.SortOrder, e);
                                }
                            }
                        }
                        else
                        {
                            // A row marked for the second list is dropped when no second list was
                            // supplied, whatever the discard setting is. It is logged here so the
                            // catch-all step below does not log it again.
                            string description = string.Format("Second source list {0} was not found for parameter {1}.",
                                                                    parameterizedNamingData.SourceParameters2Description, e.Name);
                            eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                                             description,
                                                             parameterizedNamingData.EventLoggingSourceDescription);

                            // Set flag to skip adding this event again in the outer catch all loop below
                            eventLogged = true;
                        }
                    }
                }

                // Check to see if flag is set for an item "found in list" status but it was otherwise not
                // caught by top level IFs and not logged.  If this is true and the source list is 
                // flagged to discard the parameters, log an event.
                // Otherwise, just flag it as not found in the source list by default.
                if (itemFoundInSourceList == false &&
                    eventLogged == false &&
                    e.FoundInSourceList == true)
                {
                    // The catch-all step only runs for rows that no branch above found or logged
                    // and that are still flagged as found. That is the case for a second-list row
                    // when the second list was supplied but the row matched nothing.
                    if (parameterizedNamingData.DiscardParametersNotFoundInSourceList == true)
                    {
                        string description = string.Format("{0} was not found in the source list and was discarded.",
                                                            e.Name);
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Warning,
                                                         description,
                                                         parameterizedNamingData.EventLoggingSourceDescription);
                    }
                    else
                    {
                        // Set the flag to show that the item is not found in the source list
                        e.FoundInSourceList = false;
                        e.Name = e.Name + " *";
                        this.lblParametersNotFound.Visible = true;
                        parametersSortedBySortOrder.Add(e.SortOrder, e);
                    }
                }

                // Keep a list of the selected parameters that remain in the selected list,
                // so they are not offered again in the source lists
                if (itemFoundInSourceList == true || parameterizedNamingData.DiscardParametersNotFoundInSourceList == false)
                {
                    existingParameters.Add(e);
                }
            }

            // Rows are added to the list box only after every row has been checked, so the display
            // order is the sorted one.
            foreach (NamingParameterDS.NamingParameterRow e in parametersSortedBySortOrder.Values)
            {
                lbxSelectedParameters.Items.Add(e);
            }

            this.lbxFirstParameters.Items.Clear();
            this.lbxFirstParameters.DisplayMember = "Name";
            if (sourceList1 != null)
            {
                foreach (NamingParameterDS.NamingParameterRow e in sourceList1.NamingParameter)
                {
                    // Check to see if this item was already a part of the user's selected items:
                    // and if so, don't present as an opton in the first list to avoid confusion
                    if (!BIPExistsInList(existingParameters, e))
                    {
                        this.lbxFirstParameters.Items.Add(e);
                    }
                }
            }

            this.lbxSecondParameters.Items.Clear();
            this.lbxSecondParameters.DisplayMember = "Name";

            // Second list of parameters may be null as it's optional
            if (sourceList2 != null)
            {
                foreach (NamingParameterDS.NamingParameterRow e in sourceList2.NamingParameter)
                {
                    // Check to see if this item was already a part of the user's selected items:
                    // and if so, don't present as an opton in the second list to avoid confusion
                    if (!BIPExistsInList(existingParameters, e))
                    {
                        this.lbxSecondParameters.Items.Add(e);
                    }
                }
            }

            this.txtCustomText1.DataBindings.Clear();
            // The binding is reset so that calling Initialize again does not add a second binding
            // for Text and throw.
            this.txtCustomText1.DataBindings.Add("Text", this.m_CustomText1, "");
            this.txtCustomText1.Text = this.m_CustomText1;

            this.txtCustomText2.DataBindings.Clear();
            this.txtCustomText2.DataBindings.Add("Text", this.m_CustomText2, "");
            this.txtCustomText2.Text = this.m_CustomText2;

            this.cboSeparator.Items.Clear();
            this.cboSeparator.Items.Add(" < none >");
            this.cboSeparator.Items.Add("_ underscore");
            this.cboSeparator.Items.Add(" . period");
            this.cboSeparator.Items.Add(" - dash");
            this.cboSeparator.Items.Add(" , comma");

            // Select the separator that was defined in the ParameterizedNamingData
            // object passed into this initialize method
            switch (parameterizedNamingData.NameComponentSeparator)
            {
                case "_":
                    // These indexes must match the mapping in CboSeparator_SelectedIndexChanged.
                    // Setting SelectedIndex raises that handler, which sets
                    // m_nameComponentSeparator from the index and refreshes the preview.
                    this.cboSeparator.SelectedIndex = 1;
                    break;
                case ".":
                    this.cboSeparator.SelectedIndex = 2;
                    break;
                case "-":
                    this.cboSeparator.SelectedIndex = 3;
                    break;
                case ",":
                    this.cboSeparator.SelectedIndex = 4;
                    break;
                default:
                    // Any separator not listed, including null or empty, selects index 0.
                    this.cboSeparator.SelectedIndex = 0;
                    break;
            }


            // Setting Checked raises ChkAppendDateTime_CheckedChanged, which is not guarded by the
            // flag and regenerates the preview.
            this.chkAppendDateTime.Checked = parameterizedNamingData.AppendDateAndTimeStamp;


            // Update the private member (instance) variable of the naming parameters
            // object that holds the selected parameters here so custom text
            // parameters can be added to it later.
            this.m_SelectedParameters = selectedParameters;


            // Only from here on do check box and text changes add, remove or update custom-text
            // rows.
            m_temporarilyDisableCheckedChangedEventHandlers = false;
        }
        #endregion


        #region Get Updated Parameterized Naming Data
        /// <summary>
        /// Creates a new ParameterizedNamingData object with updated values from this control
        /// that can be returned to the user.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParameterizedNamingData GetUpdatedParameterizedNamingData()
        {
            // Serialize the source object so the copy can be edited
            string outputXML = m_ParameterizedNamingData.ToXML();

            // Deserialize the XML string to create the copy
            ParameterizedNamingData returnValue = ParameterizedNamingData.FromXML(Common.GetAuthorizationKey(), outputXML);

            // Populate the returned object with the values from the UI components of this user control
            returnValue.CustomText1 = this.txtCustomText1.Text;
            returnValue.CustomText2 = this.txtCustomText2.Text;
            // The separator comes from the member set by the combo box handler, not from the combo
            // box text.
            returnValue.NameComponentSeparator = this.m_nameComponentSeparator;
            returnValue.AppendDateAndTimeStamp = this.chkAppendDateTime.Checked;

            // Create a new naming parameter dataset to host the selected parameter names
            returnValue.SelectedParameters = new NamingParameterDS();
            // Initialize the sort order variable so items are added in the correct
            // sequece
            int selectedParametersSortOrder = -1;

            foreach (NamingParameterDS.NamingParameterRow e in this.lbxSelectedParameters.Items)
            {
                selectedParametersSortOrder += 1;
                // This changes the rows held by the list box, so the display order becomes the
                // stored order even if the returned object is discarded.
                e.SortOrder = selectedParametersSortOrder;

                // ImportRow copies the row into the new table, so the returned rows are detached
                // from the control's copies.
                returnValue.SelectedParameters.NamingParameter.ImportRow(e);

                // Parameter was not found in the source list, so remove the
                // marker from the name
                if (e.FoundInSourceList == false && e.Name.EndsWith(" *"))
                {
                    // Only the returned copy is changed. The row in the list box keeps its marker.
                    DataRowCollection importedRows = returnValue.SelectedParameters.NamingParameter.Rows;
                    ((NamingParameterDS.NamingParameterRow)importedRows[importedRows.Count - 1]).Name = e.Name.Substring(0, e.Name.Length - 2);
                }
            }

            return returnValue;
        }
        #endregion


        #region Static Methods
        /// <summary>
        /// Generates a name from the parameters supplied in the 
        /// ParameterizedNamingData object.
        /// </summary>
        /// <param name="authorizationKey">
        /// Valid authorization key.
        /// </param>
        /// <param name="parameterizedNamingData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateNameFromParameters(string authorizationKey, ParameterizedNamingData parameterizedNamingData)
        {
            // This overload uses only the data object's settings. SelectedParameters must be
            // non-null, or the next overload fails while iterating it.
            return GenerateNameFromParameters(authorizationKey,
                                              parameterizedNamingData.SelectedParameters,
                                              parameterizedNamingData.NameComponentSeparator,
                                              parameterizedNamingData.AdditionalSuffix,
                                              parameterizedNamingData.AppendDateAndTimeStamp,
                                              parameterizedNamingData.DateFormat,
                                              parameterizedNamingData.InvalidNameCharacters,
                                              parameterizedNamingData.ReplaceInvalidNameCharsWith,
                                              parameterizedNamingData.UseParamNameInBracketsIfNoValueFound);
        }

        /// <summary>
        /// Generates a name from the parameters supplied in the set of parameters, components, and other settings
        /// </summary>
        /// <param name="authorizationKey">
        /// Valid authorization key.
        /// </param>
        /// <param name="namingParameters">Dataset containing the parameters that are to be
        /// combined to create the generated name</param>
        /// <param name="nameComponentSeparator">String value used to separate each of the individual
        /// components contained in the namingParameters dataset</param>
        /// <param name="additionalSuffix">Optional suffix that is added to the end of the generated name
        /// after all of the parameters are added</param>
        /// <param name="appendDateTime">Set to true to append a timestamp on the end of the generated
        /// name</param>
        /// <param name="dateFormat">Date format used when appendDateTime is true.  If the format
        /// cannot be applied, the format returned by DateFormats.GetDefaultDateFormat() is used.</param>
        /// <param name="invalidCharacters">Collection of characters that are invalid in the
        /// generated name.</param>
        /// <param name="replaceInvalidCharsWith">If invalidCharacters is provided, this string
        /// will be used to replace any invalid characters encountered in the generated name
        /// string.  If null, string.Empty is used.</param>
        /// <param name="useParamNameInBracketsIfNoValueFound">Whether or not we want to use the parameter name if no value found in source.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateNameFromParameters(string authorizationKey,
                                                        NamingParameterDS namingParameters,
                                                        string nameComponentSeparator,
                                                        string additionalSuffix,
                                                        bool appendDateTime,
                                                        string dateFormat,
                                                        char[] invalidCharacters,
                                                        string replaceInvalidCharsWith,
                                                        bool useParamNameInBracketsIfNoValueFound)
        {
            // Convert the rows of the data set to a simple list of NamingParameterDS.NamingParameterRows
            List<NamingParameterDS.NamingParameterRow> namingParameterRows = new List<NamingParameterDS.NamingParameterRow>();

            // populate the list with each individual row in the naming parameter data set
            foreach (NamingParameterDS.NamingParameterRow namingParameter in namingParameters.NamingParameter)
            {
                // Rows are added in table order. The name follows the stored row order, not
                // SortOrder.
                namingParameterRows.Add(namingParameter);
            }

            // Call the overload method that takes the list as a parameter
            return GenerateNameFromParameters(authorizationKey,
                                              namingParameterRows,
                                              nameComponentSeparator,
                                              additionalSuffix,
                                              appendDateTime,
                                              dateFormat,
                                              invalidCharacters,
                                              replaceInvalidCharsWith,
                                              useParamNameInBracketsIfNoValueFound);
        }


        /// <summary>
        /// Generates a name from the parameters supplied in the set of parameters, components, and other settings
        /// </summary>
        /// <param name="authorizationKey">
        /// Valid authorization key.
        /// </param>
        /// <param name="namingParameters">List containing the parameters that are to be
        /// combined to create the generated name</param>
        /// <param name="nameComponentSeparator">String value used to separate each of the individual
        /// components contained in the namingParameters dataset</param>
        /// <param name="additionalSuffix">Optional suffix that is added to the end of the generated name
        /// after all of the parameters are added</param>
        /// <param name="appendDateTime">Set to true to append a timestamp on the end of the generated
        /// name</param>
        /// <param name="dateFormat">Date format used when appendDateTime is true.  If the format
        /// cannot be applied, the format returned by DateFormats.GetDefaultDateFormat() is used.</param>
        /// <param name="invalidCharacters">Collection of characters that are invalid in the
        /// generated name.</param>
        /// <param name="replaceInvalidCharsWith">If invalidCharacters is provided, this string
        /// will be used to replace any invalid characters encountered in the generated name
        /// string.  If null, string.Empty is used.</param>
        /// <param name="useParamNameInBracketsIfNoValueFound">Whether or not we want to use the parameter name if no value found in source.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateNameFromParameters(string authorizationKey,
                                                        List<NamingParameterDS.NamingParameterRow> namingParameters,
                                                        string nameComponentSeparator,
                                                        string additionalSuffix,
                                                        bool appendDateTime,
                                                        string dateFormat,
                                                        char[] invalidCharacters,
                                                        string replaceInvalidCharsWith,
                                                        bool useParamNameInBracketsIfNoValueFound)
        {
            // Every overload ends here, so the key is checked once per generated name.
            Common.VerifyAuthorizationKey(authorizationKey);

            // Check required parameters and throw error if they are not set
            if (namingParameters == null)
            {
                // The null check comes after the key check, so an invalid key is reported first.
                throw new ArgumentNullException(nameof(namingParameters));
            }

            // Special case: NULL strings are accepted, defaulting to string.Empty
            if (nameComponentSeparator == null)
            {
                // A null separator is treated as empty. The later code relies on a non-null string
                // when it reads Length.
                nameComponentSeparator = string.Empty;
            }

            // A whitespace-only suffix is treated as no suffix. A suffix with any visible
            // character is appended whole, including its surrounding spaces.
            if (string.IsNullOrWhiteSpace(additionalSuffix))
            {
                additionalSuffix = string.Empty;
            }

            StringBuilder stringBuilder = new StringBuilder();

            string paramValue = string.Empty;

            foreach (NamingParameterDS.NamingParameterRow namingParameter in namingParameters)
            {
                paramValue = namingParameter.Value;

                // If the param value is empty we still want to use the name of the param in brackets as a value.
                if (string.IsNullOrEmpty(paramValue) && useParamNameInBracketsIfNoValueFound)
                {
                    paramValue = "<" + namingParameter.Name + ">";
                }

                // Values that are still empty are skipped without a separator, so missing values
                // never produce doubled separators.
                if (!string.IsNullOrEmpty(paramValue))
                {
                    // Every non-empty value is followed by the separator, so the builder always
                    // ends with one trailing separator when anything was added. For example,
                    // values "A" and "B" with "_" give "A_B_". The branches below either keep it
                    // in front of the timestamp or strip it.
                    stringBuilder.Append(paramValue + nameComponentSeparator);
                }
            }

            var name = stringBuilder.ToString();

            // Get the current date and time that the name is being generated
            DateTime now = System.DateTime.Now;

            // Add the date and time to the name, if desired
            if (appendDateTime == true)
            {
                try
                {
                    // A null or empty dateFormat gives DateTime's general format. A format
                    // DateTime cannot parse throws FormatException, which the catch below turns
                    // into the default format.
                    name += now.ToString(dateFormat);
                }
                catch
                {
                    // Call unexpected format - revert to default format
                    // No error to user, simply use data available
                    try
                    {
                        // If the default format also throws, nothing is added for the date. The
                        // separator and time part are still appended after it.
                        name += now.ToString(DateFormats.GetDefaultDateFormat());
                    }
                    catch
                    {
                        // should never get here, but do not want to provide stack trace
                        // to user who cannot do anything about it
                    }
                }

                // With a timestamp, the trailing separator from the loop stays and separates the
                // names from the date. When the separator is empty, "_" is used instead, so the
                // date never runs straight into the last value. For example, values "A" and "B"
                // with "-" give "A-B-" + date + "-" + time.
                if (nameComponentSeparator.Length == 0)
                {
                    // We did not include a name component separator in our name from above, e.g., the user defined "< none >"
                    name += "_";
                }
                else
                {
                    name += nameComponentSeparator;
                }

                // The time follows on a 24-hour clock, so the date is not repeated and no time is ambiguous.
                name += now.ToString("HH-mm-ss");
            }
            else
            {
                // We're not appending a date, so remove the trailing separator
                if (nameComponentSeparator.Length == 1)
                {
                    // TrimEnd removes every trailing copy of a one-character separator, not just
                    // the one added above. For example, values "A" and "X_" with "_" build
                    // "A_X__", which becomes "A_X". A value that itself ends with the separator
                    // loses those characters too.
                    name = name.TrimEnd(nameComponentSeparator[0]);
                }
                else if ((nameComponentSeparator.Length > 1) && (name.EndsWith(nameComponentSeparator)))
                {
                    // A separator longer than one character is removed exactly once, and only when
                    // the name ends with it. For example, "A--B--" with "--" becomes "A--B".
                    name = name.Substring(0, name.Length - nameComponentSeparator.Length);
                }
            }

            // Append the optional additional suffix if one was supplied
            if (!string.IsNullOrWhiteSpace(additionalSuffix))
            {
                // The suffix comes after the timestamp, or after the stripped trailing separator,
                // and no separator is put before it.
                name += additionalSuffix;
            }

            //Make sure to filter out the illegal characters.
            if (invalidCharacters != null && invalidCharacters.Length > 0)
            {
                // A null or empty invalidCharacters array skips filtering entirely.
                string InvalidCharacterString = new string(invalidCharacters);
                // A null replacement removes invalid characters outright.
                if (replaceInvalidCharsWith == null)
                {
                    //If we don't have a valid character to replace the invalid character(s) with, just use an empty string.
                    replaceInvalidCharsWith = string.Empty;
                }

                foreach (char c in InvalidCharacterString)
                {
                    // Replacement runs last, after the date, time and suffix were added, so
                    // invalid characters in those parts are replaced as well. Each character is
                    // replaced in array order over the whole name. If the replacement string
                    // contains a character that comes later in the array, that character is
                    // replaced again.
                    name = name.Replace(c.ToString(), replaceInvalidCharsWith);
                }
            }

            return name;
        }
        #endregion

        #region CheckSelectedParametersAreProperlyDefined Method

        /// <summary>
        /// Validates the settings in the User Control to make sure that required inputs are wired up
        /// correctly. Use cases for calling this method include using the control in a modal dialog
        /// box when the user clicks OK or Cancel.
        /// </summary>
        /// <param name="requireAtLeastOneParameterSelected">
        ///     The purpose of this control is to be able to define parameterized names into
        ///     a template.  The template may require that at least one name component be defined.
        ///     
        ///     The default value for this flag is (true) -- that at least one parameter be selected.
        ///     
        ///     When set to (false), zero parameters may be selected as long as the option
        ///     to append the date and time is checked.
        /// </param>
        /// <param name="allowCustomTextToBeWhiteSpaceOnly"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventLoggingDS ValidateSettingsInUI(bool requireAtLeastOneParameterSelected = true, bool allowCustomTextToBeWhiteSpaceOnly = false)
        {
            string message = string.Empty;
            string source = "Parameterized Naming";

            EventLoggingDSFunctions eventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetDevelopmentAndTestingAuthorizationKey(), true, false, false);

            if (this.chkUseCustomText1.Checked == true)
            {
                if (this.txtCustomText1.Text == string.Empty)
                {
                    message = "Custom text #1 is set to be used, but a value has not been defined.";

                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, message, source);
                }
                else
                {
                    // Whitespace-only text is rejected unless allowed. Empty text is always an
                    // error when the box is checked.
                    if (string.IsNullOrWhiteSpace(this.txtCustomText1.Text) && !allowCustomTextToBeWhiteSpaceOnly)
                    {
                        message = "Custom text #1 contains only whitespaces.";

                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, message, source);
                    }
                }
            }

            if (this.chkUseCustomText2.Checked == true)
            {
                if (this.txtCustomText2.Text == string.Empty)
                {
                    message = "Custom text #2 is set to be used, but a value has not been defined.";

                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, message, source);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(this.txtCustomText2.Text) && !allowCustomTextToBeWhiteSpaceOnly)
                    {
                        message = "Custom text #2 contains only whitespaces.";

                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, message, source);
                    }
                }
            }

            // Custom-text rows count as selected parameters here, because they are listed in the
            // same list box.
            if (this.lbxSelectedParameters.Items.Count == 0)
            {
                if (requireAtLeastOneParameterSelected == true)
                {
                    message = "No parameters have been selected.  At least one parameter must be selected.";

                    eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, message, source);
                }
                else
                {
                    // With zero rows, the name is made from the timestamp only, so this option
                    // must be on.
                    if (this.chkAppendDateTime.Checked == false)
                    {
                        // Without parameters, the name can only be generated from the date and time
                        message = "No parameters have been selected. At least one parameter must be selected, otherwise enable the option to append the date and time.";
                        eventLoggingDSFunctions.AddEvent(SeverityLevel.Error, message, source);
                    }
                }
            }

            return eventLoggingDSFunctions.EventLoggingDS;
        }

        #endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool BIPExistsInList(List<NamingParameterDS.NamingParameterRow> parameterList, NamingParameterDS.NamingParameterRow parameter)
        {
            if (parameterList == null)
            {
                throw new ArgumentNullException(nameof(parameterList));
            }

            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            bool foundMatchingItem = false;

            foreach (NamingParameterDS.NamingParameterRow nameItem in parameterList)
            {
                // This uses the same comparison that Initialize used to match rows against the
                // source lists.
                if (parameter.Equals(nameItem, false))
                {
                    foundMatchingItem = true;
                    break;
                }
            }

            return foundMatchingItem;
        }



        #region UI Methods


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveSelectedItems(ListBox sourceListBox, ListBox destListBox)
        {
            if (sourceListBox == null)
            {
                throw new ArgumentNullException(nameof(sourceListBox));
            }

            // Callers check the selection count first, so this exception only fires when the
            // method is called directly with nothing selected.
            if (sourceListBox.SelectedItems.Count == 0)
            {
                throw new Exception("Cannot move selected methods.  No methods are selected.");
            }

            if (destListBox == null)
            {
                throw new ArgumentNullException(nameof(destListBox));
            }


            SortedList<int, int> indexesToDelete = new SortedList<int, int>();

            // SelectedIndices is in ascending order, so items are appended to the destination in
            // their source order.
            foreach (int index in sourceListBox.SelectedIndices)
            {
                // Add the index to a sorted list, which we will delete items from after 
                // updating the destination list box so we don't run into index problems
                indexesToDelete.Add(index, index);

                // Add the matching text item to the selected item list
                destListBox.Items.Add((NamingParameterDS.NamingParameterRow)sourceListBox.Items[index]);
            }

            // Reverse the order of the sorted dictionary, so we are removing items starting with the
            // end of the list so we don't have any troubles manipulating indexes or other data structures
            foreach (KeyValuePair<int, int> item in indexesToDelete.Reverse())
            {
                sourceListBox.Items.RemoveAt(item.Value);
            }
        }
        #endregion


        #region Event Handler for SelectedIndexChanged - regenerates the preview
        /// <summary>
        /// Regenerates the preview of the name from the selected parameters
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdatePreview()
        {
            List<NamingParameterDS.NamingParameterRow> selectedParameters = new List<NamingParameterDS.NamingParameterRow>();

            foreach (NamingParameterDS.NamingParameterRow NamingParameter in this.lbxSelectedParameters.Items)
            {
                selectedParameters.Add(NamingParameter);
            }

            // Generate a preview of the name based on the parameters we selected 
            // and the settings stored in this control.
            string previewText = GenerateNameFromParameters(Common.GetAuthorizationKey(),
                                                            selectedParameters,
                                                            this.m_nameComponentSeparator,
                                                            this.m_additionalSuffix,
                                                            this.chkAppendDateTime.Checked,
                                                            this.m_dateFormat,
                                                            this.m_invalidNameCharacters,
                                                            this.m_replaceInvalidNameCharsWith,
                                                            m_ParameterizedNamingData.UseParamNameInBracketsIfNoValueFound);
            // Write postview text to the lblPreview control so it can be seen
            // by the user
            this.lblPreview.Text = previewText;
        }
        #endregion


        #region Sequencing code for first list or second list
        #region Add Selected Parameters from first list
        /// <summary>
        /// Moves the parameters selected in the first list to the list of selected parameters
        /// </summary>
        /// <param name="warnIfNothingSelected">Show a notice and stop when nothing is selected</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSelectedFromFirstList(bool warnIfNothingSelected)
        {
            if (warnIfNothingSelected && lbxFirstParameters.SelectedItems.Count == 0)
            {
                MessageBox.Show(this,
                                "Please select one or more parameters from the top list to add to the bottom.",
                                "Notice",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }

            if (lbxFirstParameters.SelectedItems.Count > 0)
            {
                MoveSelectedItems(lbxFirstParameters, lbxSelectedParameters);
            }

            // Force the preview to update
            UpdatePreview();
        }
        #endregion


        #region Add Selected Parameters from second list
        /// <summary>
        /// Moves the parameters selected in the second list to the list of selected parameters
        /// </summary>
        /// <param name="warnIfNothingSelected">Show a notice and stop when nothing is selected</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSelectedFromSecondList(bool warnIfNothingSelected)
        {
            if (warnIfNothingSelected && lbxSecondParameters.SelectedItems.Count == 0)
            {
                MessageBox.Show(this,
                                "Please select one or more parameters from the middle list to add to the bottom.",
                                "Notice",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }

            if (lbxSecondParameters.SelectedItems.Count > 0)
            {
                MoveSelectedItems(lbxSecondParameters, lbxSelectedParameters);
            }

            // Force the preview to update
            UpdatePreview();
        }
        #endregion


        #region Event handler for Resize
        /// <summary>
        /// Repositions the controls when the user control is resized
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CtlParameterizedNaming_Resize(object sender, System.EventArgs e)
        {
            PositionControls();
        }
        #endregion


        #region Event handler for separator selection
        /// <summary>
        /// Stores the separator chosen by the user and updates the preview
        /// </summary>
        /// <remarks>
        /// Exceptions in the event handlers are caught and reported
        /// through Common.HandleException.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CboSeparator_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The indexes must match the switch in Initialize. Index 0 and any other index
                // give an empty separator. The generated name then uses "_" only before a
                // timestamp.
                switch (this.cboSeparator.SelectedIndex)
                {
                    case 1:
                        this.m_nameComponentSeparator = "_";
                        break;
                    case 2:
                        this.m_nameComponentSeparator = ".";
                        break;
                    case 3:
                        this.m_nameComponentSeparator = "-";
                        break;
                    case 4:
                        this.m_nameComponentSeparator = ",";
                        break;
                    default:
                        this.m_nameComponentSeparator = "";
                        break;
                }

                // The separator change is reflected at once in the preview.
                UpdatePreview();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error changing the name component separator.", this);
            }
        }
        #endregion


        #region Event handler for Add Selected Parameters Button 
        /// <summary>
        /// Event handler for Add Selected Parameters Button
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonAddParametersClick(object sender, System.EventArgs e)
        {
            try
            {
                // The notice appears only when neither source list has a selection. Each list is
                // then moved only if it has selected items.
                if (lbxFirstParameters.SelectedItems.Count == 0 && lbxSecondParameters.SelectedItems.Count == 0)
                {
                    MessageBox.Show(this,
                                    "Please select one or more parameters from one of the top lists to add to the bottom.",
                                    "Notice",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }

                // Passing false suppresses the per-list notice. An empty list is skipped, while
                // both calls still refresh the preview.
                AddSelectedFromFirstList(false);
                AddSelectedFromSecondList(false);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error adding the selected parameters.", this);
            }
        }
        #endregion
        #endregion


        #region Event handler for Remove Selected Parameters Button 
        /// <summary>
        /// Event handler for Remove Selected Parameters Button
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveSelectedParameters_Click(object sender, System.EventArgs e)
        {
            try
            {
                SortedList<int, int> indexesToDelete = new SortedList<int, int>();
                bool removedCustomText1 = false;
                bool removedCustomText2 = false;

                // Items are only recorded while iterating, because removing them here would change
                // SelectedIndices during the loop.
                foreach (int index in lbxSelectedParameters.SelectedIndices)
                {
                    NamingParameterDS.NamingParameterRow selectedItem = (NamingParameterDS.NamingParameterRow)lbxSelectedParameters.Items[index];

                    // We don't want to re-add custom text to the pool of parameters
                    // because custom text is added to the list using the chkUseCustomText1 
                    // and chkUseCustomText2 checkboxes
                    if (!selectedItem.IsCustomText1 && !selectedItem.IsCustomText2)
                    {
                        // Add the index to a sorted list, which we will delete items from after 
                        // updating the destination list box so we don't run into index problems
                        // We don't want to actually remove it from the display list box here or it
                        // will fail
                        indexesToDelete.Add(index, index);
                    }

                    // Don't want to add custom text back to the pool of available parameters
                    // Rather want to instead clear the appropriate checkbox
                    // after the loop below
                    if (!selectedItem.IsCustomText1 && !selectedItem.IsCustomText2)
                    {
                        // It should only show in the list of available parameters
                        // if it is found in the appropriate source list
                        if (selectedItem.FoundInSourceList == true)
                        {
                            if (selectedItem.IsFromFirstSourceList)
                            {
                                lbxFirstParameters.Items.Add(selectedItem);
                            }
                            else
                            {
                                lbxSecondParameters.Items.Add(selectedItem);
                            }
                        }
                    }

                    // Otherwise, a checkbox will be cleared
                    if (selectedItem.IsCustomText1)
                    {
                        removedCustomText1 = true;
                    }

                    if (selectedItem.IsCustomText2)
                    {
                        removedCustomText2 = true;
                    }
                }

                // Reverse the order of the sorted dictionary, so we are removing items starting with the
                // end of the list so we don't have any troubles manipulating indexes or other data structures
                foreach (KeyValuePair<int, int> item in indexesToDelete.Reverse())
                {
                    lbxSelectedParameters.Items.RemoveAt(item.Value);
                }

                // Now that all of the items other than the custom text1 and custom text2 list is updated,
                // we have to clear the checkboxes so the custom text is removed from the selected list
                if (removedCustomText1 == true)
                {
                    // Clearing the check box runs UseCustomText1_CheckedChanged, which removes the
                    // custom-text row from the list and deletes it from m_SelectedParameters.
                    this.chkUseCustomText1.Checked = false;
                }

                if (removedCustomText2 == true)
                {
                    this.chkUseCustomText2.Checked = false;
                }

                // Force the preview to update
                UpdatePreview();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error removing the selected parameters.", this);
            }
        }
        #endregion


        #region Event handler for double click on first list box
        /// <summary>
        /// Event handler for double click on first list box
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ListBox01_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                AddSelectedFromFirstList(true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error adding the parameters from the first list.", this);
            }
        }
        #endregion


        #region Event Handler for double click on second list box
        /// <summary>
        /// Event Handler for double click on second list box
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ListBox02_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                AddSelectedFromSecondList(true);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error adding the parameters from the second list.", this);
            }
        }
        #endregion


        #region Event handler for double click on selected parameters list box
        /// <summary>
        /// Event handler for double click on selected parameters list box
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LbxSelectedParameters_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // Both handler arguments are ignored, so passing this and null is enough.
                RemoveSelectedParameters_Click(this, null);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error removing the selected parameters.", this);
            }
        }
        #endregion


        #region Event handler for chkUseCustomText1
        /// <summary>
        /// Event handler for chkUseCustomText1  
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UseCustomText1_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // While Initialize is running, the check box reflects loaded rows and must not add
                // or remove any.
                if (m_temporarilyDisableCheckedChangedEventHandlers == true)
                {
                    return;
                }

                // User has selected option to use custom text 1
                if (this.chkUseCustomText1.Checked == true)
                {
                    // See if the parameter already exists in the list of selected items, in which
                    // case return immediately so we don't end up with two identicat custom
                    // text items in the list
                    foreach (NamingParameterDS.NamingParameterRow item in this.lbxSelectedParameters.Items)
                    {
                        // The check box can be set while a custom-text row is already listed, as
                        // happens after Initialize. Without this check a second row would be
                        // added.
                        if (item.IsCustomText1 == true)
                        {
                            return;
                        }
                    }

                    // Add custom text parameter as name component
                    NamingParameterDS.NamingParameterRow newParam =
                        m_SelectedParameters.NamingParameter.AddNamingParameterRow("Custom Text",
                                                                                   txtCustomText1.Text,
                                                                                   true,
                                                                                   false,
                                                                                   false,
                                                                                   this.lbxSelectedParameters.Items.Count,
                                                                                   null);
                    // The row is created in m_SelectedParameters, the working copy, so the
                    // caller's dataset does not change.
                    this.lbxSelectedParameters.Items.Add(newParam);
                }
                else
                {
                    // User has cleared the option to custom text 1
                    NamingParameterDS.NamingParameterRow customText1Parameter = null;

                    #region Remove custom text parameter from list of name components
                    // Find the custom text parameter
                    foreach (NamingParameterDS.NamingParameterRow item in this.lbxSelectedParameters.Items)
                    {
                        if (item.IsCustomText1)
                        {
                            customText1Parameter = item;
                            break;
                        }
                    }

                    // Remove the custom text parameter from the selected parameters
                    if (customText1Parameter != null)
                    {
                        // The row must leave the list box before Delete. After AcceptChanges a
                        // deleted row is detached and its fields can no longer be read.
                        this.lbxSelectedParameters.Items.Remove(customText1Parameter);

                        // Have to call these two methods to both remove the row from the underlying dataset
                        // and commit the deletion
                        customText1Parameter.Delete();
                        // AcceptChanges commits the deletion, so the row is removed from the table
                        // and not kept as a deleted row.
                        m_SelectedParameters.AcceptChanges();
                    }
                    #endregion
                }

                UpdatePreview();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error updating custom text #1.", this);
            }
        }
        #endregion


        #region Event handler for chkUseCustomText2
        /// <summary>
        /// Event handler for chkUseCustomText2  
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UseCustomText2_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (m_temporarilyDisableCheckedChangedEventHandlers == true)
                {
                    return;
                }

                // User has selected option to use custom text 2
                if (this.chkUseCustomText2.Checked == true)
                {

                    // See if the parameter already exists in the list of selected items, in which
                    // case return immediately so we don't end up with two identicat custom
                    // text items in the list
                    foreach (NamingParameterDS.NamingParameterRow item in this.lbxSelectedParameters.Items)
                    {
                        if (item.IsCustomText2 == true)
                        {
                            return;
                        }
                    }

                    // Add custom text parameter as name component
                    NamingParameterDS.NamingParameterRow newParam =
                        m_SelectedParameters.NamingParameter.AddNamingParameterRow("Custom Text",
                                                                                   txtCustomText2.Text,
                                                                                   false,
                                                                                   true,
                                                                                   false,
                                                                                   this.lbxSelectedParameters.Items.Count,
                                                                                   null);
                    this.lbxSelectedParameters.Items.Add(newParam);
                }
                else
                {
                    // User has cleared the custom text 2 option
                    NamingParameterDS.NamingParameterRow customText2Parameter = null;

                    #region Remove custom text parameter from list of name components
                    // Find the custom text parameter
                    foreach (NamingParameterDS.NamingParameterRow item in this.lbxSelectedParameters.Items)
                    {
                        if (item.IsCustomText2)
                        {
                            customText2Parameter = item;
                            break;
                        }
                    }

                    // Remove the custom text parameter from the selected parameters
                    if (customText2Parameter != null)
                    {
                        this.lbxSelectedParameters.Items.Remove(customText2Parameter);

                        // Have to call these two methods to both remove the row from the underlying dataset
                        // and commit the deletion
                        customText2Parameter.Delete();
                        m_SelectedParameters.AcceptChanges();
                    }
                    #endregion
                }

                UpdatePreview();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error updating custom text #2.", this);
            }
        }
        #endregion


        #region Event Handler for Custom Text 1 fields
        /// <summary>
        /// Event Handler for Custom Text 1 fields
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CustomTextBox1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (m_temporarilyDisableCheckedChangedEventHandlers == true)
                {
                    return;
                }

                NamingParameterDS.NamingParameterRow customText1Parameter = null;

                foreach (NamingParameterDS.NamingParameterRow item in this.lbxSelectedParameters.Items)
                {
                    if (item.IsCustomText1)
                    {
                        customText1Parameter = item;
                        // Only a listed custom-text row is updated. While the check box is
                        // cleared, typing changes only the text box, and the value is read when
                        // the box is checked.
                        customText1Parameter.Value = this.txtCustomText1.Text;
                        // The preview is refreshed only when a custom-text row exists, because
                        // otherwise the text is not part of the name.
                        UpdatePreview();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error changing custom text #1.", this);
            }
        }
        #endregion


        #region Event Handler for Custom Text 2 fields
        /// <summary>
        /// Event Handler for Custom Text 2 fields
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CustomTextBox2_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (m_temporarilyDisableCheckedChangedEventHandlers == true)
                {
                    return;
                }

                NamingParameterDS.NamingParameterRow customText2Parameter = null;

                foreach (NamingParameterDS.NamingParameterRow item in this.lbxSelectedParameters.Items)
                {
                    if (item.IsCustomText2)
                    {
                        customText2Parameter = item;
                        // As for custom text #1, the row value follows the text box only while the
                        // row is listed.
                        customText2Parameter.Value = this.txtCustomText2.Text;
                        UpdatePreview();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error changing custom text #2.", this);
            }
        }
        #endregion


        #region Event Handler for chkAppendDateTime
        /// <summary>
        /// Event Handler for chkAppendDateTime
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChkAppendDateTime_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Force the preview to update
                UpdatePreview();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error changing the date and time option.", this);
            }
        }
        #endregion


        #region User Interface

        #region Move selected items up
        /// <summary>
        /// Moves the selected items, if any, up within the listbox if possible
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BtnMoveUp_Click(object sender, System.EventArgs e)
        {
            try
            {
                // BeginUpdate holds repainting until EndUpdate so the inserts and removals show as
                // one change.
                lbxSelectedParameters.BeginUpdate();
                // The count is read once. Each step reads SelectedIndices[i] again after the list
                // has been changed.
                int numberOfSelectedItems = lbxSelectedParameters.SelectedItems.Count;

                for (int i = 0; i < numberOfSelectedItems; i++)
                {
                    // if first item is selected, cannot move up
                    if (lbxSelectedParameters.SelectedIndices[i] > 0)
                    {
                        // We need to get the index of the item to move now, and do the
                        // calcuation to put it in the right position in a variable
                        int newPosition = lbxSelectedParameters.SelectedIndices[i] - 1;

                        // Insert the item in the list, which will automatically move
                        // the existing item to the next position
                        lbxSelectedParameters.Items.Insert(newPosition, lbxSelectedParameters.SelectedItems[i]);

                        // the original item we're moving is now "index" + 2
                        lbxSelectedParameters.Items.RemoveAt(newPosition + 2);

                        // select the moved item so user sees the results and the item is still selected
                        lbxSelectedParameters.SelectedItem = lbxSelectedParameters.Items[newPosition];
                    }
                }
                lbxSelectedParameters.EndUpdate();

                // Force the preview to update
                UpdatePreview();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error moving the selected parameters up.", this);
            }
        }
        #endregion


        #region Move selected items down
        /// <summary>
        /// Moves the selected items, if any, down within the listbox if possible
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BtnMoveDown_Click(object sender, System.EventArgs e)
        {
            try
            {
                lbxSelectedParameters.BeginUpdate();

                int numberOfSelectedItems = lbxSelectedParameters.SelectedItems.Count;

                // Process backwards through the list so we don't get bit by index problems
                for (int i = numberOfSelectedItems - 1; i >= 0; i--)
                {
                    // if last item is selected, cannot move down
                    if (lbxSelectedParameters.SelectedIndices[i] < lbxSelectedParameters.Items.Count - 1)
                    {
                        // We need to get the index of the item to move now, and do the
                        // calcuation to put it in the right position in a variable
                        int newPosition = lbxSelectedParameters.SelectedIndices[i] + 2;

                        // Insert the item in the list, which will automatically move
                        // the existing item to the next position
                        lbxSelectedParameters.Items.Insert(newPosition, lbxSelectedParameters.SelectedItems[i]);

                        // the original item we're moving is still at "index"
                        lbxSelectedParameters.Items.RemoveAt(newPosition - 2);

                        // select the moved item so user sees the results and the item is still selected
                        lbxSelectedParameters.SelectedItem = lbxSelectedParameters.Items[newPosition - 1];
                    }
                }

                lbxSelectedParameters.EndUpdate();

                // Force the preview to update
                UpdatePreview();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Error moving the selected parameters down.", this);
            }
        }
        #endregion


        #region Position controls
        /// <summary>
        /// Lays out the controls according to the current size of the user control
        /// and hides the second source list when it is not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PositionControls()
        {
            try
            {
                // The middle column is twice the width of the add button, and the two lists sit on
                // either side of it.
                int buttonColumnWidth = btnAddSelectedParameters.Width * 2;
                int verticalSpacing = 5;
                int horizontalSpacing = 5;
                int leftMargin = 4;

                lblFirstParameters.Location = new Point(leftMargin, 3);
                lbxFirstParameters.Location = new Point(leftMargin, lblFirstParameters.Top + lblFirstParameters.Height + 1);
                // The first list ends half a button column left of the centre line, so the add and
                // remove buttons fit between the lists.
                lbxFirstParameters.Width = this.Width / 2 - buttonColumnWidth / 2 - lbxFirstParameters.Left;

                // The preview is placed first, at the bottom edge. Every control above it is
                // positioned upward from it.
                lblPreview.Location = new Point(leftMargin * 2, this.Height - lblPreview.Height - 2);
                lblPreview.Width = this.Width - lblPreview.Left;
                lblPreviewHeader.Location = new Point(leftMargin, lblPreview.Top - lblPreviewHeader.Height - verticalSpacing);
                lblSeparator.Location = new Point(leftMargin, lblPreviewHeader.Top - cboSeparator.Height - verticalSpacing);

                chkUseCustomText2.Location = new Point(leftMargin, lblSeparator.Top - txtCustomText2.Height - verticalSpacing);
                txtCustomText2.Width = lbxFirstParameters.Left + lbxFirstParameters.Width - (chkUseCustomText2.Left + chkUseCustomText2.Width + horizontalSpacing);
                txtCustomText2.Location = new Point(chkUseCustomText2.Left + chkUseCustomText2.Width + horizontalSpacing, lblSeparator.Top - txtCustomText2.Height - verticalSpacing);
                cboSeparator.Width = txtCustomText2.Width;
                cboSeparator.Location = new Point(txtCustomText2.Left, lblSeparator.Top);
                chkUseCustomText1.Location = new Point(leftMargin, txtCustomText2.Top - txtCustomText1.Height - verticalSpacing);
                txtCustomText1.Width = txtCustomText2.Width;
                txtCustomText1.Location = new Point(txtCustomText2.Left, chkUseCustomText1.Top);

                // Split the remaining height between the two source lists
                int listHeight = (txtCustomText1.Top - lbxFirstParameters.Top - lblSecondParameters.Height - verticalSpacing - verticalSpacing) / 2;
                lbxFirstParameters.Height = listHeight;
                lbxSecondParameters.Height = listHeight;
                lbxSecondParameters.Width = lbxFirstParameters.Width;
                lblSecondParameters.Location = new Point(leftMargin, lbxFirstParameters.Top + lbxFirstParameters.Height + verticalSpacing);
                lbxSecondParameters.Location = new Point(leftMargin, lblSecondParameters.Top + lblSecondParameters.Height);

                // Center the add and remove buttons between the lists
                btnAddSelectedParameters.Left = this.Width / 2 - btnAddSelectedParameters.Width / 2;
                int bottomOfFirstList = lbxFirstParameters.Top + lbxFirstParameters.Height;
                // The add button sits just above the midpoint of the gap between the lists, and
                // the remove button is placed one gap below it.
                btnAddSelectedParameters.Top = bottomOfFirstList + (lbxSecondParameters.Top - bottomOfFirstList) / 2 - btnAddSelectedParameters.Height - verticalSpacing / 2;
                btnRemoveSelectedParameters.Location = new Point(btnAddSelectedParameters.Left, btnAddSelectedParameters.Top + btnAddSelectedParameters.Height + verticalSpacing);

                lblSelectedParameters.Left = this.Width / 2 + buttonColumnWidth / 2;
                lblSelectedParameters.Top = lblFirstParameters.Top;
                lbxSelectedParameters.Left = lblSelectedParameters.Left;
                lbxSelectedParameters.Top = lbxFirstParameters.Top;
                // The selected list spans from the top of the first list to the bottom of the
                // second, even when the second is hidden.
                lbxSelectedParameters.Height = lbxSecondParameters.Top + lbxSecondParameters.Height - lbxSelectedParameters.Top;
                lbxSelectedParameters.Width = this.Width - lbxSelectedParameters.Left - horizontalSpacing;

                btnMoveUp.Left = lbxSelectedParameters.Left + lbxSelectedParameters.Width / 2 - btnMoveUp.Width - horizontalSpacing / 2;
                btnMoveUp.Top = lbxSelectedParameters.Top + lbxSelectedParameters.Height + verticalSpacing;
                btnMoveDown.Left = btnMoveUp.Left + btnMoveUp.Width + horizontalSpacing;
                btnMoveDown.Top = btnMoveUp.Top;

                lblParametersNotFound.Left = lbxSelectedParameters.Left + (lbxSecondParameters.Width / 2 - lblParametersNotFound.Width / 2);
                lblParametersNotFound.Top = btnMoveUp.Top + btnMoveUp.Height + verticalSpacing;

                chkAppendDateTime.Left = lbxSelectedParameters.Left;
                // The date check box is aligned with the bottom of the separator combo box.
                chkAppendDateTime.Top = cboSeparator.Top + cboSeparator.Height - chkAppendDateTime.Height;

                if (!m_hideSecondSourceList)
                {
                    lblSecondParameters.Visible = true;
                    lbxSecondParameters.Visible = true;
                }
                else
                {
                    // Expand the first source list to fill the space of the hidden second list
                    lblSecondParameters.Visible = false;
                    lbxSecondParameters.Visible = false;
                    // The hidden second list still has its computed position, so the first list is
                    // stretched down to its bottom edge.
                    lbxFirstParameters.Height = lbxSecondParameters.Top + lbxSecondParameters.Height - lbxFirstParameters.Top;
                }
            }
            catch
            {
                // Layout errors are ignored
            }
        }
        #endregion

        #endregion


        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlParameterizedNaming));
            this.lblSecondParameters = new System.Windows.Forms.Label();
            this.lblFirstParameters = new System.Windows.Forms.Label();
            this.lbxSecondParameters = new System.Windows.Forms.ListBox();
            this.lbxFirstParameters = new System.Windows.Forms.ListBox();
            this.btnAddSelectedParameters = new System.Windows.Forms.Button();
            this.btnRemoveSelectedParameters = new System.Windows.Forms.Button();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.cboSeparator = new System.Windows.Forms.ComboBox();
            this.lblPreviewHeader = new System.Windows.Forms.Label();
            this.lblPreview = new System.Windows.Forms.Label();
            this.chkUseCustomText1 = new System.Windows.Forms.CheckBox();
            this.txtCustomText1 = new System.Windows.Forms.TextBox();
            this.chkUseCustomText2 = new System.Windows.Forms.CheckBox();
            this.txtCustomText2 = new System.Windows.Forms.TextBox();
            this.chkAppendDateTime = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.lblParametersNotFound = new System.Windows.Forms.Label();
            this.lbxSelectedParameters = new System.Windows.Forms.ListBox();
            this.lblSelectedParameters = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSecondParameters
            // 
            this.lblSecondParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSecondParameters.AutoSize = true;
            this.lblSecondParameters.Location = new System.Drawing.Point(3, 116);
            this.lblSecondParameters.Name = "lblSecondParameters";
            this.lblSecondParameters.Size = new System.Drawing.Size(106, 13);
            this.lblSecondParameters.TabIndex = 0;
            this.lblSecondParameters.Text = "Second parameters:";
            // 
            // lblFirstParameters
            // 
            this.lblFirstParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFirstParameters.AutoSize = true;
            this.lblFirstParameters.Location = new System.Drawing.Point(3, 5);
            this.lblFirstParameters.Name = "lblFirstParameters";
            this.lblFirstParameters.Size = new System.Drawing.Size(106, 13);
            this.lblFirstParameters.TabIndex = 0;
            this.lblFirstParameters.Text = "First parameters:";
            // 
            // lbxSecondParameters
            // 
            this.lbxSecondParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxSecondParameters.FormattingEnabled = true;
            this.lbxSecondParameters.IntegralHeight = false;
            this.lbxSecondParameters.Location = new System.Drawing.Point(3, 134);
            this.lbxSecondParameters.Name = "lbxSecondParameters";
            this.lbxSecondParameters.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbxSecondParameters.Size = new System.Drawing.Size(277, 90);
            this.lbxSecondParameters.Sorted = true;
            this.lbxSecondParameters.TabIndex = 1;
            this.lbxSecondParameters.DoubleClick += new System.EventHandler(this.ListBox02_DoubleClick);
            // 
            // lbxFirstParameters
            // 
            this.lbxFirstParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxFirstParameters.FormattingEnabled = true;
            this.lbxFirstParameters.IntegralHeight = false;
            this.lbxFirstParameters.Location = new System.Drawing.Point(3, 23);
            this.lbxFirstParameters.Name = "lbxFirstParameters";
            this.lbxFirstParameters.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbxFirstParameters.Size = new System.Drawing.Size(277, 90);
            this.lbxFirstParameters.Sorted = true;
            this.lbxFirstParameters.TabIndex = 1;
            this.lbxFirstParameters.DoubleClick += new System.EventHandler(this.ListBox01_DoubleClick);
            // 
            // btnAddSelectedParameters
            // 
            this.btnAddSelectedParameters.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAddSelectedParameters.Image = ((System.Drawing.Image)(resources.GetObject("btnAddSelectedParameters.Image")));
            this.btnAddSelectedParameters.Location = new System.Drawing.Point(289, 88);
            this.btnAddSelectedParameters.Name = "btnAddSelectedParameters";
            this.btnAddSelectedParameters.Size = new System.Drawing.Size(35, 23);
            this.btnAddSelectedParameters.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnAddSelectedParameters, "Add the selected parameters");
            this.btnAddSelectedParameters.UseVisualStyleBackColor = true;
            this.btnAddSelectedParameters.Click += new System.EventHandler(this.ButtonAddParametersClick);
            // 
            // btnRemoveSelectedParameters
            // 
            this.btnRemoveSelectedParameters.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRemoveSelectedParameters.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveSelectedParameters.Image")));
            this.btnRemoveSelectedParameters.Location = new System.Drawing.Point(289, 118);
            this.btnRemoveSelectedParameters.Name = "btnRemoveSelectedParameters";
            this.btnRemoveSelectedParameters.Size = new System.Drawing.Size(35, 23);
            this.btnRemoveSelectedParameters.TabIndex = 1;
            this.toolTip.SetToolTip(this.btnRemoveSelectedParameters, "Remove the selected parameters");
            this.btnRemoveSelectedParameters.UseVisualStyleBackColor = true;
            this.btnRemoveSelectedParameters.Click += new System.EventHandler(this.RemoveSelectedParameters_Click);
            // 
            // lblSeparator
            // 
            this.lblSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSeparator.AutoSize = true;
            this.lblSeparator.Location = new System.Drawing.Point(2, 292);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(56, 13);
            this.lblSeparator.TabIndex = 8;
            this.lblSeparator.Text = "Separator:";
            // 
            // cboSeparator
            // 
            this.cboSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cboSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeparator.FormattingEnabled = true;
            this.cboSeparator.Items.AddRange(new object[] {
            " . period",
            " - dash",
            " , comma",
            "_ underscore"});
            this.cboSeparator.Location = new System.Drawing.Point(119, 289);
            this.cboSeparator.Name = "cboSeparator";
            this.cboSeparator.Size = new System.Drawing.Size(158, 21);
            this.cboSeparator.TabIndex = 9;
            this.cboSeparator.SelectedIndexChanged += new System.EventHandler(this.CboSeparator_SelectedIndexChanged);
            // 
            // lblPreviewHeader
            // 
            this.lblPreviewHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPreviewHeader.AutoSize = true;
            this.lblPreviewHeader.Location = new System.Drawing.Point(3, 312);
            this.lblPreviewHeader.Name = "lblPreviewHeader";
            this.lblPreviewHeader.Size = new System.Drawing.Size(48, 13);
            this.lblPreviewHeader.TabIndex = 11;
            this.lblPreviewHeader.Text = "Preview:";
            // 
            // lblPreview
            // 
            this.lblPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPreview.Location = new System.Drawing.Point(16, 329);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(595, 32);
            this.lblPreview.TabIndex = 12;
            this.lblPreview.Text = "lblPreview";
            // 
            // chkUseCustomText1
            // 
            this.chkUseCustomText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkUseCustomText1.AutoSize = true;
            this.chkUseCustomText1.Location = new System.Drawing.Point(1, 239);
            this.chkUseCustomText1.Name = "chkUseCustomText1";
            this.chkUseCustomText1.Size = new System.Drawing.Size(116, 17);
            this.chkUseCustomText1.TabIndex = 3;
            this.chkUseCustomText1.Text = "Use custom text #1";
            this.chkUseCustomText1.UseVisualStyleBackColor = true;
            this.chkUseCustomText1.CheckedChanged += new System.EventHandler(this.UseCustomText1_CheckedChanged);
            // 
            // txtCustomText1
            // 
            this.txtCustomText1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustomText1.Location = new System.Drawing.Point(119, 236);
            this.txtCustomText1.Name = "txtCustomText1";
            this.txtCustomText1.Size = new System.Drawing.Size(158, 20);
            this.txtCustomText1.TabIndex = 4;
            this.txtCustomText1.TextChanged += new System.EventHandler(this.CustomTextBox1_TextChanged);
            // 
            // chkUseCustomText2
            // 
            this.chkUseCustomText2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkUseCustomText2.AutoSize = true;
            this.chkUseCustomText2.Location = new System.Drawing.Point(1, 265);
            this.chkUseCustomText2.Name = "chkUseCustomText2";
            this.chkUseCustomText2.Size = new System.Drawing.Size(116, 17);
            this.chkUseCustomText2.TabIndex = 5;
            this.chkUseCustomText2.Text = "Use custom text #2";
            this.chkUseCustomText2.UseVisualStyleBackColor = true;
            this.chkUseCustomText2.CheckedChanged += new System.EventHandler(this.UseCustomText2_CheckedChanged);
            // 
            // txtCustomText2
            // 
            this.txtCustomText2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustomText2.Location = new System.Drawing.Point(119, 262);
            this.txtCustomText2.Name = "txtCustomText2";
            this.txtCustomText2.Size = new System.Drawing.Size(158, 20);
            this.txtCustomText2.TabIndex = 6;
            this.txtCustomText2.TextChanged += new System.EventHandler(this.CustomTextBox2_TextChanged);
            // 
            // chkAppendDateTime
            // 
            this.chkAppendDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAppendDateTime.AutoSize = true;
            this.chkAppendDateTime.Location = new System.Drawing.Point(327, 289);
            this.chkAppendDateTime.Name = "chkAppendDateTime";
            this.chkAppendDateTime.Size = new System.Drawing.Size(161, 17);
            this.chkAppendDateTime.TabIndex = 10;
            this.chkAppendDateTime.Text = "Append date and time";
            this.chkAppendDateTime.UseVisualStyleBackColor = true;
            this.chkAppendDateTime.CheckedChanged += new System.EventHandler(this.ChkAppendDateTime_CheckedChanged);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
            this.btnMoveUp.Location = new System.Drawing.Point(433, 233);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(35, 23);
            this.btnMoveUp.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnMoveUp, "Move the selected parameters up");
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.BtnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
            this.btnMoveDown.Location = new System.Drawing.Point(474, 233);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(35, 23);
            this.btnMoveDown.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnMoveDown, "Move the selected parameters down");
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.BtnMoveDown_Click);
            // 
            // lblParametersNotFound
            // 
            this.lblParametersNotFound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblParametersNotFound.AutoSize = true;
            this.lblParametersNotFound.Location = new System.Drawing.Point(339, 262);
            this.lblParametersNotFound.Name = "lblParametersNotFound";
            this.lblParametersNotFound.Size = new System.Drawing.Size(158, 13);
            this.lblParametersNotFound.TabIndex = 7;
            this.lblParametersNotFound.Text = "* Not found in the source list";
            this.lblParametersNotFound.Visible = false;
            // 
            // lbxSelectedParameters
            // 
            this.lbxSelectedParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxSelectedParameters.FormattingEnabled = true;
            this.lbxSelectedParameters.IntegralHeight = false;
            this.lbxSelectedParameters.Location = new System.Drawing.Point(334, 23);
            this.lbxSelectedParameters.Name = "lbxSelectedParameters";
            this.lbxSelectedParameters.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbxSelectedParameters.Size = new System.Drawing.Size(275, 206);
            this.lbxSelectedParameters.TabIndex = 1;
            this.lbxSelectedParameters.DoubleClick += new System.EventHandler(this.LbxSelectedParameters_DoubleClick);
            // 
            // lblSelectedParameters
            // 
            this.lblSelectedParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectedParameters.Location = new System.Drawing.Point(334, 5);
            this.lblSelectedParameters.Name = "lblSelectedParameters";
            this.lblSelectedParameters.Size = new System.Drawing.Size(272, 13);
            this.lblSelectedParameters.TabIndex = 0;
            this.lblSelectedParameters.Text = "Selected parameters:";
            // 
            // ctlParameterizedNaming
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSecondParameters);
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.lbxSecondParameters);
            this.Controls.Add(this.lblFirstParameters);
            this.Controls.Add(this.lblParametersNotFound);
            this.Controls.Add(this.lbxFirstParameters);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.chkAppendDateTime);
            this.Controls.Add(this.lblSelectedParameters);
            this.Controls.Add(this.lbxSelectedParameters);
            this.Controls.Add(this.txtCustomText2);
            this.Controls.Add(this.txtCustomText1);
            this.Controls.Add(this.chkUseCustomText2);
            this.Controls.Add(this.chkUseCustomText1);
            this.Controls.Add(this.lblPreview);
            this.Controls.Add(this.cboSeparator);
            this.Controls.Add(this.lblPreviewHeader);
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.btnRemoveSelectedParameters);
            this.Controls.Add(this.btnAddSelectedParameters);
            this.Name = "ctlParameterizedNaming";
            this.Size = new System.Drawing.Size(614, 362);
            this.Resize += new System.EventHandler(this.CtlParameterizedNaming_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

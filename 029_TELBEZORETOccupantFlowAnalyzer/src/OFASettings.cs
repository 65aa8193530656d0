/*
 * Holds the occupant flow analysis options and stores them as XML. Both constructors fill the
 * fields with defaults through InitializeDefaultValues, and the internal one can also seed the
 * impassable categories. Validate checks the flow-load options before use and then hands off to
 * the OLC settings. SaveToXMLFile and ReadFromXMLFile round-trip the whole object through one
 * XmlSerializer over its public read/write properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using TELBEZO.Authentication.Shared;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    [Serializable]
    public partial class OFASettings
    {
        private string _currentPhase;
        private ElementCollection _impassableElementCollection;
        private ElementCollection _targetElementCollection;
        private string _occupancyLoadParameter;
        private ElementSelectionMethod _selectionMethod;
        private string _level;
        private List<int> _selectedElementsIds;
        private bool _observeMaxFlowLoads;
        private bool _overrideFlowFactor;
        private double _flowFactor;
        private string _flowFactorParameter;
        private bool _overrideMaxFlow;
        private double _maxFlow;
        private string _maxFlowParameter;
        private PathSelection _pathSelection;
        private OLCSettings _olcSettings;
        private bool _includeRooms;
        private bool _includeAreas;
        private bool _includeSpaces;
        private bool _missingOrInvalidSpatialElementParameterIgnore;
        private bool _missingOrInvalidSpatialElementParameterAssume1;
        private double _minElementArea;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. ReadFromXMLFile builds the
        /// object through this one, so any element missing from the file keeps the default set
        /// here, with no pre-populated categories.
        /// </summary>
        public OFASettings()
        {
            InitializeDefaultValues(false);
        }

        /// <summary>
        /// Passing true adds the four impassable categories below on top of the normal defaults.
        /// </summary>
        internal OFASettings(bool prePopulateCategories)
        {
            InitializeDefaultValues(prePopulateCategories);
        }

        /// <summary>
        /// Fields not set here keep their type defaults: SelectionMethod is the enum's zero value,
        /// IncludeAreas, IncludeSpaces and the Assume1 flag are false, and MinElementArea is 0.0.
        /// </summary>
        private void InitializeDefaultValues (bool prePopulateCategories)
        {
            _currentPhase = OFAWords.word01;
            _impassableElementCollection = new ElementCollection();
            _targetElementCollection = new ElementCollection();
            _occupancyLoadParameter = OFAWords.word17;
            _level = OFAWords.DefaultLevel;
            _selectedElementsIds = new List<int>();
            _observeMaxFlowLoads = true;
            _overrideFlowFactor = true;
            // These numeric defaults pass Validate because both are positive; they are only
            // checked while their override flags are true.
            _flowFactor = 0.2;
            _flowFactorParameter = OFAWords.word18;
            _overrideMaxFlow = true;
            _maxFlow = 36.0;
            _maxFlowParameter = OFAWords.word19;
            _pathSelection = PathSelection.Longest;
            _olcSettings = new OLCSettings(true);
            _includeRooms = true;
            // Ignore starts true and Assume1 starts false, but nothing in this class keeps the two
            // flags mutually exclusive.
            _missingOrInvalidSpatialElementParameterIgnore = true;

            // The ids go in through the property, so they are added to the collection created a
            // few lines above.
            if (prePopulateCategories)
            {
                ImpassableElementCollection.CategoryIds.Add(-2000011); // Walls
                ImpassableElementCollection.CategoryIds.Add(-2000080); // Furniture
                ImpassableElementCollection.CategoryIds.Add(-2001100); // Furniture Systems
                ImpassableElementCollection.CategoryIds.Add(-2001000); // Casework
            }
        }

        public string CurrentPhase
        {
            get { return _currentPhase; }
            set { _currentPhase = value; }
        }

        public ElementCollection ImpassableElementCollection
        {
            get { return _impassableElementCollection; }
            set { _impassableElementCollection = value; }
        }

        public ElementCollection TargetElementCollection
        {
            get { return _targetElementCollection; }
            set { _targetElementCollection = value; }
        }

        public string OccupancyLoadParameter
        {
            get { return _occupancyLoadParameter; }
            set { _occupancyLoadParameter = value; }
        }

        public ElementSelectionMethod SelectionMethod
        {
            get { return _selectionMethod; }
            set { _selectionMethod = value; }
        }

        public string Level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// XmlSerializer names elements after public properties, so this list is stored as
        /// SelectedElements rather than under the field's name. Renaming a property means values
        /// saved under the old name are no longer read back.
        /// </summary>
        public List<int> SelectedElements
        {
            get { return _selectedElementsIds; }
            set { _selectedElementsIds = value; }
        }

        public bool ObserveMaxFlowLoads
        {
            get { return _observeMaxFlowLoads; }
            set { _observeMaxFlowLoads = value; }
        }

        public bool OverrideFlowFactor
        {
            get { return _overrideFlowFactor; }
            set { _overrideFlowFactor = value; }
        }
        
        /// <summary>
        /// The setters store values without range checks; non-positive flow values are caught only
        /// when Validate runs.
        /// </summary>
        public double FlowFactor
        {
            get { return _flowFactor; }

            set { _flowFactor = value; }
        }

        public string FlowFactorParameter
        {
            get { return _flowFactorParameter; }
            set { _flowFactorParameter = value; }
        }

        public bool OverrideMaxFlow
        {
            get { return _overrideMaxFlow; }
            set { _overrideMaxFlow = value; }
        }

        public double MaxFlow
        {
            get { return _maxFlow; }
            set { _maxFlow = value; }
        }

        public string MaxFlowParameter
        {
            get { return _maxFlowParameter; }
            set { _maxFlowParameter = value; }
        }

        public PathSelection PathSelection
        {
            get { return _pathSelection; }
            set { _pathSelection = value; }
        }

        public OLCSettings OLCSettings
        {
            get { return _olcSettings; }
            set { _olcSettings = value; }
        }

        public bool IncludeRooms
        {
            get { return _includeRooms; }
            set { _includeRooms = value; }
        }

        public bool IncludeAreas
        {
            get { return _includeAreas; }
            set { _includeAreas = value; }
        }

        public bool IncludeSpaces
        {
            get { return _includeSpaces; }
            set { _includeSpaces = value; }
        }
        public bool MissingOrInvalidSpatialElementParameterIgnore
        {
            get { return _missingOrInvalidSpatialElementParameterIgnore; }
            set { _missingOrInvalidSpatialElementParameterIgnore = value; }
        }

        public bool MissingOrInvalidSpatialElementParameterAssume1
        {
            get { return _missingOrInvalidSpatialElementParameterAssume1; }
            set { _missingOrInvalidSpatialElementParameterAssume1 = value; }
        }

        public double MinElementArea
        {
            get { return _minElementArea; }
            set { _minElementArea = value; }
        }

        // Returns false at the first check that failed, after showing its message.
        // If showMessage is true, the OLC settings are validated as well.
        internal bool Validate(bool showMessage, bool showModal)
        {
            // When ObserveMaxFlowLoads is false, every flow check is skipped and only the OLC step
            // below can fail.
            if (this.ObserveMaxFlowLoads)
            {
                // Example: with OverrideFlowFactor true and FlowFactor 0.0, the word20 message is
                // shown and false is returned before MaxFlow is looked at. The fixed values are
                // checked before the parameter names, so the first failing rule decides the
                // message.
                if (this.OverrideFlowFactor && this.FlowFactor <= 0.0)
                {
                    Common.showMessage(OFAWords.word20, showModal);
                    return false;
                }

                if (this.OverrideMaxFlow && this.MaxFlow <= 0.0)
                {
                    Common.showMessage(OFAWords.word21, showModal);
                    return false;
                }

                // When the override is off, FlowFactor itself is not checked, but a parameter name
                // is required. A null, empty or whitespace-only name counts as missing.
                if (!this.OverrideFlowFactor)
                {
                    if (String.IsNullOrWhiteSpace(this.FlowFactorParameter))
                    {
                        Common.showMessage(OFAWords.word22, showModal);
                        return false;
                    }                        
                }

                if (!this.OverrideMaxFlow)
                {
                    if (String.IsNullOrWhiteSpace(this.MaxFlowParameter))
                    {
                        Common.showMessage(OFAWords.word23, showModal);
                        return false;
                    }                        
                }
            }

            // With showMessage false the method returns true here, even though the OLC settings
            // were never checked.
            if (showMessage)
                return this.OLCSettings.Validate(showModal);

            return true;
        }

        internal void SaveToXMLFile(string xmlFile)
        {
            // A StreamWriter opened on a path replaces any existing file with that name.
            TextWriter txtWriter = new StreamWriter(xmlFile);
            GetXmlSerializer().Serialize(txtWriter, this);
            txtWriter.Close();
        }

        internal static OFASettings ReadFromXMLFile(string xmlFile)
        {
            OFASettings selectedSettings;
            // The using block closes the reader even if Deserialize throws. XmlSerializer reports
            // malformed or mismatched XML as an InvalidOperationException, which reaches the
            // caller.
            using (TextReader txtReader = new StreamReader(xmlFile))
            {
                selectedSettings = (OFASettings)GetXmlSerializer().Deserialize(txtReader);
            }

            return selectedSettings;
        }

        private static XmlSerializer GetXmlSerializer()
        {
            // Both saving and loading build their serializer from the OFASettings type, so the
            // public properties form the file format in both directions.
            return new XmlSerializer(typeof(OFASettings));
        }
    }
}

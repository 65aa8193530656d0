using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    /// <summary>
    /// Class containing the FamilyPreviewGenerator's general settings
    /// </summary>
    public class FamilyPreviewGeneratorGeneralSettings
    {
        /// <summary>
        /// Null until set, except that the default constructor sets "Preview"; an object built by
        /// the XML deserializer keeps "Preview" when the element is absent.
        /// </summary>
        private string viewName;
        /// <summary>
        /// Gets or sets the name of the preview view that is to be generated
        /// </summary>
        public string ViewName 
        {
            get
            {
                return this.viewName;
            }
            set
            {
                this.viewName = value;
            }
        }

        /// <summary>
        /// This flag and every other flag except smoothEdges start false, because bool fields
        /// default to false and the constructor leaves them alone.
        /// </summary>
        private bool setAsActiveView;
        /// <summary>
        /// Gets or sets if the preview view is be set as the active view 
        /// after the view's generation 
        /// </summary>
        public bool SetAsActiveView
        {
            get
            {
                return this.setAsActiveView;
            }
            set
            {
                this.setAsActiveView = value;
            }
        }

        /// <summary>
        /// This is the only flag the default constructor turns on, so a fresh instance differs from
        /// one with every flag cleared.
        /// </summary>
        private bool smoothEdges;
        /// <summary>
        /// If the preview view should have Smooth Edges turned on
        /// </summary>
        public bool SmoothEdges
        {
            get
            {
                return this.smoothEdges;
            }
            set
            {
                this.smoothEdges = value;
            }
        }

        private bool enablePreviewVisibility;
        /// <summary>
        /// Gets or sets if the preview view should show the original
        /// family's visibility
        /// </summary>
        public bool EnablePreviewVisibility 
        {
            get
            {
                return this.enablePreviewVisibility;
            }
            set
            {
                this.enablePreviewVisibility = value;
            }
        }

        private bool showDimensions;
        /// <summary>
        /// Gets or sets if the dimensions should be shown in the preview view
        /// </summary>
        public bool ShowDimensions
        {
            get
            {
                return this.showDimensions;
            }
            set
            {
                this.showDimensions = value;
            }
        }

        private bool showReferencePlanes;
        /// <summary>
        /// Gets or sets if the reference planes should be shown in the preview view
        /// </summary>
        public bool ShowReferencePlanes
        {
            get
            {
                return this.showReferencePlanes;
            }
            set
            {
                this.showReferencePlanes = value;
            }
        }

        private bool showReferenceLines;
        /// <summary>
        /// Gets or sets if the reference lines should be shown in the preview view
        /// </summary>
        public bool ShowReferenceLines
        {
            get
            {
                return this.showReferenceLines;
            }
            set
            {
                this.showReferenceLines = value;
            }
        }

        private bool showLevels;
        /// <summary>
        /// Gets or sets if the levels should be shown in the preview view
        /// </summary>
        public bool ShowLevels
        {
            get
            {
                return this.showLevels;
            }
            set
            {
                this.showLevels = value;
            }
        }

        private bool showTextNotes;
        /// <summary>
        /// Gets or sets if the text notes should be shown in the preview view
        /// </summary>
        public bool ShowTextNotes
        {
            get
            {
                return this.showTextNotes;
            }
            set
            {
                this.showTextNotes = value;
            }
        }

        private bool showInvisibleLines;
        /// <summary>
        /// Gets or sets if the invisible lines should be shown in the preview view
        /// </summary>
        public bool ShowInvisibleLines
        {
            get
            {
                return this.showInvisibleLines;
            }
            set
            {
                this.showInvisibleLines = value;
            }
        }

        private bool showFlipControls;
        /// <summary>
        /// Gets or sets if the flip controls should be shown in the preview view
        /// </summary>
        public bool ShowFlipControls
        {
            get
            {
                return this.showFlipControls;
            }
            set
            {
                this.showFlipControls = value;
            }
        }

        private bool showRoomCalculationPoints;
        /// <summary>
        /// Gets or sets if the room calculation points should be shown in the preview view
        /// </summary>
        public bool ShowRoomCalculationPoints
        {
            get
            {
                return this.showRoomCalculationPoints;
            }
            set
            {
                this.showRoomCalculationPoints = value;
            }
        }
        /// <summary>
        /// Each public read/write property is an element in ToXML output, so renaming one changes
        /// the XML and breaks reading of settings that were stored earlier.
        /// </summary>
        private bool showHostElem;
        /// <summary>
        /// Gets or sets if the host element should be shown in the preview view
        /// </summary>
        public bool ShowHostElem
        {
            get
            {
                return this.showHostElem;
            }
            set
            {
                this.showHostElem = value;
            }
        }

        private bool showConnectorElem;
        /// <summary>
        /// Gets or sets if the connector element should be shown in the preview view
        /// </summary>
        public bool ShowConnectorElem
        {
            get
            {
                return this.showConnectorElem;
            }
            set
            {
                this.showConnectorElem = value;
            }
        }

        private bool showVoidElem;
        /// <summary>
        /// Gets or sets if the void element should be shown in the preview view
        /// </summary>
        public bool ShowVoidElem
        {
            get
            {
                return this.showVoidElem;
            }
            set
            {
                this.showVoidElem = value;
            }
        }

        private bool showLightSources;
        /// <summary>
        /// Gets or sets if the light sources should be shown in the preview view
        /// </summary>
        public bool ShowLightSources
        {
            get
            {
                return this.showLightSources;
            }
            set
            {
                this.showLightSources = value;
            }
        }

        private bool showImportedElem;
        /// <summary>
        /// Gets or sets if the imported elements should be shown in the preview view
        /// </summary>
        public bool ShowImportedElem
        {
            get
            {
                return this.showImportedElem;
            }
            set
            {
                this.showImportedElem = value;
            }
        }

        private bool showThinLines;
        /// <summary>
        /// Gets or sets if the preview view should have Thin Lines turned on
        /// </summary>
        public bool ShowThinLines
        {
            get
            {
                return this.showThinLines;
            }
            set
            {
                this.showThinLines = value;
            }
        }


        /// <summary>
        /// Like every property here, adding or removing this one changes the ToXML string, and so
        /// changes what Equals and Copy see.
        /// </summary>
        private bool setBackgroundWhite;
        /// <summary>
        /// Gets or sets if the preview view should have a White Background
        /// </summary>
        public bool SetBackgroundWhite
        {
            get
            {
                return this.setBackgroundWhite;
            }
            set
            {
                this.setBackgroundWhite = value;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public FamilyPreviewGeneratorGeneralSettings()
        {
            // XmlSerializer calls this constructor before it fills in the properties, so these
            // values stay in place for any element missing from the XML.
            this.viewName = "Preview";
            this.smoothEdges = true;
        }

        /// <summary>
        /// Returns the XML serialized string of this class object
        /// </summary>
        /// <returns></returns>
        public string ToXML()
        {
            // A new serializer is built on each call; Copy and Equals each call this, so they pay
            // the cost once per object they touch.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(FamilyPreviewGeneratorGeneralSettings));
            string returnString = string.Empty;
            using (StringWriter sw = new StringWriter())
            {
                // Only public read/write properties are written; private fields with no property
                // would be lost in Copy and ignored by Equals.
                xmlSerializer.Serialize(sw, this);
                returnString = sw.ToString();
            }
            return returnString;
        }

        /// <summary>
        /// Returns the class object based on the XML serialization string
        /// </summary>
        /// <param name="xmlString"></param>
        static public FamilyPreviewGeneratorGeneralSettings FromXML(string xmlString)
        {
            // An empty, null or whitespace-only string gives defaults ("Preview", smooth edges on)
            // instead of a parse error.
            if(string.IsNullOrWhiteSpace(xmlString))
            {
                FamilyPreviewGeneratorGeneralSettings settings = new FamilyPreviewGeneratorGeneralSettings();
                return settings;
            }

            FamilyPreviewGeneratorGeneralSettings settingsObject = null;

            XmlSerializer xmlDeserializer = new XmlSerializer(typeof(FamilyPreviewGeneratorGeneralSettings));
            using (StringReader sr = new StringReader(xmlString))
            {
                // Malformed XML or a wrong root element makes Deserialize throw
                // InvalidOperationException; nothing here catches it.
                settingsObject = (FamilyPreviewGeneratorGeneralSettings)xmlDeserializer.Deserialize(sr);
            }

            return settingsObject;
        }

        /// <summary>
        /// Returns a deep copy of the current object.
        /// </summary>
        /// <returns>Copy of the current object</returns>
        public FamilyPreviewGeneratorGeneralSettings Copy()
        {
            // The copy is deep only for what XML serialization carries; it is also as slow as a
            // full serialize and parse.
            return FromXML(ToXML());
        }

        /// <summary>
        /// Compares two objects of FamilyPreviewGeneratorGeneral Settings for equality.
        /// </summary>
        /// <param name="familyPreviewGeneratorGeneralSettingsObject">The object to compare against</param>
        /// <returns>True if the objects are deep equal</returns>
        public bool Equals(FamilyPreviewGeneratorGeneralSettings familyPreviewGeneratorGeneralSettingsObject)
        {
            // A null argument gives false and never throws.
            if(familyPreviewGeneratorGeneralSettingsObject == null)
                return false;

            string xmlString1 = this.ToXML();
            string xmlString2 = familyPreviewGeneratorGeneralSettingsObject.ToXML();

            // Two objects are equal when their XML text matches exactly, so a null ViewName and an
            // empty ViewName may compare unequal. This overload does not override object.Equals or
            // GetHashCode, so collections that rely on those methods still compare by reference.
            if (xmlString1.Equals(xmlString2, StringComparison.InvariantCulture))
                return true;
            else
                return false;
        }
    }
}

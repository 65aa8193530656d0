/*
 * Holds one set of preview appearance choices: view angle, detail level, display style, scale and
 * unit flags. Enum-like choices are kept as plain ints, and read-only properties turn them into
 * meaning: a 2D check, a detail-level label, and a display-style name read from the shared
 * dashboard dataset. Copy and Equals both work through an XmlSerializer round trip. Every public
 * read/write property, including ID, therefore takes part in cloning and comparison. XmlSerializer
 * skips the get-only derived properties, so ToXML never touches the dataset.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;
using TELBEZO.Revit.DashboardData;
using ViewAngleKind = TELBEZO.Revit.FamilyPreviewGeneratorData.ViewAngle;

namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    public class FamilyPreviewGeneratorAppearanceSettings
    {
        /// <summary>
        /// Set to a new Guid by the constructor and serialized with the rest, so it makes
        /// separately created instances differ under Equals even when every other setting matches.
        /// </summary>
        private Guid id;
        private string name;
        private bool disableView;
        private int viewAngle;
        private int viewDetailLevel;
        private int displayStyle;
        private int displayScales;
        /// <summary>
        /// The two unit flags are separate booleans set independently; the constructor starts with
        /// imperial on and metric off.
        /// </summary>
        private bool isImperialDisplayUnit;
        private bool isMetricDisplayUnit;

        public Guid ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => id;
            [MethodImpl(MethodImplOptions.NoInlining)] set => id = value;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => name;
            [MethodImpl(MethodImplOptions.NoInlining)] set => name = value;
        }

        public bool DisableView
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => disableView;
            [MethodImpl(MethodImplOptions.NoInlining)] set => disableView = value;
        }

        public int ViewAngle
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => viewAngle;
            [MethodImpl(MethodImplOptions.NoInlining)] set => viewAngle = value;
        }


        public int ViewDetailLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => viewDetailLevel;
            [MethodImpl(MethodImplOptions.NoInlining)] set => viewDetailLevel = value;
        }

        public int DisplayStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => displayStyle;
            [MethodImpl(MethodImplOptions.NoInlining)] set => displayStyle = value;
        }

        public int DisplayScales
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => displayScales;
            [MethodImpl(MethodImplOptions.NoInlining)] set => displayScales = value;
        }

        public bool IsImperialDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => isImperialDisplayUnit;
            [MethodImpl(MethodImplOptions.NoInlining)] set => isImperialDisplayUnit = value;
        }

        public bool IsMetricDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => isMetricDisplayUnit;
            [MethodImpl(MethodImplOptions.NoInlining)] set => isMetricDisplayUnit = value;
        }

        public bool IsTwoDCompatible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The stored int is cast straight to the enum, so an int with no named member
                // reaches the default branch and yields false.
                ViewAngleKind viewAngleName = (ViewAngleKind)ViewAngle;
                switch (viewAngleName)
                {
                    case ViewAngleKind.Elevation_Back:
                    case ViewAngleKind.Elevation_Front:
                    case ViewAngleKind.Elevation_Left:
                    case ViewAngleKind.Elevation_Right:
                    case ViewAngleKind.PlanViewCeiling:
                    case ViewAngleKind.PlanViewFloor:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public string DisplayStyleName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The first access anywhere triggers the one-time dataset load in Common.
                DashboardDS dashboardDS = Common.GetDashboardDataSet();

                // The name comes from the dataset row whose ID equals the stored DisplayStyle int.
                return dashboardDS.DisplayStyle.FindByID(DisplayStyle).DisplayName;
            }
        }

        public string ViewDetailLevelName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string name = "";
                // Only 1, 2 and 3 have labels; any other value, including 0 or negative numbers,
                // gives an empty string.
                switch (ViewDetailLevel)
                {
                    case 1:
                        name = "Coarse";
                        break;
                    case 2:
                        name = "Medium";
                        break;
                    case 3:
                        name = "Fine";
                        break;
                    default:
                        break;

                }

                return name;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FamilyPreviewGeneratorAppearanceSettings GetTELBEZODefault()
        {
            // Apart from the name, this is exactly the constructor's defaults, including a fresh
            // Guid, so two calls return presets that are not Equal.
            FamilyPreviewGeneratorAppearanceSettings defaultFPGASettings = new FamilyPreviewGeneratorAppearanceSettings();
            defaultFPGASettings.Name = "TELBEZO Default";
            return defaultFPGASettings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToXML()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(FamilyPreviewGeneratorAppearanceSettings));

            string xmlString = string.Empty;
            // StringWriter reports UTF-16 as its encoding, so the XML declaration written here
            // names utf-16.
            using (StringWriter sww = new StringWriter())
            {
                serializer.Serialize(sww, this);
                xmlString = sww.ToString();
            }

            return xmlString;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FamilyPreviewGeneratorAppearanceSettings FromXML(string xmlString)
        {
            // Null, empty or whitespace input yields a fresh default instance with a new ID
            // instead of an exception.
            if (string.IsNullOrWhiteSpace(xmlString)) return new FamilyPreviewGeneratorAppearanceSettings();

            FamilyPreviewGeneratorAppearanceSettings fpgappearanceSettings = null;

            XmlSerializer serializer = new XmlSerializer(typeof(FamilyPreviewGeneratorAppearanceSettings));

            // With DTD processing prohibited, a document that contains a DOCTYPE makes the reader
            // throw rather than be parsed. A null resolver means no external resources are
            // fetched.
            XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };

            using (StringReader sr = new StringReader(xmlString))
            using (XmlReader reader = XmlReader.Create(sr, readerSettings))
            {
                // The serializer first runs the parameterless constructor and then overwrites
                // fields from the XML, so elements missing from the input keep the constructor
                // defaults. Malformed input surfaces as an InvalidOperationException from
                // Deserialize.
                fpgappearanceSettings = (FamilyPreviewGeneratorAppearanceSettings)serializer.Deserialize(reader);
            }

            return fpgappearanceSettings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyPreviewGeneratorAppearanceSettings Copy()
        {
            // The round trip carries the ID across, so the copy is a separate object that still
            // compares Equal to the original.
            return FromXML(ToXML());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(FamilyPreviewGeneratorAppearanceSettings familyPreviewGeneratorAppearanceSettingsObject)
        {
            // This is an overload taking this type, not an override of Object.Equals. A call made
            // through an object-typed reference therefore uses reference equality instead.
            if (familyPreviewGeneratorAppearanceSettingsObject == null) return false;

            string filterObject1XML = ToXML();
            string filterObject2XML = familyPreviewGeneratorAppearanceSettingsObject.ToXML();

            // The comparison covers the whole serialized text, so any difference in one property,
            // ID included, makes the result false.
            if (filterObject1XML.Equals(filterObject2XML, StringComparison.InvariantCulture)) return true;

            return false;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FamilyPreviewGeneratorAppearanceSettings()
        {
            // XmlSerializer needs this public parameterless constructor. These assignments are the
            // defaults for new instances and for any property absent from deserialized XML.
            id = Guid.NewGuid();
            viewAngle = (int)ViewAngleKind.ThreeD_RightFrontTop;
            viewDetailLevel = (int)SortedViewDetailLevel.Fine;
            displayStyle = (int)FamilyPreviewGeneratorDisplay.Shading;
            displayScales = (int)SortedViewScales.One;
            isImperialDisplayUnit = true;
        }
    }
}

/*
 * Declares the integer codes used for AutoCAD content. AcadCategoryEnum lists content categories,
 * and the Insert* enums list the allowed values of block-insert settings such as color, units,
 * layer, linetype, line weight, object snaps and prompts. Several of those setting enums share the
 * sentinel VARIES = -9999, which lies far below every other code. InstructionType and
 * SnapshotStyle are separate code lists. Nothing here runs: the numbers are the contract, and
 * AcadCategoryEnum's summary ties its values to a database table. System.ComponentModel is
 * imported only for the Description attributes on the style categories.
 */
using System.ComponentModel;
using TELBEZO.Hive.Cms.Shared.Acad.Enums;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models
{
    /// <summary>
	/// Based on the values of FileType and CategoryControlsXXX;
	/// These categories must match what's defined in AcadCategories table in database
	/// </summary>
	public enum AcadCategoryEnum
    {
        /// <summary>
        /// The core file categories occupy 5000-5096 with gaps (5006-5009, 5013-5029 and others
        /// have no member), so a new category's number must come from the database table rather
        /// than from the next free integer.
        /// </summary>
        AcadDrawing = 5000,

        AcadBlock = 5001,

        AcadDrawingTemplate = 5002,

        AcadAssembly = 5003,

        AcadSubassembly = 5004,

        AcadCommandMacro = 5005,

        /// <summary>
        /// From here on, AcadScript, AcadLisp, AcadVLisp, AcadCUI, AcadMNU, AcadSheetSet and
        /// AcadProfile carry the same numbers as the ContentType members of the same names.
        /// AcadDrawing through AcadCommandMacro do not: ContentType.AcadDrawing is 1000, while here
        /// it is 5000.
        /// </summary>
        AcadScript = 5010,

        AcadLisp = 5011,

        AcadVLisp = 5012,

        AcadCUI = 5030,

        AcadMNU = 5040,

        AcadSheetSet = 5080,

        AcadPlotConfig = 5081,

        /// <summary>
        /// This number differs from ContentType.AcadToolPaletteArchive (1521), so casting 5091 to
        /// ContentType would not give the member with the matching name.
        /// </summary>
        AcadToolPaletteArchive = 5091,

        AcadTool = 5095,

        AcadProfile = 5096,

        /// <summary>
        /// The CIM template categories sit below the 5000 block at 1526-1531, with 1527 skipped.
        /// They match ContentType's CIM members value for value, so an integer cast between the two
        /// enums keeps the same template kind.
        /// </summary>
        CIMAutoGraderTemplate = 1526,

        CIMDataWizardTemplate = 1528,

        CIMEarthworkProcessorTemplate = 1529,

        CIMLabelGenieTemplate = 1530,

        CIMPipePlannerTemplate = 1531,

        /// <summary>
        /// Style categories run without gaps from 6000 to 6144. Member names encode the Description
        /// text, with '0' standing for " - " and '_' for a space, so
        /// General_Multipurpose0Marker_Styles corresponds to "General Multipurpose - Marker
        /// Styles". Enum.ToString returns the encoded name, so display code has to read the
        /// DescriptionAttribute to get the readable text.
        /// </summary>
        [Description("General Multipurpose - Marker Styles")]
        General_Multipurpose0Marker_Styles = 6000,

        [Description("General Multipurpose - Feature Line Styles")]
        General_Multipurpose0Feature_Line_Styles = 6001,

        [Description("General Multipurpose - Slope Pattern Styles")]
        General_Multipurpose0Slope_Pattern_Styles = 6002,

        [Description("General Multipurpose - Projection Styles")]
        General_Multipurpose0Projection_Styles = 6003,

        [Description("General Multipurpose - Code Set Styles")]
        General_Multipurpose0Code_Set_Styles = 6004,

        [Description("General Multipurpose - Link Styles")]
        General_Multipurpose0Link_Styles = 6005,

        [Description("General Multipurpose - Shape Styles")]
        General_Multipurpose0Shape_Styles = 6006,

        /// <summary>
        /// A second '0' adds a third level, so General0Label_Styles0Note corresponds to "General -
        /// Label Styles - Note".
        /// </summary>
        [Description("General - Label Styles - Note")]
        General0Label_Styles0Note = 6007,

        [Description("General - Label Styles - Line")]
        General0Label_Styles0Line = 6008,

        [Description("General - Label Styles - Curve")]
        General0Label_Styles0Curve = 6009,

        [Description("General - Label Styles - Marker")]
        General0Label_Styles0Marker = 6010,

        [Description("General - Label Styles - Link")]
        General0Label_Styles0Link = 6011,

        [Description("General - Label Styles - Shape")]
        General0Label_Styles0Shape = 6012,

        /// <summary>
        /// Every value is written explicitly, so adding a member in the middle of the list
        /// renumbers nothing after it. A new style category would take 6145, or whatever number the
        /// database table defines, instead.
        /// </summary>
        [Description("Point - Styles")]
        Point0Styles = 6013,

        [Description("Point - Label Styles")]
        Point0Label_Styles = 6014,

        [Description("Point - Table Styles")]
        Point0Table_Styles = 6015,

        /// <summary>
        /// Surface spans 6016-6027: one Styles entry, four label kinds (6017-6020) and seven table
        /// kinds (6021-6027).
        /// </summary>
        [Description("Surface - Styles")]
        Surface0Styles = 6016,

        [Description("Surface - Label Styles - Contour")]
        Surface0Label_Styles0Contour = 6017,

        [Description("Surface - Label Styles - Slope")]
        Surface0Label_Styles0Slope = 6018,

        [Description("Surface - Label Styles - Spot Elevation")]
        Surface0Label_Styles0Spot_Elevation = 6019,

        [Description("Surface - Label Styles - Watershed")]
        Surface0Label_Styles0Watershed = 6020,

        [Description("Surface - Table Styles - Direction")]
        Surface0Table_Styles0Direction = 6021,

        [Description("Surface - Table Styles - Elevation")]
        Surface0Table_Styles0Elevation = 6022,

        [Description("Surface - Table Styles - Slope")]
        Surface0Table_Styles0Slope = 6023,

        [Description("Surface - Table Styles - Slope Arrow")]
        Surface0Table_Styles0Slope_Arrow = 6024,

        [Description("Surface - Table Styles - Contour")]
        Surface0Table_Styles0Contour = 6025,

        [Description("Surface - Table Styles - Watershed")]
        Surface0Table_Styles0Watershed = 6026,

        [Description("Surface - Table Styles - User Defined Contours")]
        Surface0Table_Styles0User_Defined_Contours = 6027,

        [Description("Parcel - Styles")]
        Parcel0Styles = 6028,

        [Description("Parcel - Label Styles - Area")]
        Parcel0Label_Styles0Area = 6029,

        [Description("Parcel - Label Styles - Line")]
        Parcel0Label_Styles0Line = 6030,

        [Description("Parcel - Label Styles - Curve")]
        Parcel0Label_Styles0Curve = 6031,

        [Description("Parcel - Table Styles - Line")]
        Parcel0Table_Styles0Line = 6032,

        [Description("Parcel - Table Styles - Curve")]
        Parcel0Table_Styles0Curve = 6033,

        [Description("Parcel - Table Styles - Segment")]
        Parcel0Table_Styles0Segment = 6034,

        [Description("Parcel - Table Styles - Area")]
        Parcel0Table_Styles0Area = 6035,

        [Description("Grading - Styles")]
        Grading0Styles = 6036,

        [Description("Alignment - Styles")]
        Alignment0Styles = 6037,

        /// <summary>
        /// Alignment categories run from 6037 to 6056. The station label styles (6039-6046) carry a
        /// fourth level, encoded with a third '0', as in Alignment0Label_Styles0Station0Major.
        /// </summary>
        [Description("Alignment - Label Styles - Label Sets")]
        Alignment0Label_Styles0Label_Sets = 6038,

        [Description("Alignment - Label Styles - Station - Major")]
        Alignment0Label_Styles0Station0Major = 6039,

        [Description("Alignment - Label Styles - Station - Minor")]
        Alignment0Label_Styles0Station0Minor = 6040,

        [Description("Alignment - Label Styles - Station - Geometry Point")]
        Alignment0Label_Styles0Station0Geometry_Point = 6041,

        [Description("Alignment - Label Styles - Station - Profile Geometry Point")]
        Alignment0Label_Styles0Station0Profile_Geometry_Point = 6042,

        [Description("Alignment - Label Styles - Station - Station Equation")]
        Alignment0Label_Styles0Station0Station_Equation = 6043,

        [Description("Alignment - Label Styles - Station - Design Speed")]
        Alignment0Label_Styles0Station0Design_Speed = 6044,

        [Description("Alignment - Label Styles - Station - Superelevation Critical Points")]
        Alignment0Label_Styles0Station0Superelevation_Critical_Points = 6045,

        [Description("Alignment - Label Styles - Station - Cant Critical Points")]
        Alignment0Label_Styles0Station0Cant_Critical_Points = 6046,

        [Description("Alignment - Label Styles - Station Offset")]
        Alignment0Label_Styles0Station_Offset = 6047,

        [Description("Alignment - Label Styles - Line")]
        Alignment0Label_Styles0Line = 6048,

        [Description("Alignment - Label Styles - Curve")]
        Alignment0Label_Styles0Curve = 6049,

        [Description("Alignment - Label Styles - Spiral")]
        Alignment0Label_Styles0Spiral = 6050,

        [Description("Alignment - Label Styles - Tangent Intersection")]
        Alignment0Label_Styles0Tangent_Intersection = 6051,

        [Description("Alignment - Label Styles - Point of Intersection")]
        Alignment0Label_Styles0Point_of_Intersection = 6052,

        [Description("Alignment - Table Styles - Line")]
        Alignment0Table_Styles0Line = 6053,

        [Description("Alignment - Table Styles - Curve")]
        Alignment0Table_Styles0Curve = 6054,

        [Description("Alignment - Table Styles - Spiral")]
        Alignment0Table_Styles0Spiral = 6055,

        [Description("Alignment - Table Styles - Segment")]
        Alignment0Table_Styles0Segment = 6056,

        [Description("Profile - Styles")]
        Profile0Styles = 6057,

        [Description("Profile - Label Styles - Label Sets")]
        Profile0Label_Styles0Label_Sets = 6058,

        [Description("Profile - Label Styles - Station - Major")]
        Profile0Label_Styles0Station0Major = 6059,

        [Description("Profile - Label Styles - Station - Minor")]
        Profile0Label_Styles0Station0Minor = 6060,

        [Description("Profile - Label Styles - Station - Horizontal Geometry Point")]
        Profile0Label_Styles0Station0Horizontal_Geometry_Point = 6061,

        [Description("Profile - Label Styles - Grade Breaks")]
        Profile0Label_Styles0Grade_Breaks = 6062,

        [Description("Profile - Label Styles - Line")]
        Profile0Label_Styles0Line = 6063,

        [Description("Profile - Label Styles - Curve")]
        Profile0Label_Styles0Curve = 6064,

        /// <summary>
        /// Profile View covers 6065-6079 and has Band Styles (6070-6079) where other families have
        /// Table Styles.
        /// </summary>
        [Description("Profile View - Styles")]
        Profile_View0Styles = 6065,

        [Description("Profile View - Label Styles - Station Elevation")]
        Profile_View0Label_Styles0Station_Elevation = 6066,

        [Description("Profile View - Label Styles - Depth")]
        Profile_View0Label_Styles0Depth = 6067,

        [Description("Profile View - Label Styles - Projection")]
        Profile_View0Label_Styles0Projection = 6068,

        [Description("Profile View - Label Styles - Crossing")]
        Profile_View0Label_Styles0Crossing = 6069,

        [Description("Profile View - Band Styles - Band Sets")]
        Profile_View0Band_Styles0Band_Sets = 6070,

        [Description("Profile View - Band Styles - Profile Data")]
        Profile_View0Band_Styles0Profile_Data = 6071,

        [Description("Profile View - Band Styles - Vertical Geometry")]
        Profile_View0Band_Styles0Vertical_Geometry = 6072,

        [Description("Profile View - Band Styles - Horizontal Geometry")]
        Profile_View0Band_Styles0Horizontal_Geometry = 6073,

        [Description("Profile View - Band Styles - Superelevation Data")]
        Profile_View0Band_Styles0Superelevation_Data = 6074,

        [Description("Profile View - Band Styles - Sectional Data")]
        Profile_View0Band_Styles0Sectional_Data = 6075,

        [Description("Profile View - Band Styles - Cant Data")]
        Profile_View0Band_Styles0Cant_Data = 6076,

        [Description("Profile View - Band Styles - Speed")]
        Profile_View0Band_Styles0Speed = 6077,

        [Description("Profile View - Band Styles - Pipe Network")]
        Profile_View0Band_Styles0Pipe_Network = 6078,

        [Description("Profile View - Band Styles - Pressure Network")]
        Profile_View0Band_Styles0Pressure_Network = 6079,

        [Description("Superelevation View - Styles")]
        Superelevation_View0Styles = 6080,

        [Description("Cant View - Styles")]
        Cant_View0Styles = 6081,

        [Description("Sample Line - Styles")]
        Sample_Line0Styles = 6082,

        [Description("Sample Line - Label Styles")]
        Sample_Linee0Label_Styles = 6083,

        [Description("Section - Styles")]
        Section0Styles = 6084,

        [Description("Section - Label Styles - Label Sets")]
        Section0Label_Styles0Label_Sets = 6085,

        [Description("Section - Label Styles - Major Offset")]
        Section0Label_Styles0Major_Offset = 6086,

        [Description("Section - Label Styles - Minor Offset")]
        Section0Label_Styles0Minor_Offset = 6087,

        [Description("Section - Label Styles - Grade Break")]
        Section0Label_Styles0Grade_Break = 6088,

        [Description("Section - Label Styles - Segment")]
        Section0Label_Styles0Segment = 6089,

        [Description("Section - Label Styles - Corridor Points")]
        Section0Label_Styles0Corridor_points = 6090,

        /// <summary>
        /// Section View, 6091-6102, has label, band and table styles as well as group plot and
        /// sheet styles.
        /// </summary>
        [Description("Section View - Styles")]
        Section_View0Styles = 6091,

        [Description("Section View - Group Plot Styles")]
        Section_View0Group_Plot_Styles = 6092,

        [Description("Section View - Sheet Styles")]
        Section_View0Sheet_Styles = 6093,

        [Description("Section View - Label Styles - Offset Elevation")]
        Section_View0Label_Styles0Offset_Elevation = 6094,

        [Description("Section View - Label Styles - Grade")]
        Section_View0Label_Styles0Grade = 6095,

        [Description("Section View - Label Styles - Projection")]
        Section_View0Label_Styles0Projection = 6096,

        [Description("Section View - Label Styles - Crossing")]
        Section_View0Label_Styles0Crossing = 6097,

        [Description("Section View - Band Styles - Band Sets")]
        Section_View0Band_Styles0Band_Sets = 6098,

        [Description("Section View - Band Styles - Section Data")]
        Section_View0Band_Styles0Section_Data = 6099,

        [Description("Section View - Band Styles - Section Segment")]
        Section_View0Band_Styles0Section_Segment = 6100,

        [Description("Section View - Table Styles - Total Volume")]
        Section_View0Table_Styles0Total_Volume = 6101,

        [Description("Section View - Table Styles - Material")]
        Section_View0Table_Styles0Material = 6102,

        [Description("Mass Haul Line - Styles")]
        Mass_Haul_Line0Styles = 6103,

        [Description("Mass Haul View - Styles")]
        Mass_Haul_View0Styles = 6104,

        [Description("Catchment - Styles")]
        Catchment0Styles = 6105,

        [Description("Catchment - Label Styles - Area")]
        Catchment0Label_Styles0Area = 6106,

        [Description("Catchment - Label Styles - Flow Segment")]
        Catchment0Label_Styles0Flow_Segment = 6107,

        /// <summary>
        /// Pipe networks span 6108-6127: interference styles first, then pipes, structures,
        /// pressure pipes, fittings and appurtenances, each with its own Styles, Label Styles and
        /// Table Styles entries.
        /// </summary>
        [Description("Pipe Network - Interference Styles")]
        Pipe_Network0Interference_Styles = 6108,

        [Description("Pipe - Styles")]
        Pipe0Styles = 6109,

        [Description("Pipe - Label Styles - Plan Profile")]
        Pipe0Label_Styles0Plan_Profile = 6110,

        [Description("Pipe - Label Styles - Crossing Section")]
        Pipe0Label_Styles0Crossing_Section = 6111,

        [Description("Pipe - Label Styles - Crossing Profile")]
        Pipe0Label_Styles0Crossing_Profile = 6112,

        [Description("Pipe - Table Styles")]
        Pipe0Table_Styles = 6113,

        [Description("Structure - Styles")]
        Structure0Styles = 6114,

        [Description("Structure - Label Styles")]
        Structure0Label_Styles = 6115,

        [Description("Structure - Table Styles")]
        Structure0Table_Styles = 6116,

        [Description("Pressure Pipe - Styles")]
        Pressure_Pipe0Styles = 6117,

        [Description("Pressure Pipe - Label Styles - Plan Profile")]
        Pressure_Pipe0Label_Styles0Plan_Profile = 6118,

        [Description("Pressure Pipe - Label Styles - Crossing Section")]
        Pressure_Pipe0Label_Styles0Crossing_Section = 6119,

        [Description("Pressure Pipe - Label Styles - Crossing Profile")]
        Pressure_Pipe0Label_Styles0Crossing_Profile = 6120,

        [Description("Pressure Pipe - Table Styles")]
        Pressure_Pipe0Table_Styles = 6121,

        [Description("Fitting - Styles")]
        Fitting0Styles = 6122,

        [Description("Fitting - Label Styles")]
        Fitting0Label_Styles = 6123,

        [Description("Fitting - Table Styles")]
        Fitting0Table_Styles = 6124,

        [Description("Appurtenance - Styles")]
        Appurtenance0Styles = 6125,

        [Description("Appurtenance - Label Styles")]
        Appurtenance0Label_Styles = 6126,

        [Description("Appurtenance - Table Styles")]
        Appurtenance0Table_Styles = 6127,

        [Description("Corridor - Styles")]
        Corridor0Styles = 6128,

        [Description("Intersection - Styles")]
        Intersection0Styles = 6129,

        [Description("Intersection - Label Styles - Intersection Location Label")]
        Intersection0Label_Styles0Intersection_Location_Label = 6130,

        [Description("Assembly - Styles")]
        Assembly0Styles = 6131,

        [Description("Quantity Takeoff - Table Styles - Total Volume")]
        Quantity_Takeoff0Table_Styles0Total_Volume = 6132,

        [Description("Quantity Takeoff - Table Styles - Material")]
        Quantity_Takeoff0Table_Styles0Material = 6133,

        /// <summary>
        /// Survey puts two levels before the style kind, so "Survey - Figures - Label Styles -
        /// Figure" becomes Survey0Figures0Label_Styles0Figure.
        /// </summary>
        [Description("Survey - Networks - Styles")]
        Survey0Network0Styles = 6134,

        [Description("Survey - Figures - Styles")]
        Survey0Figures0Styles = 6135,

        [Description("Survey - Figures - Label Styles - Figure")]
        Survey0Figures0Label_Styles0Figure = 6136,

        [Description("Survey - Figures - Label Styles - Line")]
        Survey0Figures0Label_Styles0Line = 6137,

        [Description("Survey - Figures - Label Styles - Curve")]
        Survey0Figures0Label_Styles0Curve = 6138,

        [Description("View Frame - Styles")]
        View_Frame0Styles = 6139,

        [Description("View Frame - Label Styles - View Frame")]
        View_Frame0Label_Styles0View_Frame = 6140,

        [Description("Match Line - Styles")]
        Match_Line0Styles = 6141,

        [Description("Match Line - Label Styles - Match Line Left")]
        Match_Line0Label_Styles0Match_Line_Left = 6142,

        [Description("Match Line - Label Styles - Match Line Right")]
        Match_Line0Label_Styles0Match_Line_Right = 6143,

        /// <summary>
        /// 6144 is the highest code in the enum, which ends the contiguous style block.
        /// </summary>
        [Description("Building Site - Styles")]
        Building_Site0Styles = 6144,
    }

    /// <summary>
    /// Possible values of PlotStyle property
    /// </summary>
    public enum AcadPlotStyle
    {
        /// <summary>
        /// Values start at 1, so default(AcadPlotStyle), which is 0, is not a named member. An
        /// unset field therefore reads as 0, not as Normal.
        /// </summary>
        Normal = 1,
        ByLayer = 2,
        ByBlock = 3,
    }

    /// <summary>
    /// Possible values of InsertAuxScale property
    /// </summary>
    public enum InsertAuxScale
    {
        /// <summary>
        /// -9999 is the VARIES sentinel shared with the explode, units, measurement,
        /// rotation-prompt and transparency enums; the other settings here use 0-2.
        /// </summary>
        VARIES = -9999,
        NONE = 0,
        DIMSCALE = 1,
        PLOTSCALE = 2,
    }

    /// <summary>
    /// Possible values of Color property
    /// </summary>
    public enum InsertColorEnum
    {
        /// <summary>
        /// The negative members are the special modes and the positive ones are color indices 1-7.
        /// An index above 7 has no named member but can still be held by casting the int to this
        /// enum.
        /// </summary>
        Current = -1,
        ByLayer = -2,
        ByBlock = -3,
        Red = 1,
        Yellow = 2,
        Green = 3,
        Cyan = 4,
        Blue = 5,
        Magenta = 6,
        White = 7,
    }

    /// <summary>
    /// Possible values of InsertExplode property
    /// </summary>
    public enum InsertExplode
    {
        VARIES = -9999,
        False = 0,
        True = 1,
    }

    /// <summary>
    /// Possible values of InsertInsUnit property
    /// </summary>
    public enum InsertInsUnit
    {
        VARIES = -9999,
        Unitless = 0,
        Inches = 1,
        Feet = 2,
        Miles = 3,
        Millimeters = 4,
        Centimeters = 5,
        Meters = 6,
        Kilometers = 7,
        Microinches = 8,
        Mils = 9,
        Yards = 10,
        Angstroms = 11,
        Nanometers = 12,
        Microns = 13,
        Decimeters = 14,
        Dekameters = 15,
        Hectometers = 16,
        Gigameters = 17,
        AstronomicalUnits = 18,
        LightYears = 19,
        Parsecs = 20,
        USSurveyFeet = 21,
    }

    /// <summary>
    /// Possible values of InsertLayerEnum property
    /// </summary>
    public enum InsertLayerEnum
    {
        /// <summary>
        /// Only one member exists, so this enum names nothing but the -1 case.
        /// </summary>
        Current = -1
    }

    /// <summary>
    /// Possible values of InsertLineWeightEnum property
    /// </summary>
    public enum InsertLineWeightEnum
    {
        /// <summary>
        /// Here Current is 0 and ByLayer/ByBlock are -1/-2, whereas InsertColorEnum and
        /// InsertLinetypeEnum use -1/-2/-3 for Current/ByLayer/ByBlock. ByLayer is therefore -1
        /// here but -2 there, and values must not be moved between these enums as plain integers.
        /// </summary>
        Current = 0,
        ByLayer = -1,
        ByBlock = -2,
        Default = -3,
    }

    /// <summary>
    /// Possible values of LineType property
    /// </summary>
    public enum InsertLinetypeEnum
    {
        /// <summary>
        /// This enum uses the same -1/-2/-3 numbering as InsertColorEnum for Current, ByLayer and
        /// ByBlock.
        /// </summary>
        Current = -1,
        ByLayer = -2,
        ByBlock = -3,
    }

    /// <summary>
    /// Possible values of InsertMeasurement property
    /// </summary>
    public enum InsertMeasurement
    {
        /// <summary>
        /// Besides VARIES, Unitless and Astrological take negative codes. Imperial, Metric and
        /// Undetermined use 0-2, the same numbers DisplayUnit uses for Imperial, Metric and
        /// Unspecified.
        /// </summary>
        VARIES = -9999,
        Unitless = -1,
        Astrological = -2,
        Imperial = 0,
        Metric = 1,
        Undetermined = 2,
    }

    /// <summary>
    /// Possible values of InsertOsnap property
    /// </summary>
    public enum InsertOsnap
    {
        /// <summary>
        /// These are bit flags intended to be combined with bitwise OR. Each member is a single
        /// power of two, so no member overlaps another when combined.
        /// </summary>
        None = 0,
        /// <summary>
        /// Endpoint | Midpoint | Center gives 1 + 2 + 4 = 7. To test one mode, use (value &amp;
        /// InsertOsnap.Center) != 0, because an equality check fails as soon as several modes are
        /// set.
        /// </summary>
        Endpoint = 1,
        Midpoint = 2,
        Center = 4,
        Node = 8,
        Quadrant = 16,
        Intersection = 32,
        Insertion = 64,
        Perpendicular = 128,
        Tangent = 256,
        Nearest = 512,
        GeometricCenter = 1024,
        ApparentIntersection = 2048,
        Extension = 4096,
        Parallel = 8192,
        /// <summary>
        /// This is bit 14. All fifteen non-zero members ORed together give 32767.
        /// </summary>
        SuppressCurrent = 16384
    }

    /// <summary>
    /// Possible values of InsertPoint property
    /// </summary>
    public enum InsertPoint
    {
        /// <summary>
        /// The only member is 0, which is also default(InsertPoint), so an unset value cannot be
        /// told apart from Pick.
        /// </summary>
        Pick = 0
    }

    /// <summary>
    /// Possible values of InsertPromptForRotation property
    /// </summary>
    public enum InsertPromptForRotation
    {
        /// <summary>
        /// This enum has the same VARIES/False/True layout as InsertExplode and
        /// InsertPromptForScale, with 0 for False and 1 for True.
        /// </summary>
        VARIES = -9999,
        False = 0,
        True = 1,
    }

    /// <summary>
    /// Possible values of InsertTransparency property
    /// </summary>
    public enum InsertTransparency
    {
        /// <summary>
        /// No member exists for an explicit level; like InsertLayerEnum, this enum names only
        /// negative special codes, plus VARIES.
        /// </summary>
        VARIES = -9999,
        Current = -1,
        ByLayer = -2
    }

    /// <summary>
    /// Custom enum containing values needed to generate correct
    /// instructions to be passed for creating additional files
    /// </summary>
    public enum InstructionType
    {
        /// <summary>
        /// Only the first member has an explicit value. AcadPaletteCatalog and AcadPalette get 1
        /// and 2 from their positions, so reordering these lines changes their numbers.
        /// </summary>
        AcadBlock = 0,
        AcadPaletteCatalog,
        AcadPalette
    }

    /// <summary>
    /// Values run from 1 to 8 with no zero member, so default(SnapshotStyle) is not a named style.
    /// </summary>
    public enum SnapshotStyle
    {
        Wirefame2D = 1,
        Hidden = 2,
        Basic = 3,
        ColorChange = 4,
        Conceptual = 5,
        Flat = 6,
        Gouraud = 7,
        Realistic = 8,
    }
}

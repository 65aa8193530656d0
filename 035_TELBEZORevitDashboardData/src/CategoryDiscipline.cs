using System;

namespace TELBEZO.Revit.DashboardData
{
    /// <summary>
    /// Each discipline owns a block of four values: the base value is the discipline index times 4,
    /// followed by Model (+1), Annotation (+2) and AnalyticalModel (+3). For example, Piping is 16
    /// and PipingAnnotation is 18. Adding a discipline should keep this stride of four.
    /// </summary>
    public enum CategoryDiscipline
    {
        /// <summary>
        /// Unknown is -1, outside every block of four.
        /// </summary>
        Unknown = -1,

        Architecture = 0,
        ArchitectureModel = 1,
        ArchitectureAnnotation = 2,
        ArchitectureAnalyticalModel = 3,

        Structure = 4,
        StructureModel = 5,
        StructureAnnotation = 6,
        StructureAnalyticalModel = 7,

        Mechanical = 8,
        MechanicalModel = 9,
        MechanicalAnnotation = 10,
        MechanicalAnalyticalModel = 11,

        Electrical = 12,
        ElectricalModel = 13,
        ElectricalAnnotation = 14,
        ElectricalAnalyticalModel = 15,

        Piping = 16,
        PipingModel = 17,
        PipingAnnotation = 18,
        PipingAnalyticalModel = 19,

    } // enum CategoryDiscipline

    /// <summary>
    /// Values 0 to 7 are text matching operators, each paired with its negation at the next odd
    /// value. Values 8 to 11 are ordering comparisons.
    /// </summary>
    public enum ParameterFilterOperator
    {
       Unknown = -1, // Not in Revit, invented to represent unknown case

       Equals = 0,
       DoesNotEqual = 1,
       Contains = 2,
       DoesNotContain = 3,
       BeginsWith = 4,
       DoesNotBeginWith = 5,
       EndsWith = 6,
       DoesNotEndWith = 7,

       GreaterThan = 8,
       GreaterThanOrEqualTo = 9,
       LessThan = 10,
       LessThanOrEqualTo = 11

    } // enum ParameterFilterOperator

    /// <summary>
    /// Values run from 0 with no gaps, with -1 kept for the unknown case.
    /// </summary>
    public enum ParameterTypeDiscipline
    {
        Unknown = -1, // Not in Revit, invented to represent unknown case

        /// <summary>
        /// Parameters declared as "Common" in the Parameter Properties dialog.
        /// </summary>
        Common = 0,

        /// <summary>
        /// Structural discipline parameters.
        /// </summary>
        Structural = 1,

        /// <summary>
        /// HVAC discipline parameters.
        /// </summary>
        HVAC = 2,

        /// <summary>
        /// Electrical discipline parameters.
        /// </summary>
        Electrical = 3,

        /// <summary>
        /// Piping discipline parameters.
        /// </summary>
        Piping = 4,

        /// <summary>
        /// Energy discipline parameters.
        /// </summary>
        Energy = 5,

        /// <summary>
        /// Infrastructure discipline parameters.
        /// </summary>
        Infrastructure = 6,

    } // enum ParameterTypeDiscipline

    /// <summary>
    /// Every code here lies just above int.MinValue (-2147483648), and each group takes its own
    /// band of offsets from it. Family instance properties sit at +999 and +1000 to +1060, views at
    /// +1100 to +1129, families at +1200 to +1212 and family types at +1300. Materials use +1400 to
    /// +1410, levels +1500 to +1507 and group instances +2000 to +2011. Text notes use +2100 to
    /// +2106, CAD imports +2150 to +2152, link types +2300 and +2301, viewports +2400, areas +2500,
    /// schedules +2600 to +2610 and import and link properties +2700 to +2718. New members must
    /// stay inside their group's band without overlapping another, because the compiler accepts
    /// duplicate enum values silently.
    /// </summary>
    public enum ProjectVirtualParameter
    {
        /// <summary>
        /// Invalid is -1, far from the virtual band, so it can never collide with a virtual code.
        /// </summary>
        Invalid = -1,

        //
        // FamilyInstance Properties
        //
        FamInstProp_Family_Instance_Unique_ID = -2147482649,
        /// <summary>
        /// Bounding box, orientation and point values come as consecutive X, Y, Z triples. For
        /// example, Min_X is +1000, Min_Y is +1001 and Min_Z is +1002.
        /// </summary>
        FamInstProp_Bounding_Box_Min_X = -2147482648,
        FamInstProp_Bounding_Box_Min_Y = -2147482647,
        FamInstProp_Bounding_Box_Min_Z = -2147482646,
        FamInstProp_Bounding_Box_Max_X = -2147482645,
        FamInstProp_Bounding_Box_Max_Y = -2147482644,
        FamInstProp_Bounding_Box_Max_Z = -2147482643,
        FamInstProp_Can_Flip_Facing = -2147482642,
        FamInstProp_Can_Flip_Hand = -2147482641,
        FamInstProp_Can_Flip_WorkPlane = -2147482640,
        FamInstProp_Can_Rotate = -2147482639,
        FamInstProp_Design_Option = -2147482638,
        FamInstProp_Facing_Flipped = -2147482637,
        FamInstProp_Facing_Orientation_X = -2147482636,
        FamInstProp_Facing_Orientation_Y = -2147482635,
        FamInstProp_Facing_Orientation_Z = -2147482634,
        FamInstProp_From_Room = -2147482633,
        FamInstProp_Hand_Flipped = -2147482632,
        FamInstProp_Hand_Orientation_X = -2147482631,
        FamInstProp_Hand_Orientation_Y = -2147482630,
        FamInstProp_Hand_Orientation_Z = -2147482629,
        FamInstProp_Host = -2147482628,
        FamInstProp_Invisible = -2147482627,
        FamInstProp_Is_Design_Option_Primary = -2147482626,
        FamInstProp_Is_Slanted_Column = -2147482625,
        FamInstProp_Is_WorkPlane_Flipped = -2147482624,
        FamInstProp_Mirrored = -2147482623,
        FamInstProp_Instance_Name = -2147482622,
        FamInstProp_Owner_View = -2147482621,
        FamInstProp_Pinned = -2147482620,
        FamInstProp_Position_X = -2147482619,
        FamInstProp_Position_Y= -2147482618,
        FamInstProp_Position_Z = -2147482617,
        FamInstProp_Room = -2147482616,
        FamInstProp_Rotation = -2147482615,
        FamInstProp_Space = -2147482614,
        FamInstProp_Structural_Material = -2147482613,
        FamInstProp_Structural_Material_Type = -2147482612,
        FamInstProp_Structural_Type = -2147482611,
        FamInstProp_Structural_Usage = -2147482610,
        FamInstProp_To_Room = -2147482609,
        FamInstProp_View_Specific = -2147482608,
        FamInstProp_Family_Name_Type_Name = -2147482607,

        FamInstProp_Coordinates_Project_X = -2147482606,
        FamInstProp_Coordinates_Project_Y = -2147482605,
        FamInstProp_Coordinates_Project_Z = -2147482604,

        FamInstProp_Coordinates_Project_Start_X = -2147482603,
        FamInstProp_Coordinates_Project_Start_Y = -2147482602,
        FamInstProp_Coordinates_Project_Start_Z = -2147482601,

        FamInstProp_Coordinates_Project_End_X = -2147482600,
        FamInstProp_Coordinates_Project_End_Y = -2147482599,
        FamInstProp_Coordinates_Project_End_Z = -2147482598,

        FamInstProp_Start_Point_X = -2147482597,
        FamInstProp_Start_Point_Y = -2147482596,
        FamInstProp_Start_Point_Z = -2147482595,

        FamInstProp_End_Point_X = -2147482594,
        FamInstProp_End_Point_Y = -2147482593,
        FamInstProp_End_Point_Z = -2147482592,

        FamInstProp_Direction_X = -2147482591,
        FamInstProp_Direction_Y = -2147482590,
        FamInstProp_Direction_Z = -2147482589,
        FamInstProp_Direction_Angle = -2147482588,

        //
        // View Properties
        //
        ViewProp_Can_Be_Printed = -2147482548,
        /// <summary>
        /// View codes start at int.MinValue + 1100, leaving 39 free values after the last family
        /// instance code at +1060.
        /// </summary>
        ViewProp_CropBox_Active = -2147482547,
        ViewProp_CropBox_Enabled = -2147482546,
        ViewProp_CropBox_Is_ReadOnly = -2147482545,

        ViewProp_CropBox_Min_X = -2147482544,
        ViewProp_CropBox_Min_Y = -2147482543,
        ViewProp_CropBox_Min_Z = -2147482542,

        ViewProp_CropBox_Max_X = -2147482541,
        ViewProp_CropBox_Max_Y = -2147482540,
        ViewProp_CropBox_Max_Z = -2147482539,

        ViewProp_CropBox_Visible = -2147482538,
        ViewProp_Display_Style = -2147482537,
        ViewProp_Generated_From_Level = -2147482536,
        ViewProp_Is_Template = -2147482535,

        ViewProp_Outline_Min_U = -2147482534,
        ViewProp_Outline_Min_V = -2147482533,
        ViewProp_Outline_Max_U = -2147482532,
        ViewProp_Outline_Max_V = -2147482531,

        ViewProp_Pinned = -2147482530,

        ViewProp_Right_Direction_X = -2147482529,
        ViewProp_Right_Direction_Y = -2147482528,
        ViewProp_Right_Direction_Z = -2147482527,
        ViewProp_Up_Direction_X = -2147482526,
        ViewProp_Up_Direction_Y = -2147482525,
        ViewProp_Up_Direction_Z = -2147482524,
        ViewProp_View_Direction_X = -2147482523,
        ViewProp_View_Direction_Y = -2147482522,
        ViewProp_View_Direction_Z = -2147482521,

        ViewProp_View_Type = -2147482520,
        ViewProp_View_Title = -2147482519,

        //
        // Family Properties
        //
        FamProp_Family_Unique_ID = -2147482651,
        /// <summary>
        /// The family unique ID above is int.MinValue + 997. It sits just below the family type ID
        /// (+998) and the instance ID (+999), outside the family band that starts here at +1200.
        /// </summary>
        FamProp_Curtain_Panel_Horizontal_Spacing = -2147482448,
        FamProp_Curtain_Panel_Tile_Pattern = -2147482447,
        FamProp_Curtain_Panel_Vertical_Spacing = -2147482446,
        FamProp_Family_Placement_Type = -2147482445,

        FamProp_Is_Conceptual_Mass_Family = -2147482444,
        FamProp_Is_Curtain_Panel_Family = -2147482443,
        FamProp_Is_Editable = -2147482442,
        FamProp_Is_InPlace = -2147482441,
        FamProp_Is_System_Family = -2147482440,

        FamProp_Family_Name = -2147482439,
        FamProp_Show_Spatial_Element_Calculation_Point = -2147482438,
        FamProp_Structural_Material_Type = -2147482437,
        FamProp_View_Specific = -2147482436,

        //
        // Family Type Properties
        //
        FamTypeProp_Family_Type_Unique_ID = -2147482650,

        /// <summary>
        /// The type unique ID shares the +997 to +999 slots with the family and instance IDs rather
        /// than sitting in the +1300 band.
        /// </summary>
        FamTypeProp_Type_Name = -2147482348,

        //
        // Material Properties
        //
        MaterialProp_Red = -2147482248,
        MaterialProp_Green = -2147482247,
        MaterialProp_Blue = -2147482246,
        /// <summary>
        /// Class is +1406, but it is declared between the main colour values (+1400 to +1402) and
        /// the cut pattern colours (+1403 to +1405). Declaration order therefore differs from value
        /// order, so nothing should rely on member order to sort or iterate these codes.
        /// </summary>
        MaterialProp_Class = -2147482242,
        MaterialProp_Cut_Pattern_Color_Red = -2147482245,
        MaterialProp_Cut_Pattern_Color_Green = -2147482244,
        MaterialProp_Cut_Pattern_Color_Blue = -2147482243,
        MaterialProp_Material_Name = -2147482241,
        MaterialProp_Surface_Pattern_Color_Red = -2147482240,
        MaterialProp_Surface_Pattern_Color_Green = -2147482239,
        MaterialProp_Surface_Pattern_Color_Blue = -2147482238,

        //
        // Level Properties
        //
        LevelProp_Pinned = -2147482148,

        LevelProp_Plane_Reference_Global_Point_X = -2147482147,
        LevelProp_Plane_Reference_Global_Point_Y = -2147482146,
        LevelProp_Plane_Reference_Global_Point_Z = -2147482145,

        LevelProp_Plane_Reference_UV_Point_U = -2147482144,
        LevelProp_Plane_Reference_UV_Point_V = -2147482143,
        LevelProp_Plane_Reference_Type = -2147482142,

        LevelProp_Project_Elevation = -2147482141,

        //
        // Group Instance Properties
        //
        GroupInstProp_Position_X = -2147481648,
        GroupInstProp_Position_Y = -2147481647,
        GroupInstProp_Position_Z = -2147481646,
        GroupInstProp_Coordinate_Project_X = -2147481645,
        GroupInstProp_Coordinate_Project_Y = -2147481644,
        GroupInstProp_Coordinate_Project_Z = -2147481643,
        GroupInstProp_Coordinate_Project_Start_X = -2147481642,
        GroupInstProp_Coordinate_Project_Start_Y = -2147481641,
        GroupInstProp_Coordinate_Project_Start_Z = -2147481640,
        GroupInstProp_Coordinate_Project_End_X = -2147481639,
        GroupInstProp_Coordinate_Project_End_Y = -2147481638,
        GroupInstProp_Coordinate_Project_End_Z = -2147481637,

        //
        // TextNote Properties
        //
        TextNoteProp_Text = -2147481548,
        TextNoteProp_Height = -2147481547,
        TextNoteProp_Width = -2147481546,
        TextNoteProp_Align = -2147481545,
        TextNoteProp_Position_X = -2147481544,
        TextNoteProp_Position_Y = -2147481543,
        TextNoteProp_Position_Z = -2147481542,

        //
        // ImportInstance Properties
        //
        CADImportLink_Is_Linked = -2147481498,
        CADImportLink_Path = -2147481497,
        CADImportLink_Absolute_Path = -2147481496,

        //
        // RevitLinkType Properties
        //
        RevitLinkType_Path = -2147481348,
        RevitLinkType_Absolute_Path = -2147481347,

        //
        // Viewport Properties
        //
        Viewport_View_Id = -2147481248,

        //
        // Area Properties
        //
        Area_Area_Scheme_Name = -2147481148,

        //
        // Schedule Properties
        //
        Schedule_Schedule_Category = -2147481048,
        Schedule_Has_Embedded_Schedule = -2147481047,
        Schedule_Include_Linked_Files = -2147481046,
        Schedule_Is_Embedded = -2147481045,
        Schedule_Is_Key_Schedule = -2147481044,
        Schedule_Is_Itemized = -2147481043,
        Schedule_Is_Material_TakeOff = -2147481042,
        Schedule_Is_Internal_Keynote_Schedule = -2147481041,
        Schedule_Is_Title_Block_Revision_Schedule = -2147481040,
        Schedule_Key_Schedule_Parameter_Name = -2147481039,
        Schedule_Field_Count = -2147481038,

        //
        // Import and Link Category Properties
        //
        ImportAndLink_Absolute_Path = -2147480948,
        ImportAndLink_Relative_Path = -2147480947,
        ImportAndLink_Path_Type = -2147480946,
        ImportAndLink_File_Size_in_Bytes = -2147480945,
        ImportAndLink_Linked_File_Status = -2147480944,
        ImportAndLink_External_File_Reference_Type = -2147480943,
        ImportAndLink_Local_Alias = -2147480942,
        ImportAndLink_External_File_Last_Modified_Time = -2147480941,
        ImportAndLink_Is_Linked = -2147480940,
        ImportAndLink_Attachment_Type = -2147480939,
        ImportAndLink_Is_View_Specific = -2147480938,
        ImportAndLink_Host_View_Name = -2147480937,
        ImportAndLink_Single_Host_View_ElementID = -2147480936,
        ImportAndLink_Referencing_Sheet_Name = -2147480935,
        ImportAndLink_Referencing_Sheet_Number = -2147480934,
        ImportAndLink_Workset_Name = -2147480933,
        ImportAndLink_Is_Pinned = -2147480932,
        ImportAndLink_Link_Type_Display_Name = -2147480931,
        ImportAndLink_Is_Import_Instance = -2147480930,

    } // enum ProjectVirtualParameter

    /// <summary>
    /// These element IDs are int.MinValue + 10000 and + 10001. They lie well past every
    /// ProjectVirtualParameter code, so the two sets of numbers do not overlap.
    /// </summary>
    public enum ProjectVirtualFamilyElementID
    {
        /// <summary>
        /// ElementId for the virtual import family element which represents an import.
        /// </summary>
        ImportAndLink_ImportFamilyDefinitionID = -2147473648,

        /// <summary>
        /// ElementId for the virtual link family element which represents an link.
        /// </summary>
        ImportAndLink_LinkFamilyDefinitionID = -2147473647,
    }

    /// <summary>
    /// No explicit values are given, so ProjectFile is 0 and FamilyFile is 1. Reordering or
    /// inserting members changes these numbers.
    /// </summary>
    public enum SnapshotType
    {
        ProjectFile,
        FamilyFile
    }

    /// <summary>
    /// Codes count down from int.MaxValue so they stay out of the range used by real categories,
    /// which includes -1.
    /// </summary>
    public enum VirtualCategory
    {
        /// <summary>
        /// An otherwise valid but invalid BuiltInCategory for virtual category processing.
        /// </summary>
        /// <remarks>
        /// We need to make the BuiltinCategory Invalid = -1 but it is used to denote other categories so we will 
        /// use the not quite as Invalid = int.MaxValue which isn't used as a valid BuiltInCategory.
        /// </remarks>
        Invalid = int.MaxValue,

        /// <summary>
        /// Virtual category assigned to raw selected categories of type "Unrecognized".
        /// </summary>
        CADImportOrLink = 2147483646,

        /// <summary>
        /// Virtual category assigned to Revit selected categories of type "Other".
        /// </summary>
        ImportOrLink = 2147483645,

        /// <summary>
        /// Virtual category of keynote tables (schedules of keynotes).
        /// </summary>
        KeynoteTables = 2147483644,
    }
}

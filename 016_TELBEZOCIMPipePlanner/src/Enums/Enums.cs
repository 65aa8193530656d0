/*
 * Named choice sets for pipe-network tools: part and network kinds, sort order, unit kinds, how
 * worksheets are written, measurement points, number display format, attribute classification,
 * catchment column layout and which worksheets to cover. Many members carry a DescriptionAttribute
 * with user-facing text that differs from the member name, such as "Crown/Obvert" for Crown. No
 * enum sets explicit values, so each member's integer value is its position from zero and the
 * first member is the default.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.PipePlanner.Enums
{
    public enum NetworkType
    {
        Pipe,
        Structure,
        Both,
        PressurePipe,
        PressureFitting,
        PressureAppurtenance
    }

    /// <summary>
    /// Display text on these two members gives the spaced labels "Pipe Network" and "Pressure
    /// Network".
    /// </summary>
    public enum PipeNetworkType
    {
        [Description("Pipe Network")]
        PipeNetwork,
        [Description("Pressure Network")]
        PressureNetwork
    }

    /// <summary>
    /// None is last, so default(SortOrder) is Asc (value 0), not None (value 2).
    /// </summary>
    public enum SortOrder
    {
        Asc,
        Desc,
        None
    }

    /// <summary>
    /// Unknown is value 0, so an unassigned UnitType reads as Unknown rather than any real unit
    /// kind.
    /// </summary>
    public enum UnitType
    {
        Unknown,
        Distance,
        Dimension,
        Elevation,
        Coordinates,
        Angle,
        Time,
        Area,
        Station,
        Pressure
    }
    public enum SheetWritingOptions
    {
        [Description("Create new sheet")]
        NewSheet,
        [Description("Write to existing sheet")]
        ExistingSheet
    }

    public enum Measurement
    {
        [Description("Invert ")]
        Invert,
        [Description("Top")]
        Top,
        [Description("Crown/Obvert")]
        Crown,
        [Description("Bottom")]
        Bottom
    }

    /// <summary>
    /// Default (value 0) means drawing precision; each other member's value is one more than its
    /// decimal places, e.g. Two is value 3 with pattern "0.00".
    /// </summary>
    public enum Precision
    {
        [Description("Use drawing precision")]
        Default,
        [Description("0")]
        Zero,
        [Description("0.0")]
        One,
        [Description("0.00")]
        Two,
        [Description("0.000")]
        Three,
        [Description("0.0000")]
        Four,
        [Description("0.00000")]
        Five,
        [Description("0.000000")]
        Six,
        [Description("0.0000000")]
        Seven,
        [Description("0.00000000")]
        Eight,
    }

    /// <summary>
    /// The descriptions pair the two separators, e.g. Comma is described "Comma/Period".
    /// </summary>
    public enum Digitgroup
    {
        [Description("Period/Comma")]
        Period,
        [Description("Comma/Period")]
        Comma
    }

    public enum Capitalization
    {
        [Description("None")]
        None,
        [Description("All caps")]
        All,
        [Description("Lowercase")]
        Lower,
        [Description("Sentence case")]
        Sentence,
        [Description("Title case")]
        Title
    }

    public enum RangeType
    {
        [Description("Fixed")]
        Fixed,
        [Description("Custom")]
        Custom
    }

    public enum AttributeType
    {
        System,
        Custom
    }

    public enum AttributeDataType
    {
        StringAttribute,
        DoubleAttribute,
        IntegerAttribute,
        BooleanAttribute
    }

    /// <summary>
    /// Custom is the last group, value 13, after the thirteen named property groups.
    /// </summary>
    public enum AttributeGroup
    {
        General,
        Geometry,
        Resize_Behaviour,
        Hydraulic_Properties,
        PartData,
        Rules,
        Pipe_In,
        Pipe_Out,
        Insert_Rim_Behaviour,
        Sump_Behaviour,
        Extended_Data,
        Calculated_Fields,
        Catchment,
        Custom
        
    }
    public enum PressureNetworkAttributeGroup
    {
        General,
        Geometry,
        PartData
    }

    /// <summary>
    /// Chooses between merging catchment properties and giving each catchment its own columns.
    /// </summary>
    public enum CatchmentPropSettings
    {
        [Description("Combine catchment properties")]
        CombineProp,
        [Description("Use separate columns for each catchment")]
        SeperateProp

    }

    /// <summary>
    /// All is value 0, so the default covers every pressure part worksheet.
    /// </summary>
    public enum PressureNetworkWorkSheet
    {
        All,
        PressurePipe,
        PressureFitting,
        PressureAppurtenance
    }

    /// <summary>
    /// All is value 0, so the default selects both the Structure and Pipe sheets.
    /// </summary>
    public enum WorkbookSheet
    {
        All,
        Structure,
        Pipe
    }
}

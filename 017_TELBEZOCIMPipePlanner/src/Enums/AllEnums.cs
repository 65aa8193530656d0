/*
 * Enumerations shared across the add-in for attribute typing and grouping, text formatting
 * options, network and sheet selection, sorting and unit kinds. Members carrying
 * System.ComponentModel Description attributes have a readable caption attached, which code
 * reading that attribute can show instead of the member name. Values start at 0 in declaration
 * order, so the first member of each enum is its default.
 */
using TELBEZO.CIM.PipePlanner.ViewModels;
using System.ComponentModel;

namespace TELBEZO.CIM.PipePlanner.Enums
{
    public enum AttributeDataType
    {
        StringAttribute,
        DoubleAttribute,
        IntegerAttribute,
        BooleanAttribute
    }

    /// <summary>
    /// Underscored names such as Pipe_In are the identifiers themselves, so ToString() returns them
    /// with the underscore.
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

    public enum AttributeType
    {
        System, Custom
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

    public enum CatchmentPropSettings
    {
        [Description("Combine catchment properties")]
        CombineProp,
        [Description("Use separate columns for each catchment")]
        SeperateProp
    }


    public enum Digitgroup
    {
        [Description("Period/Comma")]
        Period,
        [Description("Comma/Period")]
        Comma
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

    public enum NetworkType
    {
        Pipe,
        Structure,
        Both,
        PressurePipe,
        PressureFitting,
        PressureAppurtenance
    }

    public enum PipeNetworkType
    {
        [Description("Pipe Network")]
        PipeNetwork,
        [Description("Pressure Network")]
        PressureNetwork
    }

    /// <summary>
    /// Default takes 0, so each digit member's value is one above its digit count: (int)Two is 3
    /// and (int)Eight is 9.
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
        Eight
    }

    public enum PressureNetworkAttributeGroup
    {
        General,
        Geometry,
        PartData
    }

    public enum PressureNetworkWorkSheet
    {
        All,
        PressurePipe,
        PressureFitting,
        PressureAppurtenance,
    }

    public enum RangeType
    {
        [Description("Fixed")]
        Fixed,
        [Description("Custom")]
        Custom
    }

    public enum SheetWritingOptions
    {
        [Description("Create new sheet")]
        NewSheet,
        [Description("Write to existing sheet")]
        ExistingSheet
    }

    /// <summary>
    /// None is last, so default(SortOrder) is Asc, not None.
    /// </summary>
    public enum SortOrder
    {
        Asc,
        Desc,
        None
    }

    /// <summary>
    /// Unknown is first, so an unset UnitType field reads as Unknown.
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

    /// <summary>
    /// All comes first, so an unset value of this enum means All.
    /// </summary>
    public enum WorkbookSheet
    {
        All, Structure, Pipe
    }
}

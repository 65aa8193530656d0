/*
 * Enumerations used across the planner for attribute data types and groups, text and number
 * formatting, measurement references, network and sheet selection, and sort order. Members with a
 * Description attribute carry display text that can be read through System.ComponentModel.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.PipePlanner.Enums
{
	public enum AttributeDataType
	{
		StringAttribute,
		DoubleAttribute,
		IntegerAttribute,
		/// <summary>
		/// The explicit 3 equals the position this member would get anyway, so each of the four
		/// members keeps a distinct value.
		/// </summary>
		BooleanAttribute=3
	}

	public enum AttributeGroup
	{
		/// <summary>
		/// Every group has a fixed integer value from 0 to 30, so adding or reordering members must
		/// not change the existing numbers.
		/// </summary>
		General=0,
		Geometry=1,
		Resize_Behaviour=2,
		Hydraulic_Properties=3,
		PartData=4,
		Rules=5,
		Pipe_In=6,
		Pipe_Out=7,
		Insert_Rim_Behaviour=8,
		Sump_Behaviour=9,
		Extended_Data=10,
		Calculated_Fields=11,
		Catchment=12,
		Custom=13,
		Attributes=14,
		Common=15,
		Covers=16,
		HydraulicAndQuantities=17,
		PipeConstruction=18,
		PipeHydraulics=19,
		PipePartSizing=20,
		PipeProperties=21,
		PipeWaterQuality=22,
		ReadOnly=23,
		Structure=24,
		StructureConstruction=25,
		StructureHydraulics=26,
		StructurePartSizing=27,
		StructureProperties=28,
		StructureWaterQuality=29,
		UserDefined=30
	}

	public enum AttributeType
	{
		System,
		Custom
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
		/// <summary>
		/// None is last, so the default value of this enum (zero) is Pipe, not None; SortOrder
		/// behaves the same, defaulting to Asc.
		/// </summary>
		Pipe,
		Structure,
		Both,
		None
	}

	public enum Precision
	{
		/// <summary>
		/// Default is zero and Zero through Eight run 1 to 9, so the number of decimal places is
		/// the value minus one: Three has value 4 and shows "0.000".
		/// </summary>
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

	public enum SortOrder
	{
		Asc,
		Desc,
		None
	}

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
		Station
	}

	public enum WorkbookSheet
	{
		All,
		Structure,
		Pipe,
		PipeNetwork,
		Unknown,
		ExcelView
	}
}

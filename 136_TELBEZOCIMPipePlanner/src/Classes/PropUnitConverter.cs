/*
 * Reads the unit settings of the active Civil 3D drawing and caches them in static fields. For
 * each quantity it keeps the unit, a short label and a factor. AnalyzeOfCurentDrawing is the one
 * method that fills them. For each quantity it turns the setting's enum name into text, maps that
 * text to a unit through a lowercase alias switch, picks a label through a parallel switch, and
 * then derives the factor. Until it runs, the fields hold preset defaults (inches for length, feet
 * for the other linear quantities, radians, minutes, square feet) with factors of 1.0. FormatAngle
 * reuses the angle helpers to turn a value given in a named angle unit into radians text.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.Settings;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	#region Class: PropUnitConverter
	partial class PropUnitConverter
	{
		#region --[Access]--

		#region  ->[Static]
		/// <summary>
		/// These are factors from drawing units to each quantity's unit, filled by
		/// AnalyzeOfCurentDrawing through UnitsConverter.GetConversionFactor. The angle, time and
		/// area factors come instead from GetConverterToRadians, GetConverterToSeconds and
		/// GetAreaConvertRate. All stay 1.0 until the first analysis.
		/// </summary>
		internal static double s_DrawingToLengthConverter = 1.0;
		internal static double s_DrawingToDistanceConverter = 1.0;
		internal static double s_DrawingToElevationConverter = 1.0;
		internal static double s_DrawingToCoordinateConverter = 1.0;
		internal static double s_DrawingAngleConverter = 1.0;
		internal static double s_DrawingTimeConverter = 1.0;
		internal static double s_DrawingToStationConverter = 1.0;
		internal static double s_DrawingAreaConverter = 1.0;
		#endregion //<-[Static]
		#endregion //<-[Access]

		#region --[Property]--

		#region  ->[Static]
		/// <summary>
		/// This is the cached unit per quantity. Each default matches its label default in the
		/// string table below (Inches with "IN", Feet with "FT"), so unit and label agree before
		/// any analysis.
		/// </summary>
		internal static UnitsValue s_LengthUnit = UnitsValue.Inches;
		internal static UnitsValue s_DistanceUnit = UnitsValue.Feet;
		internal static UnitsValue s_ElevationUnit = UnitsValue.Feet;
		internal static UnitsValue s_CoordinateUnit = UnitsValue.Feet;
		internal static AngleUnitType s_AngleUnit = AngleUnitType.Radians;
		internal static TimeUnitType s_TimeUnit = TimeUnitType.Minurtes;
		internal static AreaUnitType s_AreaUnit = AreaUnitType.SquareFeet;

		/// <summary>
		/// These station settings are copied from the drawing's station ambient settings; the
		/// precision is stored as an int.
		/// </summary>
		internal static UnitsValue s_StationUnit = UnitsValue.Feet;
		internal static StationFormatType s_StationFormatType = StationFormatType.MeterDynamic;
		internal static int s_StationFormatTypePrecision = 2;
		internal static StationDelimiterCharacterType s_StationDelimiterCharacterType = StationDelimiterCharacterType.Plus;
		internal static StationDelimiterPositionType s_StationDelimiterPositionType = StationDelimiterPositionType.Behind;
		#endregion //<-[Static]

		#region  ->[String Table for UnitType]

		/// <summary>
		/// These are the short labels for each quantity. They become empty when GetAngleUnitStr,
		/// GetTimeUnitStr or GetUnitStr find no match, while the area label falls back to "ft2"
		/// instead.
		/// </summary>
		internal static string s_UnitStr_Angle = "Radians";
		internal static string s_UnitStr_Time = "minute";
		internal static string s_UnitStr_Area = "ft2";
		internal static string s_UnitStr_Length = "IN";
		internal static string s_UnitStr_Distance = "FT";
		internal static string s_UnitStr_Elevation = "FT";
		internal static string s_UnitStr_Coordinate = "FT";
		internal static string s_UnitStr_Station = "FT";

		#endregion

		#endregion //<-[Property]

		#region --[Method]--

		#region  ->[Static]
		/// <summary>
		/// Overwrites every cached field from CivilApplication.ActiveDocument, so it must run after
		/// the drawing of interest is active and before the cached values are read. Each linear
		/// quantity follows the same three steps: enum name to UnitsValue, name to label, and
		/// drawing-to-unit factor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		internal static void AnalyzeOfCurentDrawing()
		{
			var settingsDrawing = CivilApplication.ActiveDocument.Settings.DrawingSettings;

			// The drawing unit goes through the same alias switch, and every linear factor below
			// uses it as its source unit. An unrecognised name here gives UnitsValue.Undefined as
			// the source for all of them.
			var _DrawingUnit = ToUnitsValue(settingsDrawing.UnitZoneSettings.DrawingUnits.ToString());

			// The length unit is taken from the Dimension ambient setting.
			var _LengthUnit = ((SettingsAmbient.SettingsUnitNumber<LinearUnitType>)settingsDrawing.AmbientSettings.Dimension).Unit.Value.ToString();
			s_LengthUnit = ToUnitsValue(_LengthUnit);
			s_UnitStr_Length = GetUnitStr(_LengthUnit);
			s_DrawingToLengthConverter = UnitsConverter.GetConversionFactor(_DrawingUnit, s_LengthUnit);

			var _DistanceUnit = ((SettingsAmbient.SettingsUnitNumber<LinearUnitType>)settingsDrawing.AmbientSettings.Distance).Unit.Value.ToString();
			s_DistanceUnit = ToUnitsValue(_DistanceUnit);
			s_UnitStr_Distance = GetUnitStr(_DistanceUnit);
			s_DrawingToDistanceConverter = UnitsConverter.GetConversionFactor(_DrawingUnit, s_DistanceUnit);

			var _ElevationUnit = ((SettingsAmbient.SettingsUnitNumber<LinearUnitType>)settingsDrawing.AmbientSettings.Elevation).Unit.Value.ToString();
			s_ElevationUnit = ToUnitsValue(_ElevationUnit);
			s_UnitStr_Elevation = GetUnitStr(_ElevationUnit);
			s_DrawingToElevationConverter = UnitsConverter.GetConversionFactor(_DrawingUnit, s_ElevationUnit);

			var _CoordinateUnit = ((SettingsAmbient.SettingsUnitNumber<LinearUnitType>)settingsDrawing.AmbientSettings.Coordinate).Unit.Value.ToString();
			s_CoordinateUnit = ToUnitsValue(_CoordinateUnit);
			s_UnitStr_Coordinate = GetUnitStr(_CoordinateUnit);
			s_DrawingToCoordinateConverter = UnitsConverter.GetConversionFactor(_DrawingUnit, s_CoordinateUnit);

			var _AngleUnit = ((SettingsAmbient.SettingsUnitFormatNumber<AngleUnitType, AngleFormatType>)settingsDrawing.AmbientSettings.Angle).Unit.Value.ToString();
			s_AngleUnit = ToAngleUnitType(_AngleUnit);
			s_UnitStr_Angle = GetAngleUnitStr(_AngleUnit);
			// This is not a factor from drawing units; it is the divisor that turns a value in
			// this angle unit into radians.
			s_DrawingAngleConverter = GetConverterToRadians(s_AngleUnit);

			var _TimeUnit = CivilApplication.ActiveDocument.Settings.DrawingSettings.AmbientSettings.Time.Unit.Value.ToString();
			s_TimeUnit = ToTimeUnitType(_TimeUnit);
			s_UnitStr_Time = GetTimeUnitStr(_TimeUnit);
			// The time factor is seconds per unit, for example 60 for minutes.
			s_DrawingTimeConverter = GetConverterToSeconds(s_TimeUnit);

			var _StationUnit = ((SettingsAmbient.SettingsUnitFormatNumber<LinearUnitType, StationFormatType>)settingsDrawing.AmbientSettings.Station).Unit.Value.ToString();
			s_StationUnit = ToUnitsValue(_StationUnit);
			s_UnitStr_Station = GetUnitStr(_StationUnit);
			s_DrawingToStationConverter = UnitsConverter.GetConversionFactor(_DrawingUnit, s_StationUnit);
			// Format, precision, delimiter character and delimiter position are kept for station
			// text, and none of them affects the station factor.
			s_StationFormatType = ((SettingsAmbient.SettingsUnitFormatNumber<LinearUnitType, StationFormatType>)settingsDrawing.AmbientSettings.Station).Format.Value;
			s_StationFormatTypePrecision = (int)settingsDrawing.AmbientSettings.Station.Precision.Value;
			s_StationDelimiterCharacterType = settingsDrawing.AmbientSettings.Station.StationDelimiterCharacter.Value;
			s_StationDelimiterPositionType = settingsDrawing.AmbientSettings.Station.StationDelimiterPosition.Value;

			// The area unit comes from the ambient Area of the alignment settings, not from the
			// drawing ambient settings used above.
			var _AreaUnit = ((((SettingsAmbient.SettingsUnitNumber<AreaUnitType>)((SettingsAmbient)CivilApplication.ActiveDocument.Settings.GetSettings<SettingsAlignment>()).Area).Unit.Value.ToString()));
			s_AreaUnit = ToAreaUnitType(_AreaUnit);
			s_UnitStr_Area = GetAreaUnitStr(_AreaUnit);
			s_DrawingAreaConverter = GetAreaConvertRate(s_AreaUnit);
		}

		#region ->[GetString]
		/// <summary>
		/// Matches the name after lowercasing and trimming it, and several spellings share one
		/// result. Any other text, including an empty string, gives SquareFeet.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		internal static AreaUnitType ToAreaUnitType(string valueOfAreaUnitType)
		{
			switch (valueOfAreaUnitType.ToLower().Trim())
			{
				case ("acre (us)"):
					return AreaUnitType.UsAcres;

				case ("acre (us survey)"):
					return AreaUnitType.SurveyAcres;

				case ("hectare"):
					return AreaUnitType.Hectares;

				case ("square feet (us)"):
				case ("square feet"):
				case ("square ft"):
					return AreaUnitType.SquareFeet;

				case ("square meters"):
				case ("square m"):
					return AreaUnitType.SquareMeters;

				case ("square miles"):
				case ("square mile"):
					return AreaUnitType.SquareMiles;

				case ("square yards"):
				case ("square yrd"):
					return AreaUnitType.SquareYards;
			}

			return AreaUnitType.SquareFeet;
		}

		/// <summary>
		/// Matches one spelling per unit, and any other text gives "ft2".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		private static string GetAreaUnitStr(string valueOfAreaUnitType)
		{
			switch (valueOfAreaUnitType.ToLower().Trim())
			{
				case ("acre (us)"): return "Us";
				case ("acre (us survey)"): return "Survey";
				case ("hectare"): return "ha";
				case ("square feet (us)"): return "ft2";
				case ("square meters"): return "m2";
				case ("square miles"): return "mile2";
				case ("square yards"): return "yd2";
			}
			return "ft2";
		}

		/// <summary>
		/// Any name not listed gives Minurtes, the same as the field default.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		internal static TimeUnitType ToTimeUnitType(string valueOfTimeUnitType)
		{
			switch (valueOfTimeUnitType.ToLower().Trim())
			{
				case ("hours"):
					return TimeUnitType.Hours;

				case ("minutes"):
					return TimeUnitType.Minurtes;

				case ("seconds"):
					return TimeUnitType.Seconds;

				case ("shours"):
					return TimeUnitType.ShortHours;

				case ("sminutes"):
					return TimeUnitType.ShortMinutes;
			}

			return TimeUnitType.Minurtes;
		}

		/// <summary>
		/// Any name not listed gives Radians, so "radians" itself needs no case.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		internal static AngleUnitType ToAngleUnitType(string valueOfAngleUnitType)
		{
			switch (valueOfAngleUnitType.ToLower().Trim())
			{
				case ("degrees (360)"):
				case ("degrees"):
				case ("degree"):
					return AngleUnitType.Degrees;

				case ("decimal degrees"):
				case ("grads"):
					return AngleUnitType.Grads;
			}

			return AngleUnitType.Radians;
		}

		/// <summary>
		/// Any name not listed gives an empty label.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		private static string GetAngleUnitStr(string valueOfAngleUnitType)
		{
			switch (valueOfAngleUnitType.ToLower().Trim())
			{
				case ("degrees (360)"): return "Degrees";
				case ("decimal degrees"): return "Grads";
				case ("radians"): return "Radians";
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns seconds per unit, so 2 hours times 3600 gives 7200 seconds. Any value not listed
		/// gives 60.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		internal static double GetConverterToSeconds(TimeUnitType valueOfTimeUnitType)
		{
			switch (valueOfTimeUnitType)
			{
				case TimeUnitType.Hours: return 3600.0;
				case TimeUnitType.Minurtes: return 60.0;
				case TimeUnitType.Seconds: return 1.0;
				case TimeUnitType.ShortHours: return 0;
				case TimeUnitType.ShortMinutes: return 0;
			}

			return 60.0;
		}

		/// <summary>
		/// Any name not listed gives an empty label.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		private static string GetTimeUnitStr(string valueOfTimeUnitType)
		{
			switch (valueOfTimeUnitType.ToLower().Trim())
			{
				case ("hours"): return "hour";
				case ("minutes"): return "minute";
				case ("seconds"): return "second";
				case ("shours"): return "ShortHour";
				case ("sminutes"): return "ShortMinutes";
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns how many square drawing units make one unit of the given area type. That is
		/// square feet when the drawing unit is Feet, and square meters for every other drawing
		/// unit. For example, Hectares gives 107639 in a feet drawing and 10000 in a meter drawing.
		/// SquareFeet gives 0.09290304 in a meter drawing. Types without a case give 1. It reads
		/// the active document on every call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		internal static double GetAreaConvertRate(AreaUnitType valueOfAreaUnitType)
		{
			var _DrawingUnit = CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
			switch (valueOfAreaUnitType)
			{
				case AreaUnitType.UsAcres:
					return _DrawingUnit == DrawingUnitType.Feet ? (43560.0) : (4047.0);

				case AreaUnitType.Hectares:
					return _DrawingUnit == DrawingUnitType.Feet ? (107639.0) : (10000.0);

				case AreaUnitType.SquareFeet:
					return _DrawingUnit == DrawingUnitType.Feet ? (1.0) : (0.09290304);

				case AreaUnitType.SquareMeters:
					return _DrawingUnit == DrawingUnitType.Feet ? (10.764) : (1.0);

				case AreaUnitType.SquareMiles:
					return _DrawingUnit == DrawingUnitType.Feet ? (27880000) : (2590000);

				case AreaUnitType.SquareYards:
					return _DrawingUnit == DrawingUnitType.Feet ? (9) : (0.83612736);
			}

			return 1;
		}
		#endregion

		#region ->[ConvertToUnit]
		/// <summary>
		/// This is the shared alias table for linear units. Input is lowercased and trimmed, so "
		/// Feet" and "FT" both give Feet. Anything unmatched, including an empty string, gives
		/// Undefined.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		internal static UnitsValue ToUnitsValue(string valueOfUnit)
		{
			switch (valueOfUnit.ToLower().Trim())
			{
				case ("cms"):
				case ("cm"):
				case ("centimeters"):
				case ("centimeter"):
					return UnitsValue.Centimeters;

				case ("feet"):
				case ("f"):
				case ("ft"):
				case ("foot"):
					return UnitsValue.Feet;

				case ("inch"):
				case ("inches"):
				case ("in"):
				case ("i"):
					return UnitsValue.Inches;

				case ("kilometers"):
				case ("kilometer"):
				case ("kilometres"):
				case ("km"):
				case ("kms"):
				case ("k"):
					return UnitsValue.Kilometers;

				case ("meter"):
				case ("meters"):
				case ("metre"):
				case ("metres"):
				case ("m"):
					return UnitsValue.Meters;

				case ("decimeter"):
				case ("decimeters"):
				case ("dm"):
					return UnitsValue.Decimeters;

				case ("mile"):
				case ("miles"):
				case ("mi"):
				case ("miless"):
					return UnitsValue.Miles;

				case ("mm"):
				case ("mms"):
				case ("millimeters"):
				case ("millimeter"):
				case ("millimetres"):
					return UnitsValue.Millimeters;

				case ("yard"):
				case ("yards"):
				case ("yd"):
				case ("yrd"):
					return UnitsValue.Yards;

				default:
					return UnitsValue.Undefined;
			}
		}

		/// <summary>
		/// Uses the same aliases as ToUnitsValue but returns uppercase labels, so a recognised name
		/// always yields a unit and a label that match. Unmatched text gives an empty string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		private static string GetUnitStr(string valueOfUnit)
		{
			switch (valueOfUnit.ToLower().Trim())
			{
				case ("cms"):
				case ("cm"):
				case ("centimeters"):
				case ("centimeter"):
					return "CM";

				case ("inch"):
				case ("inches"):
				case ("in"):
				case ("i"):
					return "IN";

				case ("feet"):
				case ("f"):
				case ("ft"):
				case ("foot"):
					return "FT";

				case ("kilometers"):
				case ("kilometer"):
				case ("kilometres"):
				case ("km"):
				case ("kms"):
				case ("k"):
					return "KM";

				case ("meter"):
				case ("meters"):
				case ("metre"):
				case ("metres"):
				case ("m"):
					return "M";

				case ("decimeter"):
				case ("decimeters"):
				case ("dm"):
					return "DM";

				case ("mile"):
				case ("miles"):
				case ("mi"):
				case ("miless"):
					return "MI";

				case ("mm"):
				case ("mms"):
				case ("millimeters"):
				case ("millimeter"):
				case ("millimetres"):
					return "MM";

				case ("yard"):
				case ("yards"):
				case ("yd"):
				case ("yrd"):
					return "YRD";
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns units per radian: 180/π ≈ 57.2958 for degrees and 200/π ≈ 63.662 for grads.
		/// Dividing a value by it gives radians, so 90 / 57.2958 ≈ 1.5708. Radians and any other
		/// type give 1.0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		internal static double GetConverterToRadians(AngleUnitType valueOfAngleUnitType)
		{
			switch (valueOfAngleUnitType)
			{
				case AngleUnitType.Degrees:
					return (180.0 / System.Math.PI);

				case AngleUnitType.Grads:
					return (200.0 / System.Math.PI);
			}

			return 1.0;
		}

		/// <summary>
		/// Converts angle text in the given unit into radians text. Empty or whitespace input
		/// returns an empty string. The unit name passes through ReplaceBracsToBlank before it is
		/// matched by ToAngleUnitType.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] //コール先INLINE展開対応外
		internal static string FormatAngle(string eventToDoubleValue, string valueToAngleUnitType)
		{
			if (string.IsNullOrWhiteSpace(eventToDoubleValue))
				return string.Empty;

			var _AngleUnitType = ToAngleUnitType(valueToAngleUnitType.ReplaceBracsToBlank());
			// A radians value is returned exactly as given, without parsing. Any other unit is
			// parsed with ToGetDouble, divided by the factor and formatted with the default double
			// ToString. For example, "180" in degrees gives 180 / 57.2958 ≈ 3.14159.
			if (AngleUnitType.Radians != _AngleUnitType)
			{
				var _Convert = GetConverterToRadians(_AngleUnitType);
				eventToDoubleValue = ((eventToDoubleValue.ToGetDouble() / _Convert).ToString());
			}

			return eventToDoubleValue;
		}
		#endregion //<-[ConvertToUnit]

		#endregion //<-[Static]
		#endregion //<-[Method]
	}
	#endregion //<-[Class: PropUnitConverter]
}

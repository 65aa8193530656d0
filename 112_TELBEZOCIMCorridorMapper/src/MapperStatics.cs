/*
 * Holds program-wide constants for the corridor mapper as public static fields: display strings
 * fetched from Localization by resource key, path separator characters, and the Civil 3D and
 * AutoCAD object types grouped by target kind. Every value comes from a static field initializer,
 * so all of them are computed once, in textual order, the first time any member of the class is
 * touched, and are not recomputed afterward. None of the fields is readonly, so any caller can
 * replace a value for the whole process.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.CorridorMapper.Classes;

namespace TELBEZO.CIM.CorridorMapper
{
	public class MapperStatics
	{
		public static string CurrentDrawing = Localization.GetString("Settings_FileOption_CurrentDrawing");
		public static string AllDrawings = Localization.GetString("Settings_FileOption_AllDrawings");

		/// <summary>
		/// Both separators hold the same character but are independent fields; changing one leaves
		/// the other at '|', so code splitting AutoCAD nesting paths and code splitting the
		/// mapper's own paths would then use different characters.
		/// </summary>
		public static char AutoCADNestingPathSeparator = '|';
		public static char NestingPathSeparator = '|';

		public static string CorridorMapperGUIDKey = Localization.GetString( "Job_UniqueJobIdentifierKeyword" );
		public static string StorageManagerAuthKey = Localization.GetString( "StorageManager_AuthKey" );

		public static string Seperator = Localization.GetString("General_Seperator");
		public static string CorridorMapper = Localization.GetString("General_CorridorMapper");
		public static string None = Localization.GetString("General_None");
		public static string Varies = Localization.GetString("General_Varies");

		public static string NoBaselineFilter = Localization.GetString("General_NoBaseFilter");
		public static string NoRegionFilter = Localization.GetString("General_NoRegionFilter");

		public static string TargetTypeSurface = Localization.GetString( "Type_Surface" );
		public static string TargetTypeWidthOffset = Localization.GetString( "Type_WidthOffset" );
		public static string TargetTypeSlopeElevation = Localization.GetString( "Type_SlopeElevation" );

		public static string WidthOffsetTab = Localization.GetString( "Object_Tab_Width_Offset" );
		public static string LayerTab = Localization.GetString( "Object_Tab_Layer" );

		public static string LinkCellToolTipText = Localization.GetString( "ToolTip_LinkCell" );

		/// <summary>
		/// Each list calls Localization.GetString again for keys that the single-name fields below
		/// also use, so, for example, the Alignment entry here and the Alignment field hold equal
		/// text. The lists are mutable List instances shared by every caller, so an Add or Remove
		/// affects all users.
		/// </summary>
		public static List < string > WidthOffsetObjectTypeStrings = new List<string> { Localization.GetString( "Object_Type_Alignment" ), Localization.GetString( "Object_Type_FeatureLine" ), Localization.GetString( "Object_Type_Polyline" ), Localization.GetString( "Object_Type_SurveyFigure" ) };
		public static List < string > SlopeElevationObjectTypeStrings = new List<string> { Localization.GetString( "Object_Type_FeatureLine" ), Localization.GetString( "Object_Type_Polyline3d" ), Localization.GetString( "Object_Type_Profile" ), Localization.GetString( "Object_Type_SurveyFigure" ) };
		public static List < string > SurfaceObjectTypeStrings = new List<string> { Localization.GetString( "Object_Type_GridSurface" ), Localization.GetString( "Object_Type_TinSurface" ) };

		public static string Alignment = Localization.GetString( "Object_Type_Alignment" );
		public static string FeatureLine = Localization.GetString( "Object_Type_FeatureLine" );
		public static string GridSurface = Localization.GetString( "Object_Type_GridSurface" );
		public static string Polyline = Localization.GetString( "Object_Type_Polyline" );
		public static string Polyline3d = Localization.GetString( "Object_Type_Polyline3d" );
		public static string Profile = Localization.GetString( "Object_Type_Profile" );
		public static string SurveyFigure = Localization.GetString( "Object_Type_SurveyFigure" );
		public static string TinSurface = Localization.GetString( "Object_Type_TinSurface" );

		public static string LayerFilterPlaceholderText = Localization.GetString( "Filter_Placeholder_Layer" );
		public static string StyleFilterPlaceholderText = Localization.GetString( "Filter_Placeholder_Style" );
		public static string SurfaceAssignmentFilterPlaceholderText = Localization.GetString( "Filter_Placeholder_SurfaceAssignment" );
		public static string SubassemblyFilterPlaceholderText = Localization.GetString( "Filter_Placeholder_Subassembly" );

		/// <summary>
		/// These arrays group object classes by target kind: Polyline, Polyline3d, FeatureLine and
		/// SurveyFigure appear in both the width-offset and slope-elevation arrays, while Alignment
		/// is only in the first and Profile only in the second. Their count and order differ from
		/// the string lists above, so an index into one is not an index into the other.
		/// </summary>
		public static Type[] objectTypesForSurfaceTargets = new Type[] { typeof( Autodesk.Civil.DatabaseServices.GridSurface ), typeof( Autodesk.Civil.DatabaseServices.TinSurface ) };
		public static Type[] objectTypesForWidthOffsetTargets = new Type[] { typeof( Autodesk.AutoCAD.DatabaseServices.Polyline ), typeof( Autodesk.AutoCAD.DatabaseServices.Polyline3d ), typeof( Autodesk.Civil.DatabaseServices.FeatureLine ), typeof( Autodesk.Civil.DatabaseServices.SurveyFigure ), typeof( Autodesk.Civil.DatabaseServices.Alignment ) };
		public static Type[] objectTypesForSlopeElevationTargets = new Type[] { typeof( Autodesk.AutoCAD.DatabaseServices.Polyline ), typeof( Autodesk.AutoCAD.DatabaseServices.Polyline3d ), typeof( Autodesk.Civil.DatabaseServices.FeatureLine ), typeof( Autodesk.Civil.DatabaseServices.SurveyFigure ), typeof( Autodesk.Civil.DatabaseServices.Profile ) };

		public static Type AlignmentType = typeof( Autodesk.Civil.DatabaseServices.Alignment );
		public static Type FeatureLineType = typeof( Autodesk.Civil.DatabaseServices.FeatureLine );
		public static Type GridSurfaceType = typeof( Autodesk.Civil.DatabaseServices.GridSurface );
		public static Type PolylineType = typeof( Autodesk.AutoCAD.DatabaseServices.Polyline );
		public static Type Polyline3DType = typeof( Autodesk.AutoCAD.DatabaseServices.Polyline3d );
		public static Type ProfileType = typeof( Autodesk.Civil.DatabaseServices.Profile );
		public static Type SurveyFigureType = typeof( Autodesk.Civil.DatabaseServices.SurveyFigure );
		public static Type TinSurfaceType = typeof( Autodesk.Civil.DatabaseServices.TinSurface );

		/// <summary>
		/// This array reads the Type fields above, so it must stay after them: static initializers
		/// run in textual order, and moving it earlier would fill it with nulls. It lists each of
		/// the eight types once, unlike the per-target arrays, which overlap.
		/// </summary>
		public static Type[] selectableObjectTypes =
		{
			AlignmentType,
			FeatureLineType,
			GridSurfaceType,
			PolylineType,
			Polyline3DType,
			ProfileType,
			SurveyFigureType,
			TinSurfaceType
		};
	}
}

/*
 * Reads settings from the active Civil 3D drawing and caches a few of them for the rest of the
 * add-in. Static accessors return the current document, editor, units and styles.
 * InitializeVolumeUnits stores a volume conversion factor, a unit label and a sign format in
 * shared static fields, so it must run before any code reads them. The default surface style and
 * the breakline settings each fall back to another source when the drawing lookup fails. Object
 * gathering scans model space for polylines, feature lines and survey figures, then opens each one
 * with its layer to build filter criteria.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.EarthworkProcessor;
using TELBEZO.CIM.EarthworkProcessor.Classes.Bundles;
using TELBEZO.CIM.EarthworkProcessor.Classes.Extraction;
using TELBEZO.CIM.EarthworkProcessor.Console.FileIO;
using TELBEZO.CIM.EarthworkProcessor.Controllers;
using TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.Views;

namespace TELBEZO.CIM.EarthworkProcessor
{
	internal partial class EarthworkProcessor : AddinHelper
	{
		/// <summary>
		/// Name suffix, beginning with " - ", added to a base name to mark the subgrade volume
		/// surface.
		/// </summary>
		internal const string SubgradeVolSurface = " - SUBGRADE (VOL)";

		internal const string StrippingVolSurface = " - STRIPPING (VOL)";

		/// <summary>
		/// Set only by InitializeVolumeUnits; if the drawing's volume unit is not cubic feet, cubic
		/// meters or cubic yards, this field and VolumeUnit keep their earlier values.
		/// </summary>
		internal static double VolumeFactor;

		internal static string VolumeUnit;

		internal static Sign VolumeSign;

		internal static Dictionary<string, string> NameMap1;

		internal static Dictionary<string, string> NameMap2;

		internal static Dictionary<string, string> NameMap3;

		internal static Autodesk.AutoCAD.ApplicationServices.Document GetDocument()
		{
			return Application.DocumentManager.CurrentDocument;
		}

		internal static CivilDocument GetCivilDocument()
		{
			return CivilApplication.ActiveDocument;
		}

		/// <summary>
		/// Uses MdiActiveDocument, while GetDocument uses CurrentDocument.
		/// </summary>
		internal static Editor GetEditor()
		{
			return Application.DocumentManager.MdiActiveDocument.Editor;
		}

		internal static string GetLinearPrecision()
		{
			// Returns the LUPREC value, the number of decimal places for linear units, as a
			// string; for example 3 becomes "3".
			return GetDocument().Database.Luprec.ToString();
		}

		internal static DrawingUnitType GetDrawingUnits()
		{
			return GetCivilDocument().Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
		}

		internal static Handle GetDefaultSurfaceStyleHandle()
		{
			return FindDefaultSurfaceStyleHandle();
		}

		/// <summary>
		/// Tries the listed style names in order and returns the handle of the first one the lookup
		/// provider knows, so list order sets priority. If none match, it opens the drawing's
		/// default surface style inside a read transaction. Any exception gives the default Handle,
		/// so callers should treat that value as "no style found".
		/// </summary>
		private static Handle FindDefaultSurfaceStyleHandle()
		{
			try
			{
				IEnumerable<TELBEZO.CIM.EarthworkProcessor.DataProvider.LookupItem> enumerable = new SurfaceStylesLookupProvider().OMBBAODNAFMJCKJIOHOEACPDBPDDFECHDKMJ();
				string[] array = new string[]
				{
					" Design Surface Style",
					" Design Surface Pressure Surf Stl",
					"Contours-1 Pt Int",
					"Contours-1.2.5 ft Int",
					" Design and Subgrade Existing Surface Style 1 FT Intervals",
					" Subgrade Entity/Bt Lines Surface Style",
					" Conc Top-Sub Bt Trench Surface Style",
					" PVC Pipe Surface Style",
					"Slope  and  Contours - 2'/10'"
				};
				for (int num = 0; num < array.Length; num++)
				{
					string str = array[num];
					TELBEZO.CIM.EarthworkProcessor.DataProvider.LookupItem lookupItem = enumerable.FirstOrDefault((TELBEZO.CIM.EarthworkProcessor.DataProvider.LookupItem item) => item.Name == str);
					if (lookupItem != null)
					{
						return lookupItem.Handle;
					}
				}
				using (GetDocument().Database.TransactionManager.StartTransaction())
				{
					// The transaction is needed because GetObject opens the style record; the
					// using block ends it once the handle has been read.
					return GetCivilDocument().Settings.GetSettings<SettingsSurface>().Styles.SurfaceStyleId.Value.GetObject(OpenMode.ForRead).Handle;
				}
			}
			catch
			{
			}
			return default(Handle);
		}

		internal static string GetDefaultTextStyle()
		{
			return GetCivilDocument().Styles.LabelStyles.DefaultLabelStyle.Label.TextStyle.Value;
		}

		internal static BreaklineSettings BreaklineSettings
		{
			get
			{
				return ReadBreaklineSettings();
			}
		}

		/// <summary>
		/// Runs on every read of BreaklineSettings, so each access reflects the drawing's current
		/// command settings. If reading fails, it returns the breakline settings stored in the
		/// user's saved add-in settings.
		/// </summary>
		private static BreaklineSettings ReadBreaklineSettings()
		{
			try
			{
				using (GetDocument().Database.TransactionManager.StartTransaction())
				{
					SettingsCmdAddSurfaceBreaklines settings = GetCivilDocument().Settings.GetSettings<SettingsCmdAddSurfaceBreaklines>();
					return new BreaklineSettings
					{
						SuppDistanceCheck = settings.DataOptions.ApplySupplementing.Value,
						SuppDistance = settings.DataOptions.SupplementingDistance.Value,
						SuppMidOrdDistance = settings.DataOptions.MidOrdinateDistance.Value,
						WeedingDistanceCheck = settings.DataOptions.ApplyWeeding.Value,
						WeedingDistance = settings.DataOptions.WeedingDistance.Value,
						WeedingAngleCheck = settings.DataOptions.ApplyWeeding.Value,
						WeedingAngle = settings.DataOptions.WeedingAngle.Value * 57.29577951308232
					};
				}
			}
			catch
			{
			}
			return UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().EarthworkProcessorSettings.BreaklineSettings;
		}

		internal static void InitializeVolumeUnits()
		{
			// Picks a factor for volumes in drawing units. With Feet drawings, cubic yards use
			// 1/27, so 27 ft³ gives 1 CY. Non-feet drawings are taken as metric, so 1 m³ gives
			// 1.308 CY or 35.315 FT3.
			VolumeUnitType value = GetCivilDocument().Settings.DrawingSettings.AmbientSettings.Volume.Unit.Value;
			if (value != VolumeUnitType.CubicFoot)
			{
				if (value != VolumeUnitType.CubicMeter)
				{
					if (value == VolumeUnitType.CubicYard)
					{
						EarthworkProcessor.VolumeFactor = ((GetDrawingUnits() == DrawingUnitType.Feet) ? 0.037037037037037035 : 1.308);
						EarthworkProcessor.VolumeUnit = "CY";
					}
				}
				else
				{
					EarthworkProcessor.VolumeFactor = ((GetDrawingUnits() == DrawingUnitType.Feet) ? 0.02831657935721365 : 1.0);
					EarthworkProcessor.VolumeUnit = "M3";
				}
			}
			else
			{
				EarthworkProcessor.VolumeFactor = ((GetDrawingUnits() == DrawingUnitType.Feet) ? 1.0 : 35.315);
				EarthworkProcessor.VolumeUnit = "FT3";
			}
			// Any sign type other than BracketNegative, SignAlways or SignNegative maps to
			// SuffixCutFill.
			SignType value2 = GetCivilDocument().Settings.DrawingSettings.AmbientSettings.Volume.Sign.Value;
			if (value2 == SignType.BracketNegative)
			{
				EarthworkProcessor.VolumeSign = Sign.BracketNegative;
			}
			else if (value2 == SignType.SignAlways)
			{
				EarthworkProcessor.VolumeSign = Sign.SignAlways;
			}
			else if (value2 != SignType.SignNegative)
			{
				EarthworkProcessor.VolumeSign = Sign.SuffixCutFill;
			}
			else
			{
				EarthworkProcessor.VolumeSign = Sign.SignNegative;
			}
		}

		internal static string GetAreaUnit()
		{
			return GetCivilDocument().Settings.DrawingSettings.AmbientSettings.Area.Unit.Value.ToString();
		}

		internal static string GetVolumeUnitName()
		{
			return GetCivilDocument().Settings.DrawingSettings.AmbientSettings.Volume.Unit.Value.ToString();
		}

		internal static string GetDistanceUnit()
		{
			return GetCivilDocument().Settings.DrawingSettings.AmbientSettings.Distance.Unit.Value.ToString();
		}

		/// <summary>
		/// Builds a new list on each call, so the unit strings match the drawing's ambient settings
		/// at call time. The second argument numbers the columns from 0 to 15 in display order.
		/// </summary>
		internal static List<DataColumn> GetDataColumns()
		{
			return new List<DataColumn>
			{
				new DataColumn("Id", 0, true),
				new DataColumn("Index", 1, true),
				new DataColumn("Depth", 2, true),
				new DataColumn("Area3Dmod", 3, false),
				new DataColumn("Area2Dmod", 4, false),
				new DataColumn("ElevationMax", 5, false),
				new DataColumn("ElevationMin", 6, false),
				new DataColumn("Sta", 7, true, GetDistanceUnit(), true, false),
				new DataColumn("Offset", 8, true, null, false, false),
				new DataColumn("Cut", 9, true, null, false, false),
				new DataColumn("Fill", 10, true, GetVolumeUnitName(), true, false),
				new DataColumn("Volume Net", 11, true, GetVolumeUnitName(), true, false),
				new DataColumn("Volume Gross", 12, true, GetVolumeUnitName(), true, true),
				new DataColumn("X", 13, true, GetDistanceUnit(), false, false),
				new DataColumn("Y", 14, true, GetVolumeUnitName(), true, false),
				new DataColumn("Area", 15, true, GetAreaUnit(), false, false)
			};
		}

		/// <summary>
		/// Keeps the candidates whose GetFilterCriteria result is not null. ToArray forces the
		/// query to run at once, while the transaction is still open.
		/// </summary>
		internal static ObjectId[] GetFilteredObjectIds(Database database, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, FilterSettings filterSettings)
		{
			return GetCandidateObjectIds(database, transaction).Select(delegate(ObjectId objectId)
			{
				Autodesk.AutoCAD.DatabaseServices.Transaction trans = transaction;
				return new
				{
					Id = objectId,
					Criteria = EarthworkProcessor.GetFilterCriteria(trans, objectId)
				};
			}).Where(entry => entry.Criteria != null)
				.Select(entry => entry.Id)
				.ToArray<ObjectId>();
		}

		/// <summary>
		/// The class test uses exact equality, so only these three classes qualify and derived
		/// classes return null. Polylines carry only layer data. Feature lines and survey figures
		/// also carry name, style and site name. Site stays null when the object has no site. Each
		/// opened object is disposed before the method returns.
		/// </summary>
		private static FilterCriteria GetFilterCriteria(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, ObjectId objectId)
		{
			if (objectId.ObjectClass.Equals(RXObject.GetClass(typeof(Polyline))))
			{
				using (Polyline polyline = transaction.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN<Polyline>(objectId, OpenMode.ForRead))
				{
					using (LayerTableRecord layerTableRecord = transaction.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN<LayerTableRecord>(polyline.LayerId, OpenMode.ForRead))
					{
						return new FilterCriteria(layerTableRecord);
					}
				}
			}
			if (objectId.ObjectClass.Equals(RXObject.GetClass(typeof(FeatureLine))))
			{
				using (FeatureLine featureLine = transaction.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN<FeatureLine>(objectId, OpenMode.ForRead))
				{
					using (LayerTableRecord layerTableRecord2 = transaction.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN<LayerTableRecord>(featureLine.LayerId, OpenMode.ForRead))
					{
						string site = null;
						if (!featureLine.SiteId.IsNull)
						{
							using (Site site2 = transaction.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN<Site>(featureLine.SiteId, OpenMode.ForRead))
							{
								site = site2.Name;
							}
						}
						return new FilterCriteria(layerTableRecord2)
						{
							ObjectName = featureLine.Name,
							ObjectStyle = featureLine.StyleName,
							Site = site
						};
					}
				}
			}
			if (objectId.ObjectClass.Equals(RXObject.GetClass(typeof(SurveyFigure))))
			{
				using (SurveyFigure surveyFigure = transaction.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN<SurveyFigure>(objectId, OpenMode.ForRead))
				{
					using (LayerTableRecord layerTableRecord3 = transaction.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN<LayerTableRecord>(surveyFigure.LayerId, OpenMode.ForRead))
					{
						string site2 = null;
						if (!surveyFigure.SiteId.IsNull)
						{
							using (Site site3 = transaction.GABAOCNEKNCGIAKOHOOPLJLLDAPFJPPKELIN<Site>(surveyFigure.SiteId, OpenMode.ForRead))
							{
								site2 = site3.Name;
							}
						}
						return new FilterCriteria(layerTableRecord3)
						{
							ObjectName = surveyFigure.Name,
							ObjectStyle = surveyFigure.StyleName,
							Site = site2
						};
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Filters by ObjectId.ObjectClass, so no entity is opened at this stage. The bundle opens
		/// the model space records for reading.
		/// </summary>
		private static IEnumerable<ObjectId> GetCandidateObjectIds(Database database, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			RXClass rxPolyClass = RXObject.GetClass(typeof(Polyline));
			RXClass rxFLineClass = RXObject.GetClass(typeof(FeatureLine));
			RXClass rxSurFigClass = RXObject.GetClass(typeof(SurveyFigure));
			List<ObjectId> result;
			using (ModelSpaceBundle modelSpaceBundle = transaction.OALIPHLBAHECOHEAPJIGKMCGIDMMBJCPFNFI(database, OpenMode.ForRead, OpenMode.ForRead))
			{
				// The results are copied into a list inside the using block so they still hold
				// after the bundle is disposed.
				result = (from objectId in modelSpaceBundle.KKOLBPFLDPLGIDEONPFIBBCCFJEHEBFCAJAO.Cast<ObjectId>()
				where objectId.ObjectClass.Equals(rxPolyClass) || objectId.ObjectClass.Equals(rxFLineClass) || objectId.ObjectClass.Equals(rxSurFigClass)
				select objectId).ToList<ObjectId>();
			}
			return result;
		}
	}
}

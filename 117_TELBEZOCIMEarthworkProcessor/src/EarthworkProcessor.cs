/*
 * Reads Civil 3D drawing settings, including volume, area and length units, the volume sign
 * format, the default label text style, the current layer, a surface style and the breakline
 * options, and exposes them as static members of the processor. It also gathers the model-space
 * polylines, feature lines and survey figures that match a set of filter settings. FetchEntities
 * lists candidates through GetAllSelectableEntities, then builds a FilterCriteria for each through
 * GetFilterCriteria and keeps those that match. UnitFactor, VolumeUnit and SignStatus are plain
 * static fields that only HandleUnits assigns, so HandleUnits must run before they are read.
 */
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.EarthworkProcessor.Classes.Bundles;
using TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.Wpf.Shared;
using System;
using System.Linq;
using System.Windows.Threading;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;


using Civil = Autodesk.Civil;
using AutodeskAcad = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AutoCAD = Autodesk.AutoCAD.ApplicationServices;
using DBServices = Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;
using TELBEZO.Util.LoggingTools;
using Autodesk.Civil.DatabaseServices.Styles;


namespace TELBEZO.CIM.EarthworkProcessor
{
	internal partial class EarthworkProcessor : ProgressReporter
	{
		internal const string SubgradeVolSurface = @" - SUBGRADE (VOL)";
		internal const string StrippingVolSurface = @" - STRIPPING (VOL)";

		/// <summary>
		/// Resolves from the document manager's current document, while Editor below uses
		/// MdiActiveDocument.
		/// </summary>
		internal static Autodesk.AutoCAD.ApplicationServices.Document CurrentAcDocument => AutodeskAcad.DocumentManager.CurrentDocument;
		internal static CivilDocument CurrentCDocument => CivilApplication.ActiveDocument;

		internal static double UnitFactor;
		internal static string VolumeUnit;
		internal static Sign SignStatus;

		internal static Dictionary<string, string> FirstLookup;
		internal static Dictionary<string, string> SecondLookup;
		internal static Dictionary<string, string> ThirdLookup;

		/// <summary>
		/// Linear unit precision of the drawing database, returned as a string.
		/// </summary>
		internal static string Precision => CurrentAcDocument.Database.Luprec.ToString();

		internal static DrawingUnitType DrawingUnits => CurrentCDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;

		#region ======== STORAGE CURRENT DOCUMENT SECTION ========

		internal static TELBEZO.AutoCAD.Storage.Models.StorageBag CurrentDocumentStorage;

		#endregion

		internal static Editor Editor => AutodeskAcad.DocumentManager.MdiActiveDocument.Editor;

		/// <summary>
		/// Text style name taken from the document's default label style. The label styles
		/// collection has to be cast to LabelStylesNode to reach it.
		/// </summary>
		internal static string LabelStyle
		{
			get
			{
				return ((LabelStylesNode)CurrentCDocument.Styles.LabelStyles).DefaultLabelStyle.Label.TextStyle.Value;
			}
		}

		public static string Layer
		{
			get
			{
				// Opens the layer record named by Clayer (the current layer) read-only and returns
				// its name.
				using (var trans = CurrentAcDocument.Database.TransactionManager.StartTransaction())
				{
					var layer = trans.GetObject(CurrentAcDocument.Database.Clayer, DBServices.OpenMode.ForRead) as DBServices.LayerTableRecord;
					trans.Commit();

					return layer.Name;
				}
			}
		}

		/// <summary>
		/// Handle of the first preferred surface style found among the drawing's surface styles,
		/// tried in list order. If none is found, the default style from the surface settings is
		/// used. Any exception gives the default Handle.
		/// </summary>
		internal static DBServices.Handle Surface
		{
			get
			{
				try
				{
					var surfaces = new SurfaceStylesLookupProvider().GetLookup();

					var list = new[]
						{
							StringResources.Get(1302),
							StringResources.Get(1326),
							StringResources.Get(1348),
							StringResources.Get(1372),
							StringResources.Get(1396),
							StringResources.Get(1414),
							StringResources.Get(1432),
							StringResources.Get(1450),
							StringResources.Get(1466)
						};

					foreach (var item in list)
					{
						var i = surfaces.FirstOrDefault(e => e.DisplayValue == item);
						if (i != null)
							return i.Handle;
					}

					// Calling ObjectId.GetObject needs an active top transaction. This one only
					// reads and is never committed.
					using (CurrentAcDocument.Database.TransactionManager.StartTransaction())
					{
						return CurrentCDocument.Settings.GetSettings<SettingsSurface>().Styles.SurfaceStyleId.Value.GetObject(DBServices.OpenMode.ForRead).Handle;
					}
				}

				catch
				{
					return default(DBServices.Handle);
				}
			}
		}

		/// <summary>
		/// Falls back to the user's saved breakline settings if any read from the add-breaklines
		/// command settings throws.
		/// </summary>
		internal static BreaklineSettings BreaklineSettings
		{
			get
			{
				try
				{
					var settings = CurrentCDocument.Settings.GetSettings<SettingsCmdAddSurfaceBreaklines>();

					return new BreaklineSettings
					{
						SuppDistanceCheck = settings.DataOptions.ApplySupplementing.Value,
						SuppDistance = settings.DataOptions.SupplementingDistance.Value,
						SuppMidOrdDistance = settings.DataOptions.MidOrdinateDistance.Value,
						WeedingDistanceCheck = settings.DataOptions.ApplyWeeding.Value,
						WeedingDistance = settings.DataOptions.WeedingDistance.Value,
						WeedingAngleCheck = settings.DataOptions.ApplyWeeding.Value,
						WeedingAngle = settings.DataOptions.WeedingAngle.Value * 180 / Math.PI
					};
				}

				catch
				{
					return UserSettings.Get().EarthworkProcessorSettings.BreaklineSettings;
				}
			}
		}

		/// <summary>
		/// Fills UnitFactor and VolumeUnit from the ambient volume unit. The factor also depends on
		/// whether the drawing units are feet. A volume unit outside the three cases leaves both
		/// fields unchanged from any earlier call.
		/// </summary>
		internal static void HandleUnits()
		{
			switch (((SettingsAmbient.SettingsUnitNumber<VolumeUnitType>)CurrentCDocument.Settings.DrawingSettings.AmbientSettings.Volume).Unit.Value)
			{
				case VolumeUnitType.CubicFoot:
					UnitFactor = CurrentCDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits == DrawingUnitType.Feet ? 1 : 35.315;
					VolumeUnit = StringResources.Get(1476);
					break;

				case VolumeUnitType.CubicMeter:
					UnitFactor = CurrentCDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits == DrawingUnitType.Feet ? 0.02831657935721365 : 1;
					VolumeUnit = StringResources.Get(1496);
					break;

				case VolumeUnitType.CubicYard:
					UnitFactor = CurrentCDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits == DrawingUnitType.Feet ? 0.037037037037037035 : 1.308;
					VolumeUnit = StringResources.Get(1514);
					break;

				default:
					break;
			}

			// The same ambient volume setting is read again, this time cast as unitless to reach
			// its sign format.
			switch (((SettingsAmbient.SettingsUnitlessNumber)TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.CurrentCDocument.Settings.DrawingSettings.AmbientSettings.Volume).Sign.Value)
			{
				case Civil.SignType.SignAlways:
					SignStatus = Sign.SignAlways;
					break;

				case Civil.SignType.SignNegative:
					SignStatus = Sign.SignNegative;
					break;

				case Civil.SignType.BracketNegative:
					SignStatus = Sign.BracketNegative;
					break;

				// Every sign type not listed above, including any added later, maps to
				// SuffixCutFill.
				default:
					SignStatus = Sign.SuffixCutFill;
					break;
			}
		}

		/// <summary>
		/// Enum names of the ambient area, volume and distance units, used as unit captions in the
		/// info table columns.
		/// </summary>
		internal static string AreaUnit
		{
			get
			{
				return ((SettingsAmbient.SettingsUnitNumber<AreaUnitType>)CurrentCDocument.Settings.DrawingSettings.AmbientSettings.Area).Unit.Value.ToString();
			}
		}

		internal static string VolUnit
		{
			get
			{
				return ((SettingsAmbient.SettingsUnitNumber<VolumeUnitType>)CurrentCDocument.Settings.DrawingSettings.AmbientSettings.Volume).Unit.Value.ToString();
			}
		}

		internal static string LenUnit
		{
			get
			{
				return ((SettingsAmbient.SettingsUnitNumber<LinearUnitType>)CurrentCDocument.Settings.DrawingSettings.AmbientSettings.Distance).Unit.Value.ToString();
			}
		}

		/// <summary>
		/// Builds a new list of sixteen column definitions on every call, with indices 0 to 15 in
		/// list order. Unit captions are read from the drawing at call time.
		/// </summary>
		internal static List<DataColumn> InfoTablesColumns()
		{
			return new List<DataColumn>
			{
				new DataColumn(StringResources.Get(1534), 0, true),
				new DataColumn(StringResources.Get(1546), 1, true),
				new DataColumn(StringResources.Get(1566), 2, true),
				new DataColumn(StringResources.Get(1586), 3, false),
				new DataColumn(StringResources.Get(1610), 4, false),
				new DataColumn(StringResources.Get(1648), 5, false),
				new DataColumn(StringResources.Get(1672), 6, false),
				new DataColumn(StringResources.Get(1710), 7, true, LenUnit, true, false),
				new DataColumn(StringResources.Get(1742), 8, true, null, false, false),
				new DataColumn(StringResources.Get(1766), 9, true, null, false, false),
				new DataColumn(StringResources.Get(1792), 10, true, VolUnit, true, false),
				new DataColumn(StringResources.Get(1802), 11, true, VolUnit, true, false),
				new DataColumn(StringResources.Get(1814), 12, true, VolUnit, true, true),
				new DataColumn(StringResources.Get(1824), 13, true, LenUnit, false, false),
				new DataColumn(StringResources.Get(1858), 14, true, VolUnit, true, false),
				new DataColumn(StringResources.Get(1894), 15, true, AreaUnit, false, false)
			};
		}

		/// <summary>
		/// The class test repeats the one in GetAllSelectableEntities. Because of it,
		/// GetFilterCriteria only ever receives one of the three types it handles and never reaches
		/// its null return. Each candidate is opened within the caller's transaction.
		/// </summary>
		internal static DBServices.ObjectId[] FetchEntities(DBServices.Database dwg, DBServices.Transaction trans, FilterSettings filterSettings)
		{
			return GetAllSelectableEntities(dwg, trans)
				.Where(o => o.ObjectClass.Equals(RXObject.GetClass(typeof(DBServices.Polyline))) ||
							o.ObjectClass.Equals(RXObject.GetClass(typeof(FeatureLine))) ||
							o.ObjectClass.Equals(RXObject.GetClass(typeof(SurveyFigure)))
					  )
				.Select(o => new {EntityId = o, FilterCriteria = GetFilterCriteria(trans, o) })
				.Where(e => e.FilterCriteria.IsMatch(filterSettings))
				.Select(e => e.EntityId)
				.ToArray();
		}

		/// <summary>
		/// Polylines give criteria built from their layer only. Feature lines and survey figures
		/// also fill in name, style and site.
		/// </summary>
		private static FilterCriteria GetFilterCriteria(DBServices.Transaction trans, DBServices.ObjectId entityId)
		{
			// Polyline specific
			if (entityId.ObjectClass.Equals(RXObject.GetClass(typeof(DBServices.Polyline))))
			{
				using (var poly = trans.GetObject<DBServices.Polyline>(entityId, DBServices.OpenMode.ForRead))
				using (var layer = trans.GetObject<DBServices.LayerTableRecord>(poly.LayerId, DBServices.OpenMode.ForRead))
					return new FilterCriteria(layer);
			}

			// Feature Line specific
			if (entityId.ObjectClass.Equals(RXObject.GetClass(typeof(FeatureLine))))
			{
				using (var featureLine = trans.GetObject<FeatureLine>(entityId, DBServices.OpenMode.ForRead))
				using (var layer = trans.GetObject<DBServices.LayerTableRecord>(featureLine.LayerId, DBServices.OpenMode.ForRead))
				{
					// Retrieve the site
					string site = null;
					// A feature line that is not assigned to a site keeps a null site, and the
					// placeholder "<site>" is used instead. The same happens if the site's name is
					// null.
					if (featureLine.SiteId != DBServices.ObjectId.Null)
					using (var siteObj = trans.GetObject<Site>(featureLine.SiteId, DBServices.OpenMode.ForRead))
						site = siteObj.Name;
					site = site ?? @"<site>";
					return new FilterCriteria(layer)
					{
						// Assign specific attributes
						ObjectName = featureLine.Name,
						ObjectStyle = featureLine.StyleName,
						Site = site
					};
				}
			}

			// Survey figure specific
			if (entityId.ObjectClass.Equals(RXObject.GetClass(typeof(SurveyFigure))))
			{
				using (var surFig = trans.GetObject<SurveyFigure>(entityId, DBServices.OpenMode.ForRead))
				using (var layer = trans.GetObject<DBServices.LayerTableRecord>(surFig.LayerId, DBServices.OpenMode.ForRead))
				{
					// Retrieve the site
					string site = null;
					// Same site handling as for feature lines. A survey figure with a null SiteId
					// is matched with Site "<site>".
					if (surFig.SiteId != DBServices.ObjectId.Null)
					using (var siteObj = trans.GetObject<Site>(surFig.SiteId, DBServices.OpenMode.ForRead))
						site = siteObj.Name;
					site = site ?? @"<site>";
					return new FilterCriteria(layer)
					{
						// Assign specific attributes
						ObjectName = surFig.Name,
						ObjectStyle = surFig.StyleName,
						Site = site
					};
				}
			}

			// Default
			return null;
		}

		/// <summary>
		/// Retrieves all the selectable entities in the Model Space.
		/// </summary>
		private static IEnumerable<DBServices.ObjectId> GetAllSelectableEntities(DBServices.Database dwg, DBServices.Transaction trans)
		{
			// Both the block table and model space are opened read-only through the bundle, which
			// is disposed when this method returns.
			using (var modelSpace = trans.GetModelSpaceBundle(dwg, DBServices.OpenMode.ForRead, DBServices.OpenMode.ForRead))
			{
				// flag the wanted subclasses
				var rxPolyClass = RXObject.GetClass(typeof(DBServices.Polyline));
				// Classes are tested on the ObjectId's ObjectClass, so entities of other types are
				// never opened.
				var rxFLineClass = RXObject.GetClass(typeof(FeatureLine));
				var rxSurFigClass = RXObject.GetClass(typeof(SurveyFigure));

				// ToList forces the enumeration while the model-space record is still open. A lazy
				// query returned from here would run only after the bundle had been disposed.
				return modelSpace.ModelSpace
					.Cast<DBServices.ObjectId>()
					.Where(e => e.ObjectClass.Equals(rxPolyClass) ||
					            e.ObjectClass.Equals(rxFLineClass) ||
					            e.ObjectClass.Equals(rxSurFigClass)
					       )
					.ToList();
			}
		}
	}
}

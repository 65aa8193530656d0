/*
 * Imports figure prefix definitions from DataTables into a named survey figure prefix database in
 * the active Civil 3D drawing. It creates the database, prefixes, layers, figure styles and sites
 * as they are needed. ImportFigurePrefixes ensures the database exists and commits that step. A
 * second transaction then finds the database by name, turns table rows into
 * CustomisedSurveyFigurePrefix objects through BuildCustomisedFigurePrefixList, writes each one
 * with ApplyFigurePrefix and removes the prefixes listed for deletion. Survey objects are reached
 * through the COM survey application, which each public method creates and initialises against the
 * running AutoCAD application; styles and sites go through the .NET Civil API in their own short
 * transactions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;

using Autodesk.AECC.Interop.Survey;
using Autodesk.AECC.Interop.UiSurvey;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using Civil = Autodesk.Civil.ApplicationServices;
using Draw = Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
	internal class FigurePrefixDatabaseFunctions
	{
		/// <summary>
		/// Reports whether a figure prefix database with exactly this name (case-sensitive Equals)
		/// exists in the active drawing; returns false when the collection is empty or no name
		/// matches.
		/// </summary>
		internal static bool DatabaseExists( string figurePrefixDatabaseName )
		{
			bool figurePrefixDatabaseExists = false;
			List<AeccSurveyFigurePrefixDatabase> figurePrefixDatabases = new List<AeccSurveyFigurePrefixDatabase>() ;

			using( Transaction documentTransaction = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction() )
			{
				// The survey COM object is created from the CLSID in
				// AppSelection.AutoCADComObject, and Init binds it to the running AutoCAD
				// application before ActiveDocument is read.
				AeccSurveyApplication aplCivil3D = (AeccSurveyApplication)Activator.CreateInstance( Type.GetTypeFromCLSID( new Guid( AppSelection.AutoCADComObject ) ) );
				aplCivil3D.Init( (Autodesk.AutoCAD.Interop.AcadApplication)( object )Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication );
				AeccSurveyDatabase databaseSurvey = ( AeccSurveyDatabase )( object )aplCivil3D.ActiveDocument.Database;
				AeccSurveyDocument activeDocumentSurvey = ( AeccSurveyDocument )( object )aplCivil3D.ActiveDocument;

				foreach ( AeccSurveyFigurePrefixDatabase currentFigurePrefixDatabase in databaseSurvey.FigurePrefixDatabases )
				{
					figurePrefixDatabases.Add( currentFigurePrefixDatabase ) ;
				}

				// Only reads happened, so aborting discards nothing; the names are compared
				// afterwards from the copied list.
				documentTransaction.Abort() ;
			}

			foreach ( AeccSurveyFigurePrefixDatabase currentFigurePrefixDatabase in figurePrefixDatabases )
			{
				if ( currentFigurePrefixDatabase.Name.Equals( figurePrefixDatabaseName ) )
				{
					figurePrefixDatabaseExists = true ;
					break;
				}
			}

			return figurePrefixDatabaseExists;
		}

		/// <summary>
		/// Rows are applied in a fixed order: the main table, then the delta table, then the
		/// deletions. Because prefixes are found or created by name, a delta row with the same name
		/// as a main row overwrites that row's settings. A name that appears in the delete table is
		/// removed even if it was just applied.
		/// </summary>
		internal static void ImportFigurePrefixes( string figurePrefixDatabaseName, bool overwriteItemStyles, DataTable figurePrefixDatabaseTable, DataTable templateDeltaTable = null, DataTable deleteFigurePrefixTable = null, DataTable deleteTemplateTable = null )
		{
			AeccSurveyApplication aplCivil3D = ( AeccSurveyApplication )Activator.CreateInstance( Type.GetTypeFromCLSID( new Guid( AppSelection.AutoCADComObject ) ) );
			aplCivil3D.Init( ( Autodesk.AutoCAD.Interop.AcadApplication )( object )Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication );
			AeccSurveyDatabase databaseSurvey = ( AeccSurveyDatabase )( object )aplCivil3D.ActiveDocument.Database;
			AeccSurveyDocument activeDocumentSurvey = ( AeccSurveyDocument )( object )aplCivil3D.ActiveDocument;

			using( Transaction documentTransaction = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction() )
			{
				// The database is created and committed in its own transaction before the second
				// transaction looks it up again by name.
				AeccSurveyFigurePrefixDatabase figurePrefixDatabase = CreateFigurePrefixDatabase( figurePrefixDatabaseName, activeDocumentSurvey );

				documentTransaction.Commit();
			}

			using( Transaction documentTransaction = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction() )
			{
				AeccSurveyFigurePrefixDatabases aeccSurveyFigurePrefixDatabases = activeDocumentSurvey.FigurePrefixDatabases;
				// Stays null if no database with this name is found in the collection.
				AeccSurveyFigurePrefixDatabase figurePrefixDatabase = null;
				foreach ( AeccSurveyFigurePrefixDatabase currentDatabase in aeccSurveyFigurePrefixDatabases )
				{
					if ( currentDatabase.Name.Equals( figurePrefixDatabaseName ) )
					{
						figurePrefixDatabase = currentDatabase;
						break;
					}
				}

				List<CustomisedSurveyFigurePrefix> figurePrefixes = BuildCustomisedFigurePrefixList( figurePrefixDatabaseTable, overwriteItemStyles );
				
				foreach ( CustomisedSurveyFigurePrefix currentFigurePrefix in figurePrefixes )
				{
					ApplyFigurePrefix( documentTransaction, currentFigurePrefix.Name, figurePrefixDatabase, currentFigurePrefix );
				}

				if ( templateDeltaTable != null )
				{
					List<CustomisedSurveyFigurePrefix> templatesChanged = BuildCustomisedFigurePrefixList( templateDeltaTable, overwriteItemStyles );

					foreach ( CustomisedSurveyFigurePrefix currentFigurePrefix in templatesChanged )
					{
						ApplyFigurePrefix( documentTransaction, currentFigurePrefix.Name, figurePrefixDatabase, currentFigurePrefix );
					}
				}

				if ( deleteFigurePrefixTable != null )
				{
					foreach ( DataRow currentRow in deleteFigurePrefixTable.Rows )
					{
						// Only the first column of each delete row is read, as the prefix name.
						DeleteFigurePrefix( figurePrefixDatabase, currentRow[ 0 ].ToString() );
					}
				}

				documentTransaction.Commit();
			}
		}

		/// <summary>
		/// Looks the prefix up with GetMatchedFigurePrefix and removes it from the database by its
		/// ID.
		/// </summary>
		private static void DeleteFigurePrefix( AeccSurveyFigurePrefixDatabase figurePrefixDatabase, string figurePrefixName )
		{
			AeccSurveyFigurePrefix figurePrefix = figurePrefixDatabase.GetMatchedFigurePrefix( figurePrefixName );
			figurePrefixDatabase.Remove( figurePrefix.ID );

		}

		/// <summary>
		/// Find-or-create: returns the existing database with this exact name, otherwise creates
		/// it, so repeated imports reuse one database instead of adding another.
		/// </summary>
		private static AeccSurveyFigurePrefixDatabase CreateFigurePrefixDatabase( string figurePrefixDatabaseName, AeccSurveyDocument activeDocumentSurvey )
		{
			AeccSurveyFigurePrefixDatabases aeccSurveyFigurePrefixDatabases = activeDocumentSurvey.FigurePrefixDatabases;
			AeccSurveyFigurePrefixDatabase figurePrefixDatabase = null;
			foreach ( AeccSurveyFigurePrefixDatabase currentDatabase in aeccSurveyFigurePrefixDatabases )
			{
				if ( currentDatabase.Name.Equals( figurePrefixDatabaseName ) )
				{
					figurePrefixDatabase = currentDatabase;
					break;
				}
			}

			if ( figurePrefixDatabase == null )
			{
				figurePrefixDatabase = aeccSurveyFigurePrefixDatabases.Create( figurePrefixDatabaseName );
			}

			return figurePrefixDatabase;
		}

		/// <summary>
		/// Same find-or-create pattern for a prefix inside the database, so re-importing a row
		/// updates the existing prefix rather than adding a second one with that name.
		/// </summary>
		private static AeccSurveyFigurePrefix CreateFigurePrefix( string figurePrefixName, AeccSurveyFigurePrefixDatabase figurePrefixDatabase )
		{
			AeccSurveyFigurePrefix figurePrefix = null;
			foreach ( AeccSurveyFigurePrefix currentFigurePrefix in figurePrefixDatabase )
			{
				if ( currentFigurePrefix.Name.Equals( figurePrefixName ) )
				{
					figurePrefix = currentFigurePrefix;
					break;
				}
			}

			if ( figurePrefix != null )
			{
				return figurePrefix;
			}

			figurePrefix = figurePrefixDatabase.Create( figurePrefixName );
			return figurePrefix;
		}

		/// <summary>
		/// The prefix is looked up by CodeName, not by currentFigurePrefix.Name; both callers pass
		/// the same value. The enabled flag becomes IsBreakline and the required flag becomes
		/// IsLotLine, and Save writes the changed properties to the prefix.
		/// </summary>
		internal static void ApplyFigurePrefix( Transaction documentTransaction, string CodeName, AeccSurveyFigurePrefixDatabase figurePrefixDatabase, CustomisedSurveyFigurePrefix currentFigurePrefix )
		{
			AeccSurveyFigurePrefix aeccSurveyFigurePrefix = CreateFigurePrefix( CodeName, figurePrefixDatabase );

			aeccSurveyFigurePrefix.IsBreakline = currentFigurePrefix.GetIsEnabled();
			aeccSurveyFigurePrefix.IsLotLine = currentFigurePrefix.GetIsRequired();
			aeccSurveyFigurePrefix.Layer = currentFigurePrefix.Layer;
			aeccSurveyFigurePrefix.Style = currentFigurePrefix.Style;
			aeccSurveyFigurePrefix.Site = currentFigurePrefix.Site;
			aeccSurveyFigurePrefix.Save();
		}

		/// <summary>
		/// Reads columns by position: 0 name, 1 breakline flag, 2 lot line flag, 3 layer, 4 style,
		/// 5 site; the flags are interpreted by Utils.IsExpectedValue. Building the list also
		/// changes the drawing, because missing layers, styles and sites are created as each row is
		/// read.
		/// </summary>
		private static List<CustomisedSurveyFigurePrefix> BuildCustomisedFigurePrefixList( DataTable figurePrefixDatabaseTable, bool overwriteItemStyles )
		{
			List<CustomisedSurveyFigurePrefix> figurePrefixes = new List<CustomisedSurveyFigurePrefix>();

			List<string> existingStyles = DrawingDetails.GetSurveyFigureStyleNames();

			foreach ( DataRow currentRow in figurePrefixDatabaseTable.Rows )
			{
				CustomisedSurveyFigurePrefix figurePrefix = new CustomisedSurveyFigurePrefix
				()
				{
					Name = currentRow[ 0 ].ToString()
				};

				figurePrefix.SetIsEnabled( Utils.IsExpectedValue( currentRow[ 1 ].ToString() ) );

				figurePrefix.SetIsRequired( Utils.IsExpectedValue( currentRow[ 2 ].ToString() ) );
				figurePrefix.Layer = currentRow[ 3 ].ToString();

				// Layer names are compared ignoring case and fetched again for every row, so a
				// layer created for an earlier row is found and not created twice.
				if ( !DrawingDetails.GetLayerNames().Contains( figurePrefix.Layer, StringComparer.OrdinalIgnoreCase ))
				{
					DrawingDetails.CreateLayer( figurePrefix.Layer ) ;
				}

				// Three cases, compared case-sensitively. A missing style with overwriting on is
				// created, with display set by layer. An existing style is used as is. A missing
				// style with overwriting off falls back to "(Standard)". For example, if "Fence"
				// is absent and overwrite is true, the first "Fence" row creates it. The list is
				// then refreshed, so a later "Fence" row takes the second branch.
				if ( !existingStyles.Contains( currentRow[ 4 ].ToString() ) & overwriteItemStyles )
				{

					figurePrefix.Style = currentRow[ 4 ].ToString();
					SetSurveyFigureStyleDisplayByLayer( figurePrefix.Style );
					existingStyles = DrawingDetails.GetSurveyFigureStyleNames();
				}
				else if ( existingStyles.Contains( currentRow[ 4 ].ToString() ) )
				{
					figurePrefix.Style = currentRow[ 4 ].ToString(); ;
				}
				else
				{
					figurePrefix.Style = "(Standard)";
				}

				figurePrefix.Site = currentRow[ 5 ].ToString();
				// The site list is read again for each row, so a site created for an earlier row
				// is not created again. A blank or whitespace site creates nothing, but the blank
				// value is still stored on the prefix.
				List<string> existingSites = DrawingDetails.GetSiteNames();

				if ( !string.IsNullOrWhiteSpace( figurePrefix.Site ) && !existingSites.Contains( figurePrefix.Site ) )
				{
					CreateSite( figurePrefix.Site );
				}

				figurePrefixes.Add( figurePrefix );
			}
			return figurePrefixes;
		}

		/// <summary>
		/// Adds a site with the given name to the active Civil document and commits it in a
		/// separate transaction.
		/// </summary>
		private static void CreateSite( string civilSite )
		{
			using ( Transaction siteTransaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction() )
			{
				Civil.CivilDocument drawing = Civil.CivilApplication.ActiveDocument;
				Autodesk.Civil.DatabaseServices.Site.Create( drawing, civilSite );
				siteTransaction.Commit();
			}
		}

		/// <summary>
		/// Adds a new survey figure style with this name and, for every plan, model, profile and
		/// section display type, sets colour to ByLayer (colour index 256) and linetype to ByBlock.
		/// Figures drawn with it then take their colour from the layer assigned on the prefix.
		/// </summary>
		private static void SetSurveyFigureStyleDisplayByLayer( string styleName )
		{
			using ( Transaction styleTransaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction() )
			{
				ObjectId newFigureId = global::Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Styles.SurveyFigureStyles.Add( styleName );
				global::Autodesk.Civil.DatabaseServices.Styles.SurveyFigureStyle newFigureStyle = styleTransaction.GetObject( newFigureId, OpenMode.ForWrite ) as global::Autodesk.Civil.DatabaseServices.Styles.SurveyFigureStyle;

				// If the added object cannot be read as a SurveyFigureStyle, its display settings
				// are left unchanged, but the transaction still commits the added style.
				if ( newFigureStyle != null )
				{
					foreach ( global::Autodesk.Civil.DatabaseServices.Styles.SurveyFigureDisplayType displayType in Enum.GetValues( typeof( global::Autodesk.Civil.DatabaseServices.Styles.SurveyFigureDisplayType ) ) )
					{
						Autodesk.Civil.DatabaseServices.Styles.DisplayStyle existingPlanStyle = newFigureStyle.GetDisplayStylePlan( displayType );
						existingPlanStyle.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex( Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, ( short )256 );
						existingPlanStyle.Linetype = "ByBlock";

						Autodesk.Civil.DatabaseServices.Styles.DisplayStyle existingModelStyle = newFigureStyle.GetDisplayStyleModel( displayType );
						existingModelStyle.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex( Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, ( short )256 );
						existingModelStyle.Linetype = "ByBlock";
					}

					foreach ( global::Autodesk.Civil.DatabaseServices.Styles.SurveyFigureProfileDisplayType displayType in Enum.GetValues( typeof( global::Autodesk.Civil.DatabaseServices.Styles.SurveyFigureProfileDisplayType ) ) )
					{
						Autodesk.Civil.DatabaseServices.Styles.DisplayStyle existingProfileStyle = newFigureStyle.GetDisplayStyleProfile( displayType );
						existingProfileStyle.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex( Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, ( short )256 );
						existingProfileStyle.Linetype = "ByBlock";
					}

					foreach ( global::Autodesk.Civil.DatabaseServices.Styles.SurveyFigureSectionDisplayType displayType in Enum.GetValues( typeof( global::Autodesk.Civil.DatabaseServices.Styles.SurveyFigureSectionDisplayType ) ) )
					{
						Autodesk.Civil.DatabaseServices.Styles.DisplayStyle existingSectionStyle = newFigureStyle.GetDisplayStyleSection( displayType );
						existingSectionStyle.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex( Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, ( short )256 );
						existingSectionStyle.Linetype = "ByBlock";
					}
				}

				styleTransaction.Commit();
			}
		}
	}
}

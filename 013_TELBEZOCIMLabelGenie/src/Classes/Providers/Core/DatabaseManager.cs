using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
	internal class DatabaseManager : IDisposable
	{
		public DatabaseManager(bool includeCurrent, IEnumerable<string> filenames)
		{
			#region Parameter Validation
			// A null list is treated as empty, leaving at most the current drawing.
			filenames = filenames ?? new string[0];
			#endregion Parameter Validation

			#region Set Public Property
			IncludeCurrentDrawing = includeCurrent;
			#endregion Set Public Property

			#region Set Databases
			//Initialize storage
			var existingDrawings = new List<DatabaseInfo>();
			var openedDrawings = new List<DatabaseInfo>();

			foreach (string file in filenames)
			{
				//Find related document in existing document
				Document doc = AcApp.DocumentManager.Cast<Document>().FirstOrDefault(item => item.Name.Equals(file));

				if (doc != null)
				{
					//Register existing files
					existingDrawings.Add(new DatabaseInfo(doc));
				}
				else
				{
					// A file that cannot be read is skipped, so AllDrawings can hold fewer entries
					// than filenames.
					try
					{
						// Database(false, true) creates an empty database with no document, which
						// ReadDwgFile then fills; it stays invisible to the user and to
						// DocumentManager.
						Database db = new Database(false, true);
						// NoShare keeps the file locked for writing until Dispose saves it and
						// calls CloseInput.
						db.ReadDwgFile(file, FileOpenMode.OpenForReadAndWriteNoShare, true, null);

						//Add file to list.
						openedDrawings.Add(new DatabaseInfo(db));
					}
					catch
					{ /*No need to list up invalid file.*/ }
				}
			}
			#endregion Set Databases

			#region Bind Databases to Public Properties
			ExistingDrawings = existingDrawings.AsReadOnly();
			OpenedDrawings = openedDrawings.AsReadOnly();

			var all = new List<DatabaseInfo>();
			// The current drawing comes first, so Do runs the action on it before any other
			// drawing.
			if (includeCurrent) all.Add(DatabaseInfo.GetCurrentDrawing());
			all.AddRange(ExistingDrawings);  //E.g. Info for the Documents active in DocumentsManager.
			all.AddRange(OpenedDrawings);    //E.g. Info for Opened Documents for docs not active in DocumentManager.

			AllDrawings = all.AsReadOnly();  //All Drawings.
			#endregion Bind Databases to Public Properties
		}

		#region Public Static Properties
		private static Database _CurrentDatabase => AcApp.DocumentManager.CurrentDocument.Database;
		#endregion Public Static Properties

		#region Public ReadOnly Properties
		/// <summary>
		/// Indicates whether or not the current drawing is included in the list of databases in this manager.
		/// </summary>
		public bool IncludeCurrentDrawing { get; }
		/// <summary>
		/// List of managed databases for drawings that were already opened prior to this manager being created.
		/// </summary>
		public ReadOnlyCollection<DatabaseInfo> ExistingDrawings { get; }
		/// <summary>
		/// List of managed databases for drawings that were opened by this manager.
		/// </summary>
		public ReadOnlyCollection<DatabaseInfo> OpenedDrawings { get; }
		/// <summary>
		/// List of all managed databases. Includes all other property values listed.
		/// </summary>
		public ReadOnlyCollection<DatabaseInfo> AllDrawings { get; }
		#endregion Public ReadOnly Properties

		#region Methods
		/// <summary>
		/// Performs the action for each <see cref="DatabaseInfo"/> in <see cref="AllDrawings"/>.
		/// Activate the document, if available.
		/// </summary>
		/// <param name="action"><see cref="DatabaseInfo"/> action to be performed.</param>
		public void Do(Action<DatabaseInfo> action)
		{
			#region Parameter Validation
			if (action == null) throw new ArgumentNullException(nameof(action));
			#endregion Parameter Validation

			//Back up the current working database and document.
			var currWorkingDb = HostApplicationServices.WorkingDatabase;
			var currMdiDoc = AcApp.DocumentManager.MdiActiveDocument;

			// Failures are collected so one bad drawing does not stop the rest, and the user's
			// active document and working database are restored before they are rethrown.
			var exceptions = new List<Exception>();
			foreach (var dbInfo in AllDrawings)
			{
				try
				{
					//Get the target document and lock it so the target process completes without user interruption.
					using (dbInfo.Document?.LockDocument())
					{
						//Prepare working enviroment for each document  
						//Also, if there is an opened document that corresponds to target database,
						//set it as mdi active document so editor will be ready.
						string mdiLayoutName = null;
						var targetDoc = dbInfo.Document;
						if (targetDoc != null)
						{
							// Activating the document makes it the working database and readies
							// its editor; the model layout is then forced so the action always
							// starts in model space.
							AcApp.DocumentManager.MdiActiveDocument = targetDoc;
							mdiLayoutName = LayoutManager.Current.CurrentLayout;

							LayoutManager.Current.CurrentLayout = "Model";
						}
						else
						{
							// A drawing with no document is made the working database so calls
							// that use WorkingDatabase reach it.
							HostApplicationServices.WorkingDatabase = dbInfo.WriteDatabase;
						}

						//Main
						action(dbInfo);

						//Restore mdi active layout if available.
						if (mdiLayoutName != null)
							LayoutManager.Current.CurrentLayout = mdiLayoutName;
					}
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);  //Record exceptions to throw/rethrow later at the end.
				}
			}
			//Redifine mdi active document and working database to old values.
			AcApp.DocumentManager.MdiActiveDocument = currMdiDoc;
			// This comes after the document switch, because activating a document also changes the
			// working database.
			HostApplicationServices.WorkingDatabase = currWorkingDb;

			if (exceptions.Any())
				throw new AggregateException(exceptions);  //Rethrow All exceptions.
		}
		#endregion Methods

		#region Get
		/// <summary>
		/// Gets value from <see cref="AllDrawings"/> where <see cref="DatabaseInfo.DisplayName"/> equals the indexed value.
		/// </summary>
		/// <param name="path"><see cref="DatabaseInfo.DisplayName"/> for target <see cref="DatabaseInfo"/> instance.</param>
		/// <returns>A <see cref="DatabaseInfo"/> instance corresponding to path.</returns>
		/// <exception cref="KeyNotFoundException"/>
		public DatabaseInfo this[string path]
		{
			get
			{
				var dbInfo = AllDrawings.FirstOrDefault(db => db.DisplayName == path);

				if (dbInfo != null) return dbInfo;
				else throw new KeyNotFoundException();
			}
		}
		#endregion Get

		#region Symbol
		public const string CURRENT_DATABASE = "<Current Drawing>";
		#endregion Symbol

		#region Dispose
		public void Dispose()
		{
			List<Exception> exceptions = new List<Exception>();

			// Dispose of the unamanged database objects (i.e. AutoCAD databases).
			foreach (var dbInfo in OpenedDrawings)
			{
				// Only drawings this manager read from disk are saved, overwriting the original
				// file in its original version, then closed; open documents are left to the user.
				try
				{
					using (var writeDb = dbInfo.WriteDatabase)
					{
						writeDb.SaveAs(writeDb.OriginalFileName, true, writeDb.OriginalFileVersion, writeDb.SecurityParameters);
						writeDb.CloseInput(true);
					}
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);  //Record exceptions to throw/rethrow later at the end.
				}
			}

			// This also runs when an exception is thrown below.
			GC.SuppressFinalize(this);

			//Rethrow All exceptions.
			if (exceptions.Any()) throw new AggregateException(exceptions);
		}

		~DatabaseManager()
		{
			try
			{
				Dispose();
			}
			catch (Exception)
			{
				// errors cannot be reported from the finalizer thread
			}
		}
		#endregion Dispose
	}
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    /// <summary>
    /// Provide drawing selection based upon the configuration
    /// </summary>
    internal class DatabaseManager : IDisposable
    {
        /// <summary>
        /// Every collection is built once in the constructor and never changes afterwards.
        /// </summary>
        private readonly bool _includeCurrentDrawing;
        private readonly ReadOnlyCollection<DatabaseInfo> _openDrawings;
        private readonly ReadOnlyCollection<DatabaseInfo> _drawingFiles;
        private readonly ReadOnlyCollection<DatabaseInfo> _databases;

        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseManager(bool includeCurrentDrawing, IEnumerable<string> includeDrawings)
        {
            // A null drawing list is treated as empty.
            includeDrawings = includeDrawings ?? new string[0];
            _includeCurrentDrawing = includeCurrentDrawing;
            List<DatabaseInfo> opendrawings = new List<DatabaseInfo>();
            List<DatabaseInfo> drawingfiles = new List<DatabaseInfo>();
            foreach (var f in includeDrawings)
            {
                var file = f;
                // The match is an exact, case-sensitive comparison of the document name against
                // the given path, so a different spelling of the same path opens it again from
                // disk.
                var open = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Cast<Document>().FirstOrDefault(doc => doc.Name.Equals(file));
                if (open != null)
                {
                    opendrawings.Add(new DatabaseInfo(open));
                }
                else
                {
                    try
                    {
                        // The database is created without a default drawing, because ReadDwgFile
                        // fills it.
                        Database database = new Database(false, true);
                        // The file is locked with no sharing while held. Files that fail to open
                        // are skipped silently and so are absent from Databases.
                        database.ReadDwgFile(file, FileOpenMode.OpenForReadAndWriteNoShare, true, null);
                        drawingfiles.Add(new DatabaseInfo(database));
                    }
                    catch
                    {
                        // failed to open the database
                    }
                }
            }

            _openDrawings = opendrawings.AsReadOnly();
            _drawingFiles = drawingfiles.AsReadOnly();

            // Merge the current drawing, OpenDrawings and DrawingFiles into Databases
            var dbs = new List<DatabaseInfo>();
            if (includeCurrentDrawing)
            {
                // The current drawing comes first, then open drawings, then files from disk. A
                // file that is also the current drawing may appear twice.
                dbs.Add(DatabaseInfo.GetCurrentDrawing());
            }
            dbs.AddRange(OpenDrawings);
            dbs.AddRange(DrawingFiles);
            _databases = dbs.AsReadOnly();
        }

        private static Database DatabaseCurrentDrawing
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database;
            }
        }

        /// <summary>
        /// Indicates whether the current drawing is to be included
        /// </summary>
        public bool IncludeCurrentDrawing
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _includeCurrentDrawing;
            }
        }

        /// <summary>
        /// The collection of open drawings included in the Databases collection
        /// </summary>
        public ReadOnlyCollection<DatabaseInfo> OpenDrawings
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _openDrawings;
            }
        }

        /// <summary>
        /// The collection of drawing files that are not open included in the Databases collection
        /// </summary>
        public ReadOnlyCollection<DatabaseInfo> DrawingFiles
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _drawingFiles;
            }
        }

        /// <summary>
        /// The singular collection of all databases to process
        /// </summary>
        public ReadOnlyCollection<DatabaseInfo> Databases
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return _databases;
            }
        }

        /// <summary>
        /// Execute a delegate on each database
        /// </summary>
        /// <param name="loop">Delegate to be executed on each database</param>
        public void ForEach(Action<DatabaseInfo> loop)
        {
            if (loop == null)
            {
                throw new ArgumentNullException("loop");
            }

            // prestore the active document and working database
            var database = HostApplicationServices.WorkingDatabase;
            var document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            // Execute the looping action on each database
            List<Exception> exceptions = new List<Exception>();
            foreach (var dbinfo in Databases)
            {
                // wrap the thread in a try / catch, check for results before releasing
                // the databases
                try
                {
                    // Open documents are locked during processing. For disk files Document is
                    // null, and using a null resource is a no-op.
                    using (dbinfo.Document?.LockDocument())
                    // set the environment according to the database type
                    {
                        string currentLayout;
                        if (null != dbinfo.Document)
                        {
                            // Open drawings are made active and switched to model space, and the
                            // previous layout is restored afterwards.
                            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = dbinfo.Document;
                            currentLayout = LayoutManager.Current.CurrentLayout;
                            LayoutManager.Current.CurrentLayout = "Model";
                        }
                        else
                        {
                            // Disk drawings have no document, so they become the working database
                            // instead.
                            HostApplicationServices.WorkingDatabase = dbinfo.Database;
                            currentLayout = null;
                        }

                        loop(dbinfo);

                        if (currentLayout != null)
                        {
                            // The layout is not restored if the loop throws.
                            LayoutManager.Current.CurrentLayout = currentLayout;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in one drawing does not stop the remaining drawings. All errors
                    // are thrown together at the end.
                    exceptions.Add(ex);
                }
            }

            // restore the document and working database
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = document;
            HostApplicationServices.WorkingDatabase = database;

            if (exceptions.Any())
            {
                throw new AggregateException(exceptions);
            }
        }

        /// <summary>
        /// Indexer allows consumer to get a database from the unified collection
        /// of Databases to process.
        /// </summary>
        /// <param name="path">Path corresponding to any open database, or an available DWG</param>
        /// <returns>A matching database from Databases collection.</returns>
        public DatabaseInfo this[string path]
        {
            get
            {
                // The lookup uses DisplayName and returns the first match. An unknown path throws
                // rather than returning null.
                var result = Databases.FirstOrDefault(db => db.DisplayName == path);
                if (result == null)
                {
                    throw new System.Collections.Generic.KeyNotFoundException();
                }
                return result;
            }
        }

        /// <summary>
        /// Release all databases used by the provider
        /// </summary>
        public void Dispose()
        {
            List<Exception> exceptions = new List<Exception>();
            // Only drawings read from disk are saved and closed. Open documents are left as they
            // are.
            foreach (var dbinfo in DrawingFiles)
            {
                try
                {
                    using (Database db = dbinfo.Database)
                    {
                        // The file is saved back to its original name and version, keeping its
                        // security parameters.
                        db.SaveAs(db.OriginalFileName, true, db.OriginalFileVersion, db.SecurityParameters);
                        db.CloseInput(true);
                    }
                }
                catch (Exception ex)
                {
                    // A failed save does not stop the others from being processed.
                    exceptions.Add(ex);
                }
            }

            // This also runs when an exception is thrown below.
            GC.SuppressFinalize(this);

            if (exceptions.Any())
            {
                throw new AggregateException(exceptions);
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~DatabaseManager()
        {
            // The finalizer repeats the full save and close, which touches AutoCAD databases from
            // the finalizer thread.
            try
            {
                Dispose();
            }
            catch (Exception)
            {
                // errors cannot be reported from the finalizer thread
            }
        }
    }
}

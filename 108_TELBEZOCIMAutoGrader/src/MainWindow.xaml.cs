/*
 * Wraps view-model actions in a WPF command that checks a license and reports progress before
 * running the action, either on a background task or directly on the calling thread. Either way,
 * progress is finished through the view model when the action ends. Progress state is carried in
 * an event-args object whose cancel flag respects a suppression setting fixed at construction.
 * Grading families are kept in the active AutoCAD drawing as GZip-compressed, Base64-encoded JSON
 * in the "FAMILIES" Xrecord under a "GRADING" entry of the named objects dictionary. Both the load
 * and save paths create that path when it is missing.
 */
using TELBEZO.Analytics;
using TELBEZO.Analytics.Shared;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.CIM.AutoGrader.DrawingFilesHierarchy;
using TELBEZO.CIM.AutoGrader.CSI;
using LiveCharts;
using LiveCharts.Wpf;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RET = TELBEZO.RET;
using WPF = TELBEZO.Util.WPF;
using System.IO.Compression;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace TELBEZO.CIM.AutoGrader
{
	/// <summary>
	/// ICommand whose Execute runs the wrapped action only after a license check, with progress and
	/// error reporting through the view model.
	/// </summary>
	internal class LicensedRelayCommand : ICommand
	{
		private readonly Action<object> m_Execute;
		private readonly Predicate<object> m_CanExecute;
		/// <summary>
		/// View model that receives the progress updates, the Ready flag and the license check.
		/// </summary>
		private LicenseControlledViewModelBase m_VM;
		private bool m_SupportsCancel;
		/// <summary>
		/// Used as the a_UseUI argument of the one-argument Execute, so true means the action runs
		/// on a background task.
		/// </summary>
		private bool m_FastExecution;
		private string m_Action;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicensedRelayCommand(LicenseControlledViewModelBase vm, string actionName, bool supportsCancel, bool fastExecution, Action<object> execute) : this(vm, actionName, supportsCancel, fastExecution, execute, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicensedRelayCommand(LicenseControlledViewModelBase vm, string actionName, bool supportsCancel, bool fastExecution, Action<object> execute, Predicate<object> canExecute)
		{
			// The action is required; the predicate may be null.
			if (execute == null)
			{
				throw new ArgumentNullException(nameof(execute));
			}

			m_CanExecute = canExecute;
			m_Action = actionName;
			m_SupportsCancel = supportsCancel;
			m_FastExecution = fastExecution;
			m_Execute = execute;
			m_VM = vm;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanExecute(object parameter) => m_CanExecute?.Invoke(parameter) != false;

		public event EventHandler CanExecuteChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Tying the event to RequerySuggested lets WPF re-evaluate CanExecute on its own
				// input and focus triggers, so no manual raise is needed.
				CommandManager.RequerySuggested += value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				CommandManager.RequerySuggested -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute(object parameter) => Execute(parameter, this.m_FastExecution);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute(object parameter, bool a_UseUI)
		{
			// Progress is shown as Quiet when the action runs synchronously, and cancel is offered
			// only if the command was built with supportsCancel.
			m_VM.UpdateProgressState(
                -1, "Start Operation", $"Please check the Command line window for grading progress.", !a_UseUI, m_SupportsCancel);
            m_VM.Ready = false;
			// On an invalid license this returns before the action runs, after progress has
			// already been started and Ready cleared.
			if (!Common.LicenseIsStillValid(m_VM.m_LicenseManager))
            {
                return;
            }
            if (a_UseUI) {
				// Not awaited, so Execute returns as soon as the task is started; exceptions are
				// handled inside ExecuteAsync.
				ExecuteAsync(parameter);
			}
			else {
				ExecuteWithProgressDialog(parameter);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExecuteWithProgressDialog(object parameter)
		{
			try
			{
				// Runs on the caller's thread, so the caller blocks until the action finishes.
				m_Execute(parameter);
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, $"Operation: {m_Action}", null);
			}
			finally
			{
				// Runs whether the action succeeded or threw, so progress is always closed.
				m_VM.FinishProgress();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private async Task ExecuteAsync(object parameter)
		{
			try
			{
				// The action runs on a thread-pool thread. The code after the await resumes on the
				// caller's synchronization context, which is the UI thread when invoked from WPF.
				await Task.Run(() =>
				{
					m_Execute(parameter);
				});
			}
			catch (Exception ex)
			{
				// An exception from the action surfaces here through the await and is shown with
				// the command's action name.
				Common.ShowException(ex, $"Operation: {m_Action}", null);
			}
			finally
			{
				m_VM.FinishProgress();
			}
		}
	}


    /// <summary>
    /// A subclass of EventArgs to keep track of progress state.
    /// </summary>
    internal class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults: not cancelled, percent -1, empty message and detail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ProgressEventArgs(bool _Quiet = false, bool _SuppressCancel = false)
        {
            Cancel = false;
            SuppressCancel = _SuppressCancel;
            // -1 is the same value the command passes to UpdateProgressState when an operation
            // starts.
            ProgressPercent = -1;
            ProgressMessage = string.Empty;
            ProgressDetail = string.Empty;
            Quiet = _Quiet;
        }

        private bool _cancel;
        public bool Cancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _cancel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The stored flag can be true only when SuppressCancel is false; any other
                // assignment stores false.
                _cancel = value && !SuppressCancel;
            }
        }

        private bool _suppressCancel;
        public bool SuppressCancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _suppressCancel;
            }
            // Private, so suppression is fixed by the constructor and later Cancel assignments
            // cannot bypass it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                _suppressCancel = value;
            }
        }

        private int _progressPercent;
        public int ProgressPercent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _progressPercent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set
            {
                _progressPercent = value;
            }
        }

        private string _progressMessage;
        public string ProgressMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _progressMessage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set
            {
                _progressMessage = value;
            }
        }

        private string _progressDetail;
        public string ProgressDetail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _progressDetail;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set
            {
                _progressDetail = value;
            }
        }

        private bool _quiet;
        public bool Quiet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _quiet;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                _quiet = value;
            }
        }
    }

    /// <summary>
    /// Loads and saves the list of grading families stored in the active drawing's database.
    /// </summary>
    internal class FamilyDataProvider
    {
        /// <summary>
        /// Returns an empty list when no data is stored yet or when loading fails.
        /// </summary>
        internal List<GradingFamily> GetFamilies()
        {
            List<GradingFamily> gradingFamilies = new List<GradingFamily> ();
            try
            {
                // Any failure, including a missing active document, is caught below and reported.
                Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    DBDictionary nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);

                    DBDictionary gradingDict;
                    if (nod.Contains("GRADING"))
                    {
                        gradingDict = (DBDictionary)tr.GetObject(nod.GetAt("GRADING"), OpenMode.ForRead);
                    }
                    else
                    {
                        // Reading has a side effect: a missing GRADING dictionary is created. If
                        // the transaction is not committed, that change is rolled back when the
                        // transaction is disposed.
                        gradingDict = new DBDictionary();
                        nod.UpgradeOpen();
                        nod.SetAt("GRADING", gradingDict);
                        tr.AddNewlyCreatedDBObject(gradingDict, true);
                    }

                    Xrecord xrec;
                    if (gradingDict.Contains("FAMILIES"))
                    {
                        // Opened for write even on the read path, matching the save path.
                        xrec = (Xrecord)tr.GetObject(gradingDict.GetAt("FAMILIES"), OpenMode.ForWrite);
                    }
                    else
                    {
                        xrec = new Xrecord();
                        if (!gradingDict.IsWriteEnabled)
                        {
                            // An existing dictionary was opened for read above. It is reopened for
                            // write in this transaction so SetAt can add the entry.
                            tr.GetObject(gradingDict.ObjectId, OpenMode.ForWrite);
                        }
                        gradingDict.SetAt("FAMILIES", xrec);
                        tr.AddNewlyCreatedDBObject(xrec, true);
                    }

                    ResultBuffer resultBuffer = xrec.Data;
                    // A newly created Xrecord has no data, so the empty list is returned.
                    if (resultBuffer != null)
                    {
                        string compressedJson = resultBuffer.AsArray()[0].Value.ToString(); //cause a record can have many records, but we know it's only our logic so the first value is us
                        
                        string decompressedJson;
                        // Plain JSON is recognised by the "version" text and used as is. Anything
                        // else is treated as Base64 GZip data; invalid input makes Decompress
                        // throw, which is reported by the catch below.
                        if (compressedJson.Contains("version")) // regression support: older records were saved without compression
                        {
                            decompressedJson = compressedJson;
                        }
                        else
                        {
                            decompressedJson = Decompress(compressedJson);
                        }

                        using (TextReader reader = new StringReader(decompressedJson))
                        {
                            // The result replaces the initial empty list.
                            gradingFamilies = (List < GradingFamily >)new JsonSerializer().Deserialize(reader, typeof(List<GradingFamily>));
                        }
                    }

                    xrec.Dispose();
                    gradingDict.Dispose();
                    nod.Dispose();
                    // Commits any GRADING or FAMILIES entries created above along with the read.
                    tr.Commit();
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Unable to load grading criteria", null);
            }
            return gradingFamilies;
        }

        /// <summary>
        /// Overwrites the stored family list with the given one; errors are shown rather than
        /// thrown.
        /// </summary>
        internal void SaveFamilies(List<GradingFamily> families)
        {
            // Taken outside the try, so a failure to reach the active document propagates to the
            // caller.
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            try
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    DBDictionary nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);

                    DBDictionary gradingDict;
                    if (nod.Contains("GRADING"))
                    {
                        gradingDict = (DBDictionary)tr.GetObject(nod.GetAt("GRADING"), OpenMode.ForRead);
                    }
                    else
                    {
                        gradingDict = new DBDictionary();
                        nod.UpgradeOpen();
                        nod.SetAt("GRADING", gradingDict);
                        tr.AddNewlyCreatedDBObject(gradingDict, true);
                    }

                    Xrecord xrec;
                    if (gradingDict.Contains("FAMILIES"))
                    {
                        xrec = (Xrecord)tr.GetObject(gradingDict.GetAt("FAMILIES"), OpenMode.ForWrite);
                    }
                    else
                    {
                        xrec = new Xrecord();
                        if (!gradingDict.IsWriteEnabled)
                        {
                            tr.GetObject(gradingDict.ObjectId, OpenMode.ForWrite);
                        }
                        gradingDict.SetAt("FAMILIES", xrec);
                        tr.AddNewlyCreatedDBObject(xrec, true);
                    }
                    // Indented JSON is compressed before storing, so loading takes the Decompress
                    // branch for records written here.
                    string json = Compress(JsonConvert.SerializeObject(families, Formatting.Indented));

                    // A single text value, which is the first element GetFamilies reads back.
                    ResultBuffer resultBuffer = new ResultBuffer(new TypedValue[]
                    {
                        new TypedValue((int)DxfCode.Text, json),
                    });

                    // Replaces any previous data in the record.
                    xrec.Data = resultBuffer;

                    xrec.Dispose();
                    gradingDict.Dispose();
                    nod.Dispose();

                    tr.Commit();
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Unable to save grading criteria", null);
            }
        }
        /// <summary>
        /// Turns text into UTF-16 bytes, GZip-compresses them and returns Base64 text, which can be
        /// stored in a text DXF value. For example, "ab" becomes 4 UTF-16 bytes before compression.
        /// </summary>
        public static string Compress(string str)
        {
            using (var inputMs = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(str)))
            {
                using (var outputMs = new MemoryStream())
                {
                    // Disposing the GZip stream flushes its final block and trailer, so ToArray
                    // must come after this using block ends.
                    using (var gz = new GZipStream(outputMs, CompressionMode.Compress))
                    {
                        inputMs.CopyTo(gz);
                    }
                    return Convert.ToBase64String(outputMs.ToArray());
                }
            }
        }

        /// <summary>
        /// Inverse of Compress: Base64 to bytes, GZip decompression, then UTF-16 decoding. Text
        /// that is not valid Base64 raises a FormatException.
        /// </summary>
        public static string Decompress(string str)
        {
            using (var originalMs = new MemoryStream(Convert.FromBase64String(str)))
            {
                using (var decompressMs = new MemoryStream())
                {
                    using (var gz = new GZipStream(originalMs, CompressionMode.Decompress))
                    {
                        // The decompressed bytes must be fully copied before decoding, which is
                        // why GetString follows this block.
                        gz.CopyTo(decompressMs);
                    }
                    return System.Text.Encoding.Unicode.GetString(decompressMs.ToArray());
                }
            }
        }
    }
}

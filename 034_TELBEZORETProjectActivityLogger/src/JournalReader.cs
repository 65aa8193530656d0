/*
 * Scans a Revit journal file line by line for three facts about a given model: the local file
 * behind a non-local central, the file size recorded on open, and whether an open used the audit
 * option. Each public method opens the journal read-only with ReadWrite sharing, so a journal
 * still being written can be read. Each one catches all errors and returns empty text, 0 or false
 * instead. Central entries are matched by comparing the short file name cut from a "SLOG
 * central=" line with the caller's name.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TELBEZO.RET.ProjectActivityLogger
{
    class JournalReader
    {
        /// <summary>
        /// For Revit.
        /// Gets the acutal local file used when the central file is a non-local file, like Citrix or BIM 360
        /// </summary>
        /// <param name="jpath"></param>
        /// <param name="curFileName"></param>
        /// <returns></returns>
        public static string GetLocalFileOfC4R(string jpath, string curFileName)
        {
            string tfpath = string.Empty, strline = string.Empty;
            string strKey1 = "<FilePath>";
            string strKey2 = "</FilePath>";
            try
            {
                using (FileStream streamR = new FileStream(jpath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader readerR = new StreamReader(streamR))
                    {
                        while (!readerR.EndOfStream)
                        {
                            strline = readerR.ReadLine();
                            // A line matches when it holds "SLOG  central=" and the short name
                            // equals curFileName. That name is cut from the slice running from the
                            // last such marker to one character past the last ".rvt"; the helper
                            // drops that extra character.
                            if (strline.Contains("SLOG  central=")
                                && GetShortFileNameFromJournalCLD(strline.Substring(strline.LastIndexOf("SLOG  central="),
                                    strline.LastIndexOf(".rvt") + 5 - strline.LastIndexOf("SLOG  central="))) == curFileName)
                            {
                                // The local path is on the line right after the match: the text
                                // after the first "=" through one character past ".rvt". Only the
                                // first match is used, and a missing next line throws and yields
                                // "".
                                strline = readerR.ReadLine().Trim();
                                int ndx = strline.IndexOf("=") + 1;
                                int ndx2 = strline.LastIndexOf(".rvt") + 5;
                                tfpath = strline.Substring(ndx, (ndx2 - ndx));
                                return tfpath;
                            }
                        }
                        // When no entry in the whole journal matches, the result is empty text.
                        return "";
                    }
            }
            catch { return ""; }
        }

        /// <summary>
        /// Finds the first central entry for curFileName, then reads forward to its
        /// "fileSizeOnOpen:" line and converts the value after the last ':' to bytes.
        /// </summary>
        public static int GetLocalFileSizeOfC4R(string jpath, string curFileName)
        {
            string strline = string.Empty, strval = string.Empty;
            int llen = 0;
            try
            {
                using (FileStream streamR = new FileStream(jpath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader readerR = new StreamReader(streamR))
                    {
                        while (!readerR.EndOfStream)
                        {
                            strline = readerR.ReadLine();
                            if (strline.Contains("SLOG  central="))
                            {
                                int ndx = strline.LastIndexOf("SLOG  central=");
                                int ndx2 = strline.LastIndexOf(".rvt") + 5;
                                if (GetShortFileNameFromJournalCLD(strline.Substring(ndx, ndx2 - ndx)) == curFileName)
                                {
                                    strval = "";
                                    // The search stops at the next central entry, so a size
                                    // belonging to another file is never used. Running off the end
                                    // of the journal makes ReadLine return null, and the resulting
                                    // exception yields 0.
                                    while (!strval.Contains("fileSizeOnOpen:"))
                                    {
                                        strval = readerR.ReadLine().Trim();
                                        if (strval.Contains("SLOG  central="))
                                            return 0;	// fileSizeOnOpen was not found
                                    }
                                    ndx = strval.LastIndexOf(":");
                                    strline = strval.Substring(ndx + 1).Trim();
                                    // For example, "12MB" becomes 12 * 1024 * 1024 = 12582912.
                                    llen = FormatFileSize(strline);
                                    return llen;
                                }
                            }
                        }
                        return 0;
                    }
            }
            catch { return 0; }
        }

        /// <summary>
        /// Walks the whole journal and keeps only the most recent record for curFileName, so the
        /// latest matching open in the journal decides the answer.
        /// </summary>
        public static bool IsAuditing(string jpath, string curFileName)
        {
            Dictionary<string, bool> aud = new Dictionary<string, bool>();
            bool a = false;
            string nextline, fname = string.Empty, strline;
            try
            {
                using (FileStream streamR = new FileStream(jpath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader readerR = new StreamReader(streamR))
                    {
                        while (!readerR.EndOfStream)
                        {
                            nextline = readerR.ReadLine();
                            // In an open-dialog block, lines are joined until the "File Name"
                            // marker appears. The audit flag is true only if the joined text
                            // contains the checked AuditCheckBox setting.
                            if (nextline.Trim() == "Jrn.Data \"FileOpenSubDialog\"  _")  // " Jrn.Data "FileOpenSubDialog"  _"
                            {
                                // next line is: 	, "{the file type}"  _
                                strline = readerR.ReadLine().Trim();
                                while (!strline.Contains("Jrn.Data \"File Name\"  _"))
                                {
                                    strline += readerR.ReadLine().Trim();
                                }
                                if (strline.Contains(", \"AuditCheckBox\", \"True\""))
                                    a = true;
                                else
                                    a = false;
                                // The file name is on the line after the marker, with a
                                // fixed-length prefix and the trailing quote removed. EndsWith
                                // lets a full path match a short name.
                                fname = readerR.ReadLine().Trim().Substring(11);
                                fname = fname.TrimEnd('"');
                                fname = fname.Trim();
                                if (fname.EndsWith(curFileName))
                                {
                                    fname = curFileName;
                                    // Every matching record is stored under curFileName itself, so
                                    // the dictionary never holds more than one entry and each
                                    // later record overwrites the earlier one.
                                    if (aud.ContainsKey(fname))
                                        aud[fname] = a;
                                    else
                                        aud.Add(fname, a);
                                }
                            }
                            else
                            {
                                // A recent-file entry for the same name counts as a non-audited
                                // open.
                                if (nextline.Trim() == "Jrn.Data \"MRUFileName\"  _")   // " Jrn.Data "MRUFileName"  _"
                                {
                                    fname = readerR.ReadLine().Trim().Substring(3);
                                    fname = fname.TrimEnd('"');
                                    fname = fname.Trim();
                                    if (fname.EndsWith(curFileName))
                                    {
                                        fname = curFileName;
                                        if (aud.ContainsKey(fname))
                                            aud.Remove(fname);
                                        aud.Add(fname, false);    // it's added last so it will be the one to be used
                                    }
                                }
                            }
                        }
                    }
                // The result is false when no record was found.
                return aud.Count > 0 ? aud[curFileName] : false;
            }
            catch { return false; }
        }

        /// <summary>
        /// Drops the last character of the slice, then returns the text after the last "}". For
        /// example, "...}Model.rvt" followed by a quote gives "Model.rvt". If there is no "}" past
        /// index 0, or anything fails, the result is empty text.
        /// </summary>
        private static string GetShortFileNameFromJournalCLD(string line)
        {
            try
            {
                int start = 0;
                line = line.Substring(0, line.Length - 1);		// removes trailing '"'
                start = line.LastIndexOf("}");					// the '}' before the file name
                string name = string.Empty;
                if (start > 0)
                    name = line.Substring(start + 1);		// assume Windows. send it back.
                return name;
            }
            catch { return ""; }
        }

        /// <summary>
        /// Treats the last two characters as the unit and the rest as the number. KB, MB and GB
        /// scale by powers of 1024, any other unit leaves the number unscaled, and unparsable input
        /// returns 0.
        /// </summary>
        private static int FormatFileSize(string size)
        {
            try
            {
                string type = size.Substring(size.Length - 2);
                int llen = Convert.ToInt32(size.Substring(0, size.Length - 2));
                switch (type)
                {
                    case ("KB"):
                        llen = llen * 1024;
                        break;
                    case ("MB"):
                        llen = llen * 1024 * 1024;
                        break;
                    case ("GB"):
                        llen = llen * 1024 * 1024 * 1024;
                        break;
                }
                return llen;
            }
            catch { return 0; }
        }
    }
}

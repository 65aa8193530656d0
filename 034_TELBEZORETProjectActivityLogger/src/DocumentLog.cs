/*
 * Builds one document-session record for an opened or saved Revit document and hands it off for
 * posting. Write gathers file names, file size, coordinates, site location and, for workshared
 * models, workset counts through the private helpers. Each helper swallows its own errors and
 * falls back to empty text or zero. Write then writes a GUID file for the document synchronously
 * and starts the JSON post on a background task without waiting. The caller therefore gets the
 * filled DTO back at once and can keep its ID for the rest of the session.
 */
using Autodesk.Revit.DB;
using TELBEZO.PAL.Models;
using System;
using System.IO;
using System.Threading.Tasks;

using TELBEZO.PAL.Utils;

namespace TELBEZO.RET.ProjectActivityLogger
{
    public static class DocumentLog
    {
        /// <summary>
        /// Write the document data to the r_doc_session table.
        /// No need for synchronous write as we need the doc_session_id throughout session.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="centralFileName"></param>
        /// <param name="duration"></param>
        /// <param name="actionDate">If new file passed in e.g. on document save, otherwise DateTime.Now</param>
        public static LogDocSessionDTO Write(IMyModelService svc, Document doc, string centralFileName,
                                             double duration, DateTime actionDate, bool isWorkshared)
        {
            #region Get values

            var logDoc = new LogDocSessionDTO();

            // A fresh GUID is made per call; it becomes the session key used by both the GUID file
            // and the post below.
            Guid    newId    = Guid.NewGuid();
            int     wrksetCt = 0;
            string  spoint   = string.Empty;
            string  bpoint   = string.Empty;
            string  latlong  = string.Empty;
            int     wrkopen  = 0;
            int     wrkedit  = 0;

            // Both names start as the central name, and only workshared documents get a separate
            // local name from the service. For a non-workshared file the size below is therefore
            // read from the central path.
            string strCentralFileName = centralFileName;
            string strLocalFileName   = centralFileName;
            if (isWorkshared) strLocalFileName       = svc.GetLocalFileName(doc);
            string strCentralFilePath = Common.GetCentralFilePath(centralFileName);

            double sAngle = 0;
            // sAngle is filled only by the location helper and stays 0 if that lookup fails.
            bpoint = GetActiveProjectLocation(doc, out sAngle);
            spoint = GetSurveyPoint(doc);
            latlong = GetSiteLocation(doc);

            #endregion Get values

            #region Add to LogDocSessionDTO

            logDoc.ID                 = newId;
            logDoc.MachineName        = TELBEZO.PAL.Utils.Common.MachineName;
            logDoc.STCDateTime        = actionDate;
            logDoc.CentralFileName    = strCentralFileName;
            logDoc.CentralFilePath    = strCentralFilePath;
            logDoc.ShortFileName      = svc.GetShortFileName(strCentralFileName);
            logDoc.UserName           = TELBEZO.PAL.Utils.Common.UserName;
            logDoc.DocDateTime        = actionDate;
            logDoc.LocalFileName      = strLocalFileName;
            // The size is read from the local file name, which equals the central name when the
            // document is not workshared.
            logDoc.LocalFileSize      = GetCentralFileSize(svc, strLocalFileName, doc);
            logDoc.LoadTime           = duration;
            logDoc.RevitVersion       = Common.GetRevitVersionAndBuild();
            // A null server name is stored as empty text.
            logDoc.Server             = Common.GetFileServerName(strCentralFileName) ?? "";

            // Workset counts stay 0 for non-workshared documents.
            if (isWorkshared)
                wrksetCt                  = GetWorksetStatus(doc, out wrkopen, out wrkedit);
            logDoc.WorksetCt          = wrksetCt;
            logDoc.WorksetOpenCt      = wrkopen;
            logDoc.WorksetEditCt      = wrkedit;
            logDoc.BasePoint          = bpoint;
            logDoc.AngleToTrueNorth   = sAngle;
            logDoc.SurveyPoint        = spoint;
            logDoc.SiteLatLong        = latlong;
            logDoc.IsAudit            = Common.IsAudit;
            logDoc.Status             = true;
            #endregion Add to LogDocSessionDTO

            #region Guid

            // The GUID file is written synchronously before the post starts, so it exists as soon
            // as Write returns.
            Common.Poster_WriteGuidFile(doc, centralFileName, logDoc.ID);

            #endregion Guid

            #region Process

            // The task is not awaited and its bool result is discarded, so the outcome of the post
            // never changes the returned DTO.
            Task.Run(new Func<Task<bool>>(async () =>
            {
                return await Common.Poster_WriteJsonAsync(logDoc, "LogDocSessionDTO",
                                                          logDoc.ID, isWorkshared);
            }));

            #endregion Process

            return logDoc;
        }

        #region Methods support

        /// <summary>
        /// Reads the active project location's position at the internal origin (0,0,0). It returns
        /// east-west, north-south and elevation as comma-separated values with six decimals, e.g.
        /// "10.000000,-5.250000,0.000000". The angle comes back negated, so an Angle of 0.5 gives
        /// -0.5. Any failure, including a null position, leaves "" and an angle of 0.
        /// </summary>
        private static string GetActiveProjectLocation(Document doc, out double ang)
        {
            ang = 0;
            string strpos = string.Empty;
            try
            {
                ProjectLocation pl = doc.ActiveProjectLocation;
                XYZ xyz = new XYZ(0, 0, 0);
                ProjectPosition pps = pl.GetProjectPosition(xyz);
                if (pps == null)
                    throw new Exception("No project position in origin point.");

                strpos = string.Format("{0},{1},{2}", pps.EastWest.ToString("F6"), pps.NorthSouth.ToString("F6"),
                                       pps.Elevation.ToString("F6"));
                ang = pps.Angle;
                ang = -ang;
            }
            catch { }

            return strpos;
        }

        /// <summary>
        /// Returns the active site location as "lat,lon" with six decimals. Dividing by pi/180
        /// turns the stored radians into degrees, so 0.5 radians becomes 28.647890. Any failure
        /// gives empty text.
        /// </summary>
        private static string GetSiteLocation(Document doc)
        {
            string siteLoc = string.Empty;
            string lon = string.Empty;
            string lat = string.Empty;
            try
            {

                SiteLocation sl = doc.ActiveProjectLocation.GetSiteLocation();
                lat = ((double)(sl.Latitude / 0.017453292519943295)).ToString("F6");
                lon = ((double)(sl.Longitude / 0.017453292519943295)).ToString("F6");
                siteLoc = lat + ',' + lon;
            }
            catch { }
            return siteLoc;
        }

        /// <summary>
        /// Returns the east-west, north-south and elevation parameters of the first shared base
        /// point, in the same six-decimal comma format. The loop stops at that first match. The
        /// result is empty when no shared point exists or a read fails.
        /// </summary>
        private static string GetSurveyPoint(Document doc)
        {
            double ew = 0, ns = 0, el = 0;
            string strpos = string.Empty;
            try
            {
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                collector.OfClass(typeof(BasePoint));
                foreach (Element element in collector)
                {
                    BasePoint bp = element as BasePoint;
                    if (bp.IsShared)
                    {
                        ew = element.GetParameter(ParameterTypeId.BasepointEastwestParam).AsDouble();
                        ns = element.GetParameter(ParameterTypeId.BasepointNorthsouthParam).AsDouble();
                        el = element.GetParameter(ParameterTypeId.BasepointElevationParam).AsDouble();
                        strpos += string.Format("{0},{1},{2}", ew.ToString("F6"), ns.ToString("F6"), el.ToString("F6"));
                        break;
                    }
                }
            }
            catch { }

            return strpos;
        }

        /// <summary>
        /// Paths starting with "BIM" are resolved through the journal to a local copy, whose text
        /// has its first and last characters stripped before use. An empty lookup result makes
        /// Substring throw, and the catch turns that into 0, as it does for a missing file.
        /// </summary>
        private static int GetCentralFileSize(IMyModelService svc, string path, Document doc)
        {
            long sz = 0;
            try
            {
                if (!path.StartsWith("BIM"))
                {
                    FileInfo fi = new FileInfo(path);
                    sz = fi.Length;
                }
                else
                {
                    string temp = JournalReader.GetLocalFileOfC4R(svc.GetJournalFile(doc), svc.GetShortFileName(path));
                    temp = temp.Substring(1, temp.Length - 2);
                    FileInfo fi = new FileInfo(temp);
                    sz = fi.Length;
                }
            }
            catch { }

            // Sizes over int.MaxValue (about 2 GB) are capped at int.MaxValue.
            return Convert.ToInt32(Math.Min(sz, int.MaxValue));
        }

        /// <summary>
        /// Counts only valid user worksets, tallying how many are open and how many are editable;
        /// other workset kinds are skipped.
        /// </summary>
        private static int GetWorksetStatus(Document doc, out int openCt, out int editCt)
        {
            int wrksetCt = 0;
            openCt   = 0;
            editCt   = 0;
            FilteredWorksetCollector wsc = new FilteredWorksetCollector(doc);
            foreach (Workset ws in wsc)
            {
                if (ws.IsValidObject && ws.Kind == WorksetKind.UserWorkset)
                {
                    if (ws.IsOpen)
                        openCt++;
                    if (ws.IsEditable)
                        editCt++;

                    wrksetCt++;
                }
            }

            return wrksetCt;
        }

        #endregion Methods support
    }
}

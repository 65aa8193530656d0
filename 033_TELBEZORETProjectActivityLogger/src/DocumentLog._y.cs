/*
 * Builds one session record for an opened Revit document, then starts writing it in the background
 * and hands the record back to the caller. The record holds file names and paths, local file size,
 * load time, workset counts, base point and true-north angle, survey point, and site
 * latitude/longitude. Each geometry or size helper catches its own exceptions and returns an empty
 * string or zero, so one failed reading leaves only its own field blank. The workset helper has no
 * catch, so an error there reaches Write.
 */
using Autodesk.Revit.DB;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using Console = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace TELBEZO.RET.ProjectActivityLogger
{
    public static class DocumentLog
    {

        /// <summary>
        /// Write fills the record in a fixed order and returns it at once. The write runs on a
        /// thread-pool task that is neither awaited nor observed here, so a failed write never
        /// reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogDocSessionDTO Write(IMyModelService svc, Document doc, String centralFileName, Double duration, DateTime actionDate, Boolean isWorkshared)
        {

            var log = new LogDocSessionDTO();
            // The same Guid is used as the record's ID, in the document token and as the id passed
            // to the write, which ties all three together.
            var id = Guid.NewGuid();

            int worksetsCt = 0;
            string basept = string.Empty;
            string surveypt = string.Empty;
            string geo = string.Empty;
            int worksetsOpen = 0;
            int worksetsEdit = 0;

            // Both names start as the central name; only a workshared document gets a separate
            // local name from the service.
            var centralServerFileName = centralFileName;
            var localFileName = centralFileName;
            if (isWorkshared)
            {
                localFileName = svc.GetLocalFileName(doc);
            }

            // The path comes from the raw centralFileName, not from the local name.
            var centralPath = Common.GetFullCentralFilePath(centralFileName);

            // GetBasePoint always assigns trueNorth, and leaves it at 0.0 when the project
            // position cannot be read.
            Double trueNorth;
            basept = GetBasePoint(doc, out trueNorth);
            surveypt = GetSurveyPoint(doc);
            geo = GetSiteLocation(doc);

            log.ID = id;
            log.MachineName = PAL.Utils.Common.MachineName;
            log.STCDateTime = actionDate;
            log.CentralFileName = centralServerFileName;
            log.CentralFilePath = centralPath;
            log.ShortFileName = svc.GetShortFileName(centralServerFileName);
            log.UserName = PAL.Utils.Common.UserName;
            log.DocDateTime = actionDate;
            log.LocalFileName = localFileName;
            // The size helper returns 0 if the file or journal lookup fails.
            log.LocalFileSize = GetLocalFileSize(svc, localFileName, doc);
            log.LoadTime = duration;
            log.RevitVersion = Common.GetRevitVersion();
            // A null cloud id is stored as an empty string, so Server is never null.
            log.Server = Common.MyCloudId(centralServerFileName) ?? "";
            // A non-workshared document keeps all three workset counts at 0.
            if (isWorkshared)
            {
                worksetsCt = GetWorksetCt(doc, out worksetsOpen, out worksetsEdit);
            }
            log.WorksetCt = worksetsCt;
            log.WorksetOpenCt = worksetsOpen;
            log.WorksetEditCt = worksetsEdit;
            log.BasePoint = basept;
            log.AngleToTrueNorth = trueNorth;
            log.SurveyPoint = surveypt;
            log.SiteLatLong = geo;
            log.IsAudit = Common.ModelLogEnabled();
            log.Status = true;

            // The token is registered synchronously, before the background write starts.
            Common.AddDocToken(doc, centralFileName, id);
            Task.Run(async () => await Common.WriteLogAsync(log, Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9734), id, isWorkshared));

            return log;
        }



        /// <summary>
        /// Reads the project position at the internal origin (0,0,0) of the active project location
        /// and formats its east/west, north/south and elevation values with the same template and
        /// number format as the survey point. The angle is only set after the formatting succeeds,
        /// so any failure returns an empty string with an angle of 0.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String GetBasePoint(Document doc, out Double angleTrueNorth)
        {
            angleTrueNorth = 0.0;
            String result = string.Empty;
            try
            {
                ProjectLocation location = doc.ActiveProjectLocation;
                XYZ origin = new XYZ(0, 0, 0);
                ProjectPosition position = location.GetProjectPosition(origin);
                // A null position is turned into an exception so that the catch returns the empty
                // defaults.
                if (position == null)
                {
                    throw new Exception(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5324));
                }

                result = string.Format(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5400), position.EastWest.ToString(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5426)),
                       position.NorthSouth.ToString(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5426)), position.Elevation.ToString(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5426)));
                // Calculates base point angle, negative because of clockwise/counter check in Revit vs. schedule
                angleTrueNorth = position.Angle;
                // For example, a position angle of 0.5 radians is reported as -0.5.
                angleTrueNorth = angleTrueNorth * -1;
            }
            catch
            {
                // presumably not exist when returns null
            }
            return result;
        }


        /// <summary>
        /// Divides the site's latitude and longitude by Const.DegreestoRadians, formats both with
        /// the shared number format and joins them with a separator string. Any exception returns
        /// an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String GetSiteLocation(Document doc)
        {
            String geoloc = String.Empty;
            string lat = String.Empty;
            string lon = String.Empty;

            try
            {
                SiteLocation jk = doc.ActiveProjectLocation.GetSiteLocation();
                lat = (jk.Latitude / Const.DegreestoRadians).ToString(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5426));
                lon = (jk.Longitude / Const.DegreestoRadians).ToString(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5426));
                // geoloc is only assigned once both parts have converted, so a failure part-way
                // still returns an empty string.
                geoloc = lat + Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5434) + lon;
            }
            catch
            {
            }
            return geoloc;
        }


        /// <summary>
        /// Scans the document's BasePoint elements and uses the first one whose IsShared is true,
        /// reading its east/west, north/south and elevation parameters as raw doubles. If no shared
        /// point is found, or any read throws, the result is an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String GetSurveyPoint(Document doc)
        {
            Double surveypoint_easting = 0.0;
            Double surveypoint_northing = 0.0;
            Double surveypoint_elevation = 0.0;

            String svy = String.Empty;
            try
            {
                foreach (Element element_ in new FilteredElementCollector(doc).OfClass(typeof(BasePoint)))
                {
                    // The collector is filtered to BasePoint, so this cast does not yield null.
                    BasePoint Survey_point = element_ as BasePoint;
                    if (Survey_point.IsShared)
                    {
                        surveypoint_easting = Survey_point.get_Parameter(BuiltInParameter.BASEPOINT_EASTWEST_PARAM).AsDouble();
                        surveypoint_northing = Survey_point.get_Parameter(BuiltInParameter.BASEPOINT_NORTHSOUTH_PARAM).AsDouble();
                        surveypoint_elevation = Survey_point.get_Parameter(BuiltInParameter.BASEPOINT_ELEVATION_PARAM).AsDouble();
                        svy += string.Format(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5400), surveypoint_easting.ToString(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5426)),
                            surveypoint_northing.ToString(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5426)), surveypoint_elevation.ToString(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5426)));
                        // The break keeps at most one formatted entry, even though svy is appended
                        // with +=.
                        break;
                    }
                }
            }
            catch
            {
                // no error results - punt
            }
            return svy;
        }

        /// <summary>
        /// Names that do not start with a given prefix are treated as file paths and measured
        /// directly. Prefixed names are resolved through the journal file instead. Any failure
        /// leaves the size at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Int32 GetLocalFileSize(IMyModelService svc, string fileName, Document doc)
        {
            Int64 localsize = 0;
            try
            {
                if (!fileName.StartsWith(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5440)))
                {
                    localsize = new FileInfo(fileName).Length;
                }
                else
                {
                    var journalFileName = JournalReader.ReadTargetJournal(svc.GetJournalFile(doc), svc.GetShortFileName(fileName));
                    // The code drops the first and last characters of the journal value; for
                    // example, a 12-character value keeps characters 1 to 10. A value shorter than
                    // 2 characters throws here and gives a size of 0.
                    journalFileName = journalFileName.Substring(1, journalFileName.Length - 2);
                    localsize = new FileInfo(journalFileName).Length;
                }
            }
            catch
            {
            }
            // A length above Int32.MaxValue is capped at Int32.MaxValue, so the conversion cannot
            // throw outside the try.
            return Convert.ToInt32(Math.Min(localsize, (Int64)Int32.MaxValue));
        }

        /// <summary>
        /// Counts only valid user worksets. The open and editable tallies are counted separately,
        /// so one workset can add to both. For example, 3 user worksets with 2 open and 1 editable
        /// return 3, with worksetsOpen 2 and worksetsEdit 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Int32 GetWorksetCt(Document doc, out Int32 worksetsOpen, out Int32 worksetsEdit)
        {
            int worksetCt = 0;
            worksetsOpen = 0;
            worksetsEdit = 0;

            foreach (Workset pp in new FilteredWorksetCollector(doc))
            {
                if (pp.IsValidObject)
                {
                    if (pp.Kind == WorksetKind.UserWorkset)
                    {
                        if (pp.IsOpen)
                        {
                            worksetsOpen++;
                        }
                        if (pp.IsEditable)
                        {
                            worksetsEdit++;
                        }
                        worksetCt += 1;
                    }
                }
            }
            return worksetCt;
        }
    }
}

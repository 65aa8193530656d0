/*
 * Looks up Level elements in a project document: one method collects every Level and the other
 * searches that collection for a matching element id, after the constructor has run the same
 * VersionParser creation and authorization check as the other function classes.
 */
using Autodesk.Revit.DB;
using System.Linq;
using System.Collections.Generic;

namespace TELBEZO.Revit.DashboardDAL
{
    public class ProjectLevelFunctions
    {
        public ProjectLevelFunctions()
        {
            VersionParser version = new VersionParser();
            Authorization.ValidateAuthorization();
        }

        /// <summary>
        /// Collects elements of class Level and keeps those that pattern-match to Level, returning
        /// a new list on each call.
        /// </summary>
        public List<Level> GetAllLevels(Document projectDocument)
        {
            Common.GetInstance().ValidateProjectDocument(projectDocument);

            FilteredElementCollector collector = new FilteredElementCollector(projectDocument);
            List<Element> AddLevelCollection = collector.OfClass(typeof(Level)).ToElements().ToList();
            List<Level> OriginalLevelCollection = new List<Level>();
            foreach (Element element in AddLevelCollection)
            {
                if (element is Level view)
                {
                    OriginalLevelCollection.Add(view);
                }
            }

            return OriginalLevelCollection;
        }

        /// <summary>
        /// An id of -1 returns null before the document is validated. Otherwise the method scans
        /// the full GetAllLevels result, comparing ids through Common.GetElementIdAsLong, and
        /// returns null when nothing matches.
        /// </summary>
        public Level GetLevelById(long levelId, Document projectDocument)
        {
            if (levelId == -1L)
            {
                return null;
            }

            Common.GetInstance().ValidateProjectDocument(projectDocument);

            Level foundLevel = null;
            foreach (Level levelToInvestigate in GetAllLevels(projectDocument))
            {
                if (Common.GetElementIdAsLong(levelToInvestigate.Id) == levelId)
                {
                    foundLevel = levelToInvestigate;
                    break;
                }
            }

            return foundLevel;
        }
    }
}

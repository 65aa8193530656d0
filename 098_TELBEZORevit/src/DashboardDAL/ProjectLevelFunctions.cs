/*
 * Lists and finds the Revit Level elements of a project document for the Dashboard. GetAllLevels
 * collects every Level with a FilteredElementCollector, and GetLevelById scans that list for a
 * matching numeric id, so each lookup runs the collector again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;


namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// This class performs all the Revit Level related operations/functions for the Dashboard
    /// </summary>
    public class ProjectLevelFunctions
    {
        #region Constructors

        /// <summary>
        /// Creates an instance of the ProjectLevelFunctions class.
        /// </summary>
        public ProjectLevelFunctions()
        {
            // Instance methods are reachable only after this Authorization call returns.
            Authorization.ValidateAuthorization();
        }

        #endregion
        #region Public Methods

        public List<Level> GetAllLevels(
            Autodesk.Revit.DB.Document projectDocument)
        {
            Common.RegisterInstance().ValidateProjectDocument(
                projectDocument);

            FilteredElementCollector collector = 
                new FilteredElementCollector(projectDocument);
            List<Element> levels = collector.OfClass(
                typeof(Level)).ToElements().ToList();

            List<Level> resultLevelList = new List<Level>();
            foreach (Element levelElement in levels)
            {
                // The as-cast and null test guard the conversion from Element, so only real Level
                // objects reach the result list.
                Level levelResult = levelElement as Level;
                if (null != levelResult)
                {
                    resultLevelList.Add(levelResult);
                }
            }

            return (resultLevelList);
        }

        public Level GetLevelById(
            Int64 levelId,
            Autodesk.Revit.DB.Document projectDocument)
        {
            // An id of -1 returns null at once, before the document is validated or any levels are
            // collected.
            if (levelId == -1)
            {
                return (null);
            }

            Common.RegisterInstance().ValidateProjectDocument(
                projectDocument);

            Level resultLevelElement = null;
            IList<Level> levels = GetAllLevels(projectDocument);
            foreach (Level level in levels)
            {
                // Ids are compared as Int64 values obtained through Common, and the first level
                // with an equal id wins; if none matches, the result stays null.
                if (Common.RegisterInstance().GetElementIdAsInt64(
                    level.Id) ==
                    levelId)
                {
                    resultLevelElement = level;

                    break;
                }
            }

            return (resultLevelElement);
        }

        #endregion
    }
}

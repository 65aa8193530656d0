/*
 * Describes one project file with plain auto-properties: its IDs, its file names and whether it is
 * workshared.
 */
using TELBEZO.PAL.Models;

namespace TELBEZO.PAL.Models
{
    public class ProjectFileDTO
    {
        public string CentralOrSingleUserProjectFileName
        {
            get;
            set;
        }

        public int ID
        {
            get;
            set;
        }
        public int CompanyID
        {
            get;
            set;
        }
        /// <summary>
        /// Only a numeric link, since no ProjectDTO reference is held here.
        /// </summary>
        public int ProjectID
        {
            get;
            set;
        }
        public string ShortFileName
        {
            get;
            set;
        }
        /// <summary>
        /// False unless set.
        /// </summary>
        public bool IsWorkshared
        {
            get;
            set;
        }
    }
}

/*
 * Plain settable data holder with no logic: an active workset name plus integer Open and Edit
 * pairs for Family, Standard, User and View worksets.
 */
namespace TELBEZO.PAL.Models
{
    public class WorksetInfo
    {
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        public string ActiveWorksetName { get; set; }
        /// <summary>
        /// Every integer property starts at zero until assigned.
        /// </summary>
        public int FamilyWorksetOpenCt { get; set; }
        public int FamilyWorksetEditCt { get; set; }
        public int StandardWorksetOpenCt { get; set; }
        public int StandardWorksetEditCt { get; set; }
        public int UserWorksetOpenCt { get; set; }
        public int UserWorksetEditCt { get; set; }
        public int ViewWorksetOpenCt { get; set; }
        public int ViewWorksetEditCt { get; set; }
    }
}

/*
 * Maps the snapshot.ProjectFile table, keyed by the file name string rather than by ID. CompanyID
 * and ProjectID are plain ints with no navigation properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [Table("ProjectFile", Schema = "snapshot")]
    public class ProjectFile
    {
        [StringLength(255)]
        [Key]
        public string CentralOrSingleUserProjectFileName { get; set; }

        [Required]
        public int ID { get; set; }

        [Required]
        public int CompanyID { get; set; }

        [Required]
        public int ProjectID { get; set; }

        [StringLength(255)]
        public string ShortFileName { get; set; }

        public bool IsWorkshared { get; set; }

        /// <summary>
        /// As in Project, CompanyID starts at 1 until it is set.
        /// </summary>
        public ProjectFile()
        {
            CompanyID = 1;
        }
    }
}

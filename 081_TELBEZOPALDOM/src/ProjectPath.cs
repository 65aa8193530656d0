/*
 * Maps a row of the asset.ProjectPath table, which records a central file path added for one
 * project.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [Table("ProjectPath", Schema = "asset")]
    public class ProjectPath
    {
        [Key, Column(Order = 0)]
        public int ID { get; set; }
        /// <summary>
        /// The ForeignKey name must match the Project navigation property below.
        /// </summary>
        [Column(Order = 1), ForeignKey("Project")]
        public int ProjectID { get; set; }
        [Required]
        public DateTime AddedDate { get; set; }
        public int? AddedByUserID { get; set; }
        /// <summary>
        /// Required, and limited to 255 characters.
        /// </summary>
        [Required]
        [StringLength(255)]
        public string CentralFilePath { get; set; }

        public virtual Project Project { get; set; }
    }
}

/*
 * Records a central file path for a project, with who added it and when, as plain auto-properties.
 */
using System;
using TELBEZO.PAL.Models;

namespace TELBEZO.PAL.Models
{
    public class ProjectPathDTO
    {
        public int ID
        {
            get;
            set;
        }
        public int ProjectID
        {
            get;
            set;
        }

        public DateTime AddedDate
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable here, unlike ProjectDTO.AddedByUserID, so the user who added it may be left
        /// unrecorded.
        /// </summary>
        public int? AddedByUserID
        {
            get;
            set;
        }

        public string CentralFilePath
        {
            get;
            set;
        }

        public ProjectDTO Project { get; set; }
    }
}

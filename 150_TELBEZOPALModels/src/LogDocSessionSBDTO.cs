/*
 * Carries one document session record as plain settable properties (identity, file details,
 * timing, element counts and a closed flag), with no logic or checks of its own.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogDocSessionSBDTO 
    {


        /// <summary>
        /// Nothing here generates this value, so it stays Guid.Empty until a caller assigns it.
        /// </summary>
        public Guid Id { get; set; }
        public Guid ProjectId { get; set; }
        public string UserName { get; set; }
        public string Server { get; set; }

        public string CentralFileName { get; set; }
        public string ShortFileName { get; set; }
        public string LocalFileName { get; set; }
        /// <summary>
        /// Held as an int, so a size above int.MaxValue cannot be stored here.
        /// </summary>
        public int LocalFileSize { get; set; }

        public string RevitVersion { get; set; }
        public bool IsAudit { get; set; }

        /// <summary>
        /// Left unset, this is DateTime.MinValue, and its Kind is whatever the assigned value
        /// carries.
        /// </summary>
        public DateTime DocDateTime { get; set; }
        public double LoadTime { get; set; }


        public double STCDuration { get; set; }
        public DateTime STCDateTime { get; set; }

        public double SessionHours { get; set; }


        /// <summary>
        /// These counts default to 0, so an unset count cannot be told apart from a real zero.
        /// </summary>
        public int PhaseCt { get; set; }
        public int DesOptCt { get; set; }
        public int WorksetCt { get; set; }
        public int ViewCt { get; set; }
        public int GroupCt { get; set; }
        public int FamilyCt { get; set; }
        public int InstanceCt { get; set; }
        public int UnplacedFamilyCt { get; set; }
        public int InPlaceCt { get; set; }
        public int UnPlacedRoomCt { get; set; }
        public int UnenclosedRoomCt { get; set; }
        public int PlacedRoomCt { get; set; }
        public int UnPlacedSpaceCt { get; set; }
        public int UnenclosedSpaceCt { get; set; }
        public int PlacedSpaceCt { get; set; }
        public int MaterialCt { get; set; }
        public int ViewFilterCt { get; set; }
        public int LevelCt { get; set; }
        public int ElemAddedCt { get; set; }
        public int ElemDeletedCt { get; set; }
        public int ElemModifiedCt { get; set; }
        public int WarningCt { get; set; }
        /// <summary>
        /// Defaults to false until a caller sets it.
        /// </summary>
        public bool HasClosed { get; set; }


    }
}

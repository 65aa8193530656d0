/*
 * Carries one summary snapshot of a document session as plain counters. It records how many
 * groups, rooms, spaces, levels, views, families, materials, warnings and similar items were
 * found, when the counts were taken, and the owning session both by its Guid and as a nested
 * LogDocSessionDTO.
 */
using TELBEZO.PAL.Models;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// Nothing here validates or defaults anything beyond the language: every count starts at zero
    /// and LogDocument is null until a caller assigns it.
    /// </summary>
    public class LogSummaryDTO
    {
        //ID
        public Guid ID { get; set; }

        //DOCSESSIONID
        public Guid DocSessionID { get; set; }

        //EVENTID
        public int EventId { get; set; }

        //GROUPTCT
        public int GroupCt { get; set; }

        //INPLACTCT
        public int InPlaceCt { get; set; }

        //UNPLACEDROOMCT
        public int UnPlacedRoomCt { get; set; }

        //UNENCLOSEDROOMCT
        public int UnenclosedRoomCt { get; set; }

        //PLACEDROOMCT
        public int PlacedRoomCt { get; set; }

        //UNPLACEDSPACECT
        public int UnPlacedSpaceCt { get; set; }

        //UNENCLOSEDSPACECT
        public int UnenclosedSpaceCt { get; set; }

        //PLACEDSPACECT
        public int PlacedSpaceCt { get; set; }

        //LEVEL_CT
        public int LevelCt { get; set; }

        //VIEW_CT
        public int ViewCt { get; set; }

        //PHASE_CT
        public int PhaseCt { get; set; }

        //DESOPT_CT
        public int DesOptCt { get; set; }

        //WORKSET_CT
        public int WorksetCt { get; set; }

        //FAMILY_CT
        public int FamilyCt { get; set; }

        //INSTANCE_CT
        public int InstanceCt { get; set; }

        //UNPLACEDFAMILY_CT
        public int UnplacedFamilyCt { get; set; }

        //MATERIAL_CT
        public int MaterialCt { get; set; }

        //VIEWFILTER_CT
        public int ViewFilterCt { get; set; }


        //WARNINGCT
        public int WarningCt { get; set; }


        /// <summary>
        /// Time the counts were captured, held apart from any timestamp on the nested session
        /// record.
        /// </summary>
        public DateTime SummaryDateTime { get; set; }



        /// <summary>
        /// Nested session record; nothing here links it to DocSessionID, so the two can disagree
        /// unless the caller sets both.
        /// </summary>
        public LogDocSessionDTO LogDocument { get; set; }



    }


}

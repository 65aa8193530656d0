/*
 * Flat data holder summing up one document session: organization, project, file names, user,
 * machine, local file size, opening duration, session hours and two optional dates.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.DOM
{
		public  class ViewDocSessionSlim
    {
        public Guid Id { get; set; }
        public Guid OrganizationId { get; set; }
        /// <summary>
        /// Unlike the other view types here, the project id is required and cannot be null.
        /// </summary>
        public Guid ProjectId { get; set; }
        public string CentralFileName { get; set; }
        public string ShortFileName { get; set; }
        public string UserName { get; set; }
        public string MachineName { get; set; }
        public double LocalFileSizeMB { get; set; }
        public DateTimeOffset? STCDate { get; set; }
        public double OpeningDuration { get; set; }
        public decimal SessionHours { get; set; }
        public DateTimeOffset? LogDate { get; set; }
    }
}

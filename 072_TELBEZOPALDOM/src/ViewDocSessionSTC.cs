/*
 * Flat data holder tying a document session to its organization, optional project, central and
 * short file names, user, an event duration and the time it was logged.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.DOM
{
		public  class ViewDocSessionSTC
    {
        public Guid Id { get; set; }
        public Guid DocSessionId { get; set; }
        public Guid OrganizationId { get; set; }
        public Guid? ProjectId { get; set; }
        public string CentralFileName { get; set; }
        public string ShortFileName { get; set; }
        public string UserName { get; set; }
        public double EventDuration { get; set; }
        public DateTimeOffset LogDate { get; set; }
    }
}

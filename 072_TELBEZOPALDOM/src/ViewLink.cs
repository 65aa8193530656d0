/*
 * Flat record of one link inside a document session, with its path, short file name, type, status,
 * user and logging time.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.DOM
{
		public  class ViewLink
    {
        public ViewLink()
        {
            // Stamps creation time in UTC, but an object initializer runs afterward and can
            // overwrite it.
            LogDate = DateTimeOffset.UtcNow;
        }

        public Guid Id { get; set; }
        public Guid OrganizationId { get; set; }
        public Guid DocSessionId { get; set; }
        public string LinkPath { get; set; }
        public string LinkShortFileName { get; set; }
        public string LinkType { get; set; }
        public string LinkStatus { get; set; }
        public string UserName { get; set; }
        public DateTimeOffset LogDate { get; set; }
    }
}

/*
 * Extends LogEvent with an optional project id and a user name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.DOM
{
		public  class ViewEvent : LogEvent
    {
        public Guid? ProjectId { get; set; }
        public string UserName { get; set; }
    }
}

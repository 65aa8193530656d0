/*
 * Extends LogMachine with an optional project id and a user name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.DOM
{
		public  class ViewMachine : LogMachine
    {
        public Guid? ProjectId { get; set; }
        public string UserName { get; set; }
    }
}

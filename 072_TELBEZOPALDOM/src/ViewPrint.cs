/*
 * Extends LogPrint with just an optional project id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.DOM
{
		public class ViewPrint : LogPrint
    {
        public Guid? ProjectId { get; set; }
    }
}

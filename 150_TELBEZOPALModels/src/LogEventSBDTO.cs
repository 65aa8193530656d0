/*
 * Holds a logged event with Guid keys and no action or workset counters.
 * LogEventSBUpgrader.Upgrade copies its event, view and timing fields.
 */
using System;

namespace TELBEZO.PAL.Models
{
	public class LogEventSBDTO
	{
		public Guid Id { get; set; }

		public Guid DocSessionId { get; set; }

		public int EventId { get; set; }

		public string EventType { get; set; }

		public string EventName { get; set; }

		public string ViewName { get; set; }

		public int OpenViewCt { get; set; }

		public System.DateTime EventDateTime { get; set; }

		public double EventDuration { get; set; }

		public LogDocSessionDTO LogDocument { get; set; }
	}
}

/*
 * Holds one logged event with integer keys, an action count and open/edit counts for four kinds of
 * workset. LogEventUpgrader.Upgrade copies everything except ID, DocSessionID and LogDocument.
 */
namespace TELBEZO.PAL.Models
{
	public class LogEventOldDTO
	{
		public int ID { get; set; }

		/// <summary>
		/// Integer session key. The upgrader ignores it and takes the session Guid as a separate
		/// argument instead.
		/// </summary>
		public int DocSessionID { get; set; }

		public int EventId { get; set; }

		public string EventType { get; set; }

		public string EventName { get; set; }

		public string ViewName { get; set; }

		public int OpenViewCt { get; set; }

		public int ActionCt { get; set; }

		public string ActiveWorksetName { get; set; }

		public int FamilyWorksetOpenCt { get; set; }

		public int FamilyWorksetEditCt { get; set; }

		public int StandardWorksetOpenCt { get; set; }

		public int StandardWorksetEditCt { get; set; }

		public int UserWorksetOpenCt { get; set; }

		public int UserWorksetEditCt { get; set; }

		public int ViewWorksetOpenCt { get; set; }

		public int ViewWorksetEditCt { get; set; }

		public System.DateTime EventDateTime { get; set; }

		public double EventDuration { get; set; }

		public LogDocSessionDTO LogDocument { get; set; }
	}
}

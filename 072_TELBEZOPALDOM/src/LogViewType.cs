/*
 * Pairs a view type name with an integer tally, and the name starts as null.
 */
namespace TELBEZO.PAL.DOM
{
	#region Log ViewType
	public class LogViewType : BaseChildEntity
	{
		private string _viewTypeName;
		private int _viewCt;

		public string ViewTypeName { get => _viewTypeName; set => _viewTypeName = value; }
		public int ViewCt { get => _viewCt; set => _viewCt = value; }
	}
	#endregion
}

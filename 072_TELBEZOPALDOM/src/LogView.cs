/*
 * Holds one entry that ties a view number to a sheet, keeping the sheet both as a Guid key and as
 * an object reference.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
	#region Log View
	public class LogView : BaseChildEntity
	{
		private Guid _sheetId;
		private int _viewId;
		private string _detailNumber;
		private string _titleOnSheet;
		private LogSheet _sheet;

		public Guid SheetId { get => _sheetId; set => _sheetId = value; }
		public int ViewId { get => _viewId; set => _viewId = value; }
		public string DetailNumber { get => _detailNumber; set => _detailNumber = value; }
		public string TitleOnSheet { get => _titleOnSheet; set => _titleOnSheet = value; }

		/// <summary>
		/// Required makes DataAnnotations validation fail while Sheet is null, and setting Sheet
		/// does not update SheetId.
		/// </summary>
		[Required]
		public LogSheet Sheet { get => _sheet; set => _sheet = value; }
	}
	#endregion
}

/*
 * Holds one sheet's layout lookup data and works out which target layout it maps to. The
 * constructor starts the target from AssociatedLayoutName. Populate looks the target up again when
 * there is no association or the sheet number has changed, and it keeps an existing association
 * that extends the match without more digits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TELBEZO.CADLayoutFiles;

namespace TELBEZO.CIM.SheetGenerator
{
	internal class LayoutReference : AutoCADLayoutBase
	{
		internal string AssociatedName;
		internal string CutSheet;

		internal string LayoutName { get; private set; }

		internal string Number { get; private set; }

		internal string Marker1 { get; private set; }
		internal string Marker2 { get; private set; }
		internal AdjacentSheetInfo UpInfo;
		internal AdjacentSheetInfo LeftInfo;
		internal AdjacentSheetInfo RightInfo;

		internal string TargetLayoutName
		{
			get { return _oFileName; }
		}

		private string _oFileName;
		private readonly string _dwgFileName;

		internal LayoutReference(string lname,
								string dname,
								string sheetnum,
								string fname,
								string marker1,
								string marker2,
								string datum,
								string datumX)
			: base(dname, datum, datumX)
		{
			AssociatedName = string.Empty;
			CutSheet = string.Empty;
			LayoutName = lname;
			Number = sheetnum;
			_dwgFileName = fname;

			Marker1 = marker1;
			Marker2 = marker2;
			_oFileName = this.AssociatedLayoutName;
		}

		internal void Populate(string sheetNum, string dwgPath, List<string> layoutNames)
		{
			// Skips the lookup when an association exists and the number is unchanged, so repeated
			// calls keep the current target.
			if (string.IsNullOrWhiteSpace(this.AssociatedLayoutName) || !string.Equals(sheetNum, this.Number))
			{
				this.Number = sheetNum;

				this._oFileName = Layouts.GetMatch(dwgPath, this._dwgFileName, 4600, Path.GetFileNameWithoutExtension(this.LayoutName), this.Marker1, this.Marker2, this.Number);

				// Keeps the association if it starts with the match and the next character is not
				// a digit; with match "A1", "A1" and "A1-B" are kept but "A12" is not.
				if (!string.IsNullOrWhiteSpace(this.AssociatedLayoutName) && this.AssociatedLayoutName.StartsWith(this._oFileName)
					&& (this.AssociatedLayoutName.Length == this._oFileName.Length || !char.IsDigit(this.AssociatedLayoutName[this._oFileName.Length])))
				{
					this._oFileName = this.AssociatedLayoutName;
					return;
				}

				this._oFileName = SheetGenerator.GetAssociatedLayoutName(this._oFileName, layoutNames, true);

				// Fills only an empty association; an existing one stays as it is.
				if (string.IsNullOrWhiteSpace(this.AssociatedLayoutName))
				{
					this.AssociatedLayoutName = this._oFileName;
				}
			}
		}

	}
}

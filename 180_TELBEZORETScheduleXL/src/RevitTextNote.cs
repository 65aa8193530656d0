/*
 * Turns table cells into Revit text notes in a view, choosing or creating a text note type that
 * matches each cell's format and then adjusting the note's script marks, alignment, width,
 * vertical position and rotation. The constructor caches every text note type in the document. The
 * first one becomes the fallback and the source for duplicates, and only those named with the
 * DefaultName prefix are matched by format. FindOrCreateTextNoteType adds each type it creates to
 * both cached lists, so later cells with the same format reuse it. CreateTextNote drives the rest,
 * and SetTextNoteWidth regenerates the document so that Height reflects each width it tries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TELBEZO;
using DBStuff = TELBEZO.DatabaseAccess;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.ExtensibleStorage;
using System.Drawing;
using Autodesk.Revit.DB.Visual;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Exceptions;

namespace TELBEZO.RET.ScheduleXL
{
	partial class RevitTextNote
	{
		/// <summary>
		/// Types whose names start with this prefix are the only ones matched by format, and new
		/// types are named with it followed by "~" and the text height.
		/// </summary>
		static string DefaultName = "~3/32\" A3DE4";
		static XYZ XDir = new XYZ(0.1, 0, 0);
		static XYZ YDir = new XYZ(0, 0.1, 0);
		Schema schema;
		List<RevitTextNoteType> tntList;
		List<RevitTextNoteType> tntList_withFormatting;
		TextNoteType textNoteTypeDefault = null;

		internal RevitTextNote(Document doc, Schema pSchema)
		{
			this.tntList_withFormatting = GetTextNoteTypes(doc);
			// First() throws if the document holds no text note types, so at least one must exist.
			this.textNoteTypeDefault = doc.GetElement(this.tntList_withFormatting.First().ElementId) as TextNoteType;
			// Only types carrying the DefaultName prefix take part in format matching;
			// tntList_withFormatting keeps all types for lookup by name.
			this.tntList = this.tntList_withFormatting.Where(tnt => tnt.Name.StartsWith(DefaultName)).ToList();
			this.schema = pSchema;
		}

		internal List<RevitTextNoteType> GetTextNoteTypes()
		{
			return this.tntList_withFormatting;
		}

		internal TextNote CreateTextNote(View view, TableCell cell, XYZ cellP, bool ignoreWidth, bool IsHeader)
		{
			// Falls back to the default type if the cell names a type that does not exist.
			RevitTextNoteType tntTheOne = FindOrCreateTextNoteType(cell, view.Id, IsHeader) ?? new RevitTextNoteType(this.textNoteTypeDefault);
			TextNote newRevitTextNote = TextNote.Create(view.Document,
				view.Id,
				cellP,
				cell._10_009_CellContents(),
				tntTheOne.ElementId);
			// Tags the new note with the schema's data and the view id, as is done for each type
			// this class creates.
			ScheduleXLElementData.AddScheduleXLData(this.schema, newRevitTextNote, view.Id);

			//	subscripts and superscripts
			if (cell._06_012_Superscripts.Count > 0 || cell._07_013_Subscripts.Count > 0)
			{
				FormattedText fm = newRevitTextNote.GetFormattedText();
				foreach (int i in cell._06_012_Superscripts)
				{
					// Each listed index marks a single character, so a two-character superscript
					// needs two indices.
					fm.SetSuperscriptStatus(new TextRange(i, 1), true);
				}
				foreach (int k in cell._07_013_Subscripts)
				{
					fm.SetSubscriptStatus(new TextRange(k, 1), true);
				}
				newRevitTextNote.SetFormattedText(fm);
			}

			// Center unless a Left or Right flag is set, and Left wins if both are present.
			HorizontalTextAlignment htAlign = HorizontalTextAlignment.Center;
			if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_LEFT))
			{
				htAlign = HorizontalTextAlignment.Left;
			}
			else if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_RIGHT))
			{
				htAlign = HorizontalTextAlignment.Right;
			}
			newRevitTextNote.HorizontalAlignment = htAlign;

			// The width is reduced by the margin on both sides, so a 1.0 wide cell with a margin
			// of 0.05 gives 0.9.
			if (cell._21_011_WordWrap && !ignoreWidth)
			{
				SetTextNoteWidth(newRevitTextNote, cell.Width * (1.0 - 2 * ScheduleXL.TextNote_RevitWordWrapWidthMargin), false);
			}
			else
			{
				SetTextNoteWidth(newRevitTextNote, cell.TextWidth() * (1.0 - 2 * ScheduleXL.TextNote_RevitWordWrapWidthMargin), true);
			}

			// Reads the note's own vertical alignment so the Y offset below can convert from it to
			// the cell's alignment.
			TextAlignFlags vtAlign = TextAlignFlags.TEF_ALIGN_TOP;
			if (newRevitTextNote.VerticalAlignment == VerticalTextAlignment.Middle)
			{
				vtAlign = TextAlignFlags.TEF_ALIGN_MIDDLE;
			}
			else if (newRevitTextNote.VerticalAlignment == VerticalTextAlignment.Bottom)
			{
				vtAlign = TextAlignFlags.TEF_ALIGN_BOTTOM;
			}

			// The shift adds h/2 or h for a middle or bottom cell and subtracts the same for the
			// note's alignment; with a bottom cell, a top note and h = 0.02, Y rises by 0.02.
			if (!cell.CellAlignment.HasFlag(vtAlign))
			{
				double deltaXfix = 0;
				double h = newRevitTextNote.Height;
				if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_MIDDLE))
				{
					deltaXfix += h / 2;
				}
				else
				if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_BOTTOM))
				{
					deltaXfix += h;
				}
				if (vtAlign == TextAlignFlags.TEF_ALIGN_MIDDLE)
				{
					deltaXfix -= h / 2;
				}
				else
				if (vtAlign == TextAlignFlags.TEF_ALIGN_BOTTOM)
				{
					deltaXfix -= h;
				}
				newRevitTextNote.Coord = new XYZ(newRevitTextNote.Coord.X, newRevitTextNote.Coord.Y + deltaXfix, newRevitTextNote.Coord.Z);
			}


			if (cell.TextFormat.Orientation != 0)
			{
				double dblAngle = cell.TextOrientationRadians;
				// Clamps the angle to no less than -1.569, just above -π/2; the offsets below
				// still use the unclamped angle.
				double fixRad = Math.Max(dblAngle, -1.569);
				// Rotation is about a vertical axis through the insertion point cellP.
				Line rotationLine = Line.CreateBound(cellP, cellP + XYZ.BasisZ);
				ElementTransformUtils.RotateElement(view.Document, newRevitTextNote.Id, rotationLine, fixRad);

				double textNoteWidth = cell.TextWidth();
				double textNoteHeight = cell.Height;


				double dx = 0.0;
				double dy = 0.0;

				// The offsets depend on Sin(angle) and the cell's justification, using the text
				// width and the cell height; with the middle and center flags combined, both stay
				// zero.
				if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_BOTTOM))
				{
					if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_LEFT))
					{
						// negative angle, clockwise rotation, bottom-left justified text
						dx += -Math.Min(textNoteWidth * Math.Sin(dblAngle), 0);
						dy += Math.Max(textNoteHeight * Math.Sin(dblAngle), 0);
					}
					else
					if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_RIGHT))
					{
						// negative angle, clockwise rotation, bottom-right justified text
						dx += Math.Max(textNoteWidth * Math.Sin(dblAngle), 0);
						dy -= -Math.Min(textNoteHeight * Math.Sin(dblAngle), 0);
					}
					else
					{
						// negative angle, clockwise rotation, bottom-center justified text
						dx += Math.Abs(textNoteWidth * Math.Sin(dblAngle) / 2);
						dy += textNoteHeight * Math.Sin(dblAngle) / 2;
					}
				}
				else
				if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_TOP))
				{
					if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_LEFT))
					{
						// negative angle, clockwise rotation, top-left justified text
						dx -= Math.Max(textNoteWidth * Math.Sin(dblAngle), 0);
						dy += -Math.Min(textNoteHeight * Math.Sin(dblAngle), 0);
					}
					else
					if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_RIGHT))
					{
						// negative angle, clockwise rotation, top-right justified text
						dx -= -Math.Min(textNoteWidth * Math.Sin(dblAngle), 0);
						dy -= Math.Max(textNoteHeight * Math.Sin(dblAngle), 0);
					}
					else
					{
						// negative angle, clockwise rotation, top-center justified text
						dx -= Math.Abs(textNoteWidth * Math.Sin(dblAngle) / 2);
						dy -= textNoteHeight * Math.Sin(dblAngle) / 2;
					}
				}
				else
				{
					if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_LEFT))
					{
						// negative angle, clockwise rotation, left-center-justified text
						dx -= textNoteWidth * Math.Sin(dblAngle) / 2;
						dy += Math.Abs(textNoteHeight * Math.Sin(dblAngle) / 2);
					}
					else
					if (cell.CellAlignment.HasFlag(TextAlignFlags.TEF_ALIGN_RIGHT))
					{
						// negative angle, clockwise rotation, right-center-justified text
						dx += textNoteWidth * Math.Sin(dblAngle) / 2;
						dy -= Math.Abs(textNoteHeight * Math.Sin(dblAngle) / 2);
					}
				}


				// dy is added to X and dx to Y.
				newRevitTextNote.Coord = new XYZ(newRevitTextNote.Coord.X + dy, newRevitTextNote.Coord.Y + dx, newRevitTextNote.Coord.Z);
			}
			
			return newRevitTextNote;
		}

		/// <summary>
		/// With no type name, returns the first type in tntList matching the format, or duplicates
		/// the default type under a unique name; with a name, returns the case-insensitive match or
		/// null.
		/// </summary>
		RevitTextNoteType FindOrCreateTextNoteType(TableCell tc, ElementId eid, bool IsHeader)
		{
			RevitTextNoteType tntTheOne = null;
			if (String.IsNullOrWhiteSpace(tc.TextNoteTypeName))
			{
				foreach (RevitTextNoteType tnt in this.tntList)
				{
					if (tnt.MatchesTextNoteFormat(tc.TextFormat, IsHeader))
					{
						tntTheOne = tnt;
						break;
					}
				}
				if (tntTheOne == null)
				{
					// Built from the prefix and height, then made unique against the names in
					// tntList, so a repeated height yields a distinct name.
					string newTypeName = String.Format("{0}~{1}", DefaultName, tc.TextFormat.Height);

					TextNoteType tntNew = this.textNoteTypeDefault.Duplicate(
						Common.GetUniqueName(this.tntList.Select(t => t.Name).ToList<string>(), newTypeName))
						as TextNoteType;

					ScheduleXLElementData.AddScheduleXLData(this.schema, tntNew, eid);
					// IsHeader is passed as the upperCase argument, which here decides the text
					// colour.
					SetTextNoteTypeFormatting(tntNew, tc.TextFormat, IsHeader);

					tntTheOne = new RevitTextNoteType(tntNew);
					this.tntList.Add(tntTheOne);
					this.tntList_withFormatting.Add(tntTheOne);
				}
			}
			else
			{
				tntTheOne = FindTextNoteTypeWithName(tc.TextNoteTypeName);
			}

			return tntTheOne;
		}

		RevitTextNoteType FindTextNoteTypeWithName(string name)
		{
			return FindTextNoteTypeWithName(this.GetTextNoteTypes(), name);
		}

		internal static List<RevitTextNoteType> GetTextNoteTypes(Document doc)
		{
			return new FilteredElementCollector(doc)
				.OfClass(typeof(TextNoteType))
				.Cast<TextNoteType>()
				.Select(tnt => new RevitTextNoteType(tnt))
				.ToList();
		}

		/// <summary>
		/// Case-insensitive on the invariant culture; the first match wins and null means no match.
		/// </summary>
		internal static RevitTextNoteType FindTextNoteTypeWithName(List<RevitTextNoteType> tntList, string name)
		{
			return tntList.FirstOrDefault(tnt => string.Equals(tnt.Name, name, StringComparison.InvariantCultureIgnoreCase));
		}

		static void SetTextNoteTypeFormatting(TextNoteType tnt, CellInteriorStyle pFormat, bool upperCase)
		{
			tnt.get_Parameter(BuiltInParameter.TEXT_USE_BOX).Set(ScheduleXL.IPT_REVIT_TEXT_USE_BOX_DEFAULT);
			tnt.get_Parameter(BuiltInParameter.TEXT_SIZE).Set(pFormat.Height);
			tnt.get_Parameter(BuiltInParameter.TEXT_WIDTH_SCALE).Set(ScheduleXL.ConvertToRevitBimScale(pFormat.WidthScale));
			tnt.get_Parameter(BuiltInParameter.TEXT_STYLE_BOLD).Set(pFormat.IsBold ? 1 : 0);
			tnt.get_Parameter(BuiltInParameter.TEXT_STYLE_ITALIC).Set(pFormat.IsItalic ? 1 : 0);
			tnt.get_Parameter(BuiltInParameter.TEXT_STYLE_UNDERLINE).Set(pFormat.IsUnderline ? 1 : 0);
			tnt.get_Parameter(BuiltInParameter.TEXT_BACKGROUND).Set(1);
			if (upperCase)
			{
				// The channels are passed reversed, so Red ends in the lowest byte and Blue in the
				// third, with alpha zero; otherwise the colour is black.
				tnt.get_Parameter(BuiltInParameter.TEXT_COLOR).Set(System.Drawing.Color.FromArgb(0, pFormat.Color.Blue, pFormat.Color.Green, pFormat.Color.Red).ToArgb());
			}
			else
			{
				tnt.get_Parameter(BuiltInParameter.TEXT_COLOR).Set(System.Drawing.Color.FromArgb(0, 0, 0, 0).ToArgb());
			}

			// This parameter is looked up through Common.GetParameter and is set only when the
			// type has it.
			Parameter p = Common.GetParameter(tnt, DBStuff.IPT_REVIT_TEXT_BACKGROUND);
			if (p != null)
			{
				p.Set(0.0);
			}
		}

		/// <summary>
		/// With bumpLargerBits, the note is first laid out at its maximum width to record the
		/// smallest achievable height. Widths from cellWidth upward, plus the nudge offset, are
		/// then tried until the height no longer exceeds that limit.
		/// </summary>
		static void SetTextNoteWidth(TextNote tn, double cellWidth, bool bumpLargerBits)
		{
			if (bumpLargerBits)
			{
				SetTextNoteWidth(tn, tn.GetMaximumAllowedWidth());
				// Regenerate is required so that Height reflects the width just set.
				tn.Document.Regenerate();
				double heightLimit = tn.Height * 1.000001; // leeway for floating-point arithmetic
				double width = cellWidth;
				// Widths grow by 1.2 each try, for example 0.1, 0.12, 0.144 before the nudge, and
				// are capped at the maximum allowed width; after seven tries the last width stays.
				for (int i = 0; i < 7; i++) // let try increasing the width 7 times
				{
					SetTextNoteWidth(tn, Math.Min(width + ScheduleXL.TextNote_RevitWordWrapNudgeOffsetWidth, tn.GetMaximumAllowedWidth()));
					tn.Document.Regenerate();
					if (tn.Height <= heightLimit) // it takes up fewer lines, so get out of this loop.
					{
						break;
					}
					width = width * 1.2;
				}
			}
			else
			{
				// Without bumping, the width is the given width plus the nudge offset, applied
				// once.
				SetTextNoteWidth(tn, cellWidth + ScheduleXL.TextNote_RevitWordWrapNudgeOffsetWidth);
				tn.Document.Regenerate();
			}
		}

		internal static void SetTextNoteWidth(TextNote tn, double cellWidth)
		{
			tn.Width = cellWidth;
		}
	}
}

/*
 * Checks the rows of an UltraGrid of layer settings and colours their cells. ValidateGridRows
 * fetches reference lists from DrawingDetails once, then walks every row. It turns a cell red when
 * its value fails a check, or green when the value passes and differs from the matching row in the
 * existing-layers table. Each red cell also sets PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[its column
 * key] to true, and any failure makes the result false. Line type checks fall back to scanning
 * support-path files through GetLineTypeFiles and IsLineTypeInFiles, and colour checks go through
 * IsValidColor.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Interop;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.LayerBoss
{
	internal partial class UpdateDrawingLayersForm : Form
	{
		/// <summary>
		/// Shows a message on PCLEMCCEIBHOKOBNHEGLIDPEOAEKPLLOGPGG, with the colour set together
		/// with the text so a message and its colour always change at once.
		/// </summary>
		private void SetStatus(string message, System.Drawing.Color color)
		{
			this.PCLEMCCEIBHOKOBNHEGLIDPEOAEKPLLOGPGG.Text = message;
			this.PCLEMCCEIBHOKOBNHEGLIDPEOAEKPLLOGPGG.ForeColor = color;
		}
		
		/// <summary>
		/// Returns false if any cell in any row fails, but keeps looping so that every bad cell in
		/// the grid is marked, not just the first. Cells are never reset to a default colour here,
		/// so a colour set earlier stays unless this pass overwrites it.
		/// </summary>
		private bool ValidateGridRows(string source, DataTable existingLayers, UltraGrid grid)
		{
			bool isValid = true;
			// These are the only values accepted, ignoring case, in the five columns checked
			// against this list below.
			List<string> allowedValues = new List<string>(new string[]
			{
				"Cut",
				"Thick"
			});
			List<string> plotStyles = null;
			List<string> lineTypes = null;
			List<string> layerNames = null;
			List<string> lineTypesInFiles = null;
			bool isColorDependent = true;
			// The no-argument DrawingDetails overloads are used when source equals
			// Common.FLBFAKCKAEFAMAJCJGDJEDCNBHCLHNPMMHGN; otherwise each list is read for the
			// given source.
			layerNames = DrawingDetails.CLIPAACLMNLJOPANJPDGJOHNJJPPEGNNAHMI(source);
			if (!source.Equals(Common.FLBFAKCKAEFAMAJCJGDJEDCNBHCLHNPMMHGN))
			{
				plotStyles = DrawingDetails.LEEPNLKKNHIMMKDEJCIGJOIBBLLCPLIMJNGI(source);
				lineTypes = DrawingDetails.JMJPHHHNDMIEOFEJMPNLEHPELNOFMEGKJOOF(source);
				isColorDependent = DrawingDetails.CIDBCGFIKABIDEODJHFCJDPIHMJOBHJKJKDA(source);
            }
			else
			{
				isColorDependent = DrawingDetails.CIDBCGFIKABIDEODJHFCJDPIHMJOBHJKJKDA();
				lineTypes = DrawingDetails.JMJPHHHNDMIEOFEJMPNLEHPELNOFMEGKJOOF();
				plotStyles = DrawingDetails.LEEPNLKKNHIMMKDEJCIGJOIBBLLCPLIMJNGI(true);
			}
			// Fetched once before the loop so every row is compared with the same list.
			lineTypesInFiles = DrawingDetails.NCONOHJLNKMLALHDDBODMGOANPLIEHOFEGKC();
			foreach (UltraGridRow ultraGridRow in grid.Rows)
			{
				// Matches the grid row to an existing layer by the BKJD column, ignoring case
				// under the current culture; the first match wins, and null marks the row as a new
				// layer, which changes several checks below.
				DataRow existingRow = existingLayers.AsEnumerable().FirstOrDefault((DataRow x) => x[Common.BKJDNHBNHBMFBKAMDGLDLBLPLCJEJMDBGDCO].ToString().Equals(ultraGridRow.Cells[Common.BKJDNHBNHBMFBKAMDGLDLBLPLCJEJMDBGDCO].Value.ToString(), StringComparison.CurrentCultureIgnoreCase));
				string layerName = ultraGridRow.Cells[Common.BKJDNHBNHBMFBKAMDGLDLBLPLCJEJMDBGDCO].Value.ToString();
				if (!string.IsNullOrEmpty(layerName))
				{
					// Names already in layerNames skip the character check. For a new name such as
					// "Walls/Old", the '/' turns the cell red, and the break stops after the first
					// bad character.
					if (!layerNames.Contains(layerName, StringComparer.CurrentCultureIgnoreCase))
					{
						foreach (char invalidChar in "\\/:*?\"<>|")
						{
							if (layerName.Contains(invalidChar))
							{
								ultraGridRow.Cells[Common.BKJDNHBNHBMFBKAMDGLDLBLPLCJEJMDBGDCO].Appearance.ForeColor = System.Drawing.Color.Red;
                                UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.BKJDNHBNHBMFBKAMDGLDLBLPLCJEJMDBGDCO] = true;
								isValid = false;
								break;
							}
						}
					}
				}
				else
				{
					// An empty name always fails.
					ultraGridRow.Cells[Common.BKJDNHBNHBMFBKAMDGLDLBLPLCJEJMDBGDCO].Appearance.ForeColor = System.Drawing.Color.Red;
                    UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.BKJDNHBNHBMFBKAMDGLDLBLPLCJEJMDBGDCO] = true;
					isValid = false;
				}
				if (!string.IsNullOrEmpty(ultraGridRow.Cells[Common.HODCJHFADNGHFFNGGEBJJCJFGEHCEHEEOIAA].Value.ToString()))
				{
					if (!allowedValues.Contains(ultraGridRow.Cells[Common.HODCJHFADNGHFFNGGEBJJCJFGEHCEHEEOIAA].Value.ToString(), StringComparer.CurrentCultureIgnoreCase))
					{
						ultraGridRow.Cells[Common.HODCJHFADNGHFFNGGEBJJCJFGEHCEHEEOIAA].Appearance.ForeColor = System.Drawing.Color.Red;
						UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.HODCJHFADNGHFFNGGEBJJCJFGEHCEHEEOIAA] = true;
						isValid = false;
					}
					else if (existingRow != null && !existingRow[Common.HODCJHFADNGHFFNGGEBJJCJFGEHCEHEEOIAA].ToString().Equals(ultraGridRow.Cells[Common.HODCJHFADNGHFFNGGEBJJCJFGEHCEHEEOIAA].Value.ToString()))
					{
						ultraGridRow.Cells[Common.HODCJHFADNGHFFNGGEBJJCJFGEHCEHEEOIAA].Appearance.ForeColor = System.Drawing.Color.Green;
					}
				}
				if (!string.IsNullOrEmpty(ultraGridRow.Cells[Common.LCCKDEIFDNIPLNAPABPJIJFDPDKOKLFKKNJI].Value.ToString()))
				{
					if (!allowedValues.Contains(ultraGridRow.Cells[Common.LCCKDEIFDNIPLNAPABPJIJFDPDKOKLFKKNJI].Value.ToString(), StringComparer.CurrentCultureIgnoreCase))
					{
						ultraGridRow.Cells[Common.LCCKDEIFDNIPLNAPABPJIJFDPDKOKLFKKNJI].Appearance.ForeColor = System.Drawing.Color.Red;
						UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.LCCKDEIFDNIPLNAPABPJIJFDPDKOKLFKKNJI] = true;
						isValid = false;
					}
					else if (existingRow != null && !existingRow[Common.LCCKDEIFDNIPLNAPABPJIJFDPDKOKLFKKNJI].ToString().Equals(ultraGridRow.Cells[Common.LCCKDEIFDNIPLNAPABPJIJFDPDKOKLFKKNJI].Value.ToString()))
					{
						ultraGridRow.Cells[Common.LCCKDEIFDNIPLNAPABPJIJFDPDKOKLFKKNJI].Appearance.ForeColor = System.Drawing.Color.Green;
					}
				}
				if (!string.IsNullOrEmpty(ultraGridRow.Cells[Common.JBMJFDOKPHELKLKBKEOPCMBNBMPINLBOGAFA].Value.ToString()))
				{
					if (!allowedValues.Contains(ultraGridRow.Cells[Common.JBMJFDOKPHELKLKBKEOPCMBNBMPINLBOGAFA].Value.ToString(), StringComparer.CurrentCultureIgnoreCase))
					{
						ultraGridRow.Cells[Common.JBMJFDOKPHELKLKBKEOPCMBNBMPINLBOGAFA].Appearance.ForeColor = System.Drawing.Color.Red;
						UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.JBMJFDOKPHELKLKBKEOPCMBNBMPINLBOGAFA] = true;
						isValid = false;
					}
					else if (existingRow != null && !existingRow[Common.JBMJFDOKPHELKLKBKEOPCMBNBMPINLBOGAFA].ToString().Equals(ultraGridRow.Cells[Common.JBMJFDOKPHELKLKBKEOPCMBNBMPINLBOGAFA].Value.ToString()))
					{
						ultraGridRow.Cells[Common.JBMJFDOKPHELKLKBKEOPCMBNBMPINLBOGAFA].Appearance.ForeColor = System.Drawing.Color.Green;
					}
				}
				if (!string.IsNullOrEmpty(ultraGridRow.Cells[Common.GDHAPCNECGALEAKIGDGEANIEOCDIGEHJDDKA].Value.ToString()))
				{
					if (!allowedValues.Contains(ultraGridRow.Cells[Common.GDHAPCNECGALEAKIGDGEANIEOCDIGEHJDDKA].Value.ToString(), StringComparer.CurrentCultureIgnoreCase))
					{
						ultraGridRow.Cells[Common.GDHAPCNECGALEAKIGDGEANIEOCDIGEHJDDKA].Appearance.ForeColor = System.Drawing.Color.Red;
						UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.GDHAPCNECGALEAKIGDGEANIEOCDIGEHJDDKA] = true;
						isValid = false;
					}
					else if (existingRow != null && !existingRow[Common.GDHAPCNECGALEAKIGDGEANIEOCDIGEHJDDKA].ToString().Equals(ultraGridRow.Cells[Common.GDHAPCNECGALEAKIGDGEANIEOCDIGEHJDDKA].Value.ToString()))
					{
						ultraGridRow.Cells[Common.GDHAPCNECGALEAKIGDGEANIEOCDIGEHJDDKA].Appearance.ForeColor = System.Drawing.Color.Green;
					}
				}
				if (!string.IsNullOrEmpty(ultraGridRow.Cells[Common.JJDLLGJOJNOPOLLOJCMIFJBLGGBHDAKBKPBO].Value.ToString()))
				{
					if (!allowedValues.Contains(ultraGridRow.Cells[Common.JJDLLGJOJNOPOLLOJCMIFJBLGGBHDAKBKPBO].Value.ToString(), StringComparer.CurrentCultureIgnoreCase))
					{
						ultraGridRow.Cells[Common.JJDLLGJOJNOPOLLOJCMIFJBLGGBHDAKBKPBO].Appearance.ForeColor = System.Drawing.Color.Red;
						UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.JJDLLGJOJNOPOLLOJCMIFJBLGGBHDAKBKPBO] = true;
						isValid = false;
					}
					else if (existingRow != null && !existingRow[Common.JJDLLGJOJNOPOLLOJCMIFJBLGGBHDAKBKPBO].ToString().Equals(ultraGridRow.Cells[Common.JJDLLGJOJNOPOLLOJCMIFJBLGGBHDAKBKPBO].Value.ToString()))
					{
						ultraGridRow.Cells[Common.JJDLLGJOJNOPOLLOJCMIFJBLGGBHDAKBKPBO].Appearance.ForeColor = System.Drawing.Color.Green;
					}
				}
				if (!string.IsNullOrEmpty(ultraGridRow.Cells[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK].Value.ToString()))
				{
					// For a new layer the colour is always validated. For an existing layer it is
					// validated only when the text differs from the stored value, so an unchanged
					// value is never rechecked.
					if (existingRow == null)
					{
						if (!this.IsValidColor(ultraGridRow))
						{
							ultraGridRow.Cells[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK].Appearance.ForeColor = System.Drawing.Color.Red;
							UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK] = true;
							isValid = false;
						}
					}
					else if (existingRow != null && !existingRow[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK].ToString().Equals(ultraGridRow.Cells[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK].Value.ToString()))
					{
						if (!this.IsValidColor(ultraGridRow))
						{
							ultraGridRow.Cells[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK].Appearance.ForeColor = System.Drawing.Color.Red;
							UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK] = true;
							isValid = false;
						}
						else
						{
							ultraGridRow.Cells[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK].Appearance.ForeColor = System.Drawing.Color.Green;
						}
					}
				}
				if (!string.IsNullOrEmpty(ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Value.ToString()))
				{
					// For a new layer, a line type that is not in lineTypes is searched for in the
					// support-path files. When it is found, its upper-case name is added to
					// lineTypes. Later rows then match it through the case-insensitive Contains
					// and skip the file scan.
					if (existingRow == null && !lineTypes.Contains(ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Value.ToString(), StringComparer.OrdinalIgnoreCase))
					{
						List<string> lineTypeFiles = UpdateDrawingLayersForm.GetLineTypeFiles();
						if (this.IsLineTypeInFiles(lineTypeFiles, ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Value.ToString().ToUpper()))
						{
							lineTypes.Add(ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Value.ToString().ToUpper());
						}
						else
						{
							ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Appearance.ForeColor = System.Drawing.Color.Red;
							UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL] = true;
							isValid = false;
						}
					}
					else if (existingRow != null && !lineTypes.Contains(ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Value.ToString(), StringComparer.OrdinalIgnoreCase))
					{
						List<string> lineTypeFiles2 = UpdateDrawingLayersForm.GetLineTypeFiles();
						if (this.IsLineTypeInFiles(lineTypeFiles2, ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Value.ToString().ToUpper()))
						{
							lineTypes.Add(ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Value.ToString().ToUpper());
							ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Appearance.ForeColor = System.Drawing.Color.Green;
						}
						else
						{
							ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Appearance.ForeColor = System.Drawing.Color.Red;
							UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL] = true;
							isValid = false;
						}
					}
					else if (existingRow != null && !existingRow[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].ToString().ToUpper().Equals(ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Value.ToString().ToUpper()))
					{
						ultraGridRow.Cells[Common.GFOOLDBPGLFJJBBKBLDPFKBBOCIOCLDAABFL].Appearance.ForeColor = System.Drawing.Color.Green;
					}
				}
				if (!string.IsNullOrEmpty(ultraGridRow.Cells[Common.IOHEKPDHIIALCLFNEBOLINMBKCCPJMALLKOM].Value.ToString()))
				{
					// Unlike the line type lists above, this lookup is an exact, case-sensitive
					// match.
					if (!lineTypesInFiles.Contains(ultraGridRow.Cells[Common.IOHEKPDHIIALCLFNEBOLINMBKCCPJMALLKOM].Value.ToString()))
					{
						ultraGridRow.Cells[Common.IOHEKPDHIIALCLFNEBOLINMBKCCPJMALLKOM].Appearance.ForeColor = System.Drawing.Color.Red;
						UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.IOHEKPDHIIALCLFNEBOLINMBKCCPJMALLKOM] = true;
						isValid = false;
					}
					else if (existingRow != null && !existingRow[Common.IOHEKPDHIIALCLFNEBOLINMBKCCPJMALLKOM].ToString().Equals(ultraGridRow.Cells[Common.IOHEKPDHIIALCLFNEBOLINMBKCCPJMALLKOM].Value.ToString()))
					{
						ultraGridRow.Cells[Common.IOHEKPDHIIALCLFNEBOLINMBKCCPJMALLKOM].Appearance.ForeColor = System.Drawing.Color.Green;
					}
				}
				// The plot style cell is checked only when the row has exactly 12 cells,
				// isColorDependent is false, and Common.EMMCMKPHIKEEKBOPOHJGHPHGPDLGFEEFFEHE()
				// returns false; otherwise its value is neither validated nor marked.
				if (ultraGridRow.Cells.Count == 12 && !string.IsNullOrEmpty(ultraGridRow.Cells[Common.JJHDADFDGEGBCOOFGJCAJECBHNDJBKDLNDFF].Value.ToString()) && !isColorDependent && !Common.EMMCMKPHIKEEKBOPOHJGHPHGPDLGFEEFFEHE())
				{
					if (!plotStyles.Contains(ultraGridRow.Cells[Common.JJHDADFDGEGBCOOFGJCAJECBHNDJBKDLNDFF].Value.ToString(), StringComparer.OrdinalIgnoreCase))
					{
						ultraGridRow.Cells[Common.JJHDADFDGEGBCOOFGJCAJECBHNDJBKDLNDFF].Appearance.ForeColor = System.Drawing.Color.Red;
						UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.JJHDADFDGEGBCOOFGJCAJECBHNDJBKDLNDFF] = true;
						isValid = false;
					}
					else if (existingRow != null && !existingRow[Common.JJHDADFDGEGBCOOFGJCAJECBHNDJBKDLNDFF].ToString().ToUpper().Equals(ultraGridRow.Cells[Common.JJHDADFDGEGBCOOFGJCAJECBHNDJBKDLNDFF].Value.ToString().ToUpper()) && !Common.EMMCMKPHIKEEKBOPOHJGHPHGPDLGFEEFFEHE())
					{
						ultraGridRow.Cells[Common.JJHDADFDGEGBCOOFGJCAJECBHNDJBKDLNDFF].Appearance.ForeColor = System.Drawing.Color.Green;
					}
				}
				if (!string.IsNullOrEmpty(ultraGridRow.Cells[Common.OJAABOGFPFPLEEPADLBCHAFFHJONCFMBJGIN].Value.ToString()))
				{
					// Text that is not a whole number turns red, as does a value outside 0 to 90.
					int transparency = 0;
					bool parsed = int.TryParse(ultraGridRow.Cells[Common.OJAABOGFPFPLEEPADLBCHAFFHJONCFMBJGIN].Value.ToString(), out transparency);
					if (!parsed || transparency < 0 || transparency > 90)
					{
						ultraGridRow.Cells[Common.OJAABOGFPFPLEEPADLBCHAFFHJONCFMBJGIN].Appearance.ForeColor = System.Drawing.Color.Red;
						UpdateDrawingLayersForm.PHMLOIOMIKKMKFJKHIANNCCNKLEEKBPAPBJO[Common.OJAABOGFPFPLEEPADLBCHAFFHJONCFMBJGIN] = true;
						isValid = false;
					}
					else if (existingRow != null && !existingRow[Common.OJAABOGFPFPLEEPADLBCHAFFHJONCFMBJGIN].ToString().Equals(ultraGridRow.Cells[Common.OJAABOGFPFPLEEPADLBCHAFFHJONCFMBJGIN].Value.ToString()))
					{
						ultraGridRow.Cells[Common.OJAABOGFPFPLEEPADLBCHAFFHJONCFMBJGIN].Appearance.ForeColor = System.Drawing.Color.Green;
					}
				}
				// This column has no validity check; it only turns green when it differs from the
				// existing layer, including when the grid cell is empty.
				if (existingRow != null && !existingRow[Common.IPGCMFDNFKONOJFOOIHDHCOFEBIMOHKNBPBP].ToString().Equals(ultraGridRow.Cells[Common.IPGCMFDNFKONOJFOOIHDHCOFEBIMOHKNBPBP].Value.ToString()))
				{
					ultraGridRow.Cells[Common.IPGCMFDNFKONOJFOOIHDHCOFEBIMOHKNBPBP].Appearance.ForeColor = System.Drawing.Color.Green;
				}
			}
			return isValid;
		}
		
		/// <summary>
		/// Reads the semicolon-separated support path from the AutoCAD preferences and collects
		/// files from the top level of each folder, without subfolders. Entries that do not exist
		/// as directories are skipped, including the empty entry left by a trailing ';'.
		/// </summary>
		internal static List<string> GetLineTypeFiles()
		{
			List<string> supportPaths = ((AcadPreferences)Autodesk.AutoCAD.ApplicationServices.Application.Preferences).Profiles.Application.Preferences.Files.SupportPath.Split(new char[]
			{
				';'
			}).ToList<string>();
			new List<string>();
			List<string> files = new List<string>();
			foreach (string path in supportPaths)
			{
				if (!Directory.Exists(path))
				{
					continue;
				}
				foreach (string file in Directory.GetFiles(path).ToList<string>())
				{
					// The suffix test is case-sensitive.
					if (file.EndsWith(Common.MKBCAKICPDIAOIMDFDODGFMLGDMGLLFFOFLJ))
					{
						files.Add(file);
					}
				}
			}
			return files;
		}
		
		/// <summary>
		/// Scans each file line by line and stops at the first header that matches. Files are read
		/// again on every call, and ValidateGridRows calls this once per row whose line type is
		/// unknown.
		/// </summary>
		private bool IsLineTypeInFiles(List<string> lineTypeFiles, string lineTypeName)
		{
			bool result = false;
			new List<string>();
			foreach (string file in lineTypeFiles)
			{
				if (File.Exists(file))
				{
					string definition = string.Empty;
					string name = string.Empty;
					foreach (string line in File.ReadAllLines(file))
					{
						// Only lines starting with '*' are treated as headers. For "*DASHED,Dashed
						// __ __" the name becomes "DASHED", and a header without a comma uses the
						// whole line as the name.
						if (line.StartsWith("*"))
						{
							definition = line;
							if (line.IndexOf(",") > 0)
							{
								name = definition.Substring(0, line.IndexOf(","));
							}
							else
							{
								name = definition;
							}
							name = name.TrimStart(new char[]
							{
								'*'
							});
							// Both sides are upper-cased, so the match ignores case.
							if (name.ToUpper() == lineTypeName.ToUpper())
							{
								result = true;
								return result;
							}
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Loads the line type from fileName into the active document's database only when the
		/// linetype table lacks that name. It returns true only when a load was made and false when
		/// the name was already present.
		/// </summary>
		private bool LoadLineTypeIfMissing(string fileName, string lineTypeName)
		{
			bool result = false;
			Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
			using (Transaction transaction = database.TransactionManager.StartTransaction())
			{
				if (!(transaction.GetObject(database.LinetypeTableId, OpenMode.ForRead) as LinetypeTable).Has(lineTypeName))
				{
					database.LoadLineTypeFile(lineTypeName, fileName);
					result = true;
				}
				// The transaction is committed in both cases; it only wraps the table read.
				transaction.Commit();
			}
			return result;
		}
		 
		/// <summary>
		/// Accepts four forms. One is a whole number from 0 to 256. Another is three
		/// comma-separated integers, each from 0 to 255. A third is two comma-separated parts that
		/// Color.FromNames accepts without throwing. The last is any name that parses into Colors,
		/// ignoring case.
		/// </summary>
		private bool IsValidColor(UltraGridRow row)
		{
			bool result = false;
			int colorIndex = -1;
			// int.TryParse allows surrounding spaces and a sign, so " 7 " passes, while "-5"
			// parses but is rejected by the range test.
			if (int.TryParse(row.Cells[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK].Value.ToString(), out colorIndex))
			{
				if (colorIndex >= 0 && colorIndex <= 256)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				if (row.Cells[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK].Value.ToString().Contains(","))
				{
					List<string> parts = row.Cells[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK].Value.ToString().Split(new char[]
					{
						','
					}).ToList<string>();
					// "255,128,0" passes, and "255,300,0" fails because of 300. Every part is
					// checked, and a single bad part makes the whole value fail.
					if (parts.Count == 3)
					{
						bool allInRange = true;
						foreach (string part in parts)
						{
							int component = -1;
							if (!int.TryParse(part, out component))
							{
								allInRange = false;
							}
							else if (component > 255 || component < 0)
							{
								allInRange = false;
							}
						}
						if (allInRange)
						{
							result = true;
						}
						else
						{
							result = false;
						}
					}
					else if (parts.Count == 2)
					{
						// Any exception thrown by Color.FromNames is treated as an invalid colour
						// rather than stopping validation.
						try
						{
							Autodesk.AutoCAD.Colors.Color.FromNames(parts[0], parts[1]);
							result = true;
						}
						catch (Exception)
						{
							result = false;
						}
					}
					else
					{
						result = false;
					}
				}
				else
				{
					Colors colors;
					if (!Enum.TryParse<Colors>(row.Cells[Common.PGLPDBAMGBGDFGLMPEEDNHFJAHAEOIMKNACK].Value.ToString(), true, out colors))
					{
						result = false;
					}
					else
					{
						result = true;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Uses the first row's cells to reach the columns, so the grid needs at least one row.
		/// Each caption is taken from Common.JGHCGOFKEHKMONCFLJCIMGBMEILCOIGPPEHG by the column's
		/// visible position, so reordering columns changes which caption a column gets.
		/// </summary>
		private void SetColumnCaptions(UltraGrid grid, int mode)
		{
			foreach (UltraGridCell ultraGridCell in grid.Rows[0].Cells)
			{
				ultraGridCell.Column.Header.Caption = Common.JGHCGOFKEHKMONCFLJCIMGBMEILCOIGPPEHG[ultraGridCell.Column.Header.VisiblePosition];
			}
			// With 11 cells and Common.EMMCMKPHIKEEKBOPOHJGHPHGPDLGFEEFFEHE() true, the JJHD
			// column's caption is replaced by the entry found under
			// Common.IPGCMFDNFKONOJFOOIHDHCOFEBIMOHKNBPBP.
			if (Common.EMMCMKPHIKEEKBOPOHJGHPHGPDLGFEEFFEHE() && grid.Rows[0].Cells.Count == 11)
			{
				grid.Rows[0].Cells[Common.JJHDADFDGEGBCOOFGJCAJECBHNDJBKDLNDFF].Column.Header.Caption = Common.JGHCGOFKEHKMONCFLJCIMGBMEILCOIGPPEHG[Common.IPGCMFDNFKONOJFOOIHDHCOFEBIMOHKNBPBP];
			}
		}
		
		/// <summary>
		/// Maps the saved setting to an index: "Update" gives 1 and "Both" gives 2. The comparison
		/// is case-sensitive, and any other value, including an empty one, falls back to 1.
		/// </summary>
		private int GetDrawingSelectionDefault()
		{
			if (UserSettings.Default.DrawingSelectionDefault == "Update")
			{
				return 1;
			}
			if (UserSettings.Default.DrawingSelectionDefault == "Both")
			{
				return 2;
			}
			return 1;
		}
	}
}

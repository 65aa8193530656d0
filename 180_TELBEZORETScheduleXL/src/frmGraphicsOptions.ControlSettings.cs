/*
 * Copies a graphics-options object (the PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP field) into this
 * dialog's controls, and converts text styles to and from buttons. SetControlsFromGraphicsOptions
 * fills combo boxes, check boxes, radio buttons and text boxes field by field. It hands each of
 * four text-style groups to SetButtonFromSettings and then calls UpdateControlStates.
 * SetButtonFromSettings packs a style into a button: Font and ForeColor hold the name, style flags
 * and color, Tag holds the size in points, and Text holds either the prefix field plus a text note
 * type name or a readable description. GetSettingsFromButton unpacks that same layout, so the two
 * methods must stay in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Color = System.Drawing.Color;
namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// Edit ScheduleXL Graphics options.
    /// </summary>
    internal partial class frmGraphicsOptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set up the form controls from the graphics options being edited.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetControlsFromGraphicsOptions ()
        {
            // One flag drives both controls in opposite directions: when
            // ABMADNAKHDEPHKPAMOKNCHPFLPNFDOIDLLNG is true the first control is disabled and the
            // second shown, and when it is false the first is enabled and the second hidden.
            KFFAGINAKHHHIPNOCMNFFLODFDPHOAOAACCH.Enabled = !ABMADNAKHDEPHKPAMOKNCHPFLPNFDOIDLLNG;
            EJFCOPJGKMIAODNOKIANFDAJKPDHDCJMCEEO.Visible = ABMADNAKHDEPHKPAMOKNCHPFLPNFDOIDLLNG;

            // Set grid/outlineg/bordeer combo boxes
            if (FCKJEMBIEKPBIIHGKPPEJJOCEGDBMFAJLIBI.Items.Contains (PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.GridlinesStyle))
            {
                // Text is assigned only when the stored style is one of the list items, so an
                // unknown or null style leaves the combo box showing whatever it held before.
                FCKJEMBIEKPBIIHGKPPEJJOCEGDBMFAJLIBI.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.GridlinesStyle;
            }
            if (LLKDIMLKACDINJGPBNHOKJLDGHDDEJJBFDMH.Items.Contains (PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.OutlineStyle))
            {
                LLKDIMLKACDINJGPBNHOKJLDGHDDEJJBFDMH.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.OutlineStyle;
            }
            if (POPCIICMCAFEAKKILBBLNNPMFAALFEMOFJCG.Items.Contains(PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.CellBorderLinesStyle))
            {
                POPCIICMCAFEAKKILBBLNNPMFAALFEMOFJCG.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.CellBorderLinesStyle;
            }

            // Use new option data to set up graphics buttons
            SetButtonFromSettings(DJIBJNIBPHONCDKGIIPMCAPMOACHMOJPAPNF, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ValuesTextTypeName, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ValuesTextFontName, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ValuesTextFontSize, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ValuesTextFontBold, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ValuesTextFontItalic, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ValuesTextFontUnderlined, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ValuesTextFontColorR, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ValuesTextFontColorG, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ValuesTextFontColorB);
            // Each text group (values, title rows, custom title, header) passes its ten stored
            // settings to its own button, and that button then holds the style that
            // GetSettingsFromButton reads back.
            SetButtonFromSettings(AECCILFFGAKOGOILLGBIHEEHNEOAEJKDGJIJ, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleRowsTextTypeName, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleRowsTextFontName, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleRowsTextFontSize, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleRowsTextFontBold, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleRowsTextFontItalic, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleRowsTextFontUnderlined, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleRowsTextFontColorR, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleRowsTextFontColorG, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleRowsTextFontColorB);
            SetButtonFromSettings(IIDNAIGLDJIDMKFKGBKKLNBEJEILKMLAKBCI, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleCustomTextTypeName, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleCustomTextFontName, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleCustomTextFontSize, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleCustomTextFontBold, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleCustomTextFontItalic, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleCustomTextFontUnderlined, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleCustomTextFontColorR, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleCustomTextFontColorG, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleCustomTextFontColorB);
            SetButtonFromSettings(PLIBGCLPPFAJEOPDMHJDDEBIDLPFMGGBINGF, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.HeaderTextTypeName, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.HeaderTextFontName, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.HeaderTextFontSize, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.HeaderTextFontBold, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.HeaderTextFontItalic, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.HeaderTextFontUnderlined, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.HeaderTextFontColorR, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.HeaderTextFontColorG, PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.HeaderTextFontColorB);

            // Set text font overrides
            KJBMNDCBEOIBCGABLMFJGNEFCJDOOMPFMAGH.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ValuesTextFontOverride;
            GGAADKBKHKDHFKIBBMNPIJCBFDDDAHHLCAOH.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleRowsTextFontOverride;
            ODCPDKPOAHOADNNCPNILLBHFPNHMAHHDGEBD.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.HeaderTextFontOverride;

            // Set custom title text and header row values
            APENCAJGHIAIBPDAGGNLOBFMNIBAKOOBALFC.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleRowNumbers;
            // Row number settings are strings and are copied unchanged, so whatever format the
            // options hold appears as is in the text boxes.
            FAAJEIENOPMEJKLHNADNJGCJOJDOGPFOEAPF.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.HeaderRowNumbers;
            JJPCHAIPACCCEPJOKHJNEKLLAEPKECGCAHGG.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.TitleText;

            // Cell height/width multipliers.
            EFPJGKPNNCKMIEDOEAMNGLDNMNDHHIDCCBGN.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.CellHeightMultiplier.ToString();
            AHDOKFHPHNIOCKGDEJJNKHNJDAJGCAGKIAKI.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.CellWidthMultiplier.ToString();

            // Title Text radio buttons
            IMEANEJGIPLBCPIMEPLMEAFKHNNNLPKJMJLF.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.NoTitleText;
            AKJMCCCFKNJKLINAMKEEOKEGGAIGMKNCANCF.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.UseSpreadsheetRowsForTitleText;
            LKIAPFHLFNEHKNGBKMAJFBKNIPFFCFIDDNBF.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.UseCustomTitleText;

            // Column header text radio buttons
            EPIPOGNPDKILPCIOBINOMJMKLKKGCIMIDBNM.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.NoColumnHeaderText;
            BLJLLJBFFNPDJCDBDCLLPMJPBKMIOINJBCFN.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.UseSpreadsheetRowsForColumnHeaderText;

            // Column width/height settings
            DIDMMEAMNMOLFIHMHDBIPIOEBLFKLCMFGFHF.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.PreserveCellWidth;
            DEAKJIGGPLHCIPJPGEPNBDOOGKIBBAAHIDGH.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.AutoFitCellWidth;
            FHIFNHEMIILIKHBELKALJHMILNGNFGIJMAMI.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.PreserveCellWidthWithAutoMerge;
            DEKEBJEDJLJEPJMJELLPLIEOOLOICOGCPPEO.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.PreserveCellHeight;
            FADDEELCODEBPOFOADIDNBEKCPIAHJCOAGLG.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.AutoFitCellHeight;

            // Set Grid, borders, title/header checkboxes
            CADAMPOCIAOECCFCMBLFJPKGGGIGHCOFMMOF.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.DrawAllGrid;
            LKAFIFDCAIIHACBEIHJGOHDBPHAJOKDBFKIE.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.DrawCellBorders;
            PNHDJKOBBGDPPOACMAAOMPILKKCHJNILHEFK.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.AutoCorrectHeightInTextWrappedCells;
            EIMNHCPCDDNIJDFCKDOBMKFBDLIHHEMGJDHO.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.Gridlines;
            COFKEDAGAFOFAAOPANOHNEJLDGODEBPKOBPB.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.Outline;
            IMEANEJGIPLBCPIMEPLMEAFKHNNNLPKJMJLF.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.NoTitleText;
            LKIAPFHLFNEHKNGBKMAJFBKNIPFFCFIDDNBF.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.UseCustomTitleText;
            CHHAEDHCAJBAKKOGFKOIGCKDFHIIHFADCPHO.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.UseGridLinesInTitleAndHeaders;

            // Prefix and suffix
            GLIPLMAGDPMHBBBFBHJPGAAIJKDMMDOPAKIB.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.NamePrefix;
            PHAFMFFKOIAAKOAFFNIEMFBENHNEPAGLBKFA.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.NameSuffix;

            // Colors... Enabled or not
            KGEBDJKKEHIKNPOPNKNGHNHBCFEJHIHFHPKJ.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ApplyFontColors;
            MFIBMFCFELCHBOFKOBMAJFKFOFNDFPECHMBL.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ApplyCellBackgroundColors;

            // Conditional formatting
            IDECINKIDHAHBPAOOEEDOEABHDIPCLMNKPFI.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ApplyConditionalFormatting;

            // Print Area
            OCJFMOBGAJIADDIDGNNJEOEHOBMBMLBKHBJD.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.UsePrintArea;

            // Multiple Tables
            KCMAAGMHDGLBLFOAFFLCAGGEDMHNKJNAIFCG.Checked = !PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.MultipleTables;
            // One boolean drives both table-mode radio buttons, the first with its negation, so
            // exactly one is checked: MultipleTables true checks the second and clears the first.
            AGLKEGGBMLNGGJDBHHOLGNBNMLIMFCEFCPPG.Checked = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.MultipleTables;
            // These table limits are strings and go into the text boxes without any parsing or
            // range check.
            EIMMDMLBHHNMFEIAPPKLKAPAACEEGJCNAHIF.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.RowsPerColumn;
            LFFPECJHPIJGKBPMPHNPGGGBLAPJJGHOGBGK.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.ColumnsPerTable;
            NNCMCIAJCNOEDOGJOMDDHKFFLMAINJCBDGJM.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.MaxTableHeight;
            ODCPKDKAIBIEPBJELEEMJGFLMIIPLINNAOMA.Text = PBPFDPDOKOODKMHKHAJMENLFBNAGICLIBNCP.MaxTableHeightUnits;
            // Runs last, once every control holds the loaded values, so anything it reads from the
            // controls reflects these options rather than the controls' earlier contents.
            UpdateControlStates();
        }

        /// <summary>
        /// Set a button from the given settings.
        /// Determines if a text note as been used our of the text not types in the GraphicsOptions data.
        /// Sets up tag to contain unconverted font size.
        /// Sets up text to contain non-textnote text.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetButtonFromSettings (Button button, string textNoteTypeName,
                    string fontName, float fontSizeInPts,
                    bool fontBold, bool fontItalic,
                    bool fontUnderlined, int fontColorR,
                    int fontColorG, int fontColorB)
		{
			try
			{
				// Each branch below assigns fontColor before it is used, as definite assignment
				// requires.
				Color fontColor;
				// Becomes true only when a named type is found, and later picks which label format
				// the button gets.
				bool usesTextNoteType = false;

				// A null, empty or whitespace-only name skips the lookup, and the passed-in font
				// values and RGB color are used as they are.
				if ((textNoteTypeName != null) && (textNoteTypeName.Trim() != ""))
				{
					// When the lookup finds a type, every font value passed in is replaced by the
					// type's own. When it returns null, the passed-in values stay and the color is
					// built from RGB.
					RevitTextNoteType textNoteType = RevitTextNote.FindTextNoteType (DGBMJLIFCCHFACBAFKPBEBKCMCBMGIKJGAFA, textNoteTypeName);
					if (textNoteType != null)
					{
						fontName = textNoteType.FontName;
						// The type's size is in feet and is converted through inches to points, so
						// Tag and the label hold points like the stored settings; the later
						// unit-format call runs the reverse chain back to feet.
						fontSizeInPts = Convert.ToSingle (ScheduleXL.InchesToPoints (ScheduleXL.FeetToInches (textNoteType.FontSize)));
						fontBold = textNoteType.FontBold;
						fontItalic = textNoteType.FontItalic;
						fontUnderlined = textNoteType.FontUnderlined;
						fontColor = textNoteType.FontColor;
						usesTextNoteType = true;
					}
					else
					{
						// A type has been specified on a text type that no longer exists or is off grid adding custom text.
						fontColor = Color.FromArgb (fontColorR, fontColorG, fontColorB);
					}
				}
				else
				{
					// Color.FromArgb with three arguments gives an opaque color and throws
					// ArgumentException for any component outside 0 to 255, which the catch below
					// turns into the error dialog.
					fontColor = Color.FromArgb (fontColorR, fontColorG, fontColorB);
				}

				// Set up font with bold,italic, underline, size and color
				FontStyle fontStyle = new FontStyle ();
				// The flags are OR-ed into a FontStyle that starts at Regular (zero); for example,
				// bold and underlined with italic off gives Bold | Underline.
				if (fontBold)
				{
					fontStyle |= FontStyle.Bold;
				}
				if (fontItalic)
				{
					fontStyle |= FontStyle.Italic;
				}

				if (fontUnderlined)
				{
					fontStyle |= FontStyle.Underline;
				}

				// The font keeps the button's current point size rather than fontSizeInPts, so
				// every button draws at the same size; the real size travels in Tag and in the
				// label.
				Font font = new Font (fontName, button.Font.SizeInPoints, fontStyle, GraphicsUnit.Point);

				// Convert font size in feet to string with the units in Revit.
				String fontSizeText = UnitFormatUtils.Format (JBIEOHCJMGPIGNMOGNIFBLBAADBACPBHGHHO, UnitType.UT_Length, ScheduleXL.InchesToFeet (ScheduleXL.PointsToInches (fontSizeInPts)), false, false);
				// remove any trailing " " or "'"
				if (fontSizeText.StartsWith (PHDOJKOMBNKNEIOBONGIMCJNIFHNBBBDKLGJ + "\"")) { fontSizeText = fontSizeText.Substring (7); }
				else if (fontSizeText.StartsWith (PHDOJKOMBNKNEIOBONGIMCJNIFHNBBBDKLGJ + "'")) { fontSizeText = fontSizeText.Substring (5); }

				// The button is changed only from here on, so an exception in the lookup, the
				// color or the unit formatting leaves its previous font, color, Tag and text in
				// place before the dialog appears.
				button.Font = font;
				// ForeColor carries the color that GetSettingsFromButton later splits back into R,
				// G and B.
				button.ForeColor = fontColor;

				// Set tag to actual font size in points for use later
				button.Tag = Convert.ToSingle (fontSizeInPts);
				// A found type is labelled with the name as passed in, not a name read from the
				// type, so GetSettingsFromButton returns exactly the name that was stored.
				if (usesTextNoteType)
				{
					// This label starts with the same prefix field that GetSettingsFromButton
					// tests and strips; the two methods must agree on the format.
					button.Text = PHDOJKOMBNKNEIOBONGIMCJNIFHNBBBDKLGJ + textNoteTypeName;
				}
				else
				{
					// fontSizeText is the length formatted in the document's units. When it began
					// with the prefix field and an inch or foot mark, 7 or 5 leading characters
					// were cut. The label shows the font name, the raw point value and this
					// formatted length.
					button.Text = fontName + ", " + fontSizeInPts.ToString () + ", " + fontSizeText;
				}
			}
			catch 
			{
				// Any exception above is caught here and reported without being rethrown, so
				// SetControlsFromGraphicsOptions goes on to the next button.
				TaskDialog dialog = new TaskDialog ("Graphics Options");
				dialog.MainInstruction = "Unable to set up the text settings.";
				dialog.Show ();
			}
		}

        /// <summary>
        /// Use GUI elements to get new graphics options
        /// </summary>
        /// <param name="button">The given button to extract values from</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetSettingsFromButton (Button button, out string textNoteTypeName, out string fontName,
                    out float fontSizeInPts, out bool fontBold,
                    out bool fontItalic, out bool fontUnderlined, out int fontColorR,
                    out int fontColorG, out int fontColorB)
		{
			// Only return type name if the text starts with the text note type prefix
			textNoteTypeName = button.Text.StartsWith (PHDOJKOMBNKNEIOBONGIMCJNIFHNBBBDKLGJ) ? button.Text.Substring (PHDOJKOMBNKNEIOBONGIMCJNIFHNBBBDKLGJ.Length) : "";

			// Return all other values
			fontName = button.Font.Name;
			// Tag must hold a boxed float, as SetButtonFromSettings stores it; unboxing null or
			// any other type throws. The size comes from Tag because the button's font always
			// keeps the button's own size.
			fontSizeInPts = (float) button.Tag;
			fontBold = button.Font.Bold;
			fontItalic = button.Font.Italic;
			fontUnderlined = button.Font.Underline;
			// Only the red, green and blue parts are returned and alpha is dropped, which matches
			// the opaque colors built from RGB when the button was set.
			fontColorR = button.ForeColor.R;
			fontColorG = button.ForeColor.G;
			fontColorB = button.ForeColor.B;
		}
    }
}

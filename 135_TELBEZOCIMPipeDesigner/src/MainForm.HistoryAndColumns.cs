/*
 * Keeps an edit history for the spreadsheet grid, sets up the column positions the grid code
 * reads, and handles two buttons that pick parts and pass them to the spreadsheet routines. Both
 * history methods briefly undo the latest command on the active command manager so they can read
 * the values from before the change. They append cells and those values to two parallel lists, one
 * of ranges and one of strings, and then redo. InitializeColumnIndices writes static index fields
 * in SpreadsheetGearFunctions, either from a saved column order or from fixed defaults, and reads
 * some of those same fields as loop bounds while it runs. The button handlers bracket their work
 * with one call before the try and one in finally, so the closing call also runs after early
 * returns and reported errors.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DataShortcuts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using Microsoft.Win32;
using TELBEZO.Analytics.Client;
using TELBEZO.Util.CommonDialogs;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using TELBEZO.Authentication.Shared;
using TELBEZO.Analytics.Shared;
using TELBEZO.Client.Shared;
using Civil = Autodesk.Civil.ApplicationServices;



namespace TELBEZO.CIM.PipeDesigner
{
    partial class MainForm : Form
    {
        #region Event functions
        /// <summary>
        /// Updates the current cell with the user entered value in the Cell History
        /// </summary>
        /// <param name="cell">Current cell</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateCellHistory(IRange cell)
        {
            try //Handling User entered values in the cell grid
            {
                // Undo acts on whatever command is last on this manager's stack, so this method
                // must be called right after the user's edit of cell.
                SpreadsheetGear.Commands.CommandManager commandManager = HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveCommandManager;

                // Undo puts the previous value back into the cell before it is read, so the
                // history stores the value from before the edit (a cell empty before it as empty
                // text); Redo at the end reapplies the user's entry. If anything throws in between,
                // the empty catch skips the Redo and the edit stays undone.
                commandManager.Undo();
                // The two lists grow in step: entry i of the range list pairs with entry i of the
                // value list, and the last entries are the newest.
                if (PNFPLCLJOKPNJBDKIAMJHIFEAKPBDFGAJEFA.Count > 0)
                {
                    // Same cell as the newest entry: a record is added only if the value differs
                    // from the newest stored value. Example: the history ends with (B3, "") and B3
                    // held "5" before this edit, so (B3, "5") is added; had it held "" again,
                    // nothing would be added.
                    if (cell.Column == PNFPLCLJOKPNJBDKIAMJHIFEAKPBDFGAJEFA.Last().Column && cell.Row == PNFPLCLJOKPNJBDKIAMJHIFEAKPBDFGAJEFA.Last().Row)
                    {
                        if (Convert.ToString(cell.Value) != FDAOCMFMBHIOCIADLCLCMMLOJDMJAIHDBEGK.Last())
                        {
                            PNFPLCLJOKPNJBDKIAMJHIFEAKPBDFGAJEFA.Add(cell);
                            FDAOCMFMBHIOCIADLCLCMMLOJDMJAIHDBEGK.Add(Convert.ToString(cell.Value));
                        }
                    }
                    else
                    {
                        // A cell other than the newest entry is always recorded, even when its
                        // value matches the newest stored value.
                        PNFPLCLJOKPNJBDKIAMJHIFEAKPBDFGAJEFA.Add(cell);
                        FDAOCMFMBHIOCIADLCLCMMLOJDMJAIHDBEGK.Add(Convert.ToString(cell.Value));
                    }
                }
                else
                {
                    // With an empty history there is nothing to compare against, so the cell is
                    // recorded directly.
                    PNFPLCLJOKPNJBDKIAMJHIFEAKPBDFGAJEFA.Add(cell);
                    FDAOCMFMBHIOCIADLCLCMMLOJDMJAIHDBEGK.Add(Convert.ToString(cell.Value));
                }
                // Set to true whether or not one of the branches above actually added an entry.
                LBJEDGOFLICOJNLKFABMDPHMPCLGAGDMADNN = true;
                commandManager.Redo();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates the range filled with same content in the Cell History
        /// </summary>
        /// <param name="startRange">Starting range</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateFilledRangeHistory(IRange startRange)
        {
            // Any exception is swallowed. If it is thrown before the Undo, nothing changes; if it
            // is thrown after, the Redo is skipped and the fill stays undone.
            try
            {
                SpreadsheetGear.Commands.CommandManager commandManager = HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveCommandManager;

                // Reads the manager's non-public "m_undoList" field by reflection. If no field has
                // that name, GetField returns null, GetValue throws, and the catch exits before
                // any Undo.
                LinkedList<SpreadsheetGear.Commands.Command> undoList = commandManager.GetType().GetField("m_undoList", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField).GetValue(commandManager) as LinkedList<SpreadsheetGear.Commands.Command>;
                IRange filledRange = null;
                // The loop overwrites filledRange on every pass, so only the value from the final
                // command in the linked list is kept. If that command's field is not an IRange,
                // the value is null and nothing is recorded.
                foreach (SpreadsheetGear.Commands.Command command in undoList)
                {
                    // Takes the first non-public instance field of each command as its range, so
                    // this depends on the field order reflection returns for that command type.
                    filledRange = command.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)[0].GetValue(command) as IRange;
                }
                
                // Undo restores the cells to their contents from before the fill, so the values
                // read below are the ones the fill overwrote.
                commandManager.Undo();

                // Cells above the start row are gathered separately so they can be appended after
                // the cells below, in reverse.
                List<IRange> rangesAbove = new List<IRange>();
                List<string> valuesAbove = new List<string>();

                if (filledRange != null)
                {
                    foreach (IRange range in filledRange)
                    {
                        // Cells in the start row are skipped, including other columns of that row
                        // in a multi-column fill.
                        if (startRange.Row != range.Row)
                        {
                            // Cells below the start row go straight into the history in the
                            // range's enumeration order.
                            if (startRange.Row < range.Row)
                            {
                                PNFPLCLJOKPNJBDKIAMJHIFEAKPBDFGAJEFA.Add(range);
                                FDAOCMFMBHIOCIADLCLCMMLOJDMJAIHDBEGK.Add(Convert.ToString(range.Value));
                            }
                            else
                            {
                                rangesAbove.Add(range);
                                valuesAbove.Add(Convert.ToString(range.Value));
                            }
                        }
                    }

                    if (rangesAbove.Count > 0)
                    {
                        // Both lists are reversed so range and value pairs stay aligned. Example:
                        // with start row 5 and a one-column fill over rows 2 to 8 enumerated
                        // top-down, rows 6, 7, 8 are recorded first, then 4, 3, 2.
                        rangesAbove.Reverse();
                        valuesAbove.Reverse();
                        foreach (IRange range in rangesAbove)
                        {
                            PNFPLCLJOKPNJBDKIAMJHIFEAKPBDFGAJEFA.Add(range);
                        }
                        foreach (string value in valuesAbove)
                        {
                            FDAOCMFMBHIOCIADLCLCMMLOJDMJAIHDBEGK.Add(value);
                        }                        
                    }
                    
                }
                
                // Redo reapplies the fill. It also runs when filledRange was null, in which case
                // nothing was added to the history.
                commandManager.Redo();
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Get the column indices based on the pipe method chosen by the uer and the user data stored earlier
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeColumnIndices()
        {
            // Initialize the column indices
            try
            {
                // The chosen name array is used only for its length, which a saved column order
                // must match.
                string[] columnNames;
                // Any method other than the three named here falls back to the PipeInvert array.
                if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeInvert)
                    columnNames = Common.JKMDBNCEKNCIMNHNFHAGJHKFOPAHDIFNKKBO;
                else if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                    columnNames = Common.CCCPKIMKMANCBKMJKCEJCHGBJLFGEONILJOB;
                else if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                    columnNames = Common.JDMCKIHBKIJIENEOKFBIIKJMJGKDGBBJBPJM;
                else
                    columnNames = Common.JKMDBNCEKNCIMNHNFHAGJHKFOPAHDIFNKKBO;

                // The saved order is used only when it exists, contains no empty names and has
                // exactly as many entries as the method's array; otherwise the fixed defaults
                // below apply.
                if (UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder != null && !UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Contains("") && UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder.Count == columnNames.Length)
                {
                    List<string> columnOrder = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ColumnOrder;

                    // IndexOf gives -1 for a name missing from the saved order, and that -1 is
                    // stored as is.
                    SpreadsheetGearFunctions.JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP = columnOrder.IndexOf("PART_CODE");
                    // The first DESCRIPTION and TYPE searches stop before the value the "MIN_FLOW"
                    // field holds at this point, which is left from the previous initialization
                    // (12 after the defaults), because that field is only reassigned further down.
                    // When no match is found, the target field keeps its previous value.
                    for (int i = 0; i < SpreadsheetGearFunctions.HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB; i++)
                        if (columnOrder[i] == "DESCRIPTION")
                        { SpreadsheetGearFunctions.FGJKNPFECAIKGCOFKAJCPPMFLMAJIIFPBDAD = i; break; }
                    for (int i = 0; i < SpreadsheetGearFunctions.HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB; i++)
                        if (columnOrder[i] == "TYPE")
                        { SpreadsheetGearFunctions.DMJDODAILCBONILCOPOKNBKGDMNNJEABCLNJ = i; break; }
                    SpreadsheetGearFunctions.PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB = columnOrder.IndexOf("SIZE");
                    SpreadsheetGearFunctions.ANDAOBMLGDOKAMLANNIPMBMPLLBOBKAJAFDA = columnOrder.IndexOf("L");
                    SpreadsheetGearFunctions.LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO = columnOrder.IndexOf("Z");
                    SpreadsheetGearFunctions.BLPOAJALAIJCMMEHNNDCEHOJLDGKDPNGLIBO = columnOrder.IndexOf("PIPE_DIRECTION");
                    SpreadsheetGearFunctions.CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD = columnOrder.IndexOf("DESIGN_INVERT");
                    SpreadsheetGearFunctions.ACFLEDHGLHGBGOOADEHANOIIBOCEJHNOJPFG = columnOrder.IndexOf("DESIGN_HEADWALL_ELEVATION");
                    SpreadsheetGearFunctions.MICHKPFMJJJEEBNKBLIHAIKJMKMJMPEDONIM = columnOrder.IndexOf("DESIGN_UPSTRUCTURE_ELEVATION");
                    SpreadsheetGearFunctions.BBDFHMKHLMHFFIPPBCMJKOLDLAKGOIHJMKHJ = columnOrder.IndexOf("DESIGN_INVERT_CHANGE_1");
                    SpreadsheetGearFunctions.HPHAPBDEPBDOGPAPCFGMOLGPCPKJGODJGHIG = columnOrder.IndexOf("PIPETYPE");
                    // From here on, the loops below start at the new "MIN_FLOW" position.
                    SpreadsheetGearFunctions.HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB = columnOrder.IndexOf("MIN_FLOW");
                    // The second DESCRIPTION and TYPE searches run from the "MIN_FLOW" position up
                    // to the value the "OUTER_DIAMETER" field still holds from before (22 after
                    // the defaults). A start of -1, or a bound past the list end with no earlier
                    // match, throws, and the catch then leaves every later field at its previous
                    // value.
                    for (int i = SpreadsheetGearFunctions.HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB; i < SpreadsheetGearFunctions.BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ; i++)
                        if (columnOrder[i] == "DESCRIPTION")
                        { SpreadsheetGearFunctions.DAPAFAOJAKKIIDJELBIBBFOFDMGGEAPKJGOP = i; break; }
                    for (int i = SpreadsheetGearFunctions.HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB; i < SpreadsheetGearFunctions.BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ; i++)
                        if (columnOrder[i] == "TYPE")
                        { SpreadsheetGearFunctions.BHNHNOEKNLAHNIOHAKHOPCMFEHKPDBLNLMEO = i; break; }

                    // The cover column name depends on the pipe method; an unlisted method uses
                    // the PipeInvert name.
                    if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeInvert)
                        SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK = columnOrder.IndexOf("DESIGN_COVER");
                    else if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                        SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK = columnOrder.IndexOf("CROWN_COVER_COLUMN");
                    else if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                        SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK = columnOrder.IndexOf("TOP_COVER_COLUMN");
                    else
                        SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK = columnOrder.IndexOf("DESIGN_COVER");
                    SpreadsheetGearFunctions.CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP = columnOrder.IndexOf("DESIGN_INVERT_CHANGE_2");
                    // The diameter column name follows the same per-method choice as the cover
                    // column above.
                    if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeInvert)
                        SpreadsheetGearFunctions.KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM = columnOrder.IndexOf("D");
                    else if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                        SpreadsheetGearFunctions.KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM = columnOrder.IndexOf("CROWN_DIAMETER_COLUMN");
                    else if (KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                        SpreadsheetGearFunctions.KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM = columnOrder.IndexOf("TOP_DIAMETER_COLUMN");
                    else
                        SpreadsheetGearFunctions.KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM = columnOrder.IndexOf("D");
                    SpreadsheetGearFunctions.BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN = columnOrder.IndexOf("DY_CURRENT");
                    SpreadsheetGearFunctions.KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC = columnOrder.IndexOf("DIMENSION1");
                    SpreadsheetGearFunctions.OJJLBHKNDOBJMFAJGFHIIBJOCGJLJJLLNIJO = columnOrder.IndexOf("INNER_DIAMETER");
                    SpreadsheetGearFunctions.LDNOJLMCFJJOKBKFCEGNMMIMOCMNBECCAEDM = columnOrder.IndexOf("AVG_FLOW_VELOCITY");
                    SpreadsheetGearFunctions.BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ = columnOrder.IndexOf("OUTER_DIAMETER");
                    SpreadsheetGearFunctions.MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP = columnOrder.IndexOf("DESIGN_FLOW");
                }
                else
                {
                    // The defaults are fixed positions 0 to 23 and are the same for every pipe
                    // method, so the cover index is 15 and the diameter index 17 whatever the
                    // method.
                    SpreadsheetGearFunctions.JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP = 0;      //0
                    SpreadsheetGearFunctions.FGJKNPFECAIKGCOFKAJCPPMFLMAJIIFPBDAD = 1;      //1
                    SpreadsheetGearFunctions.DMJDODAILCBONILCOPOKNBKGDMNNJEABCLNJ = 2;      //2
                    SpreadsheetGearFunctions.PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB = 3;      //3
                    SpreadsheetGearFunctions.ANDAOBMLGDOKAMLANNIPMBMPLLBOBKAJAFDA = 4;      //4
                    SpreadsheetGearFunctions.LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO = 5;      //5
                    SpreadsheetGearFunctions.BLPOAJALAIJCMMEHNNDCEHOJLDGKDPNGLIBO = 6;      //6
                    SpreadsheetGearFunctions.CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD = 7;      //7
                    SpreadsheetGearFunctions.ACFLEDHGLHGBGOOADEHANOIIBOCEJHNOJPFG = 8;      //8
                    SpreadsheetGearFunctions.MICHKPFMJJJEEBNKBLIHAIKJMKMJMPEDONIM = 9;      //9
                    SpreadsheetGearFunctions.BBDFHMKHLMHFFIPPBCMJKOLDLAKGOIHJMKHJ = 10;     //10
                    SpreadsheetGearFunctions.HPHAPBDEPBDOGPAPCFGMOLGPCPKJGODJGHIG = 11;     //11
                    SpreadsheetGearFunctions.HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB = 12;     //12
                    SpreadsheetGearFunctions.DAPAFAOJAKKIIDJELBIBBFOFDMGGEAPKJGOP = 13;     //13
                    SpreadsheetGearFunctions.BHNHNOEKNLAHNIOHAKHOPCMFEHKPDBLNLMEO = 14;     //14
                    SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK = 15;
                    SpreadsheetGearFunctions.CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP = 16;
                    SpreadsheetGearFunctions.KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM = 17;
                    SpreadsheetGearFunctions.BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN = 18;
                    SpreadsheetGearFunctions.KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC = 19;
                    SpreadsheetGearFunctions.OJJLBHKNDOBJMFAJGFHIIBJOCGJLJJLLNIJO = 20;
                    SpreadsheetGearFunctions.LDNOJLMCFJJOKBKFCEGNMMIMOCMNBECCAEDM = 21;
                    SpreadsheetGearFunctions.BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ = 22;
                    SpreadsheetGearFunctions.MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP = 23;
                }
            }
            catch { }
        }

        #region Private Events

        /// <summary>
        /// Filter Button Event Function for the GUI form. Deletes all the rows not needed as per the user selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyButtonClick(object sender, EventArgs e)
        {
            // Paired with the call in finally, which runs after both success and a reported error.
            LNBEIENLDDHGADGAOAFHJLJAAKFDPPNKFPKL();
            try
            {
                // If neither box is checked, the list stays empty and nothing besides the paired
                // calls happens.
                List<PartProperties> selectedParts = new List<PartProperties>();

                // With both boxes checked, every part is taken without filtering.
                if (BAGKHALLDOCIAAEHOJJIBIODNKFNIPHOCIGI.Checked && GJNEOCOPNOADIODIKPPENNFOPDBAOINAILHH.Checked)
                {// Show required parts and all types
                    selectedParts.AddRange(BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD);
                }
                else if (BAGKHALLDOCIAAEHOJJIBIODNKFNIPHOCIGI.Checked)
                {// Show required parts
                    // The first box alone keeps parts where either property equals exactly "Yes".
                    // The comparison is case-sensitive, so "yes" does not match.
                    selectedParts.AddRange(BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD.Where(part => part.JCILDKOJMKPHPEBFMJHDNOAONOFENADOODKO == "Yes" || part.BJNGLPAGJIELIEGHPDMBFAFIEADMDOEABPDE == "Yes").ToList<PartProperties>());
                }
                else if (GJNEOCOPNOADIODIKPPENNFOPDBAOINAILHH.Checked)
                {// Shows all the types
                    // The second box alone keeps parts whose second property is "Yes", a subset of
                    // what the first box's filter keeps.
                    selectedParts.AddRange(BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD.Where(part => part.BJNGLPAGJIELIEGHPDMBFAFIEADMDOEABPDE == "Yes").ToList<PartProperties>());
                }

                if (selectedParts.Count > 0)
                {
                    // The filtered list goes only to this call; the following call receives the
                    // full part list together with the form's current settings.
                    SpreadsheetGearFunctions.DNCLHLGPOKLIDHGFFKOKDMNDDBAHANIGHFBE(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, selectedParts, false);


                    SpreadsheetGearFunctions.IEIOOCCPCOFKIDNICFOPMONOJDLJCJHDDNLO(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD,
                         CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM, BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF, JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE,
                         KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO, KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM, NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Value, OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Value, false);

                }
            }
            catch (System.Exception eX)
            {
                // Errors are handed to the shared handler with a fixed tag and this form instead
                // of propagating out of the event.
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(eX, @"GUI\ApplyButtonClick5221", this);
            }
            finally
            {
                PIIGMIHPBKJFNNODCKDJICKPBNBNOLNAAOPO();
            }
        }

        /// <summary>
        /// Runs the design for the parts between the From and To selections.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DisplayButtonClick(object sender, EventArgs e)
        {
            LNBEIENLDDHGADGAOAFHJLJAAKFDPPNKFPKL();

            try
            {
                // Both selectors must have text before their indices are read.
                if (FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB.Text != null && HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF.Text != null)
                {
                    // SelectedIndex is -1 when nothing is selected. A -1 in only one box makes
                    // GetRange throw ArgumentOutOfRangeException, which the catch reports.
                    int fromIndex = FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB.SelectedIndex;
                    int toIndex = HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF.SelectedIndex;

                    // Equal indices, including both being -1, end the method without a design run;
                    // the finally still executes.
                    if (fromIndex == toIndex)
                    {
                        return;
                    }

                    int startIndex = 0;
                    List<PartProperties> selectedParts = new List<PartProperties>();

                    // The range includes both ends and does not depend on selection order: from 3
                    // to 7 or from 7 to 3, both take GetRange(3, 5), parts 3 through 7, with
                    // startIndex 3.
                    if (fromIndex < toIndex)
                    {
                        selectedParts = BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD.GetRange(fromIndex, toIndex - fromIndex + 1);
                        startIndex = fromIndex;
                    }
                    else
                    {
                        selectedParts = BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD.GetRange(toIndex, fromIndex - toIndex + 1);
                        startIndex = toIndex;
                    }

                    // Integer division halves the lower index and then adds one: 0 becomes 1, 3
                    // becomes 2, and 6 and 7 both become 4.
                    startIndex = (startIndex / 2) + 1;

                    // The grid refresh runs only when this call returns true, and it receives the
                    // whole part list, not the selected slice.
                    if (OPHPKGEHPEOOKOMBILPIEJOLCFOJLKLOFLFC(selectedParts, startIndex))
                    {
                        SpreadsheetGearFunctions.IEIOOCCPCOFKIDNICFOPMONOJDLJCJHDDNLO(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD,
                        CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM, BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF, JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE,
                        KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO, KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM, NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Value, OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Value, false);
                    }
                }
            }
            catch (System.Exception eX)
            {
                // Errors go to the shared handler with their own tag, and the paired closing call
                // in finally still runs.
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(eX, @"GUI\DisplayButtonClick5467", this);
            }
            finally
            {
                PIIGMIHPBKJFNNODCKDJICKPBNBNOLNAAOPO();
            }
        }
    }
    #endregion
}

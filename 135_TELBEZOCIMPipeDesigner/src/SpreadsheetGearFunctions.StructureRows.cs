/*
 * Writes Civil 3D structure data into rows of a SpreadsheetGear worksheet, then replaces some of
 * those cells with formulas that link a row to the one above it. GetStationStringFromStructure
 * turns a structure's station into text with a delimiter, placed according to the pipe network
 * station setting. WriteStructureToWorksheet writes one structure's plain values into one row.
 * WriteCrossSectionDataToWorksheet writes formulas into several of the same columns, such as
 * LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB and
 * CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD, so whichever call runs later for a row decides what those
 * cells hold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipeDesigner
{
#region Nodes
/// <summary>
/// Contains all workbook functioanlity specific to SpreadsheetGear 
/// </summary>
internal partial class SpreadsheetGearFunctions
{
	/// <summary>
	/// Builds the station text from the structure's Station value and the station delimiter
	/// position setting. Every exception is swallowed, so the caller gets an empty string if the
	/// settings lookup fails.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static string GetStationStringFromStructure(Autodesk.Civil.DatabaseServices.Structure structureObject)
	{
		// Stays empty unless formatting succeeds, and is returned as it stands when an exception
		// is caught.
		String structureStationWithDelimiter = "";
		try
		{
			// get desired position of station delimiter for formatting
			String stationDelimiterPosition = ((SettingsAmbient)(Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Settings.GetSettings<SettingsPipeNetwork>())).Station.StationDelimiterPosition.Value.ToString().Substring(9);
			// The format "00000.00" always gives at least eight characters, for example 123.45
			// becomes "00123.45".
			structureStationWithDelimiter = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(structureObject.Station, 8).ToString("00000.00"); // station from the structure in Double numeric value
			// The width is the length of the setting text after its first nine characters, plus
			// two. Because the formatted station has at least eight characters, the else branches
			// run only when that width is eight or more.
			if (structureStationWithDelimiter.Length> (stationDelimiterPosition.Length + 2))
			{ 
				// With a setting suffix three characters long and "00123.45", the split point is 8
				// - 3 - 2 = 3, giving "001" on the left and "23.45" on the right, and the
				// delimiter goes between them.
				String leftPart = structureStationWithDelimiter.Substring(0, structureStationWithDelimiter.Length - stationDelimiterPosition.Length - 2);
				String rightPart = structureStationWithDelimiter.Substring(structureStationWithDelimiter.Length - stationDelimiterPosition.Length - 2); 
                structureStationWithDelimiter = leftPart + TELBEZO.CIM.PipeDesigner.Common.JLKDPCDMJDPBFGLDLDLPGLLDLJOMJJOLMC + rightPart;
            }
            else if (structureStationWithDelimiter.Length == (stationDelimiterPosition.Length + 2))
            {
                // When the length equals the width exactly, there is no left part, so the
                // delimiter is put in front.
                structureStationWithDelimiter = TELBEZO.CIM.PipeDesigner.Common.JLKDPCDMJDPBFGLDLDLPGLLDLJOMJJOLMC + structureStationWithDelimiter;
            }
            else 
			{
				// Pads with leading zeroes up to the width. With a setting suffix seven characters
				// long, the width is 9, so "00123.45" gains one zero and becomes "000123.45"
				// before the delimiter is prefixed.
				for (int counterToAddZeroesBegining = (stationDelimiterPosition.Length + 2) - structureStationWithDelimiter.Length; counterToAddZeroesBegining > 0; counterToAddZeroesBegining--) 
				{
					structureStationWithDelimiter = "0" + structureStationWithDelimiter;
				}
                structureStationWithDelimiter = TELBEZO.CIM.PipeDesigner.Common.JLKDPCDMJDPBFGLDLDLPGLLDLJOMJJOLMC + structureStationWithDelimiter;
            }
		}
		catch{}
		// On success the text is the delimiter joined to the padded or split station.
		return structureStationWithDelimiter;
	}

	/// <summary>
	/// Writes one structure into one worksheet row. Name, description, sump, rim, style name and
	/// the two elevation arguments are written without a guard. Part size, station and offset are
	/// each wrapped so that a failing value leaves its cell unchanged and the other cells are still
	/// written.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void WriteStructureToWorksheet(IWorksheet worksheet, Autodesk.Civil.DatabaseServices.Structure structureObject, int row, double invertInElevation, double rimElevation, string station)
	{
		IRange cells = worksheet.Cells;
		cells[row, JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP].Formula = structureObject.Name;
		cells[row, FGJKNPFECAIKGCOFKAJCPPMFLMAJIIFPBDAD].Formula = structureObject.Description;
		try 
		{ 
			// if invalid, throws exception
			cells[row, DMJDODAILCBONILCOPOKNBKGDMNNJEABCLNJ].Formula = structureObject.PartSizeName;
		}
		catch{}
		// sump elevation is always retrieved from structure
		cells[row, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(structureObject.SumpElevation, 8).ToString();
		// rim elevation is always retrieved from structure
		cells[row, ANDAOBMLGDOKAMLANNIPMBMPLLBOBKAJAFDA].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(structureObject.RimElevation, 8).ToString();
		// The rimElevation and invertInElevation arguments go into columns that
		// WriteCrossSectionDataToWorksheet may later overwrite with formulas.
		cells[row, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(rimElevation, 8).ToString();
		cells[row, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(invertInElevation, 8).ToString();
		// The station argument is written as given; a failure here leaves the cell as it was.
		try 
		{ 
			// station could come or not from arguments
			cells[row, ACFLEDHGLHGBGOOADEHANOIIBOCEJHNOJPFG].Formula = station;
		}
		catch{}
		try 
		{ 
			// if invalid, throws exception
			cells[row, MICHKPFMJJJEEBNKBLIHAIKJMKMJMPEDONIM].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(structureObject.Offset, 8).ToString();
		}
		catch{}
		// The rule-set style name is written as plain text, so the sheet shows the name itself.
		cells[row, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].Formula = structureObject.RuleSetStyleName;
	}

	/// <summary>
	/// Writes the formulas for worksheet row num. The design method and the structure method choose
	/// which elevation column is derived from which. For Elevations design, the pipe method and the
	/// two pipes on either side of part[structureIndex] shape the formula for
	/// CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD. Every call ends with the formula for
	/// BLPOAJALAIJCMMEHNNDCEHOJLDGKDPNGLIBO.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void WriteCrossSectionDataToWorksheet(IWorksheet worksheetOfPipeHydraulics, List<Autodesk.Civil.DatabaseServices.Part> part, int structureIndex, int num, int structuresArrayLength, DesignMethod designMethod, StructureMethod structureMethod, PipeMethod pipeMethod)
	{
		IRange pipeCells = worksheetOfPipeHydraulics.Cells;
		// invert in elevation
		if ((designMethod == DesignMethod.SlopesMatchInverts) || (designMethod == DesignMethod.SlopesMatchCrowns))
		{
			// The first row has no row above it to refer to, so the slope designs write nothing
			// here for it.
			if (num > 1)
			{
				if (structureMethod == StructureMethod.StructureInvert)
				{
					// StructureInvert derives LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO from the
					// previous row's ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ, this row's
					// EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP and this row's
					// PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB. StructureSump below mirrors it by
					// swapping the target column and the last referenced column.
					pipeCells[num, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Formula = Common.JLHIPLBDNJLGAOCMGDFGNGOHBBPLGLDNFHB + pipeCells[num - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + Common.COLOGDPPOGGAEKBKBIMHMBFOIKABKMMNPDNE() + pipeCells[num, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + Common.LJCNMKBPJGLJBNAJEGNFJOOCAIIOMMOHLNGP + pipeCells[num, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Address;
				}
				else if (structureMethod == StructureMethod.StructureSump)
				{
					pipeCells[num, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Formula = Common.JLHIPLBDNJLGAOCMGDFGNGOHBBPLGLDNFHB + pipeCells[num - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + Common.COLOGDPPOGGAEKBKBIMHMBFOIKABKMMNPDNE() + pipeCells[num, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + Common.LJCNMKBPJGLJBNAJEGNFJOOCAIIOMMOHLNGP + pipeCells[num, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Address;
				}
			}
		}
		else if (designMethod == DesignMethod.Elevations)
		{
            // The first row is only handled when more than one structure exists.
            if ((num == 1) && (structuresArrayLength > 1))
            {
                // Each cell is tested for membership in PLALDCOCLJKEINLMLGFJOEAEODOKJGMKEOCN
                // before the other column is derived from it.
                if (PLALDCOCLJKEINLMLGFJOEAEODOKJGMKEOCN.Contains(pipeCells[num, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB])) 
				{
                    pipeCells[num, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Formula = Common.PJNNNDHDFEGFNAOBPEPOCAFKACNPGNCFIDE + pipeCells[num, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + Common.IFPCENLGHMPNHKOKOJLCNHCHFLIMKMKFPCKG + pipeCells[num, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Address;
                }
                // This test runs after the write above, so it sees the formula that was just
                // written.
                if (PLALDCOCLJKEINLMLGFJOEAEODOKJGMKEOCN.Contains(pipeCells[num, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO]))
                {
                    pipeCells[num, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Formula = Common.PJNNNDHDFEGFNAOBPEPOCAFKACNPGNCFIDE + pipeCells[num, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + Common.IFPCENLGHMPNHKOKOJLCNHCHFLIMKMKFPCKG + pipeCells[num, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Address;
                }
            }
            // For rows after the first, the same mirrored formulas as in the slope designs are
            // written, with the sump case checked first.
            if (num > 1)
			{
				if (structureMethod == StructureMethod.StructureSump)
				{
					pipeCells[num, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Formula = Common.JLHIPLBDNJLGAOCMGDFGNGOHBBPLGLDNFHB + pipeCells[num - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + Common.COLOGDPPOGGAEKBKBIMHMBFOIKABKMMNPDNE() + pipeCells[num, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + Common.LJCNMKBPJGLJBNAJEGNFJOOCAIIOMMOHLNGP + pipeCells[num, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Address;
				}
				else if (structureMethod == StructureMethod.StructureInvert)
				{
					pipeCells[num, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Formula = Common.JLHIPLBDNJLGAOCMGDFGNGOHBBPLGLDNFHB + pipeCells[num - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + Common.COLOGDPPOGGAEKBKBIMHMBFOIKABKMMNPDNE() + pipeCells[num, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + Common.LJCNMKBPJGLJBNAJEGNFJOOCAIIOMMOHLNGP + pipeCells[num, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Address;
				}
				// The row guard repeats the enclosing num > 1 test; the upper bound num <=
				// structuresArrayLength and the check for a following pipe do the work here.
				if ((num > 1) && (num <= structuresArrayLength) && (structureIndex + 1 < part.Count)) 
				{
					// current pipe
					Autodesk.Civil.DatabaseServices.Pipe tempCurPipe = part[structureIndex - 1] as Autodesk.Civil.DatabaseServices.Pipe;
					// next pipe
					Autodesk.Civil.DatabaseServices.Pipe tempNextPipe = part[structureIndex + 1] as Autodesk.Civil.DatabaseServices.Pipe;
					// This test expects the entries just before and just after structureIndex in
					// part to be pipes. When their inner diameters match, the formula only joins
					// the previous row's reference to this row's reference.
					if (tempCurPipe.InnerDiameterOrWidth == tempNextPipe.InnerDiameterOrWidth)
					{
						if (pipeMethod == PipeMethod.PipeInvert)
						{
							// PipeInvert writes the same formula whether or not the diameters
							// match.
							pipeCells[num, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Formula = Common.PJNNNDHDFEGFNAOBPEPOCAFKACNPGNCFIDE + pipeCells[num - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + Common.IFPCENLGHMPNHKOKOJLCNHCHFLIMKMKFPCKG + pipeCells[num, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address;                       
						}
						else if (pipeMethod == PipeMethod.PipeCrown)
						{
							// PipeCrown and PipeTop use the fixed columns 30 and 27, or 31 and 28,
							// instead of named column fields.
							pipeCells[num, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Formula = Common.PJNNNDHDFEGFNAOBPEPOCAFKACNPGNCFIDE + pipeCells[num - 1, 30].Address + Common.IFPCENLGHMPNHKOKOJLCNHCHFLIMKMKFPCKG + pipeCells[num, 27].Address;
						}
						else if (pipeMethod == PipeMethod.PipeTop)
						{
							pipeCells[num, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Formula = Common.PJNNNDHDFEGFNAOBPEPOCAFKACNPGNCFIDE + pipeCells[num - 1, 31].Address + Common.IFPCENLGHMPNHKOKOJLCNHCHFLIMKMKFPCKG + pipeCells[num, 28].Address;
						}
					}
					else 
					{
						if (pipeMethod == PipeMethod.PipeInvert) 
						{
							pipeCells[num, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Formula = Common.PJNNNDHDFEGFNAOBPEPOCAFKACNPGNCFIDE + pipeCells[num - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + Common.IFPCENLGHMPNHKOKOJLCNHCHFLIMKMKFPCKG + pipeCells[num, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address;
						}
						else if (pipeMethod == PipeMethod.PipeCrown)
						{
							// When the diameters differ, the difference is added as a literal
							// number. For example, inner diameters 0.6 and 0.45 each pass through
							// HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN before subtraction, giving 0.15
							// when those values pass through unchanged.
							pipeCells[num, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Formula = Common.PJNNNDHDFEGFNAOBPEPOCAFKACNPGNCFIDE + pipeCells[num - 1, 30].Address + Common.IFPCENLGHMPNHKOKOJLCNHCHFLIMKMKFPCKG + pipeCells[num, 27].Address + Common.NENNAEDHMIKBNBFNMJIBOIJMCJJINEJJHKBA + (HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(tempCurPipe.InnerDiameterOrWidth, 8) - HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(tempNextPipe.InnerDiameterOrWidth, 8)).ToString() + Common.PONGGOOFHILEFHEPFICFJKMINGNDPIPEOENNOH;
						}
						else if (pipeMethod == PipeMethod.PipeTop)
						{
							// PipeTop adds two literal differences, first the inner diameters and
							// then the wall thicknesses of the current pipe minus the next pipe.
							pipeCells[num, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Formula = Common.PJNNNDHDFEGFNAOBPEPOCAFKACNPGNCFIDE + pipeCells[num - 1, 31].Address + Common.IFPCENLGHMPNHKOKOJLCNHCHFLIMKMKFPCKG + pipeCells[num, 28].Address + Common.NENNAEDHMIKBNBFNMJIBOIJMCJJINEJJHKBA + (HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(tempCurPipe.InnerDiameterOrWidth, 8) - HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(tempNextPipe.InnerDiameterOrWidth, 8)).ToString() + Common.IJBLDPLKEHOOJCGJOPJLDMEGNGJOKKDBBGEC + (HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(tempCurPipe.WallThickness, 8) - HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(tempNextPipe.WallThickness, 8)).ToString() + Common.PONGGOOFHILEFHEPFICFJKMINGNDPIPEOENNOH;
						}
					}
				}
			}
		}
        // Written for every row and every design method, built from this row's
        // ANDAOBMLGDOKAMLANNIPMBMPLLBOBKAJAFDA and PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB cells.
        pipeCells[num, BLPOAJALAIJCMMEHNNDCEHOJLDGKDPNGLIBO].Formula = Common.PJNNNDHDFEGFNAOBPEPOCAFKACNPGNCFIDE + pipeCells[num, ANDAOBMLGDOKAMLANNIPMBMPLLBOBKAJAFDA].Address + Common.IFPCENLGHMPNHKOKOJLCNHCHFLIMKMKFPCKG + pipeCells[num, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Address;
		if (num > 1)
		{
			// Refers to the row above, so it is skipped for the first row. The cell is also
			// aligned to the top.
			pipeCells[num, HPHAPBDEPBDOGPAPCFGMOLGPCPKJGODJGHIG].Formula = Common.AGMPKJCIDMNMEFNPDBIEDAICIKMBODGDGNKG + pipeCells[num - 1, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Address + Common.IFPCENLGHMPNHKOKOJLCNHCHFLIMKMKFPCKG + pipeCells[num, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Address + Common.ABNCMLNOKEDDPFCPLGIJIJOKMOMHCEPAIIMJP;
            pipeCells[num, HPHAPBDEPBDOGPAPCFGMOLGPCPKJGODJGHIG].VerticalAlignment = VAlign.Top;
		}
	}
}
#endregion Nodes
}

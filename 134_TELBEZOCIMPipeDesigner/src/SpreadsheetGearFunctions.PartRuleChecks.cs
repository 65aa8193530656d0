/*
 * Writes rule-check results for Civil 3D structures and pipes into one row of a SpreadsheetGear
 * worksheet. WExcelStructure and WExcelPipe each build a PartProperties from the part when the
 * caller passes none, open a transaction on the working database, and hand the worksheet cells to
 * a checking routine. For structures, the routine finds the structure's place in the ordered parts
 * list to get the following pipe and the run length. It then tests each double parameter of the
 * structure's overridden rules against those values. Each failed test appends a message to the
 * row's AlignmentEndColumn cell and, when activeFlag is set, turns the related column red and
 * bold.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
namespace TELBEZO.CIM.PipeDesigner
{
  internal partial class SpreadsheetGearFunctions
  {
    /// <summary>
    /// Resets the row's message cell, fills partProp if needed and runs the structure checks.
    /// SetPartProperties declares its parameters as (drop1, sump1), while this call passes (sump1,
    /// drop1); that method then stores its drop1 in Sump. The two swaps cancel out: sump1 = 0.3 and
    /// drop1 = 0.1 give Sump 0.3 and Drop 0.1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void WExcelStructure(IWorksheet _wktSheet_, List<Part> _structureParts, Autodesk.Civil.DatabaseServices.Structure structure, int rowNr, DesignMethod desigm, bool activeFlag, double sump1, double drop1, PartProperties partProp = null)
    {
      IRange range = _wktSheet_.Cells;
      // The checks append to this cell's Formula, so it must be emptied first. Otherwise messages
      // from an earlier write of the same row would remain and be counted as markers.
      range[rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Clear();
      range[rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Interior.Color = SpreadsheetGear.Colors.LightGray;
      if (partProp == null)
        partProp = SpreadsheetGearFunctions.SetPartProperties(structure, sump1, drop1);
      // The callee uses the transaction only to open rule objects for read. It is disposed without
      // a Commit when the block ends.
      using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
      {
        if (!(structure as Part).OverrideRuleSet)
          SpreadsheetGearFunctions.WOverrideExcelStructure(_structureParts, partProp, structure, rowNr, range, transaction, desigm, activeFlag);
        else
          SpreadsheetGearFunctions.WOverrideExcelStructure(_structureParts, partProp, structure, rowNr, range, transaction, desigm, activeFlag);
      }
    }

    /// <summary>
    /// Copies the structure's identity, size, elevations, offset and rule style name into a new
    /// PartProperties, and stores the given drop and sump values in swapped fields.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PartProperties SetPartProperties(Autodesk.Civil.DatabaseServices.Structure itStructure, double drop1, double sump1)
    {
      PartProperties partProperties = new PartProperties();
      partProperties.PartId = itStructure.ObjectId;
      partProperties.SetPartName(((Autodesk.Civil.DatabaseServices.Entity) itStructure).Name);
      partProperties.Description = ((Autodesk.Civil.DatabaseServices.Entity) itStructure).Description;
      try
      {
        // Bend parts get no size. Any exception while reading the size name is swallowed, which
        // leaves the size unset.
        if (((Part) itStructure).PartType != Autodesk.Civil.DatabaseServices.PartType.Bend)
          partProperties.SetPartSize(((Part) itStructure).PartSizeName);
      }
      catch
      {
      }
      // Invert comes from the structure's sump elevation, not from a separate invert value.
      partProperties.Invert = SpreadsheetGearFunctions.RoundHalfAway(itStructure.SumpElevation, 8);
      partProperties.SetRimElevation(SpreadsheetGearFunctions.RoundHalfAway(itStructure.RimElevation, 8));
      partProperties.Sump = drop1;
      partProperties.Drop = sump1;
      try
      {
        // If reading Offset throws, the field keeps its default value.
        partProperties.Offset = SpreadsheetGearFunctions.RoundHalfAway(itStructure.Offset, 8);
      }
      catch (System.Exception)
      {
      }
      partProperties.Style(((Part) itStructure).RuleSetStyleName);
      return partProperties;
    }

    /// <summary>
    /// Checks a structure against its overridden rules and appends one message per failed rule to
    /// the row's message cell. A separator string follows each message. The pipe used for the drop
    /// check and the run length used for the length checks both depend on where the structure sits
    /// in _structureParts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void WOverrideExcelStructure(List<Part> _structureParts, PartProperties partProp, Autodesk.Civil.DatabaseServices.Structure _structure, int _rowNr, IRange range, Transaction trans, DesignMethod _desgnM, bool _activeFlag)
    {
      int markerCount = 0;
      bool _bitFlag = false;
      double dropValue = 0.0;
      double minLengthValue = 0.0;
      double maxLengthValue = 0.0;
      double sumpValue = 0.0;
      // Matches by DisposableWrapper equality. The result is -1 when the structure is not in the
      // list.
      int _partNumber1 = _structureParts.FindIndex(part => (DisposableWrapper) part == (DisposableWrapper) _structure);
      Autodesk.Civil.DatabaseServices.Pipe pipe = (Autodesk.Civil.DatabaseServices.Pipe) null;
      double _pipeLength = 0.0;
      if (_structureParts.Count == 1)
        _pipeLength = 0.0;
      else if (_rowNr > 1 && _partNumber1 - 1 >= 0 && _partNumber1 + 1 < _structureParts.Count || _structure.ConnectedPartCount > 1 && _partNumber1 - 1 >= 0 && _partNumber1 + 1 < _structureParts.Count)
      {
        Part structurePart = _structureParts[_partNumber1 - 1];
        pipe = _structureParts[_partNumber1 + 1] as Autodesk.Civil.DatabaseServices.Pipe;
        _pipeLength = SpreadsheetGearFunctions.WCalculatePipeLength(_structure, _structureParts, _rowNr, false);
      }
      else if (_structure.ConnectedPartCount == 1 && _partNumber1 == 0 || _structure.ConnectedPartCount > 1 && _partNumber1 == 0)
      {
        pipe = _structureParts[_partNumber1 + 1] as Autodesk.Civil.DatabaseServices.Pipe;
        _pipeLength = 0.0;
      }
      else if (_structure.ConnectedPartCount == 1 && _partNumber1 == _structureParts.Count || _structure.ConnectedPartCount > 1 && _partNumber1 == _structureParts.Count - 1)
      {
        Part structurePart = _structureParts[_partNumber1 - 1];
        _pipeLength = 0.0;
      }
      foreach (ObjectId overriddenRuleId in _structure.GetOverriddenRuleIds())
      {
        foreach (ParamDouble paramsDouble in ((NetworkRule) trans.GetObject(overriddenRuleId, OpenMode.ForRead)).ParamsDouble)
        {
          // The display name is trimmed and upper-cased before comparison, so it matches only if
          // the resource string is exactly that upper-case form.
          if (paramsDouble.DisplayName.Trim().ToUpper().Equals(StringResources.MenuStrings.GetString(4808)))
          {
            dropValue = paramsDouble.Value;
            // Both sides are scaled by FlowColumn, and only the diameter side is rounded. The
            // check flags when the next pipe's inner diameter exceeds the rule value.
            if (pipe != (Autodesk.Civil.DatabaseServices.Pipe) null && SpreadsheetGearFunctions.RoundHalfAway(pipe.InnerDiameterOrWidth * SpreadsheetGearFunctions.FlowColumn, SpreadsheetGearFunctions.DecimalPlaces) > dropValue * SpreadsheetGearFunctions.FlowColumn)
            {
              range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula = range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula + StringResources.MenuStrings.GetString(4872);
              _bitFlag = true;
              if (_activeFlag)
              {
                range[_rowNr, SpreadsheetGearFunctions.CapacityColumn].Font.Color = SpreadsheetGear.Colors.Red;
                range[_rowNr, SpreadsheetGearFunctions.CapacityColumn].Font.Bold = true;
              }
            }
          }
          if (paramsDouble.DisplayName.Trim().ToUpper().Equals(StringResources.MenuStrings.GetString(4960)) && _rowNr > 1)
          {
            minLengthValue = paramsDouble.Value;
            // The last part in the list is exempt from the minimum-length message.
            if (SpreadsheetGearFunctions.RoundHalfAway(_pipeLength, SpreadsheetGearFunctions.DecimalPlaces) < minLengthValue && (_structure as Drawable).Id != (_structureParts[_structureParts.Count - 1] as Drawable).Id)
            {
              range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula = range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula + StringResources.MenuStrings.GetString(4984);
              _bitFlag = true;
              if (_activeFlag)
              {
                range[_rowNr, SpreadsheetGearFunctions.DistanceColumn].Font.Color = SpreadsheetGear.Colors.Red;
                range[_rowNr, SpreadsheetGearFunctions.DistanceColumn].Font.Bold = true;
              }
            }
          }
          if (paramsDouble.DisplayName.Trim().ToUpper().Equals(StringResources.MenuStrings.GetString(5048)) && _rowNr > 1)
          {
            maxLengthValue = paramsDouble.Value;
            if (SpreadsheetGearFunctions.RoundHalfAway(_pipeLength, SpreadsheetGearFunctions.DecimalPlaces) > maxLengthValue)
            {
              range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula = range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula + StringResources.MenuStrings.GetString(5088);
              _bitFlag = true;
              if (_activeFlag)
              {
                range[_rowNr, SpreadsheetGearFunctions.DistanceColumn].Font.Color = SpreadsheetGear.Colors.Red;
                range[_rowNr, SpreadsheetGearFunctions.DistanceColumn].Font.Bold = true;
              }
            }
          }
          if (paramsDouble.DisplayName.Trim().ToUpper().Equals(StringResources.MenuStrings.GetString(5152)))
          {
            sumpValue = paramsDouble.Value;
            // Sump is truncated toward zero to two decimals through decimal, then compared
            // exactly. For example, 0.459 becomes 45.9, then 45, then 0.45, so a rule value of
            // 0.46 is flagged. NaN, infinity or values too large for int throw OverflowException
            // here.
            if ((int) ((decimal) partProp.Sump * 100m) / 100.0 != sumpValue)
            {
              range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula = range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula + StringResources.MenuStrings.GetString(5176);
              _bitFlag = true;
              if (_activeFlag)
              {
                range[_rowNr, SpreadsheetGearFunctions.DepthColumn2].Font.Color = SpreadsheetGear.Colors.Red;
                range[_rowNr, SpreadsheetGearFunctions.DepthColumn2].Font.Bold = true;
              }
            }
          }
          // Runs after every parameter, but acts only when that parameter just appended a message.
          // It then appends one of two separators.
          string _search1 = StringResources.MenuStrings.GetString(5236);
          string text = range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Text;
          int startIndex = 0;
          if (!string.IsNullOrEmpty(text) && _bitFlag)
          {
            // The search starts at index 1 on each pass, so a marker at position 0 is not counted.
            while ((startIndex = text.IndexOf(_search1, startIndex + 1)) != -1)
              ++markerCount;
            // markerCount is never reset. Once any marker has been found, every later message in
            // this call gets the second separator. For example, the first message finds no marker
            // and gets string 5236, and the second finds one and gets 5244.
            if (markerCount == 0)
              range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula = range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula + StringResources.MenuStrings.GetString(5236);
            else if (markerCount > 0)
              range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula = range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula + StringResources.MenuStrings.GetString(5244);
            _bitFlag = false;
          }
        }
      }
      // Only the last part of the run gets this cleanup. Enumerable.Last throws on an empty list.
      if ((DisposableWrapper) Enumerable.Last<Part>((IEnumerable<Part>) _structureParts) == (DisposableWrapper) _structure)
      {
        string str1 = range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula;
        if (!string.IsNullOrEmpty(str1))
        {
          // Except also removes duplicates, so identical lines count once. The trim happens only
          // when at least two distinct non-empty lines remain.
          if (Enumerable.ToArray<string>(Enumerable.Except<string>((IEnumerable<string>) str1.Split(new char[1]{ '\n' }), (IEnumerable<string>) new List<string>()
          {
            string.Empty
          })).Length >= 2)
          {
            // Removes the last six characters of the formula. Substring throws if the formula is
            // shorter than six characters.
            string str2 = str1.Substring(0, str1.Length - 6);
            range[_rowNr, SpreadsheetGearFunctions.AlignmentEndColumn].Formula = str2;
          }
        }
      }
    }

    /// <summary>
    /// Pipe counterpart of WExcelStructure. It does not clear or colour the message cell, and it
    /// passes both invert levels to the formatting routine.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void WExcelPipe(IWorksheet _wktSheet, List<Part> _structureParts, Autodesk.Civil.DatabaseServices.Pipe pipe, int rowNr, DesignMethod desigm, bool activeFlag, double invLvl, double invLvl1, PartProperties partProp = null)
    {
      IRange range = _wktSheet.Cells;
      if (partProp == null)
        partProp = SpreadsheetGearFunctions.SetPipePartProperties(pipe, invLvl, invLvl1);
      using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
      {
        if (!pipe.OverrideRuleSet)
          SpreadsheetGearFunctions.ApplyPipeRuleFormatting(pipe, partProp, invLvl, invLvl1, rowNr, range, transaction, desigm, activeFlag);
        else
          SpreadsheetGearFunctions.ApplyPipeRuleFormatting(pipe, partProp, invLvl, invLvl1, rowNr, range, transaction, desigm, activeFlag);
      }
    }

    /// <summary>
    /// Builds the pipe's PartProperties from its start and end inverts, 2D centre-to-centre length,
    /// inner size and cover limits. Values pass through RoundHalfAway with 8 as its second
    /// argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PartProperties SetPipePartProperties(Autodesk.Civil.DatabaseServices.Pipe itPipe, double invlvl, double invLvl1)
    {
      PartProperties partProperties = new PartProperties();
      partProperties.PartId = itPipe.ObjectId;
      partProperties.SetPartName(((Autodesk.Civil.DatabaseServices.Entity) itPipe).Name);
      partProperties.SetPartSize(((Part) itPipe).PartSizeName);
      partProperties.Description = ((Autodesk.Civil.DatabaseServices.Entity) itPipe).Description;
      partProperties.SetPartSize(((Part) itPipe).PartSizeName);
      partProperties.Invert1 = SpreadsheetGearFunctions.RoundHalfAway(invlvl, 8);
      double num = Math.Abs(itPipe.Slope);
      // The slope's sign comes from the inverts, not from the pipe. For example, invlvl 10.5,
      // invLvl1 10.2 and Slope 0.015 give -1.5, and swapping the inverts gives 1.5.
      if (invlvl > invLvl1)
        partProperties.Slope = SpreadsheetGearFunctions.RoundHalfAway(num * -100.0, 8);
      else
        partProperties.Slope = SpreadsheetGearFunctions.RoundHalfAway(num * 100.0, 8);
      partProperties.Invert2 = SpreadsheetGearFunctions.RoundHalfAway(invLvl1, 8);
      partProperties.Length = SpreadsheetGearFunctions.RoundHalfAway(itPipe.Length2DCenterToCenter, 8);
      // Uses the same FlowColumn scaling as the structure drop check, so the two values are on the
      // same scale.
      partProperties.Diameter = SpreadsheetGearFunctions.RoundHalfAway(itPipe.InnerDiameterOrWidth * SpreadsheetGearFunctions.FlowColumn, 8);
      partProperties.MinimumCover(SpreadsheetGearFunctions.RoundHalfAway(itPipe.MinimumCover, 8));
      partProperties.MaximumCover(SpreadsheetGearFunctions.RoundHalfAway(itPipe.MaximumCover, 8));
      partProperties.Style(((Part) itPipe).RuleSetStyleName);
      return partProperties;
    }
  }
}

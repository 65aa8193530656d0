/*
 * Holds the worksheet column layout and two helpers for the pipe grid. The static constructor
 * fixes the column indices and the rounding precision. ApplyPipeRuleFormatting checks one pipe's
 * slope, cover and length against the parameters of its overridden network rules, then marks that
 * row. IsPipeChainConnected tests whether the first two parts of a list are joined. Both methods
 * rely on the static column fields, so the indices set here decide which cells every method reads
 * and writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.Util.CommonDialogs;

using SpreadsheetGear;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;

using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.PipeDesigner
{
  /// <summary>
  /// Provides custom functions for SpreadsheetGear
  /// </summary>
  partial class SpreadsheetGearFunctions
  {
    /// <summary>
    /// Runs once, before any static member is first used, so every worksheet helper sees these
    /// column indices and the precision.
    /// </summary>
    static SpreadsheetGearFunctions()
    {
      LinkedCells = new List<IRange>();
      NumericValues = new List<double>();
      ColumnIndexList = new List<int>();
      // Every rounding in the rule checks uses this many digits, rounding half away from zero.
      DecimalPlaces = 2;
      NameColumn = 0;
      DescriptionColumn = 1;
      LastDataColumn = 2;
      FirstLockedColumn = 3;
      LengthColumn = 4;
      DepthColumn2 = 5;
      DepthColumn = 6;
      DistanceColumn = 7;
      InvertColumn = 8;
      OffsetColumn = 9;
      ValueResetColumn = 10;
      ReferenceColumn = 11;
      // LabelStartColumn and FlowColumn both resolve to column 12.
      LabelStartColumn = 12;
      LabelEndColumn = 13;
      ElevationColumn = 14;
      StartDepthColumn = 15;
      CoordinateColumn = 16;
      EndDepthColumn = 17;
      ConnectionColumn = 18;
      CapacityColumn = 19;
      StatusColumn = 20;
      RemarksColumn = 21;
      PipeRangeEndColumn = 22;
      AlignmentEndColumn = 23;
      LinkColumn = 26;
      BottomAlignmentColumn = 29;
      FlowColumn = 12;
      // The precision text is read from the menu string resources by its numeric id, not computed
      // here.
      DatabasePrecision = StringResources.MenuStrings.GetString(2958);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void ApplyPipeRuleFormatting(Pipe pipe, PartProperties cip, double old, double desired, int i, IRange range,
                                                    Autodesk.AutoCAD.DatabaseServices.Transaction trans, DesignMethod method, bool isHighlightWarning)
    {
      // Slope is rounded before comparison, and the limit checks below compare its absolute value,
      // so a slope of -0.03 is tested as 0.03.
      double desiredSlope =
          Math.Round(
              cip.Slope,
              DecimalPlaces,
              MidpointRounding.AwayFromZero);
      // Each limit stays 0 unless the rule carries a parameter with the matching name, and the
      // band checks at the end use these defaults too.
      double lowerLimitofSlope = 0;
      double upperLimitofSlope = 0;

      double lowerLimitofCover = 0;
      double higherLimitofCover = 0;

      double lowerLimitofLength = 0;
      double higherLimitofLength = 0;

      // Never reset inside the loops, so once any earlier " [V]" has been counted, each later
      // violation appends " [X3]".
      int count_err_or = 0;
      bool isPolicyvoilate = false;

      // Each overridden rule is opened read-only in the caller's transaction. Its double
      // parameters are matched by display name after trimming and upper-casing both sides.
      foreach (var ruleId in ((Autodesk.Civil.DatabaseServices.Part)pipe).GetOverriddenRuleIds())
      {
        foreach (var prm in ((Autodesk.Civil.DatabaseServices.NetworkRule)trans.GetObject(ruleId, OpenMode.ForRead)).ParamsDouble)
        {
          if (prm.DisplayName.Trim().ToUpper().Equals((ConstantVariables.LOWERLIMITSLOPE).ToUpper()))
          {
            lowerLimitofSlope = prm.Value;
            if (Math.Abs(desiredSlope) < lowerLimitofSlope)
            {
              range[i, AlignmentEndColumn].Formula += " [V:S<=" + lowerLimitofSlope + "]";
              isPolicyvoilate = true;
              if (isHighlightWarning)
              {
                range[i, CoordinateColumn].Font.Color = Colors.Red;
                range[i, CoordinateColumn].Font.Bold = true;
              }
            }
          }
          if (prm.DisplayName.Trim().ToUpper().Equals((ConstantVariables.UPPERLIMITSLOPE).ToUpper()))
          {
            upperLimitofSlope = prm.Value;
            if (Math.Abs(desiredSlope) > upperLimitofSlope)
            {
              range[i, AlignmentEndColumn].Formula += " [V:S>=" + prm.Value + "]";
              isPolicyvoilate = true;
              if (isHighlightWarning)
              {
                range[i, CoordinateColumn].Font.Color = Colors.Red;
                range[i, CoordinateColumn].Font.Bold = true;
              }
            }
          }
          if (prm.DisplayName.Trim().ToUpper().Equals((ConstantVariables.LOWERLIMITCOVER).ToUpper()))
          {
            lowerLimitofCover = prm.Value;

            // Cover is rounded first. With a lower limit of 1.0, a minimum cover of 0.994 rounds
            // to 0.99 and is flagged.
            if (RoundHalfAway(pipe.MinimumCover, DecimalPlaces) < lowerLimitofCover)
            {
              range[i, AlignmentEndColumn].Formula += " [V:MnC<=" + prm.Value + "]";
              isPolicyvoilate = true;

              if (isHighlightWarning)
              {
                range[i, StatusColumn].Font.Color = Colors.Red;
                range[i, StatusColumn].Font.Bold = true;
              }
            }
          }
          if (prm.DisplayName.Trim().ToUpper().Equals((ConstantVariables.UPPERLIMITCOVER).ToUpper()))
          {
            higherLimitofCover = prm.Value;
            if (RoundHalfAway(pipe.MaximumCover, DecimalPlaces) > higherLimitofCover)
            {
              range[i, AlignmentEndColumn].Formula += " [V:MxC>=" + prm.Value + "]";
              isPolicyvoilate = true;

              if (isHighlightWarning)
              {
                range[i, RemarksColumn].Font.Color = Colors.Red;
                range[i, RemarksColumn].Font.Bold = true;
              }
            }
          }

          // Both length limits tint ConnectionColumn red, so the colour alone does not tell
          // whether the pipe was too long or too short.
          if (prm.DisplayName.Trim().ToUpper().Equals((ConstantVariables.UPPERLIMITLENGTH).ToUpper()))
          {
            higherLimitofLength = prm.Value;
            if (RoundHalfAway(pipe.Length2DCenterToCenter, DecimalPlaces) > higherLimitofLength)
            {
              range[i, AlignmentEndColumn].Formula += " [V:LG>=" + prm.Value + "]";
              isPolicyvoilate = true;

              if (isHighlightWarning)
              {
                range[i, ConnectionColumn].Font.Color = Colors.Red;
                range[i, ConnectionColumn].Font.Bold = true;
              }
            }
          }

          if (prm.DisplayName.Trim().ToUpper().Equals((ConstantVariables.LOWERLIMITLENGTH).ToUpper()))
          {
            lowerLimitofLength = prm.Value;
            if (RoundHalfAway(pipe.Length2DCenterToCenter, DecimalPlaces) < lowerLimitofLength)
            {
              range[i, AlignmentEndColumn].Formula += " [V:LG<=" + prm.Value + "]";
              isPolicyvoilate = true;

              if (isHighlightWarning)
              {
                range[i, ConnectionColumn].Font.Color = Colors.Red;
                range[i, ConnectionColumn].Font.Bold = true;
              }
            }
          }

          // After a parameter flags a violation, the displayed text is searched for " [V]"
          // starting at index 1. If nothing has been counted yet, " [V]" is appended; otherwise "
          // [X3]" is appended.
          string descrpIndivi = " [V]";
          string SPGear = range[i, AlignmentEndColumn].Text;
          int c = 0;
          if (((SPGear != null) && (SPGear != "")) && isPolicyvoilate)
          {
            while ((c = SPGear.IndexOf(descrpIndivi, c + 1)) != -1)
            {
              count_err_or++;
            }
            if (count_err_or == 0)
            {
              range[i, AlignmentEndColumn].Formula += " [V]";
            }
            if (count_err_or > 0)
            {
              range[i, AlignmentEndColumn].Formula += " [X3]";
            }
            // Clearing the flag means the next parameter appends a marker only if it raises its
            // own violation.
            isPolicyvoilate = false;
          }
        }
      }
      // When the formula holds two or more non-empty lines, its last six characters are cut off.
      String SPG = range[i, AlignmentEndColumn].Formula;
      if (!string.IsNullOrEmpty(SPG))
      {
        if (SPG.Split('\n').Except(new List<string> { string.Empty }).ToArray().Length >= 2)
        {
          SPG = SPG.Substring(0, SPG.Length - 6);
          range[i, AlignmentEndColumn].Formula = SPG;
        }
      }

      // When old exceeds desired, both slope limits are negated and swapped before the band
      // check. For example, 0.5 and 10 become -10 and -0.5.
      if (old > desired)
      {
        double lowerLimit = lowerLimitofSlope;
        lowerLimitofSlope = upperLimitofSlope * -1;
        upperLimitofSlope = lowerLimit * -1;
      }
      // The band uses the limits after any swap. With no slope parameters both limits stay 0, so
      // only a slope that rounds to 0 gets the grey or white fill.
      if ((desiredSlope >= lowerLimitofSlope) && (desiredSlope <= upperLimitofSlope))
      {
        // The Elevations method paints an in-band slope grey; any other method paints it white.
        if (method == DesignMethod.Elevations)
        {
          range[i, CoordinateColumn].Interior.Color = Colors.LightGray;
        }
        else
        {
          range[i, CoordinateColumn].Interior.Color = Colors.White;
        }
      }
      // Both covers must lie within the band. With no upper-cover parameter the upper limit stays
      // 0, so the cells turn grey only when the maximum cover rounds to 0 or below.
      if ((RoundHalfAway(pipe.MinimumCover, DecimalPlaces) >= lowerLimitofCover) && (RoundHalfAway(pipe.MaximumCover, DecimalPlaces) <= higherLimitofCover))
      {
        range[i, RemarksColumn].Interior.Color = Colors.LightGray;
        range[i, StatusColumn].Interior.Color = Colors.LightGray;
      }
      // Length uses the same rounding as the violation checks, so a cell marked red above never
      // also gets the grey in-band fill here.
      if ((RoundHalfAway(pipe.Length2DCenterToCenter, DecimalPlaces) >= lowerLimitofLength) && (RoundHalfAway(pipe.Length2DCenterToCenter, DecimalPlaces) <= higherLimitofLength))
      {
        range[i, ConnectionColumn].Interior.Color = Colors.LightGray;
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static bool IsPipeChainConnected(List<Part> pipelist)
    {
      bool value = false;
      // A list with fewer than two parts returns false.
      if (pipelist.Count > 1)
      {
        // Only the first two parts are examined. If the first is a pipe, the second must be its
        // end structure.
        if (pipelist[0] is Pipe)
        {
          if (pipelist[1].ObjectId == (pipelist[0] as Pipe).EndStructureId)
          {
            value = true;
          }
        }
        else if (pipelist[1] is Pipe)
        {
          // If the first part is not a pipe but the second is, the first must be that pipe's start
          // structure. Two non-pipe parts give false.
          if (pipelist[0].ObjectId == (pipelist[1] as Pipe).StartStructureId)
          {
            value = true;
          }
        }
      }
      return value;
    }
  }
}

/*
 * Builds and removes the MText labels that annotate earthwork data in model space, and turns
 * earthwork-set or region properties into the label text. AddNewEarthworkLabel places a label,
 * sets its text style, justification and rotation from the label settings, and tags it with XData
 * holding an id and the label's own handle. RemoveEarthworkLabel uses that same XData pair to find
 * and erase labels. The GetLabelText overloads walk the enabled data columns in order; each column
 * goes through GetFieldText and GetFieldValue, and numeric values are formatted by FormatNumber,
 * which first converts them to the column's unit.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.EarthworkProcessor.Classes;
using TELBEZO.CIM.EarthworkProcessor.Classes.Bundles;
using TELBEZO.CIM.EarthworkProcessor.Classes.XData;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.EarthworkProcessor
{

  #region Earthwork Processor
  internal partial class EarthworkProcessor : AddinHelper
  {
    /// <summary>
    /// Creates one MText at the given point inside its own transaction. The finally block disposes
    /// the transaction on every path, but Commit is only reached on success, so a failure leaves
    /// the drawing unchanged. Settings are reloaded for each value read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddNewEarthworkLabel(Point3d point, string contents, string id)
    {
      Database database = GetActiveDocument().Database;
      Transaction trans = database.TransactionManager.StartTransaction();
      try
      {
        using (ModelSpaceBundle bundle = trans.OpenModelSpaceBundle(database, OpenMode.ForWrite, OpenMode.ForRead))
        {
          BlockTableRecord modelSpace = trans.GetObject<BlockTableRecord>(bundle.BlockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
          MText text = new MText();
          text.SetDatabaseDefaults();
          TextStyleTable textStyleTable = trans.GetObject<TextStyleTable>(database.TextStyleTableId, OpenMode.ForRead);
          text.TextStyleId = textStyleTable[UserSettings.Load().EarthworkProcessorSettings.LabelSettings.TextStyle];
          // The stored justification name is parsed ignoring case, so "topleft" and "TopLeft" both
          // work; a name that matches no enum value throws before anything is added.
          text.Attachment = GetAttachmentPoint((Enums.Justification)Enum.Parse(typeof(Enums.Justification), UserSettings.Load().EarthworkProcessorSettings.LabelSettings.Justification, true));
          text.Rotation = 0;

          // Auto rotate the annotation based on the viewport twist angle.
          if (UserSettings.Load().EarthworkProcessorSettings.LabelSettings.Orientation.Equals(Enums.Orientation.View.ToString()))
          {
            // Gathers the ids of all layouts so that every viewport on every layout can be checked
            // for the point.
            List<ObjectId> tabIds = new List<ObjectId>();
            using (DBDictionary layoutDic = trans.GetObject<DBDictionary>(database.LayoutDictionaryId, OpenMode.ForRead))
            {
              tabIds.AddRange(layoutDic.Cast<DictionaryEntry>().Where(entry => true).Select(entry => (ObjectId)entry.Value));
            }

            tabIds = tabIds.OrderBy(o => o.ObjectClass.ClassVersion).ToList();

            List<ObjectId> layoutIds = new List<ObjectId>();
            RXClass viewportClass = RXObject.GetClass(typeof(Viewport));
            foreach (ObjectId tabId in tabIds)
            {
              using (Layout layout = trans.GetObject<Layout>(tabId, OpenMode.ForRead))
              {
                using (BlockTableRecord layoutBlock = trans.GetObject<BlockTableRecord>(layout.BlockTableRecordId, OpenMode.ForRead))
                {
                  // Keeps only entities whose DXF class name matches Viewport, so other
                  // paper-space objects are never opened as Viewport.
                  layoutIds.AddRange(layoutBlock.Cast<ObjectId>().Where(s => s.ObjectClass.DxfName.Equals(viewportClass.DxfName)));
                }
              }
            }

            // The first non-perspective viewport that contains the point decides the rotation. If
            // none contains it, Rotation stays 0.
            foreach (ObjectId layoutId in layoutIds)
            {
              using (Viewport viewport = trans.GetObject<Viewport>(layoutId, OpenMode.ForRead))
              {
                if (viewport.PerspectiveOn) continue;

                if (GeometryExtensions.IsPointInViewport(viewport, point))
                {
                  // The twist angle is negated so that the text reads level on screen in that
                  // twisted viewport. For example, a viewport twisted by 0.5 rad gives a rotation
                  // of -0.5 rad.
                  text.Rotation = -viewport.TwistAngle;
                  break;
                }
              }
            }
          }
          
          text.Location = point;
          text.Contents = contents;

          modelSpace.AppendEntity(text);
          trans.AddNewlyCreatedDBObject(text, true);

          // XData is written only after the entity is appended and added to the transaction,
          // because the ObjectId and Handle exist only once it is in the database. Storing the
          // handle next to the id is what RemoveEarthworkLabel compares against.
          SetXData(text.ObjectId, new XDataBase()
          {
            Id = id,
            Handle = text.Handle.Value.ToString()
          });

          trans.Commit();
        }
      }
      finally
      {
        if (trans != null)
        {
          trans.Dispose();
        }
      }
    }

    /// <summary>
    /// Erases every label whose XData, via XDataBase.Equals, matches the given id together with the
    /// label's own current handle. A label carrying the right id but a stored handle different from
    /// its own is therefore left alone. The transaction commits even when nothing matched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void RemoveEarthworkLabel(string id, Database database)
    {
      using (Transaction trans = database.TransactionManager.StartTransaction())
      {
        List<ObjectId> objectIds = GetEarthworkLabelIds(trans, database);
        if (objectIds != null && objectIds.Count > 0)
        {
          foreach (ObjectId objectId in objectIds)
          {
            using (MText text = trans.GetObject<MText>(objectId, OpenMode.ForWrite))
            {
              XDataBase tempXDataBase = GetXData(trans, objectId, typeof(XDataBase)) as XDataBase;
              // Labels without readable XDataBase data are skipped rather than treated as a match.
              if (tempXDataBase == null)
                continue;
              if (tempXDataBase.Equals(new XDataBase() { Id = id, Handle = text.Handle.Value.ToString() }))
              {
                text.Erase();
                text.Dispose();
              }
            }
          }
        }

        trans.Commit();
      }
    }

    /// <summary>
    /// Concatenates one fragment per enabled data column, in ascending Order, for an earthwork set.
    /// With no enabled columns it returns an empty string. Capitalization is parsed once here and
    /// handed to each field.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetLabelText(EarthworkSetWrapper earthworkSet)
    {
      string text = string.Empty;
      Capitalization capitalization = (Capitalization)Enum.Parse(typeof(Capitalization), UserSettings.Load().EarthworkProcessorSettings.LabelSettings.Capitalization, true);
      bool includeFieldNamePrefix = UserSettings.Load().EarthworkProcessorSettings.LabelSettings.IsFieldNamePrefix;

      foreach (DataColumn dataColumn in UserSettings.Load().EarthworkProcessorSettings.LabelSettings.DataColumns
        .Where(c => c.Enabled == true)
        .OrderBy(o => o.Order)
        .ToList())
      {
        // The column's Type is looked up in GPLFBLEDILAGMKBFIFIEJPHPLMLDHCHLHNCA by Value;
        // GetFieldText emits nothing when the resulting type is null.
        string type = GPLFBLEDILAGMKBFIFIEJPHPLMLDHCHLHNCA.Where(t => t.Value.Equals(dataColumn.Type)).FirstOrDefault().Value;

        text += GetFieldText(earthworkSet, includeFieldNamePrefix, dataColumn, type, capitalization);
      }

      return text;
    }

    /// <summary>
    /// Builds one label fragment as optional display-name prefix, then value, then the closing
    /// separator, and applies the chosen capitalization to the whole fragment, display name
    /// included.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetFieldText(EarthworkSetWrapper earthworkSet, bool includeFieldNamePrefix, DataColumn dataColumn, string type, Capitalization capitalization)
    {
      string text;
      string output = string.Empty;
      if (type != null)
      {
        string prefix = includeFieldNamePrefix ? string.Concat(dataColumn.DisplayName, StringTable.Get(1110)) : string.Empty;
        text = GetFieldValue(earthworkSet, dataColumn, type, UserSettings.Load().EarthworkProcessorSettings.LabelSettings.IsUnitSuffix);
        
        // A null value also drops the prefix, so a missing property never leaves a bare field name
        // in the label.
        if (text == null)
        {
          prefix = string.Empty;
        }
        else
        {
          prefix = prefix + text + StringTable.Get(1118);
        }

        output += prefix.ConvertToFormat(capitalization);
      }

      return output;
    }

    /// <summary>
    /// Numeric columns are parsed and reformatted. Parsing uses double.TryParse with the current
    /// culture, so a string that does not parse is returned as-is, without formatting or unit
    /// suffix.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetFieldValue(EarthworkSetWrapper earthworkSet, DataColumn dataColumn, string type, bool isUnitSuffix, bool applyDigitFormattings = true)
    {
      string data;
      if (dataColumn.IsNumeric)
      {
        data = earthworkSet.GetPropertyValue(type);
        double output;
        if (data != null && double.TryParse(data, out output))
        {
          data = FormatNumber(output, dataColumn.NumericFieldFormattings, isUnitSuffix, applyDigitFormattings);
        }
      }
      else
      {
        data = earthworkSet.GetPropertyValue(type);
      }

      return data;
    }

    /// <summary>
    /// Region counterpart of the earthwork-set GetLabelText. Columns are resolved through
    /// FIDDGJEKIOMNCAGKHFPLMKDPKFCOHACAIIEM instead, and capitalization is parsed per field inside
    /// GetFieldText.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetLabelText(RegionWrapper region, EarthworkSetWrapper earthworkSet)
    {
      string text = string.Empty;
      bool includeFieldNamePrefix = UserSettings.Load().EarthworkProcessorSettings.LabelSettings.IsFieldNamePrefix;

      foreach (DataColumn dataColumn in UserSettings.Load().EarthworkProcessorSettings.LabelSettings.DataColumns
        .Where(c => c.Enabled == true)
        .OrderBy(o => o.Order)
        .ToList())
      {
        string type = FIDDGJEKIOMNCAGKHFPLMKDPKFCOHACAIIEM.Where(t => t.Value.Equals(dataColumn.Type)).FirstOrDefault().Value;
        
        text += GetFieldText(region, earthworkSet, includeFieldNamePrefix, dataColumn, type);
      }

      return text;
    }

    /// <summary>
    /// Same fragment layout and null handling as the earthwork-set GetFieldText; it differs only in
    /// passing the region through to GetFieldValue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetFieldText(RegionWrapper region, EarthworkSetWrapper earthworkSet, bool includeFieldNamePrefix, DataColumn dataColumn, string type)
    {
      string text;
      string output = string.Empty;
      if (type != null)
      {
        string prefix = includeFieldNamePrefix ? string.Concat(dataColumn.DisplayName, StringTable.Get(1110)) : string.Empty;
        text = GetFieldValue(region, earthworkSet, dataColumn, type, UserSettings.Load().EarthworkProcessorSettings.LabelSettings.IsUnitSuffix);

        if (text == null)
        {
          prefix = string.Empty;
        }
        else
        {
          prefix = prefix + text + StringTable.Get(1118);
        }

        output += prefix.ConvertToFormat((Capitalization)Enum.Parse(typeof(Capitalization), UserSettings.Load().EarthworkProcessorSettings.LabelSettings.Capitalization, true));
      }

      return output;
    }

    /// <summary>
    /// Numeric columns always read from the region. Among non-numeric columns, the two types
    /// compared below come from the earthwork set and every other type comes from the region.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetFieldValue(RegionWrapper region, EarthworkSetWrapper earthworkSet, DataColumn dataColumn, string type, bool isUnitSuffix, bool applyDigitFormattings = true)
    {
      string data;
      if (dataColumn.IsNumeric)
      {
        data = region.GetPropertyValue(type);
        double output;
        if (data != null && double.TryParse(data, out output))
        {
          data = FormatNumber(output, dataColumn.NumericFieldFormattings, isUnitSuffix, applyDigitFormattings);
        }
      }
      else if (type.Equals(StringTable.Get(1124)) || type.Equals(StringTable.Get(1158)))
      {
        data = earthworkSet.GetPropertyValue(type);
      }
      else
      {
        data = region.GetPropertyValue(type);
      }

      return data;
    }

    /// <summary>
    /// Converts the value to the column's unit when one is set, formats it with the configured
    /// digit settings and precision, and appends the unit text when isUnitSuffix is true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string FormatNumber(double value, NumericFieldFormattings formattings, bool isUnitSuffix = false, bool applyDigitFormattings = true)
    {
      string text = string.Empty;
      NumberFormatInfo numberFormat;
      string output;
      if (formattings.Unit != null)
      {
        bool flag = false;
        // Volume, then area, then distance conversion are tried; each later one runs only while
        // flag is still false, so the first converter that sets it wins.
        ConvertVolumeUnit(ref value, formattings, ref text, ref flag);

        if (flag == false)
        {
          ConvertAreaUnit(ref value, formattings, ref text, ref flag);
        }

        if (flag == false)
        {
          ConvertDistanceUnit(ref value, formattings, ref text, ref flag);
        }

        // Without a unit suffix the converted value is kept and only the unit text is dropped.
        if (isUnitSuffix == false)
        {
          text = string.Empty;
        }
      }

      // The invariant format is cloned because the shared instance is read-only and its separators
      // are changed below.
      numberFormat = CultureInfo.InvariantCulture.NumberFormat.Clone() as NumberFormatInfo;
      if (applyDigitFormattings == true)
      {
        DigitFormattings digitFormattings = UserSettings.Load().EarthworkProcessorSettings.DigitFormattings;
        if (digitFormattings != null)
        {
          // Even with the operating-system setting, the decimal and group separators below still
          // overwrite the culture's own.
          if (digitFormattings.DigitGrouping.Equals(DigitGrouping.UseOperatingSystemSetting.ToString()))
          {
            numberFormat = CultureInfo.CurrentUICulture.NumberFormat.Clone() as NumberFormatInfo;
          }

          numberFormat.NumberDecimalSeparator = digitFormattings.DecimalCharacter.Equals(Enums.DecimalCharacter.Comma.ToString()) ? StringTable.Get(1198) : StringTable.Get(1192);

          if (digitFormattings.DigitGroupingSymbol.Equals(DigitGroupingSymbol.Period.ToString()))
          {
            numberFormat.NumberGroupSeparator = StringTable.Get(1192);
          }
          else if (digitFormattings.DigitGroupingSymbol.Equals(DigitGroupingSymbol.Space.ToString()))
          {
            numberFormat.NumberGroupSeparator = StringTable.Get(1204);
          }
          else // Comma.
          {
            numberFormat.NumberGroupSeparator = StringTable.Get(1198);
          }

          if (digitFormattings.DigitGrouping.Equals(DigitGrouping.Three.ToString()))
          {
            numberFormat.NumberGroupSizes = new int[] { 3 };
          }
          else if (digitFormattings.DigitGrouping.Equals(DigitGrouping.ThreeTwo.ToString()))
          {
            // Group sizes {3, 2} put three digits in the first group and two in each following
            // group, so 1234567 groups as 12,34,567 with a comma separator.
            numberFormat.NumberGroupSizes = new int[] { 3, 2 };
          }
          else if (digitFormattings.DigitGrouping.Equals(DigitGrouping.Four.ToString()))
          {
            numberFormat.NumberGroupSizes = new int[] { 4 };
          }
          else // None.
          {
            // A single zero group size means digits are not grouped at all.
            numberFormat.NumberGroupSizes = new int[1];
          }
        }
      }

      // The special precision value falls back to GetDefaultPrecision; any other value must parse
      // as an integer or int.Parse throws.
      numberFormat.NumberDecimalDigits = formattings.Precision.Equals(StringTable.Get(1210)) ? int.Parse(GetDefaultPrecision()) : int.Parse(formattings.Precision);

      if (formattings.Rounding.Equals(Rounding.RoundUp.ToString()))
      {
        // Ceiling, Floor and Truncate remove the fraction before formatting, so with precision 2,
        // RoundUp turns 12.34 into 13, not 12.34. Only RoundNormal keeps the fraction for the
        // format to round.
        output = Math.Ceiling(value).ToString(StringTable.Get(1256), numberFormat);
      }
      else if (formattings.Rounding.Equals(Rounding.RoundDown.ToString()))
      {
        output = Math.Floor(value).ToString(StringTable.Get(1256), numberFormat);
      }
      else if (formattings.Rounding.Equals(Rounding.RoundNormal.ToString()))
      {
        // Rounds to 8 places away from zero first, so a midpoint such as 2.5 at precision 0 is not
        // rounded to even.
        output = Math.Round(value, 8, MidpointRounding.AwayFromZero).ToString(StringTable.Get(1256), numberFormat);
      }
      else // Truncate.
      {
        output = Math.Truncate(value).ToString(StringTable.Get(1256), numberFormat);
      }

      return output + text;
    }

    /// <summary>
    /// Converts a drawing-unit value into the requested distance unit, using the drawing's unit
    /// type to choose the factor, and sets the matching unit text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ConvertDistanceUnit(ref double value, NumericFieldFormattings formattings, ref string unitText, ref bool converted)
    {
      try
      {
        // If the unit name is not a DistanceUnit, Parse throws before converted is set. The empty
        // catch then leaves value, unitText and converted untouched.
        DistanceUnit unit = (DistanceUnit)Enum.Parse(typeof(DistanceUnit), formattings.Unit, true);

        converted = true;
        switch (unit)
        {
          case DistanceUnit.Meter:
            // A feet drawing divides by 3.281 feet per metre, so 32.81 becomes 10; in other
            // drawings the value is kept as metres.
            value = GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet ? value / 3.281 : value / 1;
            unitText = StringTable.Get(1262);
            break;
          case DistanceUnit.Kilometer:
            // For example, 2500 in a non-feet drawing becomes 2.5, and 3281 in a feet drawing
            // becomes 1.
            value = GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet ? value / 3281 : value / 1000;
            unitText = StringTable.Get(1270);
            break;
          case DistanceUnit.Decimeter:
            value = GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet ? value * 3.048 : value * 10;
            unitText = StringTable.Get(1280);
            break;
          case DistanceUnit.Millimeter:
            // A feet drawing uses a rounded 305 mm per foot, so 2 feet gives 610.
            value = GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet ? value * 305 : value * 1000;
            unitText = StringTable.Get(1290);
            break;
          case DistanceUnit.Foot:
            value = GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet ? value / 1 : value * 3.281;
            unitText = StringTable.Get(1300);
            break;
          case DistanceUnit.Inch:
            value = GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet ? value * 12 : value * 39.37;
            unitText = StringTable.Get(1310);
            break;
          case DistanceUnit.Yard:
            value = GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet ? value / 3 : value * 1.094;
            unitText = StringTable.Get(1320);
            break;
          case DistanceUnit.Mile:
            value = GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet ? value / 5280 : value / 1609;
            unitText = StringTable.Get(1330);
            break;
        }
      }
      catch { } // Do nothing...
    }
  }
  #endregion
}

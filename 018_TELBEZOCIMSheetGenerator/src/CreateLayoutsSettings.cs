/*
 * Holds the serializable user settings for creating layouts: the layout name, how many layouts go
 * into each drawing, and a template for drawing names. IsValid first runs the inherited checks and
 * then the checks that belong to this class. It stops at the first failure, showing one message
 * and returning false.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
  [Serializable]
  public class CreateLayoutsSettings : LayoutsSettings
  {
    private string layoutName;
    private int numberOfLayoutsPerDrawing;
    private string drawingNameTemplate;

    public string LayoutName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => layoutName;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => layoutName = value;
    }

    public int NumberOfLayoutsPerDrawing
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => numberOfLayoutsPerDrawing;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => numberOfLayoutsPerDrawing = value;
    }

    public string DrawingNameTemplate
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => drawingNameTemplate;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => drawingNameTemplate = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override bool IsValid(GeneralSettings generalSettings, bool showMessages)
    {
      if (base.IsValid(generalSettings, showMessages))
      {
        if (string.IsNullOrWhiteSpace(LayoutName))
        {
          Common.ShowMessage("Layout Name cannot be empty.", showMessages);
        }
        else if (NumberOfLayoutsPerDrawing < 1)
        {
          Common.ShowMessage("Number of Layouts Per Drawing must be >= 1.", showMessages);
        }
        else if (generalSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet &&
          string.IsNullOrWhiteSpace(DrawingNameTemplate))
        {
          Common.ShowMessage("Drawing Name Template cannot be empty.", showMessages);
        }
        else if (generalSettings.LayoutStorageMode == LayoutStorageType.DrawingSheetSet &&
          !Layouts.IsValidDrawingNameTemplate(DrawingNameTemplate, true))
        {
          Common.ShowMessage("Drawing Name Template is invalid. Please see below example." +
            Environment.NewLine + Environment.NewLine + "$(RiserDrawings)PFP_" +
            Environment.NewLine + "        $(ProjectName)_PFP_$(PageNo)_COGO" +
            Environment.NewLine + "$(PageType)_" +
            Environment.NewLine + "$(PageNo)" +
            Environment.NewLine + "_$(Discipline)" +
            Environment.NewLine + "        ...etc.", showMessages);
        }
        else return true;
      }
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CreateLayoutsSettings()
    {
      // Defaults are "Active", 10 layouts per drawing, and a template built below.
      layoutName = "Active";
      numberOfLayoutsPerDrawing = 10;
      // The format string has four slots, so the default template becomes
      // "$(ProjectName)$(RiserDrawings)PFP__$(PageType)__$(PageNo)__$(Discipline)".
      drawingNameTemplate = string.Format("$(ProjectName){0}_{1}_{2}_{3}",
        "$(RiserDrawings)PFP_",
        "$(PageType)_",
        "$(PageNo)",
        "_$(Discipline)",
        "        ...etc.");
    }
  }
}

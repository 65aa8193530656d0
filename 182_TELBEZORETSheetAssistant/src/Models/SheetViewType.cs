/*
 * Holds the state of one view placed on a sheet: its Revit ids and Viewport, its scale and layout
 * strings, its size and min/max bounds, and the WPF shapes that draw it. Each property reads and
 * writes its private field directly, with no checks, so null, empty or conflicting values are kept
 * exactly as set. Nothing here keeps the width, height, min/max values and boundary loop in step
 * with one another.
 */
namespace TELBEZO.RET.SheetAssistant.Models;

using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

/// <summary>
/// Internal, so only code in this assembly can create or read these objects.
/// </summary>
internal class SheetViewType
{
    string _sheetID;
    ElementId _viewElementId;
    ElementId _viewportElementID;
    int _viewportNumber;
    string _viewName;
    ViewType _viewType;
    string _viewRequestCodeList;
    Autodesk.Revit.DB.Viewport _viewport;
    int _viewScale;
    /// <summary>
    /// The property hands out the list reference itself, so callers that add to or remove from it
    /// change this object's data.
    /// </summary>
    List<string> _viewLayoutParameters;
    /// <summary>
    /// The original and current source codes are separate strings, and setting one leaves the other
    /// unchanged.
    /// </summary>
    string _originalViewSourceCode;
    string _viewSourceCode;
    double _viewWidth;
    double _viewHeight;
    double _xMin;
    double _yMin;
    double _xMax;
    double _yMax;
    TELBEZO.RET.SheetAssistant.Geometry.ViewportLoop _viewportBoundaries;
    /// <summary>
    /// Each instance owns its own set of WPF shapes, which cannot be shared, because a WPF element
    /// can have only one visual parent.
    /// </summary>
    System.Windows.Shapes.Rectangle _viewportBody;
    System.Windows.Shapes.Line _xAxis;
    System.Windows.Shapes.Line _yAxis;
    System.Windows.Shapes.Ellipse _viewOrigin;
    TextBlock _viewOriginNumberText;
    /// <summary>
    /// Plain fields with no change notification, so WPF bindings do not see updates made through
    /// these setters.
    /// </summary>
    bool _isSelected;
    Brush _bgColor;

    public string SheetID { get => _sheetID; set => _sheetID = value; }
    public ElementId ViewElementID { get => _viewElementId; set => _viewElementId = value; }
    public ElementId ViewportElementID { get => _viewportElementID; set => _viewportElementID = value; }
    public int ViewportNumber { get => _viewportNumber; set => _viewportNumber = value; }
    public string ViewName { get => _viewName; set => _viewName = value; }
    public ViewType ViewType { get => _viewType; set => _viewType = value; }
    public string ViewRequestCodeList { get => _viewRequestCodeList; set => _viewRequestCodeList = value; }
    public Autodesk.Revit.DB.Viewport ViewportView { get => _viewport; set => _viewport = value; }
    public int ViewScale { get => _viewScale; set => _viewScale = value; }
    public List<string> ViewLayoutParameters { get => _viewLayoutParameters; set => _viewLayoutParameters = value; }
    public string OriginalViewSourceCode { get => _originalViewSourceCode; set => _originalViewSourceCode = value; }
    public string ViewSourceCode { get => _viewSourceCode; set => _viewSourceCode = value; }
    public double ViewWidth { get => _viewWidth; set => _viewWidth = value; }
    public double ViewHeight { get => _viewHeight; set => _viewHeight = value; }
    public double XMin { get => _xMin; set => _xMin = value; }
    public double YMin { get => _yMin; set => _yMin = value; }
    public double XMax { get => _xMax; set => _xMax = value; }
    public double YMax { get => _yMax; set => _yMax = value; }
    public TELBEZO.RET.SheetAssistant.Geometry.ViewportLoop ViewportBoundaries { get => _viewportBoundaries; set => _viewportBoundaries = value; }
    public System.Windows.Shapes.Rectangle ViewportBody { get => _viewportBody; set => _viewportBody = value; }
    public System.Windows.Shapes.Line XAxis { get => _xAxis; set => _xAxis = value; }
    public System.Windows.Shapes.Line YAxis { get => _yAxis; set => _yAxis = value; }
    public System.Windows.Shapes.Ellipse ViewOrigin { get => _viewOrigin; set => _viewOrigin = value; }
    public TextBlock ViewOriginNumberText { get => _viewOriginNumberText; set => _viewOriginNumberText = value; }
    public bool IsSelected { get => _isSelected; set => _isSelected = value; }
    public Brush BgColor { get => _bgColor; set => _bgColor = value; }
}

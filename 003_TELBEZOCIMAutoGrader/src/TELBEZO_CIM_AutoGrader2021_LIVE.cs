/*
 * Declares the option sets the auto grader works with as enumerations, split over two namespaces,
 * together with a small interface for add-in windows. Most enums attach display text to each
 * member through Description attributes. GradingTypeEnum, LinesToGradeEnum, MeasureSelectionEnum,
 * CurveMethodSelectionEnum, FamilyDescriptionEnum and StationingSelectionEnum carry no such text.
 * No values are set explicitly, so each member's number is its position, counting from zero.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using AutoCADApp = Autodesk.AutoCAD.ApplicationServices.Application;
using TELBEZO.AutoCAD.Storage2021;
using TELBEZO.C3D.Shared2021;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using IApp = Autodesk.AutoCAD.ApplicationServices.Application;
using TELBEZO.Analytics.Shared;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;
using LiveCharts;
using LiveCharts.Wpf;
using System.CodeDom;

namespace TELBEZO.CIM.AutoGrader
{
    using TELBEZO.C3D.Shared2021;

    using Models;
    using Utilities;
    using ViewModelBase;

    /// <summary>
    /// ByFilter is 0 and SelectInDrawing is 1, so reordering members changes the integer each name
    /// maps to.
    /// </summary>
    public enum FilterSelectionEnum
    {
        [Description("By Filter")]
        ByFilter,
        [Description("Select in Drawing")]
        SelectInDrawing,
    }
    public enum GradingTypeEnum
    {
        Parallel,
        Perpendicular,
        TemplateInsertion
    }
    /// <summary>
    /// A WPF Window already supplies Show, a ShowDialog returning bool? and a settable WindowState,
    /// so an implementing window only has to add Ready.
    /// </summary>
    interface IAutoCADAddinWindow
    {
        void Show();
        bool? ShowDialog();
        WindowState WindowState { get; set; }
        /// <summary>
        /// Ready is set-only, so code holding this interface can pass in a readiness flag but
        /// cannot read it back.
        /// </summary>
        bool Ready { set; }
    }
    public enum LinesToGradeEnum
    {
        CreateAndGradeNew,
        GradeExisting
    }
    public enum MeasureSelectionEnum
    {
        AlongChild,
        NormalToParent
    }
    /// <summary>
    /// The twelve methods map to 0 through 11 in listed order, for example DistanceAtSlope is 0 and
    /// SlopeFromBothEndPoints is 11.
    /// </summary>
    public enum MethodSelectionEnum
    {
        [Description("Distance at slope")]
        DistanceAtSlope,
        [Description("Distance to relative elevation")]
        DistanceToRelativeElevation,
        [Description("Distance to elevation")]
        DistanceToElevation,
        [Description("Slope to surface")]
        SlopeToSurface,
        [Description("Distance to surface")]
        DistanceToSurface,
        [Description("Slope to relative elevation")]
        SlopeToRelativeElevation,
        [Description("Slope to elevation")]
        SlopeToElevation,
        [Description("Slope to end")]
        SlopeToEnd,
        [Description("Target feature lines")]
        TargetFeatureLines,
        [Description("Slope to polyline")]
        SlopeToPolyline,
        [Description("Terminate at surface")]
        TerminateAtSurface,
        [Description("Slope from both end points")]
        SlopeFromBothEndPoints
    }
    /// <summary>
    /// DontCreate is 0, so a field of this type that is never assigned holds DontCreate.
    /// </summary>
    public enum SurfaceBoundaryCreationEnum
    {
        [Description("Don't create")]
        DontCreate,
        [Description("Create and update")]
        CreateAndUpdate,
        [Description("Create, don't update")]
        CreateDontUpdate
    }
}
namespace TELBEZO.CIM.AutoGrader.Enums
{
    /// <summary>
    /// Each member's text comes from its Description attribute rather than from the member name.
    /// </summary>
    public enum BreaklineTypeSelectionEnum
    {
        [Description("Standard")]
        Standard,
        [Description("Proximity")]
        Proximity,
        [Description("Non-destructive")]
        NonDesctructive
    }
    /// <summary>
    /// Right is 0 and Outwards is 3.
    /// </summary>
    public enum ChildSideSelectionEnum
    {
        [Description("Right")]
        Right,
        [Description("Left")]
        Left,
        [Description("Inwards")]
        Inwards,
        [Description("Outwards")]
        Outwards
    }
    public enum ChildStartElevationEnum
    {
        [Description("Use current elevation")]
        UseCurrentElevation,
        [Description("Use parent line elevation")]
        UseParentLineElevation,
        [Description("Interpolate start elevation")]
        InterpolateStartElevation
    }
    public enum CurveMethodSelectionEnum
    {
        MidOrdinate,
        Distance
    }
    public enum FamilyDescriptionEnum
    {
        FamilyNameDescription,
        CustomDescription
    }
    /// <summary>
    /// Both is the only member beyond the two single sides.
    /// </summary>
    public enum FamilySideSelectionEnum
    {
        [Description("Right")]
        Right,
        [Description("Left")]
        Left,
        [Description("Both")]
        Both
    }
    public enum NamingConvetionEnum
    {
        [Description("Component Name")]
        ComponentName,
        [Description("Custom Name")]
        CustomName
    }
    public enum StationingSelectionEnum
    {
        Full,
        Range
    }
    /// <summary>
    /// PlaceBefore is 0, so an unassigned value of this type means placing before the other surface
    /// operations.
    /// </summary>
    public enum SurfaceBuildOrderSelectionEnum
    {
        [Description("Place before non-Auto Grader surface operations")]
        PlaceBefore,
        [Description("Place after non-Auto Grader surface operations")]
        PlaceAfter
    }
}

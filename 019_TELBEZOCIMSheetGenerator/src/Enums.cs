/*
 * Shared enums, a delegate and interfaces used across the sheet generator.
 * MatchlineAvoidObjectCategory selects which pair of handle and settings properties
 * ObjectSelectionHandler reads and writes. SheetGeneratorEntityType is a bit set: each single
 * power of two names one kind of generated entity, and the named combinations group them, so a
 * mask test such as (type & ModelViewshape) != 0 matches either viewshape kind. The interfaces
 * describe generated entities by their related object ids and type, a form the add-in can enable
 * and show, and XData that serializes to a string.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal enum ApplicationUnits
    {
        Imperial = 0,
        Metric = 1
    }

    /// <summary>
    /// Each value has a case in both category switches of ObjectSelectionHandler and its own
    /// properties on MatchlineAvoidObjectType. A new value needs all of these, because the switches
    /// have no default case and would skip it.
    /// </summary>
    public enum MatchlineAvoidObjectCategory
    {
        Blocks = 0,
        CogoPoints = 1,
        PipeNetworks = 2,
        PressureNetworks = 3,
        Alignments = 4
    }

    internal enum MessageType
    {
        Error = 0,
        Warning = 1,
        Success = 2,
        Information = 3
    }


    /// <summary>
    /// BothEndsExact is MinExact | MaxExact (1 + 2), so HasFlag(BothEndsExact) is true only when
    /// both ends matched. The center flags are separate bits that can be combined with these.
    /// </summary>
    [Flags]
    internal enum RangeMatching
    {
        None = 0,
        MinExact = 1,
        MaxExact = 2,
        BothEndsExact = 3,
        FoundCenterInTargetRange = 4,
        TargetCenterInFoundRange = 8,
        CenterExact = 16,
    }

    /// <summary>
    /// NoRounding is 1 rather than 0, so a zero value names no member. The combinations add up to
    /// RoundOutward 6, RoundAndKeepHeight 10 and RoundOutwardAndKeepHeight 14.
    /// </summary>
    [Flags]
    internal enum RangeRoundingMethod
    {
        NoRounding = 1,
        Round = 2,
        Outward = 4,
        KeepHeight = 8,
        RoundOutward = Round | Outward,
        RoundAndKeepHeight = Round | KeepHeight,
        RoundOutwardAndKeepHeight = Round | Outward | KeepHeight
    }

    internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    [Flags]
    public enum SheetGeneratorEntityType
    {
        Unknown = 0,
        PlanPrintAreaBlock = 1,
        PlanMatchlineBlock = 2,
        ProfilePrintAreaBlock = 4,
        ProfileMaskingBlock = 8,
        ProfileMatchlineBlock = 16,
        PlanViewshape = 32,
        ProfileViewshape = 64,
        LayoutPlanViewshape = 128,
        LayoutProfileViewshape = 256,
        Layout = 512,
        Viewport = 1024,
        NorthArrowBlock = 2048,
        ScaleBarBlock = 4096,
        LayoutPrintAreaPolyline = 8192,
        PlanTickMark = 16384,
        LayoutPlanMatchlineBlock = 32768,
        LayoutProfileMatchlineBlock = 65536,

        // The above are individual.  The below are combinations.

        LayoutMatchlineBlock = LayoutPlanMatchlineBlock | LayoutProfileMatchlineBlock,                     // 32768, 65536 = 98304
        LayoutViewshape = LayoutPlanViewshape | LayoutProfileViewshape,                                     // 128, 256 = 384
        ModelViewshape = PlanViewshape | ProfileViewshape,                                                  // 32, 64 = 96
        ModelPrintAreaBlock = PlanPrintAreaBlock | ProfilePrintAreaBlock,                                   // 1, 4 = 5
        LayoutAnnotationBlock = NorthArrowBlock | ScaleBarBlock | LayoutMatchlineBlock,                     // 2048, 4096, 98304 = 104448
        ProfileAnnotationBlock = ProfileMaskingBlock | ProfileMatchlineBlock,                              // 8, 16 = 24
        MatchlineBlock = PlanMatchlineBlock | ProfileMatchlineBlock,                                        // 2, 16 = 18
        ModelObject = PlanViewshape | ProfileViewshape | PlanPrintAreaBlock | ProfilePrintAreaBlock |       // 32+64+1+4+2+8+16+16384
                      PlanMatchlineBlock | ProfileMaskingBlock | ProfileMatchlineBlock | PlanTickMark,     // 32+64+1+4+2+8+16+16384=16511
    }

    internal interface ISheetGeneratorEntity
    {
        ObjectId AlignmentId { get; }
        ObjectId ProfileViewId { get; }
        ObjectId RelatedEntityId { get; }
        SheetGeneratorEntityType Type { get; }
    }




    // ObjectHandleLocation: ObjectHandle.cs holds the one kept, beside the class that uses it.

    [Flags]
    internal enum ObjectHostStatus
    {
        /// <summary>
        /// All is Direct | Nested (1 + 2), so it matches either host status in a flag test.
        /// </summary>
        Direct = 1,
        Nested = 2,
        All = 3,
    }


    /// <summary>
    /// Extending IWin32Window lets an implementing form be passed wherever WinForms takes an owner
    /// window.
    /// </summary>
    internal interface ISheetGeneratorForm : System.Windows.Forms.IWin32Window
    {
        void EnableControls(bool nowEnabled);
        void Show();
        System.Windows.Forms.FormWindowState WindowState { get; set; }
        bool IsDisposed { get; }
        Autodesk.AutoCAD.ApplicationServices.Document Document { get; set; }
    }

    public enum PrintAreaAndViewShapeSource
    {
        CurrentDrawing = 0,
        ExternalDrawing = 1
    }

    /// <summary>
    /// A narrower variant of ISheetGeneratorEntity that has no alignment or profile view ids.
    /// </summary>
    internal interface ISheetGeneratorSiteEntity
    {
        ObjectId RelatedEntityId { get; }
        SheetGeneratorEntityType Type { get; }
    }

    internal interface ISheetGeneratorXData
    {
        string Serialize();
    }
}

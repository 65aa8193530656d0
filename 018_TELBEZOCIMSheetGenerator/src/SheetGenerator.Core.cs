using System;

using Autodesk.AutoCAD.DatabaseServices;

using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Defines the range matching criteria to define how controls are enabled.
    /// </summary>
    [Flags]
    internal enum RangeMatching
    {
        /// <summary>
        /// Do nothing when selecting Horizontal and Vertical Ranges
        /// </summary>
        None = 0,
        /// <summary>
        /// Selecting a Horizontal, and Vertical value will automatically select a print area that has the same Minumum and Maximum Ranges 
        /// </summary>
        MinExact = 1,
        /// <summary>
        /// Selecting a Horizontal, and Vertical value will automatically select a print area that has the same Minimum and Maximum Ranges. 
        /// </summary>
        MaxExact = 2,
        /// <summary>
        /// Selecting a Horizontal, and Vertical value will automatically select a print area that has the target size that is contained within the found (resulting) print area. 
        /// </summary>
        FoundCenterInTargetRange = 4,
        /// <summary>
        /// Selecting a Horizontal, and Vertical value will automatically select a print area that contains the target center within the found (resulting) print area. 
        /// </summary>
        TargetCenterInFoundRange = 8,
        /// <summary>
        /// Selecting a Horizontal, and Vertical value will automatically select a print area that has the same exact center point (non rounding). 
        /// </summary>
        CenterExact = 16,
        /// <summary>
        /// Selecting a Horizontal, and Vertical value will automatically select a print area that has the same Minumum and Maximum Ranges 
        /// </summary>
        BothEndsExact = MinExact | MaxExact
    }

    /// <summary>
    /// Describes how ranges can be horizonally and or vertically rounded.
    /// </summary>
    [Flags]
    internal enum RangeRoundingMethod
    {
        /// <summary>
        /// Unlike RangeMatching, there is no zero member, so an unset value of 0 matches none of
        /// these names.
        /// </summary>
        NoRounding = 1,
        /// <summary>
        /// Round is combined with Outward or KeepHeight in the composite members below.
        /// </summary>
        Round = 2,
        /// <summary>
        /// Only meaningful together with Round, as in RoundOutward.
        /// </summary>
        Outward = 4,
        /// <summary>
        /// Only meaningful together with Round, as in RoundAndKeepHeight.
        /// </summary>
        KeepHeight = 8,
        /// <summary>
        /// Value 6 (2 | 4).
        /// </summary>
        RoundOutward = Round | Outward,
        /// <summary>
        /// Value 10 (2 | 8).
        /// </summary>
        RoundAndKeepHeight = Round | KeepHeight,
        /// <summary>
        /// Value 14 (2 | 4 | 8).
        /// </summary>
        RoundOutwardAndKeepHeight = Round | Outward | KeepHeight
    }    
    
    /// <summary>
    /// *** INTERNAL *** For internal use only. Allows for easier determination of 
    /// state for developing.
    /// </summary>
    [Flags]
    public enum SheetGeneratorEntityType
    {
        /// <summary>
        /// *** INTERNAL *** For internal use only. Error state.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default. Allows for easier discrimination between plan and profile types, as a single print area can not be both at the same time.
        /// </summary>
        PlanPrintAreaBlock = 1, // (2 ^ 0)
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default. Allows for easier discrimination between matchline types, as a single matchline can be both plan and profile in the same location.
        /// </summary>
        PlanMatchlineBlock = 2, // (2 ^ 1)
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default. Allows for easier discrimination between plan and profile types, as a single print area can not be both at the same time.
        /// </summary>
        ProfilePrintAreaBlock = 4, // (2 ^ 2)
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to mask (draw the area around a viewshape) a profile viewshape. Used for renaming a layer with a defined name.
        /// </summary>
        ProfileMaskingBlock = 8, // (2 ^ 3)
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default. Allows for easier discrimination between matchline types, as a single matchline can be both plan and profile in the same location.
        /// </summary>
        ProfileMatchlineBlock = 16, // (2 ^ 4)
        /// <summary>
        /// Each single kind is a distinct power of two so composite kinds below can be built with
        /// bitwise OR and tested with a mask.
        /// </summary>
        PlanViewshape = 32, // (2 ^ 5)
        /// <summary>
        /// Combined with PlanViewshape into ModelViewshape, value 96.
        /// </summary>
        ProfileViewshape = 64, // (2 ^ 6)
        /// <summary>
        /// Combined with LayoutProfileViewshape into LayoutViewshape, value 384.
        /// </summary>
        LayoutPlanViewshape = 128, // (2 ^ 7)
        /// <summary>
        /// Value 2 ^ 8; the layout viewshape pair sits apart from the model pair so one mask can
        /// pick layout or model space.
        /// </summary>
        LayoutProfileViewshape = 256, // (2 ^ 8)
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to identify objects in the drawing that can be removed when removing default.
        /// </summary>
        Layout = 512, // (2 ^ 9)
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to identify objects in the drawing that can be removed when removing default.
        /// </summary>
        Viewport = 1024,
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        NorthArrowBlock = 2048,
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        ScaleBarBlock = 4096,
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default. 
        /// Used to draw a thick blue line around a print area, also allows the print area polyline in a layout to be highlighted in gold.
        /// </summary>
        LayoutPrintAreaPolyline = 8192, // (2 ^ 13)
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default. Used for identifying tick mark blocks that have been placed in user space (not locked locations)
        /// </summary>
        PlanTickMark = 16384,  // (2 ^ 14)
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        LayoutPlanMatchlineBlock = 32768, // (2 ^ 15)
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        LayoutProfileMatchlineBlock = 65536, // (2 ^ 16)
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        LayoutMatchlineBlock = LayoutPlanMatchlineBlock | LayoutProfileMatchlineBlock,
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        LayoutViewshape = LayoutPlanViewshape | LayoutProfileViewshape,
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        ModelViewshape = PlanViewshape | ProfileViewshape,
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        ModelPrintAreaBlock = PlanPrintAreaBlock | ProfilePrintAreaBlock,
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        LayoutAnnotationBlock = NorthArrowBlock | ScaleBarBlock | LayoutMatchlineBlock,
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        ProfileAnnotationBlock = ProfileMaskingBlock | ProfileMatchlineBlock,
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        MatchlineBlock = PlanMatchlineBlock | ProfileMatchlineBlock,
        /// <summary>
        /// *** INTERNAL *** For internal use only. Primarily used to remove from regeneration when removing default.
        /// </summary>
        ModelObject = ModelViewshape | ModelPrintAreaBlock | MatchlineBlock | ProfileMaskingBlock | PlanTickMark
    }

    /// <summary>
    /// Criteria to match a PlatformMatchlineObject Host to.
    /// </summary>
    public enum MatchlineAvoidObjectCategory
    {
        /// <summary>
        /// Members are plain sequential values, not flags, so only one category may be chosen at a
        /// time.
        /// </summary>
        Blocks = 0,
        /// <summary>
        /// Value 1; combining categories with OR would produce a value that names a different
        /// category.
        /// </summary>
        CogoPoints = 1,
        /// <summary>
        /// Value 2.
        /// </summary>
        PipeNetworks = 2,
        /// <summary>
        /// Value 3, which equals CogoPoints | PipeNetworks, so bitwise tests on this enum give
        /// wrong results.
        /// </summary>
        PressureNetworks = 3,
        /// <summary>
        /// Value 4.
        /// </summary>
        Alignments = 4
        // NOTE: Do not use bitmasks for this, as only one object can be selected!
    }

    /// <summary>
    /// Defines the areas to look for a layout boundary object (polyline/viewshape/viewport) when the print area is computed on matchlines.
    /// </summary>
    [Flags]
    internal enum ObjectHandleLocation
    {
        /// <summary>
        /// Sides are distinct bits so several sides can be searched at once, for example Left | Top
        /// = 5.
        /// </summary>
        Left = 1,
        /// <summary>
        /// Value 2.
        /// </summary>
        Right = 2,
        /// <summary>
        /// Value 4.
        /// </summary>
        Top = 4,
        /// <summary>
        /// Value 8; all four sides together is 15.
        /// </summary>
        Bottom = 8
    }

    /// <summary>
    /// Indicates if additional contextual data is required to interperate certain data.
    /// </summary>
    /// <remarks>
    /// An object may have intercepans on the direct side of a print area, but your viewshape/viewport might not directly be in the path, so additional computation may be required to handle that edge case. 
    /// The Nested setting is very costly, as it has to step into xrefs, to examine each hierarchy and its objects to determine if they are directly in the path, as it may block access to the desired data,
    /// like in the case of a building in a layout.
    /// <para> * DIRECT is faster, only direct access to intercepts that are not blocked by any objects in a block.</para>
    /// <para> * NESTED is slower as it goes through all levels of reference blocks to look for objects. More data, but requires a rescan on the regen result calculations. </para>
    /// <para> * ALL does both, and will give you a total count of how many were NESTED.</para>
    /// </remarks>
    [Flags]
    internal enum ObjectHostStatus
    {
        /// <summary>
        /// Direct is cheaper because it skips nested references.
        /// </summary>
        Direct = 1,
        /// <summary>
        /// Nested steps through every level of referenced blocks and is much slower.
        /// </summary>
        Nested = 2,
        /// <summary>
        /// Value 3, equal to Direct | Nested, so a HasFlag test for either bit succeeds on All.
        /// </summary>
        All = Direct + Nested
    }

    /// <summary>
    /// Places each Layout in its own Sheet Set, drawn to the Published drawing, or the current drawing. 
    /// </summary>
    /// <remarks>
    /// Internally, the program copies the Layouts that the target application has a platform widget for, and uses that as the data source.
    /// All procceses are hard coded for the expected size of these layouts, so attempts to use arbitrary sizes (say, a 11 wide by 7 inch heigh) will not generate as expected.
    /// Different scales may not work as designed, as some entities may not appear.
    /// <para>For regenerating a drawing or sheet set from existing data, select an external drawing with the exact same layout name.</para>
    /// <para>For regenerating a drawing or sheet set from a model space, select the current drawing file, and choose the target application widget.</para>
    /// </remarks>
    public enum PrintAreaAndViewShapeSource
    {
        /// <summary>
        /// The data for printing is sourced in the current drawing.
        /// </summary>
        /// <remarks>When using CurrentDrawing, configuration begins in the command prompt.</remarks>
        CurrentDrawing = 0,
        /// <summary>
        /// The data for printing is from an external source - another drawing.
        /// </summary>
        /// <remarks>When selecting ExternalDrawing, configuration starts by browsing the file system to select a .dwg file.</remarks>
        ExternalDrawing = 1,
    }

    /// <summary>
    /// Represents the method that handles actions that track the progress of a scan.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ProgressEventArgs"/> with the event data.</param>
    internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    /// <summary>
    /// Eumerates the icon types and the icons they represent that are diplayed in the user message window.
    /// </summary>
    internal enum MessageType
    {
        /// <summary>Displays an error icon.</summary>
        Error = 0,
        /// <summary>Displays a warning icon.</summary>
        Warning = 1,
        /// <summary>Displays a success (check mark) icon.</summary>
        Success = 2,
        /// <summary>Displays an information icon.</summary>
        Information = 3,
    }
}

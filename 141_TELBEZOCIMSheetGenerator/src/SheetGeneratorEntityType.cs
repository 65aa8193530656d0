/*
 * Classifies generator entities with single-bit values so that one value can carry several kinds.
 * Composites group these into model, layout and annotation sets for mask tests such as (type &
 * ModelObject) != 0.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Flags]
    public enum SheetGeneratorEntityType
    {
        /// <summary>
        /// Zero, so value.HasFlag(Unknown) is true for every value, and Unknown must be tested with
        /// equality instead.
        /// </summary>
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
        /// <summary>
        /// 32768 | 65536 = 98304.
        /// </summary>
        LayoutMatchlineBlock = LayoutPlanMatchlineBlock | LayoutProfileMatchlineBlock,
        LayoutViewshape = LayoutPlanViewshape | LayoutProfileViewshape,
        ModelViewshape = PlanViewshape | ProfileViewshape,
        ModelPrintAreaBlock = PlanPrintAreaBlock | ProfilePrintAreaBlock,
        LayoutAnnotationBlock = NorthArrowBlock | ScaleBarBlock | LayoutMatchlineBlock,
        ProfileAnnotationBlock = ProfileMaskingBlock | ProfileMatchlineBlock,
        MatchlineBlock = PlanMatchlineBlock | ProfileMatchlineBlock,
        /// <summary>
        /// 5 | 18 | 96 | 8 | 16384 = 16511, which covers every bit from 1 through 64 plus
        /// PlanTickMark and none of the layout-side values.
        /// </summary>
        ModelObject = ModelPrintAreaBlock | MatchlineBlock | ModelViewshape | ProfileMaskingBlock | PlanTickMark
    }
}

/*
 * Bit flags that classify the drawing objects the sheet generator tracks. Each single kind holds
 * its own power of two, and the grouped names OR those bits together, so one value can name
 * several kinds. A test such as (type & ModelObject) != 0 asks whether any member bit is set.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Flags]
    public enum SheetGeneratorEntityType
    {
        /// <summary>
        /// Unknown is zero and has no bit of its own, so HasFlag(Unknown) is true for every value;
        /// only a test for equality with zero detects it.
        /// </summary>
        Unknown = 0,
        PlanPrintAreaBlock                   = 1,
        PlanMatchlineBlock                   = 2,
        ProfilePrintAreaBlock                = 4,
        ProfileMaskingBlock                  = 8,
        ProfileMatchlineBlock                = 16,
        PlanViewshape                        = 32,
        ProfileViewshape                     = 64,
        LayoutPlanViewshape                  = 128,
        LayoutProfileViewshape               = 256,
        Layout                               = 512,
        Viewport                             = 1024,
        NorthArrowBlock                      = 2048,
        ScaleBarBlock                        = 4096,
        LayoutPrintAreaPolyline              = 8192,
        PlanTickMark                         = 16384,
        LayoutPlanMatchlineBlock             = 32768,
        LayoutProfileMatchlineBlock          = 65536,
        /// <summary>
        /// Equals 98304, the sum of the two layout matchline bits 32768 and 65536.
        /// </summary>
        LayoutMatchlineBlock                 = LayoutPlanMatchlineBlock | LayoutProfileMatchlineBlock,
        LayoutViewshape                      = LayoutPlanViewshape | LayoutProfileViewshape,
        ModelViewshape                       = PlanViewshape | ProfileViewshape,
        ModelPrintAreaBlock                  = PlanPrintAreaBlock | ProfilePrintAreaBlock,
        LayoutAnnotationBlock                = NorthArrowBlock | ScaleBarBlock | LayoutMatchlineBlock,
        ProfileAnnotationBlock               = ProfileMaskingBlock | ProfileMatchlineBlock,
        MatchlineBlock                       = PlanMatchlineBlock | ProfileMatchlineBlock,
        /// <summary>
        /// Equals 16511: bits 1 through 64, which cover every plan and profile block and viewshape
        /// in model space, plus PlanTickMark (16384). No layout, viewport or layout annotation bit
        /// is included.
        /// </summary>
        ModelObject                          = ModelPrintAreaBlock | ModelViewshape | MatchlineBlock | ProfileAnnotationBlock | PlanTickMark
    }
}

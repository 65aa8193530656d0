/*
 * Classifies sheet generator entities with one bit per concrete kind, so the derived members group
 * several kinds and a type can be tested against a group with bitwise AND or HasFlag.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    [Flags]
    public enum SheetGeneratorEntityType
    {
        /// <summary>
        /// Unknown is zero, so HasFlag(Unknown) is true for every value; test for it with equality
        /// instead.
        /// </summary>
        Unknown = 0,

        // Model space entities
        PlanPrintAreaBlock = 1,
        PlanMatchlineBlock = 2,
        ProfilePrintAreaBlock = 4,
        ProfileMaskingBlock = 8,
        ProfileMatchlineBlock = 16,
        PlanViewshape = 32,
        ProfileViewshape = 64,
        LayoutPlanViewshape = 128,
        LayoutProfileViewshape = 256,

        // Layout space entities
        Layout =  512,
        Viewport = 1024,
        NorthArrowBlock = 2048,
        ScaleBarBlock = 4096,
        LayoutPrintAreaPolyline = 8192,
        PlanTickMark = 16384,
        LayoutPlanMatchlineBlock = 32768,
        LayoutProfileMatchlineBlock = 65536,

        // Derived Types
        LayoutMatchlineBlock = LayoutPlanMatchlineBlock | LayoutProfileMatchlineBlock,
        LayoutViewshape = LayoutPlanViewshape | LayoutProfileViewshape,
        ModelViewshape = PlanViewshape | ProfileViewshape,
        ModelPrintAreaBlock = PlanPrintAreaBlock | ProfilePrintAreaBlock,
        /// <summary>
        /// Because it nests LayoutMatchlineBlock, this group covers four bits.
        /// </summary>
        LayoutAnnotationBlock = NorthArrowBlock | ScaleBarBlock | LayoutMatchlineBlock,
        ProfileAnnotationBlock = ProfileMatchlineBlock | ProfileMaskingBlock,
        MatchlineBlock = PlanMatchlineBlock | ProfileMatchlineBlock,
        /// <summary>
        /// ModelObject also takes in PlanTickMark (16384).
        /// </summary>
        ModelObject = ModelPrintAreaBlock | PlanViewshape | ProfileViewshape | ProfileAnnotationBlock | PlanMatchlineBlock | PlanTickMark
    }
}

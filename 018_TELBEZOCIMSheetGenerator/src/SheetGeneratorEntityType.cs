/*
 * Classifies the drawing objects the sheet generator handles as bit flags, so single kinds can be
 * combined into groups such as all print-area blocks or all model-space objects and tested with
 * HasFlag. The extension methods map one kind to the AutoCAD runtime class used to match entities
 * of that kind. They also split kinds into model-side and layout-side by testing membership in the
 * ModelObject group.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Each single kind owns one bit, so the group values below are plain bitwise ORs. Unknown is
    /// zero and therefore counts as contained in every group when tested with HasFlag.
    /// </summary>
    [Flags]
    internal enum SheetGeneratorEntityType
    {
        Unknown = 0,
        PlanViewshape = 1 << 0,
        ProfileViewshape = 1 << 1,
        ModelViewshape = 1 << 2,
        PlanPrintAreaBlock = 1 << 3,
        PlanMatchlineBlock = 1 << 4,
        ProfilePrintAreaBlock = 1 << 5,
        ModelPrintAreaBlock = 1 << 6,
        ProfileMaskingBlock = 1 << 7,
        ProfileMatchlineBlock = 1 << 8,
        Viewport = 1 << 9,
        MatchlineBlock = 1 << 10,
        ProfileAnnotationBlock = 1 << 11,
        PlanTickMark = 1 << 12,
        NorthArrowBlock = 1 << 13,
        ScaleBarBlock = 1 << 14,
        LayoutPlanViewshape = 1 << 15,
        LayoutProfileViewshape = 1 << 16,
        LayoutViewshape = 1 << 17,
        LayoutPrintAreaPolyline = 1 << 18,
        LayoutPlanMatchlineBlock = 1 << 19,
        LayoutProfileMatchlineBlock = 1 << 23,
        LayoutMatchlineBlock = 1 << 24,
        LayoutAnnotationBlock = 1 << 25,
        Attribute = 1 << 26,
        Layout = 1 << 27, 
        /// <summary>
        /// Group values are masks, not kinds of their own. Passing one to GetRXClass matches no
        /// case and yields the generic Entity class.
        /// </summary>
        AnyViewshape = PlanViewshape | ProfileViewshape,
        AnyPrintArea = PlanPrintAreaBlock | ProfilePrintAreaBlock | ModelPrintAreaBlock,
        AnyMatchline = PlanMatchlineBlock | ProfileMatchlineBlock | MatchlineBlock,
        AnyMatchlineAndTickMark = AnyMatchline | PlanTickMark,
        AnyPlanItem = PlanMatchlineBlock | PlanPrintAreaBlock,
        AnyProfileItem = ProfileMatchlineBlock | ProfilePrintAreaBlock | ProfileAnnotationBlock,
        AnyBlock = PlanMatchlineBlock | PlanPrintAreaBlock | ProfilePrintAreaBlock | ModelPrintAreaBlock |
                   ProfileMaskingBlock | ProfileMatchlineBlock | MatchlineBlock | ProfileAnnotationBlock |
                   NorthArrowBlock | ScaleBarBlock | LayoutPlanMatchlineBlock | LayoutProfileMatchlineBlock |
                   LayoutMatchlineBlock | LayoutAnnotationBlock,
        AnyModelPolyline = PlanViewshape | ProfileViewshape | ModelViewshape | PlanTickMark,
        AnyLayoutPolyline = LayoutPlanViewshape | LayoutProfileViewshape | LayoutViewshape | LayoutPrintAreaPolyline,
        AnyPolyline = AnyModelPolyline | AnyLayoutPolyline | LayoutPrintAreaPolyline,
        AnyLayoutBlock = LayoutPlanMatchlineBlock | LayoutProfileMatchlineBlock | LayoutMatchlineBlock | LayoutAnnotationBlock | NorthArrowBlock | ScaleBarBlock,
        /// <summary>
        /// IsModelItem tests against this mask, so a new model-space kind must also get its bit
        /// added here, or it will be reported as a layout item.
        /// </summary>
        ModelObject = PlanViewshape | ProfileViewshape | ModelViewshape | PlanPrintAreaBlock | PlanMatchlineBlock |
                      ProfilePrintAreaBlock | ModelPrintAreaBlock | ProfileMaskingBlock | ProfileMatchlineBlock |
                      MatchlineBlock | ProfileAnnotationBlock | PlanTickMark
    }

    internal static class SheetGeneratorEntityTypeExtensions
    {
        /// <summary>
        /// Matches only exact single values: polyline-based kinds give Polyline, block kinds give
        /// BlockReference, PlanTickMark gives Line, and Viewport and Layout give their own classes.
        /// Unknown, Attribute and any combined mask, for example AnyViewshape or PlanViewshape |
        /// Viewport, fall to the default and return Entity.
        /// </summary>
        internal static RXClass GetRXClass(this SheetGeneratorEntityType input)
        {
            switch (input)
            {
                case SheetGeneratorEntityType.PlanViewshape:
                case SheetGeneratorEntityType.ProfileViewshape:
                case SheetGeneratorEntityType.ModelViewshape:
                case SheetGeneratorEntityType.LayoutPlanViewshape:
                case SheetGeneratorEntityType.LayoutProfileViewshape:
                case SheetGeneratorEntityType.LayoutViewshape:
                case SheetGeneratorEntityType.LayoutPrintAreaPolyline:
                    return RXObject.GetClass(typeof(Polyline));

                case SheetGeneratorEntityType.PlanPrintAreaBlock:
                case SheetGeneratorEntityType.PlanMatchlineBlock:
                case SheetGeneratorEntityType.ProfilePrintAreaBlock:
                case SheetGeneratorEntityType.ModelPrintAreaBlock:
                case SheetGeneratorEntityType.ProfileMaskingBlock:
                case SheetGeneratorEntityType.ProfileMatchlineBlock:
                case SheetGeneratorEntityType.MatchlineBlock:
                case SheetGeneratorEntityType.ProfileAnnotationBlock:
                case SheetGeneratorEntityType.NorthArrowBlock:
                case SheetGeneratorEntityType.ScaleBarBlock:
                case SheetGeneratorEntityType.LayoutPlanMatchlineBlock:
                case SheetGeneratorEntityType.LayoutProfileMatchlineBlock:
                case SheetGeneratorEntityType.LayoutMatchlineBlock:
                case SheetGeneratorEntityType.LayoutAnnotationBlock:
                    return RXObject.GetClass(typeof(BlockReference));

                case SheetGeneratorEntityType.Viewport:
                    return RXObject.GetClass(typeof(Viewport));

                case SheetGeneratorEntityType.PlanTickMark:
                    return RXObject.GetClass(typeof(Line));

                case SheetGeneratorEntityType.Layout:
                    return RXObject.GetClass(typeof(Layout));

                default:
                    return RXObject.GetClass(typeof(Entity));
            }
        }

        /// <summary>
        /// True when every bit of the input is also in ModelObject, so a mask made only of model
        /// kinds passes. AnyPrintArea is a model item, but PlanViewshape | Viewport is not, because
        /// the Viewport bit lies outside the mask. Unknown, being zero, always passes.
        /// </summary>
        internal static bool IsModelItem(this SheetGeneratorEntityType input)
        {
            return SheetGeneratorEntityType.ModelObject.HasFlag(input);
        }

        /// <summary>
        /// This gives the opposite result to IsModelItem for every input.
        /// </summary>
        internal static bool IsLayoutItem(this SheetGeneratorEntityType input)
        {
            // As a plain negation, this makes Unknown never a layout item, and any value mixing
            // model and layout bits counts as one.
            return !input.IsModelItem();
        }
    }
}

/*
 * Maps each sheet-generator entity kind to the AutoCAD runtime class of the object it is stored
 * as, and decides which kinds point at model-space objects. GetRXClass sorts the kinds into
 * polylines, block references, viewports, lines and layouts, and falls back to the generic Entity
 * class for anything unlisted. CanBeUserCreated reuses the model-space test, so the two answers
 * always agree.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static class SheetGeneratorEntityTypeExtensions
    {
        internal static RXClass GetRXClass(this SheetGeneratorEntityType type)
        {
            switch (type)
            {
                case SheetGeneratorEntityType.PlanViewshape:
                case SheetGeneratorEntityType.ProfileViewshape:
                case SheetGeneratorEntityType.ModelViewshape:
                case SheetGeneratorEntityType.LayoutPlanViewshape:
                case SheetGeneratorEntityType.LayoutProfileViewshape:
                case SheetGeneratorEntityType.LayoutViewshape:
                case SheetGeneratorEntityType.LayoutPrintAreaPolyline:
                    // Every viewshape kind, the layout ones included, and the layout print area
                    // are polylines, while the plan, profile and model print areas below are
                    // blocks.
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

                // Any kind not listed above lands here and gets the base Entity class, which every
                // drawing entity derives from.
                default:
                    return RXObject.GetClass(typeof(Entity));
            }
        }

        internal static bool RefersToObjectsInModelSpace(this SheetGeneratorEntityType type)
        {
            // HasFlag is true when every bit set in type is also set in ModelObject, so a
            // combination of several model-space kinds returns true, a kind with any bit outside
            // ModelObject returns false, and a value with no bits set returns true.
            return SheetGeneratorEntityType.ModelObject.HasFlag(type);
        }

        internal static bool CanBeUserCreated(this SheetGeneratorEntityType type)
        {
            return type.RefersToObjectsInModelSpace();
        }
    }
}

/*
 * Maps each sheet-generator entity kind to the AutoCAD runtime class of the object that represents
 * it, and tells whether a kind belongs to model space. GetRXClass sorts the kinds into groups: the
 * view shapes and the layout print-area polyline get Polyline, and the print-area, matchline,
 * masking, annotation, north arrow and scale bar kinds get BlockReference. Viewport, Line and
 * Layout each get their own class. IsInModelSpace forwards to IsModelObject, which tests the kind
 * against the ModelObject flag combination.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System.Runtime.CompilerServices;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static class SheetGeneratorEntityTypeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RXClass GetRXClass(this SheetGeneratorEntityType entityType)
        {
            // Any value not listed, including a combination of several flags, matches no case and
            // falls through to the general Entity class.
            switch (entityType)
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
                // Layout is a database object rather than a drawable entity, so a caller filtering
                // by this class gets layouts themselves, not entities inside them.
                case SheetGeneratorEntityType.Layout:
                    return RXObject.GetClass(typeof(Layout));
                default:
                    return RXObject.GetClass(typeof(Entity));
            }
        }

        /// <summary>
        /// True when every bit set in entityType is also set in the ModelObject combination; under
        /// HasFlag rules a value with no bits set also counts as a model object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsModelObject(this SheetGeneratorEntityType entityType) =>
            SheetGeneratorEntityType.ModelObject.HasFlag(entityType);

        /// <summary>
        /// Model-space membership is defined as being a model object, so the two answers never
        /// differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsInModelSpace(this SheetGeneratorEntityType entityType) =>
            entityType.IsModelObject();
    }
}

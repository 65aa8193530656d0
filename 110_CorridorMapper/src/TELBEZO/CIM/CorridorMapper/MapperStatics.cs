/*
 * Shared static text values and object-type tables for the mapper. The static constructor runs
 * once, before first use of any member. It decodes each text value from Base64 into a UTF-8
 * string. It also fills three arrays naming which Civil 3D and AutoCAD object types are accepted
 * for each kind of corridor target.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.CorridorMapper
{
    public partial class MapperStatics
    {
        public static string seperator;
        public static string corridorMapper;
        public static string none;
        public static string targetTypeSurface;
        public static string targetTypeWidthOffset;
        public static string targetTypeSlopeElevation;
        public static string subassembliesRenamed;
        public static string layersRenamed;

        public static Type[] objectTypesForSurfaceTargets;
        public static Type[] objectTypesForWidthOffsetTargets;
        public static Type[] objectTypesForSlopeElevationTargets;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MapperStatics()
        {
            // A malformed literal in any of these lines would throw during type initialization,
            // and every later access to the class would then fail with
            // TypeInitializationException.
            seperator = Encoding.UTF8.GetString(Convert.FromBase64String("4oCT"));
            corridorMapper = Encoding.UTF8.GetString(Convert.FromBase64String("Q29ycmlkb3JNYXBwZXI="));
            none = Encoding.UTF8.GetString(Convert.FromBase64String("KE5vbmUp"));
            targetTypeSurface = Encoding.UTF8.GetString(Convert.FromBase64String("VGFyZ2V0IGlzIGEgc3VyZmFjZSAoUC5MLCBWLiBTbG9wZSk="));
            targetTypeWidthOffset = Encoding.UTF8.GetString(Convert.FromBase64String("VGFyZ2V0IGlzIGEgd2lkdGggb3IgaG9yaXpvbnRhbCBvZmZzZXQ="));
            targetTypeSlopeElevation = Encoding.UTF8.GetString(Convert.FromBase64String("VGFyZ2V0IGlzIGEgdmVydGljYWwgc2xvcGUgb3IgZWxldmF0aW9u"));
            subassembliesRenamed = Encoding.UTF8.GetString(Convert.FromBase64String("VENfTWFwcGluZ19TdWJhc3NlbWJsaWVzX1JlbmFtZWQ="));
            layersRenamed = Encoding.UTF8.GetString(Convert.FromBase64String("VENfTWFwcGluZ19MYXllcnNfUmVuYW1lZA=="));
            objectTypesForSurfaceTargets = new Type[] { typeof(GridSurface), typeof(GridVolumeSurface), typeof(TinSurface), typeof(TinVolumeSurface) };
            // Polyline, Polyline3d, FeatureLine and SurveyFigure appear in both this array and the
            // next. ParcelSegment and Alignment appear only here, and Profile only in the
            // slope/elevation list.
            objectTypesForWidthOffsetTargets = new Type[] { typeof(Polyline), typeof(Polyline3d), typeof(FeatureLine), typeof(ParcelSegment), typeof(SurveyFigure), typeof(Alignment) };
            objectTypesForSlopeElevationTargets = new Type[] { typeof(Polyline), typeof(Polyline3d), typeof(FeatureLine), typeof(SurveyFigure), typeof(Profile) };
        }

    }
}

/*
 * Lists six Civil 3D style collections of a document (corridor, feature line, alignment, pressure
 * part, sample line group and surface styles), each as its style ObjectIds paired with a readable
 * label. The pairs always come in that order. Because the method is private and static, only code
 * inside Civil3DStyle can walk them.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Civil.ApplicationServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.C3D.LayerStyles
{
    public partial class Civil3DStyle : LayerResidentObject
    {
        /// <summary>
        /// Lazy iterator: a collection's ids are only fetched when the caller advances to its pair,
        /// so stopping early skips the later lookups.
        /// </summary>
        static IEnumerable<Tuple<IEnumerable<ObjectId>, string>> IterateStylesCollections(CivilDocument civilDoc)
        {
            yield return Tuple.Create(civilDoc.Styles.CorridorStyles.GetCorridorStyleIds().AsEnumerable(), "Corridor Style");
            yield return Tuple.Create(civilDoc.Styles.FeatureLineStyles.GetFeatureLineStyleIds().AsEnumerable(), "Feature Line Style");
            yield return Tuple.Create(civilDoc.Styles.AlignmentStyles.GetAlignmentStyleIds().AsEnumerable(), "Alignment Style");
            yield return Tuple.Create(civilDoc.Styles.PressurePartStyles.GetPartStyleIds().AsEnumerable(), "Pressure Part Style");
            yield return Tuple.Create(civilDoc.Styles.SampleLineGroupStyles.GetSampleLineGroupStyleIds().AsEnumerable(), "SampleLine Style");
            yield return Tuple.Create(civilDoc.Styles.SurfaceStyles.GetSurfaceStyleIds().AsEnumerable(), "Surface Style");
        }
    }
}

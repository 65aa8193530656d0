/*
 * Produces the fixed lists of drawing scales offered for previews, one imperial and one metric.
 * Each entry pairs a Scale, the denominator N of a 1:N ratio, with a display label. Both lists are
 * built in ascending Scale order. Each call builds a new list, so a caller can reorder or edit its
 * copy without affecting other callers.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    public class ViewScales
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FamilyPreviewGeneratorScale> GetScales()
        {
            // Despite its name, this local is a plain generic List, filled in display order.
            List<FamilyPreviewGeneratorScale> NameValueCollection = new List<FamilyPreviewGeneratorScale>();
            // The label for full size is identical to the first metric entry, so names alone do
            // not show which list an entry came from.
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 1, Name = "1 : 1" });
            // Worked example: 6 inches of drawing stand for 12 inches of model, and 12 / 6 = 2,
            // which is the stored Scale.
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 2, Name ="6\" = 1'-0\" (1:2)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 4, Name ="3\" = 1'-0\" (1:4)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 8, Name ="1-1/2\" = 1'-0\" (1:8)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 12, Name ="1\" = 1'-0\" (1:12)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 16, Name ="3/4\" = 1'-0\" (1:16)" });
            // Every label gives a drawing length against the model length it stands for,
            // followed by the ratio, so each Name identifies one entry.
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 24, Name ="1/2\" = 1'-0\" (1:24)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 32, Name ="3/8\" = 1'-0\" (1:32)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 48, Name ="1/4\" = 1'-0\" (1:48)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 64, Name ="3/16\" = 1'-0\" (1:64)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 96, Name ="1/8\" = 1'-0\" (1:96)" });
            // From here the labels mix in one inch per tens of feet: 1 inch to 10 feet is 1 to 120
            // inches, giving Scale 120. That entry sits between 96 and 128 to keep the ascending
            // order.
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 120, Name ="1\" = 10'-0\" (1:120)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 128, Name ="3/32\" = 1'-0\" (1:128)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 192, Name ="1/16\" = 1'-0\" (1:192)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 240, Name ="1\" = 20'-0\" (1:240)" });
            // Worked example: 12 inches divided by 3/64 inch is 12 × 64 / 3 = 256.
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 256, Name ="3/64\" = 1'-0\" (1:256)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 360, Name ="1\" = 30'-0\" (1:360)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 384, Name ="1/32\" = 1'-0\" (1:384)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 480, Name ="1\" = 40'-0\" (1:480)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 600, Name ="1\" = 50'-0\" (1:600)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 720, Name ="1\" = 60'-0\" (1:720)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 768, Name ="1/64\" = 1'-0\" (1:768)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 960, Name ="1\" = 80'-0\" (1:960)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 1200, Name ="1\" = 100'-0\" (1:1200)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 1920, Name ="1\" = 160'-0\" (1:1920)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 2400, Name ="1\" = 200'-0\" (1:2400)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 3600, Name ="1\" = 300'-0\" (1:3600)" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 4800, Name ="1\" = 400'-0\" (1:4800)" });
            // The returned list has 28 entries, from 1 up to 4800.
            return NameValueCollection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FamilyPreviewGeneratorScale> GetMetricScales()
        {
            List<FamilyPreviewGeneratorScale> NameValueCollection = new List<FamilyPreviewGeneratorScale>();
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 1, Name ="1 : 1" }); //Full Size
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 2, Name ="1 : 2" }); //Half Size
            // Some denominators exist in only one list: 5 is metric only and 12 is imperial only.
            // A stored scale value therefore may have no match in the other unit system's list.
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 5, Name ="1 : 5" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 10, Name ="1 : 10" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 20, Name ="1 : 20" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 25, Name ="1 : 25" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 50, Name ="1 : 50" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 100, Name ="1 : 100" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 200, Name ="1 : 200" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 500, Name ="1 : 500" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 1000, Name ="1 : 1000" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 2000, Name ="1 : 2000" });
            NameValueCollection.Add(new FamilyPreviewGeneratorScale() { Scale = 5000, Name ="1 : 5000" });
            return NameValueCollection;
        }

        /// <summary>
        /// All useful members are static; an instance carries no state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewScales()
        {
        }

    }
}

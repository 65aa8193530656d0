using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.DataWizard;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.DataWizard
{
    [Collection("Acad")]
    public class DataWizardTests
    {
        private const string Drawing = "../DataWizard/legend.json";

        /// <summary>The settings with the filters of blocks and lines checked, the objects read as CollectObjectTypes reads them.</summary>
        private static DataWizardSettings Extract(Database db, params Type[] types)
        {
            var settings = new DataWizardSettings(true);
            foreach (var filter in settings.ObjectTypeFilters.Where(f => types.Contains(f.ObjectType.TypeName)))
                filter.IsChecked = true;
            var objectTypes = settings.ObjectTypeFilters.Where(f => f.IsChecked == true).Select(f => f.ObjectType).ToList();
            CIM.DataWizard.DataWizard.GetObjects(db, new DatabaseInfo(db), objectTypes);
            foreach (var t in objectTypes) foreach (var o in t.Objects) Console.WriteLine(t.Name + ": " + string.Join("; ", o.DataProperties.Select(p => p.Name + "=" + (p.Value ?? "NULL"))));
            foreach (var f in settings.ObjectTypeFilters.Where(f => f.IsChecked == true)) foreach (var o in f.ObjectType.Objects)
            { try { Console.WriteLine("MEETS " + f.ObjectMeetsCriteria(o)); } catch (Exception e) { Console.WriteLine("MEETS FAIL " + f.Name + " " + o.Name + " inc=" + (f.IncludeLayerName ?? "NULL") + " exc=" + (f.ExcludeLayerName ?? "NULL") + " incd=" + (f.IncludeLayerDescription ?? "NULL") + " raw=" + (f.IncludeRawDescription ?? "NULL")); } }
            CIM.DataWizard.DataWizard.UpdateObjectTypeFilters(settings, false);
            return settings;
        }

        [Fact]
        public void Probe()
        {
            using (var s = new AcadSession(Drawing))
            {
                var settings = Extract(s.Document.Database, typeof(BlockReference), typeof(Line));
                foreach (var f in settings.ObjectTypeFilters.Where(f => f.IsChecked == true))
                    foreach (var g in f.ObjectInfoGroups)
                        Console.WriteLine(f.Name + " | " + g.Name + " | " + g.Objects.Count + " | " + string.Join(",", g.Objects.Select(o => o.GetAdditionalProperty("SPECIES", PropertyDataType.Any))));
                string xml = settings.Compress();
                Console.WriteLine(xml.Length);
                var back = DataWizardSettings.Decompress(xml);
                Console.WriteLine(back == null ? "null" : back.ObjectTypeFilters.Count.ToString());
            }
        }
    }
}

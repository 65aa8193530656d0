using System;
using System.IO;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.AutoCAD.Storage.Classes;
using Xunit;
using StorageCommon = TELBEZO.AutoCAD.Storage.Common;

namespace TELBEZO.Tests.Acad
{
    [Collection("Acad")]
    public class StorageTests
    {
        public class Settings
        {
            public string Surface { get; set; }
            public double Offset { get; set; }
        }

        private static Database Reopen(Database db)
        {
            var path = Path.GetTempFileName();
            try
            {
                db.SaveAs(path, DwgVersion.Current);
                var read = new Database(false, true);
                read.ReadDwgFile(path, FileShare.Read, true, null);
                return read;
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void StorageBagData_IsKeptInTheDrawingAndReadBack()
        {
            var bag = StorageCommon.GetStorageBag("AutoGrader");
            var db = new Database(true, true);
            var text = new string('x', 4500) + "end";
            using (var t = db.TransactionManager.StartTransaction())
            using (var sm = new StorageManager("key", t, db.NamedObjectsDictionaryId))
            {
                sm.WriteToDBDictionary(db.NamedObjectsDictionaryId, bag.Nod, bag.Entry, text);
                t.Commit();
            }

            var read = Reopen(db);
            using (var t = read.TransactionManager.StartTransaction())
            using (var sm = new StorageManager("key", t, read.NamedObjectsDictionaryId))
            {
                Assert.Equal(text, sm.ReadFromDBDictionary(read.NamedObjectsDictionaryId, bag.Nod, bag.Entry));
                Assert.ThrowsAny<Exception>(() => sm.ReadFromDBDictionary(read.NamedObjectsDictionaryId, bag.HiveNod, bag.Entry));

                sm.DeleteDBDictionary(read.NamedObjectsDictionaryId, bag.Nod);
                sm.DeleteDBDictionary(read.NamedObjectsDictionaryId, bag.HiveNod);
                Assert.ThrowsAny<Exception>(() => sm.ReadFromDBDictionary(read.NamedObjectsDictionaryId, bag.Nod, bag.Entry));
            }
        }

        [Fact]
        public void WriteInAnAbortedTransaction_LeavesNothing()
        {
            var bag = StorageCommon.GetStorageBag("EarthworkProcessor");
            var db = new Database(true, true);
            using (var t = db.TransactionManager.StartTransaction())
            using (var sm = new StorageManager("key", t, db.NamedObjectsDictionaryId))
            {
                sm.WriteToDBDictionary(db.NamedObjectsDictionaryId, bag.Nod, bag.Entry, "[1,2]");
                t.Abort();
            }

            using (var t = db.TransactionManager.StartTransaction())
            {
                var nod = (DBDictionary)t.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                Assert.False(nod.Contains(bag.Nod));
            }
        }

        [Fact]
        public void ObjectData_IsKeptInTheObjectsExtensionDictionary()
        {
            var db = new Database(true, true);
            ObjectId lineId;
            using (var t = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead);
                var ms = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                lineId = ms.AppendEntity(new Line());
                using (var sm = new StorageManager(db, t, lineId))
                {
                    Assert.Null(sm.Read("EarthworkProcessor"));
                    sm.Write("EarthworkProcessor", "{\"Depth\":2.5}");
                }
                t.Commit();
            }

            var read = Reopen(db);
            using (var t = read.TransactionManager.StartTransaction())
            using (var sm = new StorageManager(read, t, read.GetObjectId(false, lineId.Handle, 0)))
            {
                Assert.Equal("{\"Depth\":2.5}", sm.Read("EarthworkProcessor"));
            }
        }

        [Fact]
        public void SummaryInfoSettings_RoundTripAsXmlOrTypedJson()
        {
            var db = new Database(true, true);
            using (var m = new DbSummaryInfoManager(db))
            {
                m.Write("DataWizard", new Settings { Surface = "EG", Offset = 1.5 }, new XmlSerializer(typeof(Settings)));
                m.Write("Saved", new Settings { Surface = "FG" }, null);
            }

            var read = Reopen(db);
            using (var m = new DbSummaryInfoManager(read))
            {
                var xml = Assert.IsType<Settings>(m.Read("DataWizard", new XmlSerializer(typeof(Settings))));
                Assert.Equal("EG", xml.Surface);
                Assert.Equal(1.5, xml.Offset);
                Assert.Equal("FG", Assert.IsType<Settings>(m.Read("Saved", null)).Surface);
                Assert.Null(m.Read("Missing", null));

                m.Delete("Saved");
                Assert.Null(m.Read("Saved", null));
            }
        }
    }
}

// Stand-in for AutoCAD's sheet set manager (the AcSm* COM types of the sheet set components library): a sheet set
// file is plain JSON of its sheets and subsets, opened and saved by AcSmSheetSetMgr/AcSmDatabase. Each component has
// a handle, a name and a description; a sheet has a number, a title and the layout (drawing file and layout name) it
// stands for. UnlockDb with commit writes the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.Interop
{
    public interface IAcSmPersist { IAcSmPersist GetOwner(); }
    public interface IAcSmObjectId { string GetHandle(); }
    public interface IAcSmEnumComponent { IAcSmComponent Next(); }
    public interface IAcSmFileReference { string GetFileName(); void SetFileName(string fileName); }

    public interface IAcSmComponent : IAcSmPersist
    {
        IAcSmObjectId GetObjectId();
        string GetName(); void SetName(string name);
        string GetDesc(); void SetDesc(string desc);
    }

    public interface IAcSmSubset : IAcSmComponent
    {
        IAcSmEnumComponent GetSheetEnumerator();
        AcSmSheet ImportSheet(AcSmAcDbLayoutReference layoutReference);
        void InsertComponent(IAcSmComponent newComponent, IAcSmComponent beforeComponent);
        void InsertComponentAfter(IAcSmComponent newComponent, IAcSmComponent afterComponent);
        void RemoveSheet(AcSmSheet sheet);
        AcSmFileReference GetNewSheetLocation();
    }

    public interface IAcSmSheetSet : IAcSmSubset { }

    internal class AcSmObjectId : IAcSmObjectId
    {
        private readonly string _handle;
        internal AcSmObjectId(string handle) { _handle = handle; }
        public string GetHandle() => _handle;
    }

    [JsonObject(MemberSerialization.OptIn)]
    public abstract class AcSmComponent : IAcSmComponent
    {
        [JsonProperty] public string Handle { get; set; }
        [JsonProperty] public string Name { get; set; }
        [JsonProperty] public string Desc { get; set; }
        internal IAcSmPersist Owner { get; set; }

        public IAcSmPersist GetOwner() => Owner;
        public IAcSmObjectId GetObjectId() => new AcSmObjectId(Handle);
        public string GetName() => Name;
        public void SetName(string name) => Name = name;
        public string GetDesc() => Desc;
        public void SetDesc(string desc) => Desc = desc;
    }

    public class AcSmFileReference : IAcSmFileReference
    {
        [JsonProperty] public string FileName { get; set; }
        public string GetFileName() => FileName;
        public void SetFileName(string fileName) => FileName = fileName;
    }

    /// <summary>A layout in a drawing file, as a sheet refers to it.</summary>
    public class AcSmAcDbLayoutReference : AcSmFileReference
    {
        [JsonProperty] public string Name { get; set; }
        public void InitNew(IAcSmPersist owner) { }
        public string GetName() => Name;
        public void SetName(string name) => Name = name;
    }

    public class AcSmAcDbLayoutReferenceClass : AcSmAcDbLayoutReference { }

    [JsonObject(MemberSerialization.OptIn)]
    public class AcSmSheet : AcSmComponent
    {
        [JsonProperty] public string Number { get; set; }
        [JsonProperty] public string Title { get; set; }
        [JsonProperty] public AcSmAcDbLayoutReference Layout { get; set; } = new AcSmAcDbLayoutReference();

        public AcSmAcDbLayoutReference GetLayout() => Layout;
        public string GetNumber() => Number;
        public void SetNumber(string number) => Number = number;
        public string GetTitle() => Title;
        public void SetTitle(string title) => Title = title;
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class AcSmSubset : AcSmComponent, IAcSmSubset
    {
        [JsonProperty(ItemTypeNameHandling = TypeNameHandling.Auto)] public List<AcSmComponent> Components { get; set; } = new List<AcSmComponent>();
        [JsonProperty] public AcSmFileReference NewSheetLocation { get; set; } = new AcSmFileReference();
        internal AcSmDatabase Database { get; set; }

        private class Enumerator : IAcSmEnumComponent
        {
            private readonly List<AcSmComponent> _items; private int _next;
            internal Enumerator(List<AcSmComponent> items) { _items = items.ToList(); }
            public IAcSmComponent Next() => _next < _items.Count ? _items[_next++] : null;
        }

        public IAcSmEnumComponent GetSheetEnumerator() => new Enumerator(Components);
        public AcSmFileReference GetNewSheetLocation() => NewSheetLocation;

        public AcSmSheet ImportSheet(AcSmAcDbLayoutReference layoutReference)
        {
            var db = Database ?? (Owner as AcSmSubset)?.Database;
            return new AcSmSheet { Handle = db?.NewHandle() ?? Guid.NewGuid().ToString("N"), Name = layoutReference.Name, Layout = layoutReference, Owner = this };
        }

        public void InsertComponent(IAcSmComponent newComponent, IAcSmComponent beforeComponent)
        {
            var item = (AcSmComponent)newComponent; item.Owner = this;
            int index = beforeComponent == null ? 0 : Components.IndexOf((AcSmComponent)beforeComponent);
            Components.Insert(index < 0 ? 0 : index, item);
        }

        public void InsertComponentAfter(IAcSmComponent newComponent, IAcSmComponent afterComponent)
        {
            var item = (AcSmComponent)newComponent; item.Owner = this;
            int index = afterComponent == null ? -1 : Components.IndexOf((AcSmComponent)afterComponent);
            Components.Insert(index < 0 ? Components.Count : index + 1, item);
        }

        public void RemoveSheet(AcSmSheet sheet)
        {
            if (!Components.Remove(sheet))
                foreach (var subset in Components.OfType<AcSmSubset>()) subset.RemoveSheet(sheet);
        }

        internal void SetOwners(AcSmDatabase db)
        {
            Database = db;
            foreach (var c in Components) { c.Owner = this; (c as AcSmSubset)?.SetOwners(db); }
        }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class AcSmSheetSet : AcSmSubset, IAcSmSheetSet { }

    public class AcSmDatabase : AcSmComponent
    {
        private AcSmSheetSet _sheetSet;
        internal string FileName { get; set; }
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, Formatting = Formatting.Indented };

        internal void Load()
        {
            _sheetSet = File.Exists(FileName) ? JsonConvert.DeserializeObject<AcSmSheetSet>(File.ReadAllText(FileName), Settings) : null;
            _sheetSet = _sheetSet ?? new AcSmSheetSet { Handle = "1", Name = Path.GetFileNameWithoutExtension(FileName) };
            _sheetSet.Owner = this;
            _sheetSet.SetOwners(this);
        }

        internal string NewHandle()
        {
            long max = 1;
            void Walk(AcSmSubset s) { foreach (var c in s.Components) { if (long.TryParse(c.Handle, out var h)) max = Math.Max(max, h); if (c is AcSmSubset sub) Walk(sub); } }
            Walk(_sheetSet);
            if (long.TryParse(_sheetSet.Handle, out var own)) max = Math.Max(max, own);
            return (max + 1).ToString();
        }

        public AcSmSheetSet GetSheetSet() => _sheetSet;
        public void LockDb(object locker) { }
        public void UnlockDb(object locker, bool commit = true)
        {
            if (commit) File.WriteAllText(FileName, JsonConvert.SerializeObject(_sheetSet, Settings));
            else Load();
        }
    }

    public class AcSmSheetSetMgr
    {
        public AcSmDatabase OpenDatabase(string fileName, bool failIfAlreadyOpen = true)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException("The sheet set file cannot be found.", fileName);
            var db = new AcSmDatabase { FileName = fileName };
            db.Load();
            return db;
        }

        public void Close(AcSmDatabase db) { }
    }
}

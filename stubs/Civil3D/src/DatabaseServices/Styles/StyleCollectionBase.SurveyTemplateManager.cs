// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase: the top-level styles of one kind in a drawing, by name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract partial class StyleCollectionBase : IEnumerable<ObjectId>
    {
        internal Database Db;

        internal abstract IEnumerable<StyleBase> Styles { get; }
        internal abstract StyleBase NewStyle();

        public int Count => Styles.Count();

        public bool Contains(string name) => Styles.Any(s => s.Name == name);

        public ObjectId this[string name] =>
            Styles.FirstOrDefault(s => s.Name == name)?.ObjectId ?? throw new System.ArgumentException("No style named " + name);

        public ObjectId this[int index] => Styles.ElementAt(index).ObjectId;

        public ObjectId Add(string name)
        {
            if (Contains(name)) throw new System.ArgumentException("A style named " + name + " already exists.");
            var style = NewStyle();
            style.Name = name;
            return Db.AddObject(style, ObjectId.Null);
        }

        public IEnumerator<ObjectId> GetEnumerator() => Styles.Select(s => s.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Top-level styles of type T (those no other style owns).</summary>
    public abstract partial class StyleCollectionOf<T> : StyleCollectionBase where T : StyleBase, new()
    {
        internal override IEnumerable<StyleBase> Styles => CivilData.Objects<T>(Db).Where(s => s.OwnerId.IsNull);
        internal override StyleBase NewStyle() => new T();
    }
}

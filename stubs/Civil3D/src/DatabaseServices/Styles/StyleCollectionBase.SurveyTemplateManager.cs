// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StyleCollectionBase: the top-level styles of a drawing that name
// this collection (its Key), by name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract partial class StyleCollectionBase : IEnumerable<ObjectId>
    {
        internal Database Db;
        internal string Key;

        internal IEnumerable<StyleBase> Styles => CivilData.Objects<StyleBase>(Db).Where(s => s.OwnerId.IsNull && s.Collection == Key);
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
            style.Collection = Key;
            style.DateCreated = style.DateModified = System.DateTime.Now;
            return Db.AddObject(style, ObjectId.Null);
        }

        public IEnumerator<ObjectId> GetEnumerator() => Styles.Select(s => s.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A collection whose new styles are of type T.</summary>
    public abstract partial class StyleCollectionOf<T> : StyleCollectionBase where T : StyleBase, new()
    {
        internal override StyleBase NewStyle() => new T();
    }
}

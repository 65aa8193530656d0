// Stand-in for Autodesk.AutoCAD.DatabaseServices.Database: its annotation scales (the current one, 1:1 unless set),
// the file it was read from, and copying objects into another drawing.
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        private ObjectContextManager _contexts;
        private AnnotationScale _cannoscale;
        private string _originalFileName;

        /// <summary>The name of the current layout (LayoutManager's).</summary>
        internal string CurrentLayout = "Model";

        public ObjectContextManager ObjectContextManager
        {
            get
            {
                if (_contexts == null)
                {
                    _contexts = new ObjectContextManager();
                    _contexts.GetContextCollection(AnnotationScale.Collection).AddContext(new AnnotationScale { Name = "1:1" });
                }
                return _contexts;
            }
        }

        /// <summary>The current annotation scale; setting one adds it to the drawing's scales.</summary>
        public AnnotationScale Cannoscale
        {
            get => _cannoscale ?? (AnnotationScale)ObjectContextManager.GetContextCollection(AnnotationScale.Collection).GetContext("1:1");
            set
            {
                ObjectContextManager.GetContextCollection(AnnotationScale.Collection).AddContext(value);
                _cannoscale = value;
            }
        }

        /// <summary>The file the drawing was opened from (its file name until it is saved elsewhere).</summary>
        public string OriginalFileName
        {
            get => _originalFileName ?? Filename;
            set => _originalFileName = value;
        }

        /// <summary>
        /// Copies the objects (and, for block references, their block definitions) into the owner block of another
        /// drawing; the mapping gets each copied id's new id. Definitions whose name is taken get a new name.
        /// </summary>
        public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId id, IdMapping mapping, DuplicateRecordCloning cloning, bool deferTranslation)
        {
            var target = id.Database;
            var owner = (BlockTableRecord)target.Lookup(id.Handle.Value);
            foreach (ObjectId source in identifiers)
            {
                var entity = (Entity)Lookup(source.Handle.Value);
                var copy = (Entity)entity.Clone();
                if (entity is BlockReference reference && !mapping.Contains(reference.BlockTableRecord))
                    ((BlockReference)copy).BlockTableRecord = CloneBlock(reference.BlockTableRecord, target, mapping, cloning);
                else if (entity is BlockReference known)
                    ((BlockReference)copy).BlockTableRecord = mapping[known.BlockTableRecord].Value;
                mapping.Add(new IdPair(source, owner.AppendEntity(copy), true));
            }
        }

        private ObjectId CloneBlock(ObjectId blockId, Database target, IdMapping mapping, DuplicateRecordCloning cloning)
        {
            var block = (BlockTableRecord)Lookup(blockId.Handle.Value);
            var table = (BlockTable)target.Lookup(target.BlockTableId.Handle.Value);
            var name = block.Name;
            if (table.Has(name))
            {
                if (cloning != DuplicateRecordCloning.MangleName) return table[name];
                int n = 0;
                while (table.Has("$" + n + "$" + block.Name)) n++;
                name = "$" + n + "$" + block.Name;
            }
            var copy = new BlockTableRecord { Name = name, Origin = block.Origin, IsFromExternalReference = block.IsFromExternalReference };
            var copyId = table.Add(copy);
            mapping.Add(new IdPair(blockId, copyId, true));
            foreach (var entityId in block.Entities.ToList())
            {
                var entity = (Entity)Lookup(entityId.Handle.Value);
                var clone = (Entity)entity.Clone();
                if (entity is BlockReference nested)
                    ((BlockReference)clone).BlockTableRecord = mapping.Contains(nested.BlockTableRecord)
                        ? mapping[nested.BlockTableRecord].Value : CloneBlock(nested.BlockTableRecord, target, mapping, cloning);
                mapping.Add(new IdPair(entityId, copy.AppendEntity(clone), true));
            }
            return copyId;
        }
    }
}

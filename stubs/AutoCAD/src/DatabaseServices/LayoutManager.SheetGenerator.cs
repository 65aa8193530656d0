// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.LayoutManager (members SheetGenerator calls): the
// layouts of the active drawing are the entries of its ACAD_LAYOUT dictionary (model space's "Model" among them).
// Copying a layout copies its block with the entities on it and raises LayoutCopied; deleting one erases both (the
// first layout left takes the name *Paper_Space when the deleted one had it).
using System;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class LayoutManager
    {
        public event LayoutCopiedEventHandler LayoutCopied;

        private static DBDictionary Layouts => (DBDictionary)Db.Lookup(Db.LayoutDictionaryId.Handle.Value);

        private static Layout Find(string name) =>
            Layouts.Select(e => Db.Lookup(e.Value.Handle.Value)).OfType<Layout>()
                   .FirstOrDefault(l => !l.IsErased && string.Equals(l.LayoutName, name, StringComparison.OrdinalIgnoreCase));

        public int LayoutCount => Layouts.Count;

        public bool LayoutExists(string name) => Find(name) != null;

        public ObjectId GetLayoutId(string name) => Find(name)?.ObjectId ?? ObjectId.Null;

        public void RenameLayout(string oldName, string newName)
        {
            var layout = Find(oldName) ?? throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound, "No layout " + oldName);
            if (LayoutExists(newName)) throw new Runtime.Exception(Runtime.ErrorStatus.DuplicateKey, "Layout " + newName + " exists");
            Db.Touch(layout);
            Layouts.Remove(layout.LayoutName);
            layout.LayoutName = newName;
            Layouts.SetAt(newName, layout);
        }

        public void DeleteLayout(string name)
        {
            var layout = Find(name) ?? throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound, "No layout " + name);
            if (layout.LayoutName == Layout.ModelLayoutName) throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "Model space cannot be deleted");
            var block = Db.Lookup(layout.BlockTableRecordId.Handle.Value) as BlockTableRecord;
            if (block != null) { foreach (var id in block.ToList()) Db.Lookup(id.Handle.Value)?.Erase(); block.Erase(); }
            Layouts.Remove(layout.LayoutName);
            layout.Erase();
            // As AutoCAD: the drawing keeps a *Paper_Space block; the first layout left takes the name.
            var next = Layouts.Select(e => Db.Lookup(e.Value.Handle.Value)).OfType<Layout>().Where(l => !l.IsErased && l.LayoutName != Layout.ModelLayoutName).OrderBy(l => l.TabOrder).FirstOrDefault();
            if (block != null && block.Name == BlockTableRecord.PaperSpace && next != null)
            {
                var paper = (BlockTableRecord)Db.Lookup(next.BlockTableRecordId.Handle.Value);
                Db.Touch(paper);
                paper.Name = BlockTableRecord.PaperSpace;
            }
            if (string.Equals(CurrentLayout, name, StringComparison.OrdinalIgnoreCase)) CurrentLayout = Layout.ModelLayoutName;
        }

        public void CopyLayout(string copyName, string newName)
        {
            var source = Find(copyName) ?? throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound, "No layout " + copyName);
            if (LayoutExists(newName)) throw new Runtime.Exception(Runtime.ErrorStatus.DuplicateKey, "Layout " + newName + " exists");
            var blocks = (BlockTable)Db.Lookup(Db.BlockTableId.Handle.Value);
            var sourceBlock = (BlockTableRecord)Db.Lookup(source.BlockTableRecordId.Handle.Value);
            int n = 1;
            while (blocks.Has(BlockTableRecord.PaperSpace + n)) n++;
            var block = new BlockTableRecord { Name = BlockTableRecord.PaperSpace + n };
            var blockId = blocks.Add(block);
            foreach (var id in sourceBlock.ToList())
                if (Db.Lookup(id.Handle.Value) is Entity entity) block.AppendEntity((Entity)entity.Clone());
            var layout = new Layout { LayoutName = newName, BlockTableRecordId = blockId, TabOrder = LayoutCount, Limits = source.Limits };
            Layouts.SetAt(newName, layout);
            LayoutCopied?.Invoke(this, new LayoutCopiedEventArgs(copyName, newName, blockId));
        }
    }
}

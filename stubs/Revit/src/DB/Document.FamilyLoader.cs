// Stand-in for Revit's Autodesk.Revit.DB.Document (members the family loader calls): loading families and their
// types from family files (plain JSON family documents), editing a family, regeneration and synchronization.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>(Stand-in) the category of a family document, as written in the document file.</summary>
        public BuiltInCategory FamilyCategory { get; set; } = BuiltInCategory.INVALID;

        public bool ShouldSerializeFamilyCategory() => FamilyCategory != BuiltInCategory.INVALID;

        private Family ownerFamily;

        /// <summary>The family a family document defines (null for a project).</summary>
        [JsonIgnore]
        public Family OwnerFamily => !IsFamilyDocument ? null
            : ownerFamily ?? (ownerFamily = new Family { Name = Title, BuiltInCategory = FamilyCategory, Document = this });

        public void Regenerate() { CheckModifiable(); }

        /// <summary>Writes a workshared document to its central model (its CentralModelPath, or itself).</summary>
        public void SynchronizeWithCentral(TransactWithCentralOptions transactOptions, SynchronizeWithCentralOptions syncOptions)
        {
            if (!IsWorkshared) throw new Exceptions.InvalidOperationException("The document is not workshared.");
            if (OpenTransaction != null) throw new Exceptions.InvalidOperationException("A transaction is open.");
            File.WriteAllText(ModelPathUtils.ConvertModelPathToUserVisiblePath(GetWorksharingCentralModelPath()), ToJson());
            IsModified = false;
        }

        /// <summary>Without options a family already in the document is not loaded again.</summary>
        public bool LoadFamily(string filename, out Family family) => LoadFamily(filename, null, out family);

        /// <summary>
        /// Loads every type of the family file. A family of the same name already in the document is reloaded
        /// only when the options say so; its existing types keep their values unless the options overwrite them.
        /// </summary>
        public bool LoadFamily(string filename, IFamilyLoadOptions familyLoadOptions, out Family family)
        {
            family = null;
            CheckModifiable();
            Document source = ReadFamilyFile(filename);
            Family existing = FindFamily(filename);
            bool overwrite = false;
            if (existing != null && !AllowsReload(existing, familyLoadOptions, out overwrite)) return false;
            family = existing ?? AddFamily(source, filename);
            foreach (FamilyType type in source.FamilyTypes) LoadType(family, source, type, overwrite);
            return true;
        }

        /// <summary>Loads one type of a family file (the family too, when the document lacks it).</summary>
        public bool LoadFamilySymbol(string filename, string name, IFamilyLoadOptions familyLoadOptions, out FamilySymbol symbol)
        {
            symbol = null;
            CheckModifiable();
            Document source = ReadFamilyFile(filename);
            FamilyType type = source.FamilyTypes.FirstOrDefault(t => t.Name == name);
            if (type == null) return false;
            Family existing = FindFamily(filename);
            bool overwrite = false;
            if (existing != null && !AllowsReload(existing, familyLoadOptions, out overwrite)) return false;
            symbol = LoadType(existing ?? AddFamily(source, filename), source, type, overwrite);
            return true;
        }

        /// <summary>The family's document, read from the file it was loaded from; unsaved, it has no path.</summary>
        public Document EditFamily(Family loadedFamily)
        {
            if (loadedFamily == null) throw new Exceptions.ArgumentNullException(nameof(loadedFamily));
            if (!loadedFamily.IsEditable) throw new Exceptions.ArgumentException("The family " + loadedFamily.Name + " is not editable.");
            if (OpenTransaction != null) throw new Exceptions.InvalidOperationException("A family cannot be edited while a transaction is open.");
            if (!string.IsNullOrEmpty(loadedFamily.FilePath) && File.Exists(loadedFamily.FilePath)) return Open(loadedFamily.FilePath, Application);
            return new Document
            {
                IsFamilyDocument = true, Title = loadedFamily.Name, FamilyCategory = loadedFamily.BuiltInCategory,
                Application = Application, PathName = loadedFamily.FilePath ?? string.Empty
            };
        }

        private Document ReadFamilyFile(string filename)
        {
            if (string.IsNullOrWhiteSpace(filename) || !File.Exists(filename)) throw new Exceptions.ArgumentException("The family file " + filename + " does not exist.");
            Document source = Open(filename, Application);
            if (!source.IsFamilyDocument) throw new Exceptions.ArgumentException("The file " + filename + " is not a family file.");
            return source;
        }

        private Family FindFamily(string filename)
        {
            string name = Path.GetFileNameWithoutExtension(filename);
            return Elements.OfType<Family>().FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private bool AllowsReload(Family existing, IFamilyLoadOptions options, out bool overwrite)
        {
            overwrite = false;
            bool inUse = Elements.OfType<FamilyInstance>().Any(i => existing.GetFamilySymbolIds().Contains(i.TypeId));
            return options != null && options.OnFamilyFound(inUse, out overwrite);
        }

        private Family AddFamily(Document source, string filename)
        {
            return Add(new Family { Name = Path.GetFileNameWithoutExtension(filename), BuiltInCategory = source.FamilyCategory, FilePath = Path.GetFullPath(filename) });
        }

        /// <summary>A new type takes the file's values; an existing one gains the parameters it lacks and keeps its values unless overwritten.</summary>
        private FamilySymbol LoadType(Family family, Document source, FamilyType type, bool overwrite)
        {
            FamilySymbol symbol = Elements.OfType<FamilySymbol>().FirstOrDefault(s => s.FamilyId == family.Id && s.Name == type.Name);
            bool created = symbol == null;
            if (created) symbol = Add(new FamilySymbol { Name = type.Name, FamilyId = family.Id, FamilyName = family.Name, BuiltInCategory = family.BuiltInCategory });
            foreach (FamilyParameter familyParameter in source.FamilyParameters.Where(p => !p.IsInstance))
            {
                Parameter parameter = symbol.Parameters.FirstOrDefault(p => p.Name == familyParameter.Name);
                if (parameter == null)
                {
                    parameter = new Parameter { Name = familyParameter.Name, StorageType = StorageType.Double, GUID = familyParameter.GUID };
                    symbol.Parameters.Add(parameter);
                }
                else if (!created && !overwrite)
                {
                    continue;
                }
                parameter.Value = type.AsDouble(familyParameter);
            }
            foreach (Parameter parameter in symbol.Parameters) parameter.Element = symbol;
            MarkModified(symbol.Id);
            return symbol;
        }
    }
}

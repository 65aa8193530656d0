// Stand-in for Revit's Autodesk.Revit.DB.Document: a project or family document held in memory; it is read from and saved to plain JSON of these objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        private static readonly JsonSerializerSettings FileSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented,
            NullValueHandling = NullValueHandling.Ignore,
            Converters = { new StringEnumConverter() }
        };

        private readonly HashSet<ElementId> modifiedIds = new HashSet<ElementId>();
        private readonly HashSet<ElementId> deletedIds = new HashSet<ElementId>();
        private readonly HashSet<ElementId> addedIds = new HashSet<ElementId>();

        /// <summary>Elements deleted since the transaction started: a rollback brings back these very objects, as Revit does.</summary>
        private readonly Dictionary<ElementId, Element> removedElements = new Dictionary<ElementId, Element>();

        public string Title { get; set; } = string.Empty;

        public bool IsFamilyDocument { get; set; }

        public bool IsReadOnly { get; set; }

        /// <summary>Id of the active view, as written in the document file.</summary>
        public ElementId ActiveViewId { get; set; } = ElementId.InvalidElementId;

        /// <summary>Every element of the document, as written in the document file.</summary>
        public List<Element> Elements { get; set; } = new List<Element>();

        [JsonIgnore]
        public string PathName { get; private set; } = string.Empty;

        [JsonIgnore]
        public ApplicationServices.Application Application { get; internal set; }

        [JsonIgnore]
        public View ActiveView => GetElement(ActiveViewId) as View;

        [JsonIgnore]
        public bool IsModifiable => OpenTransaction != null;

        /// <summary>A document whose file lists worksets is workshared.</summary>
        [JsonIgnore]
        public bool IsWorkshared => Worksets.Count > 0;

        [JsonIgnore]
        public PhaseArray Phases => new PhaseArray(Elements.OfType<Phase>());

        [JsonIgnore]
        internal Transaction OpenTransaction { get; set; }

        [JsonIgnore]
        internal int OpenGroups { get; set; }

        /// <summary>Reads a document file.</summary>
        public static Document Open(string path, ApplicationServices.Application application)
        {
            Document document = JsonConvert.DeserializeObject<Document>(File.ReadAllText(path), FileSettings);
            document.PathName = Path.GetFullPath(path);
            if (string.IsNullOrEmpty(document.Title)) document.Title = Path.GetFileNameWithoutExtension(path);
            document.Application = application;
            document.Attach();
            return document;
        }

        public void SaveAs(string path)
        {
            File.WriteAllText(path, ToJson());
            PathName = Path.GetFullPath(path);
            IsModified = false;
        }

        public void Save()
        {
            if (string.IsNullOrEmpty(PathName)) throw new Exceptions.InvalidOperationException("The document has never been saved.");
            SaveAs(PathName);
        }

        public Element GetElement(ElementId id)
        {
            if (id == null) return null;
            foreach (Element element in Elements)
            {
                if (element.Id == id) return element;
            }
            return null;
        }

        public Element GetElement(Reference reference) => reference == null ? null : GetElement(reference.ElementId);

        public Element GetElement(string uniqueId) => Elements.FirstOrDefault(e => e.Id.ToString() == uniqueId);

        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            CheckModifiable();
            List<ElementId> deleted = new List<ElementId>();
            foreach (ElementId id in elementIds)
            {
                Element element = GetElement(id);
                if (element == null) throw new Exceptions.ArgumentException("The element " + id + " does not exist in the document.");
                Elements.Remove(element);
                element.Document = null;
                removedElements[id] = element;
                deleted.Add(id);
                deletedIds.Add(id);
            }
            return deleted;
        }

        public ICollection<ElementId> Delete(ElementId elementId) => Delete(new List<ElementId> { elementId });

        /// <summary>Adds an element with the next free id (stand-in for the element creation methods).</summary>
        public T Add<T>(T element) where T : Element
        {
            CheckModifiable();
            long next = Elements.Count == 0 ? 1 : Elements.Max(e => e.Id.Value) + 1;
            element.Id = new ElementId(Math.Max(next, 1));
            element.Document = this;
            Elements.Add(element);
            addedIds.Add(element.Id);
            return element;
        }

        internal string ToJson() => JsonConvert.SerializeObject(this, FileSettings);

        internal void Attach()
        {
            foreach (Element element in Elements) element.Document = this;
        }

        /// <summary>Restores all elements from a snapshot taken by a transaction or group.</summary>
        internal void Restore(string json)
        {
            Document copy = JsonConvert.DeserializeObject<Document>(json, FileSettings);
            JsonSerializerSettings replace = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, ObjectCreationHandling = ObjectCreationHandling.Replace, Converters = { new StringEnumConverter() } };
            Dictionary<ElementId, Element> current = Elements.ToDictionary(e => e.Id);
            restoring = true;
            List<Element> restored = new List<Element>();
            foreach (Element element in copy.Elements)
            {
                // Objects callers hold stay the document's objects, as they do in Revit.
                if ((current.TryGetValue(element.Id, out Element existing) || removedElements.TryGetValue(element.Id, out existing)) && existing.GetType() == element.GetType())
                {
                    JsonConvert.PopulateObject(JsonConvert.SerializeObject(element, replace), existing, replace);
                    restored.Add(existing);
                }
                else
                {
                    restored.Add(element);
                }
            }
            foreach (Element removed in Elements.Except(restored)) removed.Document = null;
            restoring = false;
            Elements = restored;
            ActiveViewId = copy.ActiveViewId;
            Worksets = copy.Worksets;
            Attach();
        }

        private bool restoring;

        internal void CheckModifiable()
        {
            if (restoring) return;
            if (OpenTransaction == null) throw new Exceptions.ModificationOutsideTransactionException("Attempt to modify the model outside of transaction.");
            if (IsReadOnly) throw new Exceptions.ModificationForbiddenException("The document is read-only.");
        }

        internal void MarkModified(ElementId id)
        {
            if (restoring) return;
            if (!addedIds.Contains(id)) modifiedIds.Add(id);
        }

        internal void ClearChanges()
        {
            modifiedIds.Clear();
            deletedIds.Clear();
            addedIds.Clear();
            removedElements.Clear();
        }

        internal Events.DocumentChangedEventArgs TakeChanges(string transactionName)
        {
            Events.DocumentChangedEventArgs args = new Events.DocumentChangedEventArgs(this, transactionName, addedIds.ToList(), modifiedIds.ToList(), deletedIds.ToList());
            ClearChanges();
            return args;
        }
    }
}

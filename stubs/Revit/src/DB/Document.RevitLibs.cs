// Stand-in for Revit's Autodesk.Revit.DB.Document (members the shared libraries call): project parameters, settings, closing.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>The parameters of a family document, as written in the document file.</summary>
        public List<FamilyParameter> FamilyParameters { get; set; } = new List<FamilyParameter>();

        public bool ShouldSerializeFamilyParameters() => FamilyParameters.Count > 0;

        /// <summary>The files the document refers to (links), as written in the document file.</summary>
        public List<ExternalFileReference> ExternalFileReferences { get; set; } = new List<ExternalFileReference>();

        public bool ShouldSerializeExternalFileReferences() => ExternalFileReferences.Count > 0;

        /// <summary>The view the preview image is made from, as written in the document file.</summary>
        public ElementId PreviewViewId { get; set; } = ElementId.InvalidElementId;

        public bool ShouldSerializePreviewViewId() => PreviewViewId != ElementId.InvalidElementId;

        [JsonIgnore]
        internal bool ForcePreviewUpdate { get; set; }

        public DocumentPreviewSettings GetDocumentPreviewSettings() => new DocumentPreviewSettings(this);

        public void Save(SaveOptions options)
        {
            if (options?.PreviewViewId != null && options.PreviewViewId != ElementId.InvalidElementId) PreviewViewId = options.PreviewViewId;
            Save();
        }

        /// <summary>Saves under a new name; an existing file is replaced only when the options allow it.</summary>
        public void SaveAs(string path, SaveAsOptions options)
        {
            if (System.IO.File.Exists(path) && (options == null || !options.OverwriteExistingFile))
                throw new Exceptions.InvalidOperationException("The file " + path + " already exists.");
            if (options?.PreviewViewId != null && options.PreviewViewId != ElementId.InvalidElementId) PreviewViewId = options.PreviewViewId;
            SaveAs(path);
        }

        /// <summary>The family manager of a family document (null for a project).</summary>
        [JsonIgnore]
        public FamilyManager FamilyManager => IsFamilyDocument ? new FamilyManager(this) : null;

        [JsonIgnore]
        public DefinitionBindingMap ParameterBindings => new DefinitionBindingMap(this);

        [JsonIgnore]
        public Settings Settings => new Settings(this);

        /// <summary>Closes the document (saving it first when asked); it leaves the application's open documents.</summary>
        public bool Close(bool saveModified)
        {
            if (OpenTransaction != null) throw new Exceptions.InvalidOperationException("The document has an open transaction.");
            if (saveModified && !string.IsNullOrEmpty(PathName)) Save();
            Application?.OpenDocuments.Remove(this);
            return true;
        }

        public bool Close() => Close(true);
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.Document (members the BIM Automation API calls): cloud models, saving under a
// model path, detaching, enabling worksharing, and loading one family type.
// The stand-in's cloud is Revit's local cache of cloud models: a cloud model is the file
// <LocalApplicationData>/Autodesk/Revit/CollaborationCache/<region>/<project guid>/<model guid>.json.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>The region new cloud models are saved in.</summary>
        internal const string CloudRegion = "US";

        /// <summary>The cloud path of a cloud model; null for a file.</summary>
        [JsonIgnore]
        internal ModelPath CloudModelPath { get; set; }

        [JsonIgnore]
        public bool IsModelInCloud => CloudModelPath != null;

        /// <summary>Opened detached from its central model.</summary>
        [JsonIgnore]
        public bool IsDetached { get; internal set; }

        /// <summary>The user workset made active (the default workset when none was).</summary>
        [JsonIgnore]
        internal WorksetId ActiveWorksetId { get; set; }

        public ModelPath GetCloudModelPath() => CloudModelPath ?? throw new Exceptions.InvalidOperationException("The document is not a cloud model.");

        public void SaveCloudModel()
        {
            if (!IsModelInCloud) throw new Exceptions.InvalidOperationException("The document is not a cloud model.");
            WriteCloudModel();
        }

        /// <summary>Saves a document that is not workshared as a new cloud model of the project.</summary>
        public void SaveAsCloudModel(Guid accountId, Guid projectId, string folderId, string modelName)
        {
            if (IsWorkshared) throw new Exceptions.InvalidOperationException("A workshared model can't be saved to the cloud this way.");
            if (string.IsNullOrWhiteSpace(modelName)) throw new Exceptions.ArgumentException("The model name is empty.");
            CloudModelPath = ModelPathUtils.ConvertCloudGUIDsToCloudPath(CloudRegion, projectId, Guid.NewGuid());
            Title = modelName;
            WriteCloudModel();
        }

        public void SaveAs(ModelPath path, SaveAsOptions options)
        {
            string file = Path.GetFullPath(ModelPathUtils.ConvertModelPathToUserVisiblePath(path));
            if (File.Exists(file) && !options.OverwriteExistingFile) throw new Exceptions.InvalidOperationException("The file " + file + " exists.");
            if (options.GetWorksharingOptions()?.SaveAsCentral == true)
            {
                if (!IsWorkshared) throw new Exceptions.InvalidOperationException("The document is not workshared.");
                CentralModelPath = file;
            }
            SaveAs(file);
        }

        /// <summary>Makes the document workshared: a user workset for levels and grids and the default one, which holds the rest.</summary>
        public void EnableWorksharing(string worksetNameGridLevel, string worksetName)
        {
            if (IsWorkshared) throw new Exceptions.InvalidOperationException("The document is already workshared.");
            if (OpenTransaction != null) throw new Exceptions.InvalidOperationException("A transaction is open.");
            Worksets.Add(new WorksetPreview { Id = new WorksetId(1), Name = worksetNameGridLevel });
            Worksets.Add(new WorksetPreview { Id = new WorksetId(2), Name = worksetName, IsDefaultWorkset = true });
            foreach (Element element in Elements) element.WorksetId = new WorksetId(element is Level || element is Grid ? 1 : 2);
            CentralModelPath = PathName;
        }

        /// <summary>Loads one type of a family file (the family too, when the document lacks it); a type the document
        /// already holds is not loaded again.</summary>
        public bool LoadFamilySymbol(string filename, string name, out FamilySymbol symbol)
        {
            symbol = null;
            CheckModifiable();
            Document source = ReadFamilyFile(filename);
            FamilyType type = source.FamilyTypes.FirstOrDefault(t => t.Name == name);
            Family family = FindFamily(filename);
            if (type == null || (family != null && family.GetFamilySymbolIds().Any(id => GetElement(id).Name == name))) return false;
            symbol = LoadType(family ?? AddFamily(source, filename), source, type, false);
            return true;
        }

        private void WriteCloudModel()
        {
            string file = ModelPathUtils.ConvertModelPathToUserVisiblePath(CloudModelPath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, ToJson());
            PathName = file;
            IsModified = false;
        }
    }
}

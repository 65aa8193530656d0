using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.FamilyLoader
{
    /// <summary>
    /// A family of a project as found before a reload: its name and id, the file it came from, the
    /// parameters of each of its types, and the file path when that file is corrupt.
    /// </summary>
    internal class FamilyInfo
    {
        private readonly string _name;
        private readonly Dictionary<string, List<Parameter>> _typeParameters;
        private readonly string _corruptFilePath;

        internal FamilyInfo(string name, int id)
            : this(name, id, null, new Dictionary<string, List<Parameter>>())
        {
        }

        internal FamilyInfo(string name, int id, string filePath, Dictionary<string, List<Parameter>> typeParameters)
            : this(name, id, filePath, typeParameters, string.Empty)
        {
        }

        internal FamilyInfo(string name, int id, string filePath, Dictionary<string, List<Parameter>> typeParameters, string corruptFilePath)
        {
            _name = name;
            Id = id;
            FilePath = filePath;
            _typeParameters = typeParameters;
            _corruptFilePath = corruptFilePath;
        }

        internal int Id { get; }

        internal string FilePath { get; }

        internal string GetName() => _name;

        internal string GetCorruptFilePath() => _corruptFilePath;

        /// <summary>Only a family whose file is still there can be reloaded.</summary>
        internal bool CanBeReloaded() => !string.IsNullOrWhiteSpace(FilePath) && File.Exists(FilePath);

        internal List<string> GetTypeNames() => _typeParameters.Keys.ToList();

        internal Dictionary<string, List<Parameter>> GetTypeParameters() => _typeParameters;
    }
}

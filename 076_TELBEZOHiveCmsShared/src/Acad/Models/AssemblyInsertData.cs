/*
 * Carries an assembly's name, description, type, source file, optional version, preview bytes and
 * subassembly names, and can copy itself.
 */
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models;

public class AssemblyInsertData
{
    public string Name { get; set; }
    public string Description { get; set; }
    public byte[] PreviewImage { get; set; } = null;
    public string Type { get; set; } = string.Empty;
    public string SourceFile { get; set; } = string.Empty;
    public int? Version { get; set; }
    /// <summary>
    /// A public field rather than a property; both constructors start it as an empty list, but
    /// callers may set it to null.
    /// </summary>
    public List<string> Subassemblies;
    public AssemblyInsertData() 
    { 
        Name = string.Empty;
        Description = string.Empty;
        Type = string.Empty; 
        SourceFile = string.Empty;
        Subassemblies = new List<string>();
    }
    public AssemblyInsertData(string fileName, string name)
    {
        Name = string.Empty;
        Description = string.Empty;
        Type = string.Empty;
        SourceFile = string.Empty;
        Subassemblies = new List<string>();

        // Arguments are stored as given, so a null name or file name stays null.
        Name = name;
        SourceFile = fileName;
    }
    /// <summary>
    /// Only the subassembly list is duplicated; the preview byte array is shared with the original.
    /// </summary>
    public AssemblyInsertData DeepCopy()
    {
        return new AssemblyInsertData()
        {
            Name = Name,
            Description = Description,
            PreviewImage = PreviewImage,
            Type = Type,
            SourceFile = SourceFile, 
            Version = Version,
            Subassemblies = Subassemblies == null ? null : new List<string>(Subassemblies),
        };
    }
}

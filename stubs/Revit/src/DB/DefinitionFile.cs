// Stand-in for Revit's Autodesk.Revit.DB.DefinitionFile: a shared parameter file (Revit's tab-separated text format),
// read when opened and written again whenever a group or definition is created.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Autodesk.Revit.DB
{
    public class DefinitionFile
    {
        internal DefinitionFile(string filename)
        {
            Filename = filename;
            Groups = new DefinitionGroups(this);
            Dictionary<string, DefinitionGroup> byId = new Dictionary<string, DefinitionGroup>();
            foreach (string line in File.ReadAllLines(filename))
            {
                string[] f = line.Split('\t');
                if (f[0] == "GROUP" && f.Length >= 3) byId[f[1]] = Groups.Add(f[2], int.Parse(f[1]));
                else if (f[0] == "PARAM" && f.Length >= 6)
                {
                    if (!byId.TryGetValue(f[5], out DefinitionGroup group)) throw new Exceptions.InvalidOperationException("The shared parameter file refers to a group that it does not declare: " + f[5]);
                    ExternalDefinition definition = new ExternalDefinition(f[2], new Guid(f[1]), SpecTypeId.FromSharedParameterToken(f[3]), group)
                    {
                        Visible = f.Length <= 6 || f[6] != "0",
                        Description = f.Length > 7 ? f[7] : string.Empty,
                        UserModifiable = f.Length <= 8 || f[8] != "0",
                        HideWhenNoValue = f.Length > 9 && f[9] == "1"
                    };
                    group.Definitions.Items.Add(definition);
                }
                else if (f[0] != "META" && !line.StartsWith("#") && !line.StartsWith("*") && line.Trim().Length > 0)
                {
                    throw new Exceptions.InvalidOperationException("The shared parameter file has a line Revit does not read: " + line);
                }
            }
        }

        public string Filename { get; }

        public DefinitionGroups Groups { get; }

        internal void Write()
        {
            StringBuilder text = new StringBuilder();
            text.Append("# This is a Revit shared parameter file.\r\n# Do not edit manually.\r\n*META\tVERSION\tMINVERSION\r\nMETA\t2\t1\r\n*GROUP\tID\tNAME\r\n");
            foreach (DefinitionGroup group in Groups) text.Append("GROUP\t").Append(group.Id).Append('\t').Append(group.Name).Append("\r\n");
            text.Append("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\tDESCRIPTION\tUSERMODIFIABLE\tHIDEWHENNOVALUE\r\n");
            foreach (DefinitionGroup group in Groups)
            {
                foreach (ExternalDefinition d in group.Definitions.Items)
                {
                    text.Append(string.Join("\t", "PARAM", d.GUID.ToString(), d.Name, SpecTypeId.ToSharedParameterToken(d.GetDataType()), string.Empty,
                        group.Id.ToString(), d.Visible ? "1" : "0", d.Description, d.UserModifiable ? "1" : "0", d.HideWhenNoValue ? "1" : "0")).Append("\r\n");
                }
            }
            File.WriteAllText(Filename, text.ToString());
        }
    }
}

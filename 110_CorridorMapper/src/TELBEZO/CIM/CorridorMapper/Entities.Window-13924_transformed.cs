/*
 * Holds one named mapping set (file name, title, notes, default flag) with its list of target
 * records, and can produce an independent deep copy of it. Clone rebuilds every string and every
 * TargetData, so edits to the copy's targets never reach the original.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.CorridorMapper
{
    class MappingData
    {
        public string FileName;
        public string Title;
        public string Notes;
        public bool IsDefault;
        public List<TargetData> Targets;

        /// <summary>
        /// Preconditions: Targets must be assigned first, since the constructor leaves it null and
        /// the foreach would throw. Every copied string must also be non-null, because string.Copy
        /// throws ArgumentNullException on null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MappingData Clone()
        {
            MappingData copy = new MappingData();
            copy.FileName = string.Copy(this.FileName);
            copy.Title = string.Copy(this.Title);
            copy.Notes = string.Copy(this.Notes);
            copy.IsDefault = this.IsDefault;
            copy.Targets = new List<TargetData>();
            // Each target is rebuilt field by field rather than added by reference, so the two
            // lists share no TargetData objects.
            foreach (TargetData d in this.Targets)
            {
                TargetData newValue = new TargetData();
                newValue.TargetType = string.Copy(d.TargetType);
                newValue.DisplayName = string.Copy(d.DisplayName);
                newValue.AssemblyGroupName = string.Copy(d.AssemblyGroupName);
                newValue.SubassemblyName = string.Copy(d.SubassemblyName);
                newValue.LayerName = string.Copy(d.LayerName);
                newValue.RenameSubassembly = d.RenameSubassembly;
                newValue.RenameLayer = d.RenameLayer;
                copy.Targets.Add(newValue);
            }
            return copy;
        }

        /// <summary>
        /// Only the three text fields get empty strings; Targets stays null and IsDefault stays
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MappingData()
        {
            this.FileName = "";
            this.Title = "";
            this.Notes = "";
        }

    }
}

using System.Windows.Forms;

namespace TELBEZO.Revit.FileReader
{
    public enum WorkSharingMode
    {
        /// <summary>
        /// Unknown is -1, so NotEnabled is 0 and default(WorkSharingMode) is NotEnabled.
        /// </summary>
        Unknown = -1,
        NotEnabled,
        Local,
        Central,
        // Named by TELBEZO.RET.FamilyLoader (a local file in step with central); this reader never reports it.
        Synchronized
    }
}

using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.ProjectUtils
{
    /// <summary>
    /// A new shared project parameter as TELBEZO.RET.ProjectProcessor's shared parameters describe it: by name, GUID,
    /// data type and group, with what to do about schedules and a parameter of the same name. Written from that caller.
    /// </summary>
    public partial class NewSharedProjectParameterSettings
    {
        public bool CreateScheduleColumns { get; set; }

        public bool CreateOnlyIfNoExistingProjectWithSameName { get; set; }

        /// <summary>Tells where the new parameter comes from.</summary>
        public string Message { get; set; }

        public NewSharedProjectParameterSettings(string name, Guid guid, bool isInstance, bool allowVaryBetweenGroups, ForgeTypeId specTypeId, ForgeTypeId groupTypeId,
            ICollection<BuiltInCategory> categories, bool createScheduleColumns, bool createOnlyIfNoExistingProjectWithSameName, string igMessage)
            : this(new ExternalDefinitionCreationOptions(name, specTypeId) { GUID = guid }, isInstance, allowVaryBetweenGroups, groupTypeId, categories)
        {
            CreateScheduleColumns = createScheduleColumns;
            CreateOnlyIfNoExistingProjectWithSameName = createOnlyIfNoExistingProjectWithSameName;
            Message = igMessage;
        }
    }
}

using System.Collections.Generic;
using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Shared.Families
{
    public class FamilyDto : ElementDto
    {
        public IReadOnlyCollection<ElementTypeDto> Types { get; set; }
    }

    /// <summary>
    /// A family file to load with all its types.
    /// </summary>
    public class LoadFamilyRequest
    {
        public string FilePath { get; set; }
    }

    /// <summary>
    /// A family file to load only the named types of.
    /// </summary>
    public class LoadFamilyTypesRequest
    {
        public string FilePath { get; set; }

        public List<string> TypeNames { get; set; }
    }
}

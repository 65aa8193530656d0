/*
 * Holds integer role ids, and both constructors leave Ids non-null.
 */
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class CmsRoleIds
    {
        public List<int> Ids { get; set; }
        public CmsRoleIds()
        {
            Ids = new List<int>();
        }
        public CmsRoleIds(List<int> ids)
        {
            Ids = new List<int>();
            // A null argument becomes an empty list; otherwise the caller's own list is stored,
            // not copied.
            Ids = ids ?? new List<int>();
        }
    }
}

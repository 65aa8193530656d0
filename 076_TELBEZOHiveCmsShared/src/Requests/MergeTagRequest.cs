/*
 * Holds a name, a description and a list of tag ids, all set through the constructor.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    public class MergeTagRequest
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public IList<Guid> TagIdsToMerge { get; set; }

        public MergeTagRequest(string name, string description, IList<Guid> tagIdsToMerge)
        {
            // This is overwritten below by the argument, so a null tagIdsToMerge leaves the
            // property null.
            TagIdsToMerge = new List<Guid>();

            Name = name;
            Description = description;
            TagIdsToMerge = tagIdsToMerge;
        }
    }
}

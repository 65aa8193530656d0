/*
 * Carries the name and description of a new tag, set either through the properties or together by
 * the two-argument constructor.
 */
namespace TELBEZO.Hive.Cms.Shared.Requests
{
    public class CreateTagRequest
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public CreateTagRequest()
        {
        }

        public CreateTagRequest(string name, string description)
        {
            Name = name;
            Description = description;
        }
    }
}

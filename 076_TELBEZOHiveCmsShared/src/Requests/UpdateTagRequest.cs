/*
 * Carries a tag's new name and description, and the parameterless constructor leaves both null so
 * they can be set through the properties.
 */
namespace TELBEZO.Hive.Cms.Shared.Requests
{
    public class UpdateTagRequest
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public UpdateTagRequest()
        { }

        public UpdateTagRequest(string name, string description)
        {
            this.Name = name;
            this.Description = description;
        }
    }
}

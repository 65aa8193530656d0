/*
 * A small user reference, an id passed to Entity plus a display name, as stored in
 * TrackableEntity's AddedBy and UpdatedBy.
 */
namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class UserInfo : Entity
    {
        public string DisplayName { get; set; }

        public UserInfo()
        {
        }

        public UserInfo(System.Guid id, string displayName) : base(id)
        {
            DisplayName = displayName;
        }

        /// <summary>
        /// Returns null while DisplayName is unset.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}

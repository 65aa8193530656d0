/*
 * Bundles a request about users from three parts: a UserRequestInfo, a data payload and a list of
 * filters. UserRequest does not initialize Filters, and UserRequestData does not initialize Users,
 * so both stay null until they are assigned.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class UserRequest
    {
        #region Properties
        public UserRequestInfo User { get; set; }

        public UserRequestData Data { get; set; }

        public IList<UserRequestFilter> Filters { get; set; }
        #endregion
    }

    public class UserRequestData
    {
        #region Properties
        public Guid Id { get; set; }

        public List<TELBEZO.Accounts.Shared.Models.User> Users { get; set; }

        public IEnumerable<IdNameValue> NamedValues { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Each new payload gets a fresh random Id and an empty NamedValues list, while Users is
        /// left null.
        /// </summary>
        public UserRequestData()
        {
            Id = Guid.NewGuid();
            NamedValues = new List<IdNameValue>();
        }
        #endregion
    }


    public class UserRequestFilter
    {
        #region Properties
        public Guid LibraryId { get; set; }

        public string LibraryName { get; set; }

        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Nothing checks that StartDate comes before EndDate, and dates that are never set stay
        /// DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
        #endregion
    }
}

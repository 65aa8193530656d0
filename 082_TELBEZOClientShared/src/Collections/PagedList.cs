using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.Client.Shared.Collections
{
    /// <summary>
    /// A class to store a subset of items together with paging information
    /// </summary>
    /// <typeparam name="T">The entity type</typeparam>
    public class PagedList<T> : IPagedList<T>
    {
        #region Fields

        /// <summary>
        /// Stays null after the parameterless constructor until Items is assigned, so readers of
        /// Items must allow for null in that case.
        /// </summary>
        private List<T> items;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the items collection. Setting null stores an empty list.
        /// </summary>
        public List<T> Items
        {
            get
            {
                return this.items;
            }
            set
            {
                this.items = value ?? new List<T>();
            }
        }

        /// <summary>
        /// Gets or sets the total items count collection
        /// </summary>
        public long? TotalItems { get; set; }

        #endregion

        #region Constructors and Destructors


        /// <summary>
        /// Initializes a new instance of the <see cref="PagedList{T}" /> class.
        /// </summary>
        public PagedList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PagedList{T}" /> class.
        /// </summary>
        /// <param name="items">The items in page</param>
        /// <param name="totalItems">Total items count in data store</param>
        public PagedList(IEnumerable<T> items, long? totalItems = null)
        {
            // Null means no total was supplied. It is not the same as zero items.
            this.TotalItems = totalItems;
            // ToList copies the sequence, so later changes to the source do not alter this page.
            // It also evaluates a deferred query once, here. A null source gives an empty page.
            this.Items = (items != null) ? items.ToList() : new List<T>();
        }
        
        #endregion
    }
}

/*
 * Request payload for upserting one element taken from a Revit project, adding display unit, Revit
 * version and category ids, source and container element ids and a parameter list on top of
 * UpsertContentRequest.
 */
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Requests;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Revit.Models;

namespace TELBEZO.Hive.Cms.Shared.Revit.Requests
{
    public class UpsertRevitProjectElementRequest : UpsertContentRequest
    {
        #region Properties
        public DisplayUnit DisplayUnit { get; set; }
        /// <summary>
        /// Revit version Id
        /// </summary>
        public int RevitVersion { get; set; }
        /// <summary>
        /// Revit category Id
        /// </summary>
        public int RevitCategoryId { get; set; }
        public int RevitSourceProjectElementId { get; set; }
        public int RevitContainerProjectElementId { get; set; }
        public List<RevitParameter> RevitParameters { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// default constructor
        /// </summary>
        public UpsertRevitProjectElementRequest() : base()
        {
            // With the default constructor as the only one, RevitParameters starts as an empty
            // list rather than null; the public setter can still replace it.
            this.RevitParameters = new List<RevitParameter>();
        }
        #endregion
    }
}

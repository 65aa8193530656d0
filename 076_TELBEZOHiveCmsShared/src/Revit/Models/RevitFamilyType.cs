/*
 * Holds a named Revit family type with its list of parameters, and ToString returns that name.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Revit.Models
{
    public class RevitFamilyType
    {

        #region Properties
        public string Name { get; set; }

        public IList<RevitParameter> RevitParameters { get; set; }
        #endregion

        #region Constructors

        public RevitFamilyType()
        {
            this.RevitParameters = new List<RevitParameter>();
        }

        public RevitFamilyType(string name)
        {
            // The list is created before the name check, so the default constructor and this one
            // both leave a non-null empty list.
            this.RevitParameters = new List<RevitParameter>();

            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException("name");

            this.Name = name;
        }

        public RevitFamilyType(string name, IList<RevitParameter> revitParameters) : this(name)
        {
            // Stores the caller's list reference without a null check, replacing the empty list
            // set by the chained constructor.
            this.RevitParameters = revitParameters;
        }

        #endregion

        #region overrides
        public override string ToString()
        {
            return this.Name;
        }

        #endregion
    }
}

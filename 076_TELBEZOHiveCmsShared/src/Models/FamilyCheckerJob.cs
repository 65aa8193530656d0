using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class FamilyCheckerJob
    {
        public Guid OrganizationId { get; set; }

        /// <summary>
        /// Can be one to many in length, this way FC can audit multiple Libraries within a given Org
        /// </summary>
        public List<Guid> LibraryIds { get; set; }

        /// <summary>
        /// Kept as a single string beside LibraryIds, so nothing here keeps the two in step when
        /// libraries are added or removed.
        /// </summary>
        public string LibraryNames { get; set; }

        /// <summary>
        /// Populated from Billing code of the Job
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Contents (Files/Family Names) We are auditing
        /// </summary>
        public List<Guid> ContentIds { get; set; }

        public FamilyCheckerJob()
        {
            // Only ContentIds is initialized here; LibraryIds stays null until assigned, so
            // callers must check it or set it before adding to it.
            ContentIds = new List<Guid>();
        }
    }

    /// <summary>
    /// There is no parameterless constructor, so each subcategory must be built with an id,
    /// category and name.
    /// </summary>
    public class FamilyCheckerSubCategoryDS
    {
        public string Id { get; set; }

        public string CategoryId { get; set; }

        public string Name { get; set; }

        //Subcategories will default to visible, this will help with older families that default to invisible and internal subcategories
        public bool Visible { get; set; } = true;

        public FamilyCheckerSubCategoryDS(string id, string categoryId, string name)
        {
            Id = id;
            CategoryId = categoryId;
            Name = name;
        }

        /// <summary>
        /// Use this overload to record a subcategory as invisible; the three-argument form always
        /// leaves Visible true.
        /// </summary>
        public FamilyCheckerSubCategoryDS(string id, string categoryId, string name, bool isVisible)
        {
            Id = id;
            CategoryId = categoryId;
            Name = name;
            Visible = isVisible;
        }
    }

    public class FamilyCheckerGroupedParameterTypeDS
    {
        public int ParameterTypeID { get; set; }

        public int ParameterGroupID { get; set; }

        /// <summary>
        /// Argument order is type first, then group; swapping them silently pairs a type with the
        /// wrong group, since both are plain ints.
        /// </summary>
        public FamilyCheckerGroupedParameterTypeDS(int typeId, int groupId)
        {
            ParameterTypeID = typeId;
            ParameterGroupID = groupId;
        }
    }

    public class FamilyCheckerGroupedSpecTypeIdDS
    {
        public string SpecTypeIdTypeIdVersionless { get; set; }

        public string GroupTypeIdTypeIdVersionless { get; set; }

        /// <summary>
        /// Same order as the parameter pairing, type first and group second, and both are plain
        /// strings, so a swap is not caught.
        /// </summary>
        public FamilyCheckerGroupedSpecTypeIdDS(string typeId, string groupId)
        {
            SpecTypeIdTypeIdVersionless = typeId;
            GroupTypeIdTypeIdVersionless = groupId;
        }
    }

    public class FamilyCheckerOptionDS
    {
        /// <summary>
        /// Name that displays on the website, Should never change unless we add a new option to FC and CH
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Value that will be referenced in the CFC Code. null or empty means no value is saved would lead us to think its a toggle
        /// otherwise it will be in the format of value1,value2,value3...
        /// 
        /// IgnoredStringTypes=Project_Information,Dimensions,View_Specific,Thermal_Properties,Forum_Text
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Stores name and value as given, with no check that the name matches a declared option.
        /// </summary>
        public FamilyCheckerOptionDS(string name, string value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Builds a toggle option whose Name is fixed at "ToggleOn" or "ToggleOff" by the flag,
        /// e.g. (true, null) gives Name "ToggleOn" with no Value.
        /// </summary>
        public FamilyCheckerOptionDS(bool isValid, string value)
        {
            if (isValid)
            {
                Name = "ToggleOn";
            }
            else
            {
                Name = "ToggleOff";
            }
            Value = value;
        }
    }
}

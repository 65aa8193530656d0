/*
 * Wraps a Revit family with its name and two binding lists, one of shared parameter mappings and
 * one of family parameters, which start empty and are filled elsewhere.
 */
namespace TELBEZO.RET.ParameterJammer
{
    using System.ComponentModel;
    using Autodesk.Revit.DB;

    public partial class RevitFamily
    {
        private string mName;
        internal Family mFamily;
        private BindingList<SharedParameterMapping> mSharedParamaterMappings;
        public BindingList<FamilyParameter> FamilyParameters;

        public string Name
        { get => mName;
          private set => mName = value;
        }

        public BindingList<SharedParameterMapping> SharedParamaterMappings
        { get => mSharedParamaterMappings;
          private set => mSharedParamaterMappings = value;
        }

        internal RevitFamily(Family family)
        {
            mFamily = family;

            // The name is copied once here, so a later rename of the family is not reflected.
            Name = family.Name;
            SharedParamaterMappings = new BindingList<SharedParameterMapping>();
            FamilyParameters = new BindingList<FamilyParameter>();
        }
    }
}

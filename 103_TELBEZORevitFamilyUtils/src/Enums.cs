using System;

namespace TELBEZO.Revit.FamilyUtils
{
    public enum ChangeCheckboxType
    {
        NoChange = 0,
       
        SetChecked = 1,
        
        SetUnchecked = 2
    };


    public enum FamilyHostTypes
    {
        NotHosted = -2,

        Unknown = -1,

        WallBased = 1,

        /// <summary>
        /// Implicit values follow WallBased: Floor 2, Ceiling 3, Roof 4, Face 5.
        /// </summary>
        FloorBased,

        CeilingBased,

        RoofBased,

        FaceBased
    };


    [Obsolete("This enum list is obsolete.  MaterialType is no longer supported.")]
    public enum MaterialType
    {
        Other = 0,

        Generic,

        Concrete,

        Steel,

        Wood
    };


    [Flags]
    public enum ParameterDefinitionTypes
    {
        /// <summary>
        /// -1 sets every bit, so testing Unknown for any flag succeeds.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// All is its own bit, not the union of BuiltIn, Family and Shared.
        /// </summary>
        All = 1,

        BuiltIn = 2,

        Family = 4,

        Shared = 8,

        // The names ParameterJammer (166) gives the same kinds (one meaning, two names): a query of all of a family's
        // parameters, a family (project) parameter, a shared and a built-in one.
        FamilyParameter = All,
        ProjectParameter = Family,
        SharedParameter = Shared,
        SharedParameterParameter = Shared,
        BuiltInParameter = BuiltIn
    };


    public enum TextCasing
    {
        NoChange = 0,

        AllUppercase = 1,

        AllLowercase = 2,

        TitleCase = 3
    };
}

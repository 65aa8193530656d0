using Autodesk.Revit.DB;

namespace TELBEZO.Revit.ProjectUtils
{
    public class ProjectParameter : ProjectParameterBase
    {
        /// <summary>
        /// The definition of the parameter.
        /// </summary>
        public InternalDefinition Definition { get; set; }

        /// <summary>
        /// The categories to which the parameter has been bound.
        /// </summary>
        public CategorySet CategorySet { get; private set; }

        /// <summary>
        /// The name of the parameter.
        /// </summary>
        public string Name;

        /// <summary>
        /// Is the shared status of this parameter known?
        /// </summary>
        public bool IsSharedStatusKnown;

        /// <summary>
        /// Is this parameter shared?
        /// If IsSharedStatusKnown is false, this setting is invalid.
        /// </summary>
        public bool IsShared;

        /// <summary>
        /// The Guid assigned to the parameter.
        /// </summary>
        public string GUID;

        /// <summary>
        /// Neither argument is null-checked; a null definition or binding throws
        /// NullReferenceException. Shared status and GUID are not filled here and keep their
        /// defaults, false and null.
        /// </summary>
        public ProjectParameter(InternalDefinition definition, ElementBinding elementBinding)
        {
            Definition = definition;
            Name = definition.Name;
            // Holds the binding's own CategorySet, so changes made to that set through the binding
            // are seen here.
            CategorySet = elementBinding.Categories;

            this.AllowVaryBetweenGroups = definition.VariesAcrossGroups;

            // Set before the try so a failed lookup leaves an explicit null rather than any
            // earlier value.
            this.GroupTypeId = null;
            try
            {
                // GetGroupTypeId may throw for some definitions; the exception is swallowed, so
                // GroupTypeId stays null and callers must treat null as an unknown group.
                this.GroupTypeId = definition.GetGroupTypeId();
            }
            catch (System.Exception)
            {
            }

            // Any binding that is not an InstanceBinding, such as a TypeBinding, is treated as
            // per-type, so IsInstance is false.
            this.IsInstance = elementBinding is InstanceBinding;
        }
    }

    public class ProjectParameterBase
    {
        /// <summary>
        /// The context in which the parameter will be used to hold unique data.
        /// If this is false, the parameter value will be the same on all elements to which the parameter is bound.
        /// If this is true, the parameter value can vary on each element.
        /// </summary>
        public bool IsInstance { get; set; }

        /// <summary>
        /// Can the value of the parameter vary between members of groups?
        /// </summary>
        public bool AllowVaryBetweenGroups { get; set; }

        /// <summary>
        /// The identifier of the group under which the parameter is listed.
        /// </summary>
        public ForgeTypeId GroupTypeId { get; set; }
    }

    public partial class NewSharedProjectParameterSettings : ProjectParameterBase
    {
        /// <summary>
        /// The external definition creation options that describe the parameter.
        /// </summary>
        public ExternalDefinitionCreationOptions Options { get; set; }

        /// <summary>
        /// The BIC indices of the categories to which to bind the new parameter. 
        /// </summary>
        public System.Collections.Generic.ICollection<BuiltInCategory> BuiltInCategories { get; set; }

        /// <summary>
        /// Carries everything needed to create and bind a new shared parameter, with the definition
        /// described by options rather than an existing element.
        /// </summary>
        public NewSharedProjectParameterSettings(
            ExternalDefinitionCreationOptions options,
            bool isInstance,
            bool allowVaryBetweenGroups,
            ForgeTypeId groupTypeId,
            System.Collections.Generic.ICollection<BuiltInCategory> categories)
        {
            // Only options is required; a null groupTypeId or categories collection is stored as
            // given.
            if (options is null) { throw new System.ArgumentNullException(nameof(options)); }

            this.Options = options;
            this.IsInstance = isInstance;
            this.AllowVaryBetweenGroups = allowVaryBetweenGroups;
            this.GroupTypeId = groupTypeId;
            this.BuiltInCategories = categories;
        }
    }

    /// <summary>
    /// Holds the definition and binding as found, without deriving the instance or group settings
    /// that ProjectParameter reads from them.
    /// </summary>
    public class ProjectParameterData1
    {
        /// <summary>
        /// The definition of the parameter.
        /// </summary>
        public Definition Definition { get; set; }

        /// <summary>
        /// The bindings of the parameter.
        /// </summary>
        public ElementBinding Binding;

        /// <summary>
        /// The name of the parameter.
        /// </summary>
        public string Name;

        /// <summary>
        /// Is the shared status of this parameter known?
        /// </summary>
        public bool IsSharedStatusKnown;

        /// <summary>
        /// Is this parameter shared?
        /// If IsSharedStatusKnown is false, this setting is invalid.
        /// </summary>
        public bool IsShared;

        /// <summary>
        /// The Guid of the parameter.
        /// </summary>
        public string GUID;
    }
}

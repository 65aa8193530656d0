/*
 * Bundles what is needed to create a new shared project parameter: the external definition
 * options, the categories to bind to, and the binding choices inherited from ProjectParameterBase.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.Revit.ProjectUtils
{
    public class NewSharedProjectParameterSettings : ProjectParameterBase
    {
        public ExternalDefinitionCreationOptions Options { get; set; }

        public ICollection<BuiltInCategory> BuiltInCategories { get; set; }

        public NewSharedProjectParameterSettings(ExternalDefinitionCreationOptions options,
            bool isInstance,
            bool allowVaryBetweenGroups,
            BuiltInParameterGroup parameterGroup,
            ICollection<BuiltInCategory> categories)
            : base()
        {
            // Only options is null-checked; categories may be null or empty and is stored as
            // given.
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            Options = options;
            IsInstance = isInstance;
            AllowVaryBetweenGroups = allowVaryBetweenGroups;
            ParameterGroup = parameterGroup;
            BuiltInCategories = categories;
        }
    }
}

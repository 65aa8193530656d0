/*
 * Holds the three inputs for adding one shared parameter to a family: the external definition, the
 * parameter group it goes into, and the instance flag. The constructor sets all three. Each
 * property reads or replaces its backing field with no checks.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyUtils
{
    internal partial class AddSharedParameterInfo
    {
        /// <summary>
        /// No argument is checked, so a null definition or group is stored as given and only shows
        /// up when a caller uses it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddSharedParameterInfo(ExternalDefinition definition, ForgeTypeId parameterGroup, bool isInstance)
        {
            this.definition = definition;
            this.parameterGroup = parameterGroup;
            this.isInstance = isInstance;

        }

        public ExternalDefinition Definition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return definition;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                definition = value;
            }
        }

        public bool IsInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isInstance;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                isInstance = value;
            }
        }

        public ForgeTypeId ParameterGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return parameterGroup;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                parameterGroup = value;
            }
        }

        /// <summary>
        /// The three backing fields have no invariants beyond what the constructor or setters last
        /// assigned.
        /// </summary>
        private ExternalDefinition definition;

        private bool isInstance;

        private ForgeTypeId parameterGroup;
    }
}

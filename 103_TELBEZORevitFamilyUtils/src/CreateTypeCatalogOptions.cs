/*
 * Carries the settings for building a type catalog from a family. It has flags for deleting the
 * family's types, including instance parameters, and sorting parameters and types alphabetically,
 * plus a text used to exclude parameters by name. It is a plain settings holder with no
 * validation, and the constructor supplies the defaults.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyUtils
{
    public class CreateTypeCatalogOptions
    {
        public bool DeleteTypesFromFamily
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return deleteTypesFromFamily;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                deleteTypesFromFamily = value;
            }
        }

        public bool IncludeInstanceParameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return includeInstanceParameters;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                includeInstanceParameters = value;
            }
        }

        public bool SortParametersAlphabetically
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return sortParametersAlphabetically;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                sortParametersAlphabetically = value;
            }
        }

        public bool SortTypesAlphabetically
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return sortTypesAlphabetically;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                sortTypesAlphabetically = value;
            }
        }

        /// <summary>
        /// The setter accepts any string, including null, which replaces the non-null default set
        /// in the constructor.
        /// </summary>
        public string ExcludeParametersWithNamesIncluding
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return excludeParametersWithNamesIncluding;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                excludeParametersWithNamesIncluding = value;
            }
        }

        /// <summary>
        /// Instance parameters are included and both sorts are on by default. DeleteTypesFromFamily
        /// is left at the field default of false, so it is the one option that must be switched on
        /// explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CreateTypeCatalogOptions()
        {
            includeInstanceParameters = true;
            sortParametersAlphabetically = true;
            sortTypesAlphabetically = true;
            // The exclusion text starts as an empty string rather than null, so code that reads
            // the default can call string methods on it without a null check.
            excludeParametersWithNamesIncluding = string.Empty;

        }

        /// <summary>
        /// Backing fields for the properties above; only the constructor gives any of them a
        /// non-default value.
        /// </summary>
        private bool deleteTypesFromFamily;

        private bool includeInstanceParameters;

        private bool sortParametersAlphabetically;

        private bool sortTypesAlphabetically;

        private string excludeParametersWithNamesIncluding;
    }
}

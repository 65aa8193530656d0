using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Provides functions that support virtual project parameters. 
    /// </summary>
    internal class ProjectVirtualParameterFunctions
    {
        #region ValueList functions

        /// <summary>
        /// Updates the acceptable values for virtual parameter names.  Used for Intelligent Property Grid list editing.
        /// </summary>
        /// <param name="includeKeyParameters">Pass in true to include key parameters that are not computed values.</param>
        /// <returns>Acceptable values for virtual parameter names.</returns>
        internal static List<string> updateVirtualProjectParameterNames(bool includeKeyParameters)
        {

            // The name list is built once on first call and cached in a static field, so later
            // calls reuse it even though the enum cannot change at run time; concurrent first
            // calls are not guarded.
            if (virtualProjectParameterNames == null)
            {
                virtualProjectParameterNames = new List<string>();
                foreach (ProjectVirtualParameter virtualProjectParameter in Enum.GetValues(typeof(ProjectVirtualParameter)))
                {
                    virtualProjectParameterNames.Add(getVirtualProjectParameterName(virtualProjectParameter));
                }
            }

            // Both branches hand back names from the cached list; with true the cached list itself
            // is returned, so a caller that edits it changes what every later call sees.
            if (includeKeyParameters)
            {
                return virtualProjectParameterNames;
            }
            else
            {
                // Building up a list of distinct names by iterating over the current list.
                List<string> newList = new List<string>();
                // Several enum members can yield the same cleaned name, so this copy keeps only
                // the first occurrence of each, in enum order.
                foreach (string item in virtualProjectParameterNames)
                {
                    if (!newList.Contains(item))
                    {
                        newList.Add(item);
                    }
                }

                return newList;
            }
        }

        /// <summary>
        /// Gets the real name, cleaned of project type identifiers, from the virtual property name.
        /// </summary>
        /// <param name="virtualProjectParameter">Virtual property/parameter.</param>
        /// <returns>The real name, cleaned of project type identifiers, from the virtual property name.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string getVirtualProjectParameterName(ProjectVirtualParameter virtualProjectParameter)
        {
            // Example: a member named "Area_Gross-Area" becomes "Gross Area"; text up to and
            // including the first underscore is dropped and hyphens become spaces.
            string virtualProjectParameterName = virtualProjectParameter.ToString();
            // With no underscore IndexOf returns -1, so Substring(0) keeps the whole name.
            int propertyCategoryDividerIndex = virtualProjectParameterName.IndexOf('_');
            return virtualProjectParameterName.Substring(propertyCategoryDividerIndex + 1).Replace(Common.HYPHEN_CHARACTER, Common.SPACE_CHARACTER);
        }

        /// <summary>
        /// Keeps track of the acceptable values for virtual parameter names.  Used for Intelligent Property Grid list editing.
        /// </summary>
        internal static List<string> virtualProjectParameterNames;

        #endregion
    }
}

using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.IO;

namespace TELBEZO.Revit.FamilyUtils
{
    /// <summary>
    /// This class is used to get family definitions nested as .rfa files within a family.
    /// </summary>
    /// <remarks>
    /// This class is used to get family definitions nested as .rfa files within a family.
    /// <para />
    /// There's no proven way to determine whether an element type in a family level definition is there because it was nested.
    /// <para />
    /// Nested families are typically renamed, with the source family filename name prepended with the 
    /// nesting family path/name.
    /// <para />
    /// This method checks those names and if the prepended family name string fits, then it indicates a higher probability
    /// that the family-level element type is there because of nesting.
    /// <para />
    /// Why return family symbols associated to families?  Because the DB.Family class is significant in Revit.
    /// </remarks>
    public class NestedFamilyFunctions
    {
        /// <summary>
        /// Constructs a new instance of this class
        /// </summary>
        /// <param name="authorizationKey">Authorization pass phrase.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public NestedFamilyFunctions(string authorizationKey)
        {
            // Authorization runs before any other work, so an instance built with a rejected key
            // never reaches the family methods through this constructor.
            Common.AuthorizeUsingLegacyKey(authorizationKey);
        }

        /// <summary>
        /// Constructs a new instance of this class with the specified document already associated.
        /// <para />
        /// When this method is used, any method called that uses this document will not need to be passed the document.
        /// </summary>
        /// <param name="authorizationKey">Authorization pass phrase</param>
        /// <param name="document">Document to set as operating document in class</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NestedFamilyFunctions(string authorizationKey, Document document)
        {
            // The document is stored for the add-in lifetime only after authorization, so a failed
            // key leaves no document set.
            Common.AuthorizeUsingKey(authorizationKey);
            Common.SetDocumentForAddInLifetime(document);
        }

        /// <summary>
        /// Constructs a new instance of this class
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NestedFamilyFunctions()
        {
            // This constructor takes no key and relies on the unlocked authorization path instead.
            Authorization.AuthorizeUnLocked();
        }

        /// <param name="hostFamilyDocument">The document to get nested data from - this document must represent a family document.</param>
        /// <remarks>
        /// Gets a list of potential nested families.
        /// <para />
        /// This method does not determine if the found families are actually nested, only whether there's a reasonable chance that the 
        /// family was nested.  As suggested, none of those families may be nested, but they are a candidate.
        /// </remarks>
        /// <returns>
        /// A list of candidate nested families.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Family> GetNestedFamilyDefinitions(Document hostFamilyDocument)
        {
            // A null filter disables name filtering, so this returns every candidate family in the
            // document.
            return this.GetFilteredNestedFamilyDefinitions(hostFamilyDocument, null, false);
        }

        /// <summary>
        /// Gets a list of candidate nested families
        /// </summary>
        /// <param name="hostFamilyDocument"> The Autodesk.Revit.DB.Document associated to the family</param>
        /// <param name="familyFileNameFilter">The family name to use as a filter on the nested family names</param>
        /// <param name="caseSensitiveFiltering">Determines whether or not the filter is applied case sensitively</param>
        /// <remarks>
        /// This method does not determine if the found families are actually nested, only whether there's a reasonable chance that the 
        /// family was nested.  As suggested, none of those families may be nested, but they are a candidate.
        ///</remarks>
        /// <returns>A list of candidate nested families.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Family> GetFilteredNestedFamilyDefinitions(Document hostFamilyDocument, string familyFileNameFilter, bool caseSensitiveFiltering)
        {
            //  Validates whether or not the the hostFamilyDocument (passed in) is a family document.
            Common.GetHelperFunctions().ValidateFamilyDocument(hostFamilyDocument);

            //  List of Family.
            List<Family> familyDefinitions = new List<Family>();

            //  Cleans the familyFileNameFilter if it's a file path.
            if (string.IsNullOrWhiteSpace(familyFileNameFilter) == false && familyFileNameFilter.EndsWith(".rfa", StringComparison.InvariantCultureIgnoreCase) == true)
                familyFileNameFilter = Path.GetFileNameWithoutExtension(familyFileNameFilter);

            //  New filtered element collector.
            FilteredElementCollector collectorOfFamilies = new FilteredElementCollector(hostFamilyDocument);
            // Only Family elements are collected; nothing here checks that a family was actually
            // nested, so every family the collector yields is a candidate and the name filter is
            // the only narrowing step.
            collectorOfFamilies.OfClass(typeof(Family));

            //  Iterates through the List<Family>.
            foreach (Family family in collectorOfFamilies)
            {
                //  If the family element name contains the family name.
                if (this.ContainsText(family.Name, familyFileNameFilter, caseSensitiveFiltering) == false) 
                    continue;

                // A null, empty or blank filter makes ContainsText return true, so every family in
                // the document is returned; a family with a blank name is always skipped, filter
                // or not.
                familyDefinitions.Add(family);
            }

            //  Returns the List<Family>.
            return familyDefinitions;
        }

        /// <summary>
        /// Gets the family definition associated with the exactly named family.
        /// </summary>
        /// <param name="hostFamilyDocument">Family document to get the nested families.</param>
        /// <param name="exactFamilyName">The exact name of the Family.  Trims extraneous trailing extensions.</param>
        /// <remarks>
        /// Finds the candidate nested Family object with the specified name.
        /// <para />
        /// Returns null if it does not exist.
        /// </remarks>
        /// <returns>The candidate nested Family, or null.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Family GetNestedFamilyDefinition(Document hostFamilyDocument, string exactFamilyName)
        {
            //  Validates whether or not the the hostFamilyDocument (passed in) is a family document.
            Common.GetHelperFunctions().ValidateFamilyDocument(hostFamilyDocument);
            
            //  If the exactFamilyName is null, empty, or just spaces.
            if (string.IsNullOrEmpty(exactFamilyName) || string.IsNullOrEmpty(exactFamilyName.Trim()) == true) 
                return null;

            //  Gets the file name from the family.
            exactFamilyName = Path.GetFileName(exactFamilyName);

            //  If the exactFamilyName ends with one of those extensions, then it trims the file.
            if (exactFamilyName.EndsWith(".rfa") == true || exactFamilyName.EndsWith(".rfam") == true || exactFamilyName.EndsWith(".adsklib") == true)
                exactFamilyName = Path.GetFileNameWithoutExtension(exactFamilyName);

            //  Iterates through a List of all candidate families, looking for the input family name.
            foreach (Family family in this.GetFilteredNestedFamilyDefinitions(hostFamilyDocument, exactFamilyName, true))
            {
                //  If the element name is the same as the input family name.
                if (family.Name == exactFamilyName) 
                    return family;
            }

            //  Returns null if not found.
            return null;
        }

        /// <summary>
        /// Gets the type definition associated with a candidate nested family.
        /// </summary>
        /// <param name="hostFamilyDocument">Document to get all nested families.</param>
        /// <param name="nestedFamilyNameAndTypeName"> Name of the candidate Family object and name of the Family element type.</param>
        /// <remarks>
        /// <b>nestedFamilyNameAndTypeName</b> is expected to contain both the nested family name and the nested type name, separated by a colon (:).
        /// <para />
        /// i.e.
        /// <code>Speaker 8 Inch Round : Type 1</code>        
        ///</remarks>
        /// <returns>The FamilySymbol representing a type in the nested Family.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ElementType GetNestedFamilyTypeDefinition(Document hostFamilyDocument, string nestedFamilyNameAndTypeName)
        {
            //  Validates whether or not the the hostFamilyDocument (passed in) is a family document.
            Common.GetHelperFunctions().ValidateFamilyDocument(hostFamilyDocument);

            //  The nested family name to find.
            string nestedFamilyName = string.Empty;
            //  The nested type name to find.
            string nestedTypeName = string.Empty;
            //  The index of the colon.
            int colonIndex = int.MinValue;
            //  A reference to the found nested family.
            Family foundNestedFamily = null;

            //  If the nestedFamilyNameAndTypeName is null or empty.
            if (string.IsNullOrEmpty(nestedFamilyNameAndTypeName) || string.IsNullOrEmpty(nestedFamilyNameAndTypeName.Trim()))
            {
                //  Throws exception
                throw new ArgumentNullException("nestedFamilyNameAndTypeName");
            }
            
            //  Asks for index of ':'
            colonIndex = nestedFamilyNameAndTypeName.IndexOf(':');

            //  If the index is less than zero.
            if (colonIndex < 0)
            {
                // With no colon the whole text serves as both family name and type name, so
                // "Speaker" only matches a type also named "Speaker" inside a family named
                // "Speaker"; unlike the colon branch, this text is not trimmed here, though the
                // family lookup later strips the file name down and the type comparison still sees
                // any surrounding spaces.
                nestedFamilyName = nestedFamilyNameAndTypeName;
                nestedTypeName = nestedFamilyNameAndTypeName;
            }
            
            //  Otherwise.
            else
            {
                //  Assigns string vars based on index of ':'
                nestedFamilyName = nestedFamilyNameAndTypeName.Substring(0, colonIndex).Trim();
                // Only the first colon splits the text, so "A : B : C" looks for family "A" and
                // type "B : C"; an empty part such as ": Type 1" gives an empty family name, for
                // which the family lookup returns null and this method returns null.
                nestedTypeName = nestedFamilyNameAndTypeName.Substring(colonIndex + 1).Trim();
            }

            //  Gets the nestedFamilyName.
            foundNestedFamily = this.GetNestedFamilyDefinition(hostFamilyDocument, nestedFamilyName);

            //  If the foundNestedFamily is not null.
            if (foundNestedFamily != null)
            {
                //  Iterates through all element types in the foundNestedFamily.
                foreach (ElementType elementType in Common.GetHelperFunctions().GetFamilySymbols(foundNestedFamily))
                {
                    //  If the element type name equals the nestedTypeName.
                    if (elementType.Name == nestedTypeName)
                        return elementType;
                }
            }

            // Reached both when no family matched and when the family had no type of that exact,
            // case-sensitive name; callers cannot tell the two apart from the result.
            return null;
        }

        /// <summary>
        /// Determines whether or not the source string contains the test-for string.
        /// </summary>
        /// <param name="source">Source string to check.</param>
        /// <param name="test">Test-for string to check.</param>
        /// <param name="caseSensitive">Determines whether or not to use case sensitive comparison (i.e. .Contains(..))</param>
        /// <remarks>This method avoids .ToLower() as per best practices for a reason pertaining to European/Turkish character comparisons!</remarks>
        /// <returns>
        /// True or False
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ContainsText(string source, string test, bool caseSensitive)
        {
            //  If the source is null, empty or just spaces.
            if (string.IsNullOrWhiteSpace(source) == true) 
                return false;

            //  If the test-for string is null, empty or just spaces.
            if (string.IsNullOrWhiteSpace(test) == true) 
                return true;

            //  If the comparison is not case-sensitive.
            if (caseSensitive == false)
            {
                // Upper-casing with the invariant culture keeps the comparison independent of the
                // current culture, so "file" and "FILE" match the same way on every machine, e.g.
                // "Door_Panel" against "panel" becomes "DOOR_PANEL" containing "PANEL".
                source = source.ToUpperInvariant();
                test = test.ToUpperInvariant();
            }

            //  Returns true or false if contains.
            return source.Contains(test);
        }
    }
}

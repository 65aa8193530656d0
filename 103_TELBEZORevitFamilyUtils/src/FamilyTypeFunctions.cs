using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TELBEZO.Revit.FamilyUtils
{
    /// <summary>
    /// This class provides specific utilities specific to family documents in Revit.
    /// </summary>
    public class FamilyTypeFunctions
    {
        /// <summary>
        /// This constructor is obsolete, and will be removed in a future version.  Please use another constructor.
        /// </summary>
        /// <param name="authorizationKey">Authorization key for this assembly.</param>
        [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public FamilyTypeFunctions(string authorizationKey)
        {
            // The legacy key check is the only thing this constructor does; no main document is
            // recorded.
            Common.ValidateAuthorizationKeyLegacy(authorizationKey);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="authorizationKey">Authorization key for this assembly.</param>
        /// <param name="document">The main Revit document.</param>
        public FamilyTypeFunctions(string authorizationKey, Autodesk.Revit.DB.Document document)
        {
            // The key is validated before the main document is stored, so a rejected key leaves
            // the stored document unchanged.
            Common.ValidateAuthorizationKey(authorizationKey);
            Common.SetMainDocument(document);
        }

        /// <summary>
        /// Constructor.  This constructor checks the client side authorization.
        /// </summary>
        public FamilyTypeFunctions()
        {
            Authorization.CheckClientAuthorization();
        }

        /// <summary>
        /// This method returns the first defined Family Type.
        /// </summary>
        /// <param name="openedFamilydocument">A reference to the document that contains FamilyManager.
        /// This should be a family document opened within the context of
        /// an active Revit session within the Revit UI.</param>
        /// <returns>The "Family Type" context from which to
        /// manipulate the currently loaded type in the family, or null if there are no types
        /// defined in the family.
        /// </returns>
        public Autodesk.Revit.DB.FamilyType GetFirstNamedFamilyType(Autodesk.Revit.DB.Document openedFamilydocument)
        {
            //Validate current document.  Throws exception if not valid.
            Common.StaticFamilyFunctions.ValidateFamilyDocument(openedFamilydocument);

            // Only the first type in FamilyManager.Types is examined: if it has a blank name the
            // result is null even when later types have names.
            Autodesk.Revit.DB.FamilyType retFamilyType = null;
            foreach (Autodesk.Revit.DB.FamilyType familyType in
                openedFamilydocument.FamilyManager.Types)
            {
                if (string.IsNullOrWhiteSpace(familyType.Name) == true)
                {
                    //No types with valid names
                    break;
                }

                //Found a type with a valid name.
                retFamilyType = familyType;
                break;
            }

            return retFamilyType;
        }

        /// <summary>
        /// This method returns the first defined Family Type.
        /// </summary>
        /// <param name="openedFamilydocument">A reference to the document that contains FamilyManager.
        /// This should be a family document opened within the context of
        /// an active Revit session within the Revit UI.</param>
        /// <returns>The "Family Type" context from which to
        /// manipulate the currently loaded type in the family, or null if there are no types
        /// defined in the family.
        /// </returns>
        public Autodesk.Revit.DB.FamilyType GetFirstFamilyType(Autodesk.Revit.DB.Document openedFamilydocument)
        {
            //Validate current document.  Throws exception if not valid.
            Common.StaticFamilyFunctions.ValidateFamilyDocument(openedFamilydocument);

            // Unlike GetFirstNamedFamilyType, a type with a blank name is returned; null comes
            // back only when the family has no types.
            Autodesk.Revit.DB.FamilyType retFamilyType = null;
            foreach (Autodesk.Revit.DB.FamilyType familyType in
                openedFamilydocument.FamilyManager.Types)
            {
                if (familyType != null)
                {
                    return familyType;
                }
            }

            return retFamilyType;
        }

        /// <summary>
        /// This method returns all Family Types
        /// </summary>
        /// <param name="openedFamilydocument">A reference to the document that contains FamilyManager.
        /// This should be a family document opened within the context of
        /// an active Revit session within the Revit UI.</param>
        /// <param name="sortAlphabeticallyByTypeName">True if we should sort the family types alphabetically
        /// by TypeName.</param>
        /// <param name="includeUnnamedTypesWhenNotSorting">True if we should include family types with no names
        /// in the result list.  </param>
        /// <returns>The list of the "Family Types".
        /// </returns>
        public List<Autodesk.Revit.DB.FamilyType> GetAllFamilyTypes(Autodesk.Revit.DB.Document openedFamilydocument, bool sortAlphabeticallyByTypeName, bool includeUnnamedTypesWhenNotSorting)
        {
            //Validate current document.  Throws exception if not valid.
            Common.StaticFamilyFunctions.ValidateFamilyDocument(openedFamilydocument);

            //Return Result
            List<Autodesk.Revit.DB.FamilyType> retCollection = new List<Autodesk.Revit.DB.FamilyType>();

            // SortedList orders keys with the default string comparer, which depends on the
            // current culture and is case sensitive, so "a" and "A" are separate keys.
            SortedList<string, Autodesk.Revit.DB.FamilyType> sortedTypes = new SortedList<string, Autodesk.Revit.DB.FamilyType>();
            foreach (Autodesk.Revit.DB.FamilyType familyType in
                openedFamilydocument.FamilyManager.Types)
            {
                // Unnamed types are never added to the sorted list, so
                // includeUnnamedTypesWhenNotSorting has effect only when sorting is off.
                if (string.IsNullOrWhiteSpace(familyType.Name) == false)
                {
                    if (sortAlphabeticallyByTypeName == true)
                    {
                        // When two types share a name, only the first one met is kept in the
                        // sorted result; the unsorted list keeps both.
                        if (sortedTypes.ContainsKey(familyType.Name) == false)
                        {
                            sortedTypes.Add(familyType.Name, familyType);
                        }
                    }
                    else
                    {
                        retCollection.Add(familyType);
                    }
                }
                else
                {
                    if (includeUnnamedTypesWhenNotSorting == true)
                    {
                        retCollection.Add(familyType);
                    }
                }
            }

            if (sortAlphabeticallyByTypeName == true)
            {
                return sortedTypes.Values.ToList();
            }
            else
            {
                return retCollection;
            }
        }

        /// <summary>
        /// This method deletes all family types except the first named one.  If there is no named type,
        /// a new type is created and kept.
        /// </summary>
        /// <param name="openedFamilyDocument">A reference to the document that contains FamilyManager.
        /// This should be a family document opened within the context of
        /// an active Revit session within the Revit UI.</param>
        /// <returns>The only remaining family type.</returns>
        public Autodesk.Revit.DB.FamilyType DeleteAllButTheFirstType(Autodesk.Revit.DB.Document openedFamilyDocument)
        {
            //Validate current document.  Throws exception if not valid.
            Common.StaticFamilyFunctions.ValidateFamilyDocument(openedFamilyDocument);

            //Get the first family type
            Autodesk.Revit.DB.FamilyType retFamilyType = GetFirstNamedFamilyType(openedFamilyDocument);

            //If there are no types, create one named after the family
            if (retFamilyType == null)
            {
                //Try to determine the name of the currently loading Family
                string familyName = string.Empty;
                // PathName is empty for an unsaved family, which gives an empty name and leads to
                // the fallback name below.
                try
                {
                    familyName = Path.GetFileNameWithoutExtension(openedFamilyDocument.PathName);
                }
                catch
                {
                    //Do not log      
                }
                if (string.IsNullOrWhiteSpace(familyName) == true)
                {
                    familyName = EncryptedStrings.Get(5422);
                }

                // NewType changes the document, so the caller needs an open transaction; it throws
                // if the name is already in use.
                retFamilyType = openedFamilyDocument.FamilyManager.NewType(familyName);
            }

            //Get a list of types to delete.
            List<Autodesk.Revit.DB.FamilyType> typesToDelete = new List<Autodesk.Revit.DB.FamilyType>();
            foreach (Autodesk.Revit.DB.FamilyType familyType in
                openedFamilyDocument.FamilyManager.Types)
            {
                // Matching is by name, so any other type sharing the kept type's name survives,
                // and unnamed types are never deleted.
                if (familyType.Name != retFamilyType.Name && string.IsNullOrWhiteSpace(familyType.Name) == false)
                {
                    typesToDelete.Add(familyType);
                }
            }

            //Set each type to be deleted and actually delete
            //The reason for a two pass method is to avoid Revit error from deleting item in a foreach
            foreach (Autodesk.Revit.DB.FamilyType ft in typesToDelete)
            {
                // DeleteCurrentType works only on the current type, so each one must be made
                // current before it is deleted.
                openedFamilyDocument.FamilyManager.CurrentType = ft;
                openedFamilyDocument.FamilyManager.DeleteCurrentType();
            }

            //Return type
            if (retFamilyType != null)
            {
                // Making the kept type current afterwards leaves the family on a type that still
                // exists.
                openedFamilyDocument.FamilyManager.CurrentType = retFamilyType;
            }
            return retFamilyType;
        }
    }
}

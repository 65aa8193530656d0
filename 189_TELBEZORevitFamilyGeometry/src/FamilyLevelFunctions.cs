/*
 * Looks up, creates and selects family types in an open family document through its FamilyManager.
 * GetFamilyType is the core search by exact name. FamilyTypeExists calls it without creating or
 * switching types. GetCurrentFamilyType falls back to it when the document has types but none is
 * current. Every static method validates the document first, either directly or through
 * GetFamilyType, and the constructor only checks the authorization key.
 */
using Autodesk.Revit.DB;
using System;

namespace TELBEZO.Revit.FamilyGeometry
{
  public class FamilyLevelFunctions
  {
    private const string TypeNameParameterName = "Unreadable parameter name.";
    private const string TypeNameToUseParameterName = "Unreadable parameter name.";
    private const string NoFamilyTypesMessage = "Unreadable message text.";
    private const string NoCurrentFamilyTypeMessage = "Unreadable message text.";

    /// <summary>
    /// Throws unless the key passes Common.ValidateAuthorizationKey; the instance holds no state.
    /// </summary>
    public FamilyLevelFunctions(string authorizationKey)
    {
      TELBEZO.Revit.FamilyGeometry.Common.ValidateAuthorizationKey(authorizationKey);
    }
    public static Autodesk.Revit.DB.FamilyType GetFamilyType(Autodesk.Revit.DB.Document document, string typeName, bool createTypeIfNotFound, bool setTypeNameToBeCurrentIfFound)
    {
      TELBEZO.Revit.FamilyGeometry.Common.ValidateFamilyDocument(document);
      // A blank name throws here, before any search or type creation.
      if (string.IsNullOrWhiteSpace(typeName))
      {
        throw new System.ArgumentNullException(TypeNameParameterName);
      }
      foreach (Autodesk.Revit.DB.FamilyType familyType in document.FamilyManager.Types)
      {
        // The name match is exact and case-sensitive, and the first match ends the search.
        if (familyType.Name == typeName)
        {
          if (setTypeNameToBeCurrentIfFound)
          {
            document.FamilyManager.CurrentType = familyType;
          }
          return familyType;
        }
      }
      if (createTypeIfNotFound)
      {
        // NewType leaves the new type current, so the previous current type is saved and put back
        // unless the caller asked for the named type to be current. With no previous type, the new
        // one stays current. Both steps change the document and so need an open transaction.
        Autodesk.Revit.DB.FamilyType previousType = document.FamilyManager.CurrentType;
        Autodesk.Revit.DB.FamilyType newType = document.FamilyManager.NewType(typeName);
        if (!setTypeNameToBeCurrentIfFound && previousType != null)
        {
          document.FamilyManager.CurrentType = previousType;
        }
        return newType;
      }
      // The type was not found and creation was not requested, so null signals that it is absent.
      return null;
    }
    public static bool FamilyTypeExists(Autodesk.Revit.DB.Document openedFamilyDocument, string typeNameToFind)
    {
      bool exists = false;
      // Passing false twice means the lookup neither creates a type nor changes the current one,
      // but an invalid document or a blank name still throws.
      if (GetFamilyType(openedFamilyDocument, typeNameToFind, false, false) != null)
      {
        exists = true;
      }
      return exists;
    }
    public static Autodesk.Revit.DB.FamilyType GetCurrentFamilyType(Autodesk.Revit.DB.Document document, string typeNameToUseIfNotSet, bool createTypeNameToUseIfNotFound)
    {
      Autodesk.Revit.DB.FamilyType currentType = null;
      TELBEZO.Revit.FamilyGeometry.Common.ValidateFamilyDocument(document);
      // With no types at all, this either creates the fallback type and returns it or throws. The
      // fallback name is checked for blankness here only on this path.
      if (document.FamilyManager.Types.IsEmpty)
      {
        if (createTypeNameToUseIfNotFound)
        {
          if (string.IsNullOrWhiteSpace(typeNameToUseIfNotSet))
          {
            throw new System.ArgumentNullException(TypeNameToUseParameterName);
          }
          return document.FamilyManager.NewType(typeNameToUseIfNotSet);
        }
        throw new System.Exception(NoFamilyTypesMessage);
      }
      currentType = document.FamilyManager.CurrentType;
      // Types exist but none is current, so the fallback name is looked up, created if allowed,
      // and made current. With types A and B, no current type and fallback B, the result is B, now
      // current. With fallback C and creation off, the result is null, which leads to the
      // exception below. A blank fallback throws ArgumentNullException from GetFamilyType.
      if (currentType == null)
      {
        currentType = GetFamilyType(document, typeNameToUseIfNotSet, createTypeNameToUseIfNotFound, true);
      }
      if (currentType == null)
      {
        throw new System.Exception(NoCurrentFamilyTypeMessage);
      }
      return currentType;
    }
  }
}

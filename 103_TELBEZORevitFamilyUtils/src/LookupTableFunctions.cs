/*
 * Wraps the family size-table manager of a family document to import, delete, list, fetch and
 * export lookup tables. Every method first obtains the manager for the family's owner, creating
 * one when the document has none, so callers never handle a missing manager. The import, delete
 * and export methods report outcomes through the passed-in event logger rather than by return
 * value, and catch any exception inside their work so that only bad arguments reach the caller.
 * Import and delete set the caller's ref flag to true when they change the document but never
 * reset it, so one flag can gather results across several calls.
 */
using Autodesk.Revit.DB;
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TELBEZO.Revit.FamilyUtils
{
  // Functions supporting activities around Lookup Tables
  public class LookupTableFunctions
  {
    /// <summary>
    /// Takes only the key and passes it to Common; unlike the two-argument constructor it gives
    /// Common no document.
    /// </summary>
    [Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
    public LookupTableFunctions(string authorizationKey)
      : base()
    {
      Common.SetAuthorizationKeyProvided(authorizationKey);
    }

    /// <summary>
    /// Passes both the authorization key and the working document to Common before any method is
    /// called.
    /// </summary>
    public LookupTableFunctions(string authorizationKey, Document document)
     : base()
    {
      Common.SetAuthorizationKeyProvided(authorizationKey);
      Common.SetDocument(document);
    }

    /// <summary>
    /// Sets nothing on Common and only records an access entry under a fixed identifier string.
    /// </summary>
    public LookupTableFunctions()
      : base()
    {
      Authorization.LogAccess("JDO", "TELBEZO.Revit.FamilyUtils.Version.2024.x.x.x.LookupTableFunctions");
    }

    /// <summary>
    /// Imports a lookup table file into the family, replacing a table of the same name, and logs
    /// the outcome; anyChangesMade becomes true only when the import reports no error.
    /// </summary>
    public void ImportLookupTable(Document familyDocument
      , string lookupTableFullFileName
      , ref Boolean anyChangesMade
      , EventLoggingDSFunctions elf
      , bool logOnlyErrors = false)
    {
      Common.GetInstance().ValidateFamilyDocument(familyDocument);

      // These checks sit outside the try block, so they throw to the caller instead of being
      // logged like failures inside it.
      if (familyDocument == null) throw new System.ArgumentNullException("Expects familyDocument");
      if (!familyDocument.IsFamilyDocument) throw new Exception("Expects a Family document");
      if (String.IsNullOrWhiteSpace(lookupTableFullFileName)) throw new System.ArgumentNullException("Expects lookupTableFullFileName");
      if (elf == null) throw new System.ArgumentNullException("Expects elf");

      String eventTextToAdd;
      String lastProcedureCalled = "ImportLookupTable";

      // Used for error logging only
      String fileName = Path.GetFileName(lookupTableFullFileName);

      // Whether the table already existed must be read before ImportSizeTable runs, because once
      // the import succeeds a table with that name exists either way.
      Boolean tableAlreadyExists = false;
      try
      {
        // A null manager means the family has none yet, so one is created and fetched again; the
        // same three steps open every method below.
        FamilySizeTableManager currFamilySizeTableManager = FamilySizeTableManager.GetFamilySizeTableManager(familyDocument,
                                  familyDocument.OwnerFamily.Id);

        if (currFamilySizeTableManager == null)
        {
          FamilySizeTableManager.CreateFamilySizeTableManager(familyDocument, familyDocument.OwnerFamily.Id);
          currFamilySizeTableManager = FamilySizeTableManager.GetFamilySizeTableManager(familyDocument,
                                  familyDocument.OwnerFamily.Id);
        }

        // Filled in by ImportSizeTable; its error type selects the switch branch below, and its
        // header text, column index and row index feed the warning messages.
        FamilySizeTableErrorInfo famSizeTblErrorInfo = new FamilySizeTableErrorInfo();

        // For a path of Tables\Pipes.csv the table name is Pipes, while fileName above is
        // Pipes.csv.
        string lookupTableName = System.IO.Path.GetFileNameWithoutExtension(lookupTableFullFileName);
        if (currFamilySizeTableManager.HasSizeTable(lookupTableName))
        {
          tableAlreadyExists = true;
        }
        else
        {
          tableAlreadyExists = false;
        }

        // Import problems come back through the error info rather than as exceptions, so a failed
        // import still continues to the switch.
        currFamilySizeTableManager.ImportSizeTable(familyDocument, lookupTableFullFileName, famSizeTblErrorInfo);

        FamilySizeTableErrorType famSizeError = famSizeTblErrorInfo.FamilySizeTableErrorType;


        // No default branch: an error type not matched by a case logs nothing and leaves
        // anyChangesMade unchanged.
        switch (famSizeError)
        {
          case FamilySizeTableErrorType.NoError:
            {
              // Set before the logging check, so logOnlyErrors suppresses the success message but
              // never the change flag.
              anyChangesMade = true;
              if (!logOnlyErrors)
              {
                eventTextToAdd = string.Format("Successful Import of Lookup Table from file: {0}", fileName);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Important, eventTextToAdd, lastProcedureCalled);
              }
              // Notify the family author that an existing Lookup Table was overwritten.
              if (tableAlreadyExists)
              {
                // Informational notes about overwriting are logged even when logOnlyErrors is
                // true, because that check does not enclose this block.
                eventTextToAdd = string.Format("NOTE: Although the Lookup Table {0} was successfully overwritten, the family reference set file DOES NOT need updating because the table name has not changed.",
                  lookupTableName);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Informational, eventTextToAdd, lastProcedureCalled);
              }
              break;
            }
          // From here on, failure messages name the full path, whereas success and exception
          // messages use only the file name.
          case FamilySizeTableErrorType.InvalidFileReference:
            {
              eventTextToAdd = string.Format("Unsuccessful Import of Lookup Table from file: {0} because the file does not contain valid headers.  See corresponding warning file.",
                                            lookupTableFullFileName);
              elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, eventTextToAdd, lastProcedureCalled);

              break;
            }
          case FamilySizeTableErrorType.InvalidColumnIndex:
            {
              eventTextToAdd = string.Format("Unsuccessful Import of Lookup Table due to invalid Column Index in file: {0}", lookupTableFullFileName);
              elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, eventTextToAdd, lastProcedureCalled);
              break;
            }
          case FamilySizeTableErrorType.InvalidHeaderText:
            {
              eventTextToAdd = string.Format("Unsuccessful Import of Lookup Table due to invalid format in headers in file: {0}", lookupTableFullFileName);
              elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, eventTextToAdd, lastProcedureCalled);
              break;
            }
          case FamilySizeTableErrorType.InvalidHeaderParameter:
            {
              // Uses the header text reported by the import to name the rejected header.
              eventTextToAdd = string.Format("Unsuccessful Import of Lookup Table from file: {0} which contains an invalid header {1}.",
                                            lookupTableFullFileName, famSizeTblErrorInfo.InvalidHeaderText);
              elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, eventTextToAdd, lastProcedureCalled);
              break;
            }
          case FamilySizeTableErrorType.InvalidHeaderColumnMismatch:
            {
              // Placeholder {1} receives the header text and {2} the column index, so the
              // arguments are not in placeholder order.
              eventTextToAdd = string.Format("Unsuccessful Import of Lookup Table from file: {0} due to columns {2} that contain an invlaid header {1}.",
                                            lookupTableFullFileName, famSizeTblErrorInfo.InvalidHeaderText, famSizeTblErrorInfo.InvalidColumnIndex);
              elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, eventTextToAdd, lastProcedureCalled);
              break;
            }
          case FamilySizeTableErrorType.InvalidRow:
            {
              // The row index comes from the error info.
              eventTextToAdd = string.Format("Unsuccessful Import of Lookup Table from file: {0}, due to row {1} containing invalid values.",
                                              lookupTableFullFileName, famSizeTblErrorInfo.InvalidRowIndex);
              elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, eventTextToAdd, lastProcedureCalled);
              break;
            }
        }


      }
      catch (Exception ex)
      {
        // Any exception in the work above is logged as a warning with its stack trace and not
        // rethrown, so the caller sees a normal return.
        eventTextToAdd = String.Format("Unsuccessful Import of Lookup Table from file: {0} due to exception {1}.", fileName, ex.Message);
        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, eventTextToAdd, lastProcedureCalled, ex.StackTrace);
      }

    }



    /// <summary>
    /// Removes the named table if present; a missing name is logged as informational rather than
    /// treated as an error, and anyChangesMade stays as it was.
    /// </summary>
    public void DeleteLookupTable(Document familyDocument
      , String lookupTableName
      , ref Boolean anyChangesMade
      , EventLoggingDSFunctions elf
      , bool logOnlyErrors = false)
    {
      Common.GetInstance().ValidateFamilyDocument(familyDocument);
      if (String.IsNullOrWhiteSpace(lookupTableName)) throw new System.ArgumentNullException("Expects lookupTableName");
      if (elf == null) throw new System.ArgumentNullException("Expects elf");

      String eventTextToAdd;
      String lastProcedureCalled = "DeleteLookupTable";

      try
      {
        FamilySizeTableManager currFamilySizeTableManager = FamilySizeTableManager.GetFamilySizeTableManager(familyDocument,
                                      familyDocument.OwnerFamily.Id);

        if (currFamilySizeTableManager == null)
        {
          FamilySizeTableManager.CreateFamilySizeTableManager(familyDocument, familyDocument.OwnerFamily.Id);
          currFamilySizeTableManager = FamilySizeTableManager.GetFamilySizeTableManager(familyDocument,
                                  familyDocument.OwnerFamily.Id);
        }


        // Checking first keeps RemoveSizeTable from being called for a name the manager does not
        // hold.
        if (currFamilySizeTableManager.HasSizeTable(lookupTableName) == false)
        {
          eventTextToAdd = string.Format("Did not delete Lookup Table {0} becuase no Lookup Table with that name exists in this familyDocument.", lookupTableName);
          elf.AddEventForCurrentUserAndComputer(SeverityLevel.Informational, eventTextToAdd, lastProcedureCalled);
        }
        else
        {
          currFamilySizeTableManager.RemoveSizeTable(lookupTableName);
          // Set only after RemoveSizeTable returns; if it throws, the catch below logs the failure
          // and the flag stays untouched.
          anyChangesMade = true;
          if (!logOnlyErrors)
          {
            eventTextToAdd = String.Format("Deleted Lookup Table {0} from the Family document.", lookupTableName);
            elf.AddEventForCurrentUserAndComputer(SeverityLevel.Important, eventTextToAdd, lastProcedureCalled);
          }
        }

      }
      catch (Exception ex)
      {
        eventTextToAdd = String.Format("Unsuccessful Deleting of Lookup Table {0} due to exception {1}.", lookupTableName, ex.Message);
        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, eventTextToAdd, lastProcedureCalled, ex.StackTrace);
      }

    }//end function DeleteLookupTable


    /// <summary>
    /// Returns every table name in the family; since a missing manager is created here, even this
    /// query may add a manager to the document.
    /// </summary>
    public List<String> GetAllLookupTableNames(Document familyDocument)
    {
      Common.GetInstance().ValidateFamilyDocument(familyDocument);

      FamilySizeTableManager allTableNames = FamilySizeTableManager.GetFamilySizeTableManager(familyDocument,
                                      familyDocument.OwnerFamily.Id);

      if (allTableNames == null)
      {
        FamilySizeTableManager.CreateFamilySizeTableManager(familyDocument, familyDocument.OwnerFamily.Id);
        allTableNames = FamilySizeTableManager.GetFamilySizeTableManager(familyDocument,
                                familyDocument.OwnerFamily.Id);
      }

      // Copies the names into a new list, so the caller may change it without touching the
      // manager's collection.
      return allTableNames.GetAllSizeTableNames().ToList<string>();
    }


    /// <summary>
    /// Returns the named table, or null when the family holds no table of that name, so callers
    /// must check for null.
    /// </summary>
    public FamilySizeTable GetLookupTable(Document familyDocument, String lookupTableName)
    {
      Common.GetInstance().ValidateFamilyDocument(familyDocument);
      if (String.IsNullOrWhiteSpace(lookupTableName)) throw new System.ArgumentNullException("Expects lookupTableName");

      FamilySizeTableManager currFamilySizeTableManager = FamilySizeTableManager.GetFamilySizeTableManager(familyDocument,
                              familyDocument.OwnerFamily.Id);
      if (currFamilySizeTableManager == null)
      {
        FamilySizeTableManager.CreateFamilySizeTableManager(familyDocument, familyDocument.OwnerFamily.Id);
        currFamilySizeTableManager = FamilySizeTableManager.GetFamilySizeTableManager(familyDocument,
                                familyDocument.OwnerFamily.Id);
      }

      // A missing name returns null rather than reaching GetSizeTable.
      if (currFamilySizeTableManager.HasSizeTable(lookupTableName))
        return currFamilySizeTableManager.GetSizeTable(lookupTableName);
      else
        return null;
    }//end function GetLookupTable


    /// <summary>
    /// Writes the named table to exportToFileFullName; that path is not checked here, so an
    /// unusable target ends in the catch block as a logged warning.
    /// </summary>
    public void ExportLookupTable(Document familyDocument, String lookupTableName, String exportToFileFullName,
      EventLoggingDSFunctions elf, bool logOnlyErrors = false)
    {
      Common.GetInstance().ValidateFamilyDocument(familyDocument);
      if (String.IsNullOrWhiteSpace(lookupTableName)) throw new System.ArgumentNullException("Expects lookupTableName");
      if (elf == null) throw new System.ArgumentNullException("Expects elf");

      String eventTextToAdd;
      String lastProcedureCalled = "ExportLookupTable";

      try
      {
        FamilySizeTableManager currFamilySizeTableManager = FamilySizeTableManager.GetFamilySizeTableManager(familyDocument,
                                      familyDocument.OwnerFamily.Id);

        if (currFamilySizeTableManager == null)
        {
          FamilySizeTableManager.CreateFamilySizeTableManager(familyDocument, familyDocument.OwnerFamily.Id);
          currFamilySizeTableManager = FamilySizeTableManager.GetFamilySizeTableManager(familyDocument,
                                  familyDocument.OwnerFamily.Id);
        }


        // A missing table is logged as informational and nothing is written.
        if (currFamilySizeTableManager.HasSizeTable(lookupTableName) == false)
        {
          eventTextToAdd = string.Format("Did not export Lookup Table {0} becuase no Lookup Table with that name exists in this familyDocument.", lookupTableName);
          elf.AddEventForCurrentUserAndComputer(SeverityLevel.Informational, eventTextToAdd, lastProcedureCalled);
        }
        else
        {
          // Export does not change the document, so unlike import and delete this method has no
          // anyChangesMade parameter.
          currFamilySizeTableManager.ExportSizeTable(lookupTableName, exportToFileFullName);
          if (!logOnlyErrors)
          {
            eventTextToAdd = String.Format("Exported Lookup Table {0} to file {1}.", lookupTableName, exportToFileFullName);
            elf.AddEventForCurrentUserAndComputer(SeverityLevel.Important, eventTextToAdd, lastProcedureCalled);
          }

        }

      }
      catch (Exception ex)
      {
        // As in the other methods, the exception is logged with its stack trace and the call
        // returns normally.
        eventTextToAdd = String.Format("Unsuccessful Exporting of Lookup Table {0} due to exception {1}.", lookupTableName, ex.Message);
        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, eventTextToAdd, lastProcedureCalled, ex.StackTrace);
      }

    }


  }//end class LookupTableFunctions


}

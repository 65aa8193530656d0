/*
 * Lists, creates, updates and deletes the levels of the active Revit document and returns each
 * level as a LevelDto built by Map. Every write runs inside its own transaction, which is rolled
 * back and the exception rethrown when any step fails. Create checks for a duplicate name through
 * GetAll before it opens its transaction.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.RET.BIMAutomation.Shared.Levels;
using TELBEZO.RET.BIMAutomation.Shared.Models;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.Revit.Shared;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.RET.BIMAutomation.Extensions;

namespace TELBEZO.RET.BIMAutomation.Services
{
  internal class LevelService : ServiceBase
  {
    internal LevelService(RevitAddIn revitAddIn) : base(revitAddIn)
    {
    }

    /// <summary>
    /// Retrieves list of levels in the current project.
    /// </summary>
    /// <returns>Collection of <see cref="LevelDto"/> objects</returns>
    /// <exception cref="BIMAutomationApiBadRequestException">When active document returns <see langword="null"/></exception>
    internal IReadOnlyCollection<LevelDto> GetAll()
    {
      Document document = GetOrThrowActiveDocument();
      // Only element instances are collected, so level types are excluded before the cast to
      // Level.
      return new FilteredElementCollector(document)
        .OfCategory(BuiltInCategory.OST_Levels)
        .WhereElementIsNotElementType()
        .Cast<Level>()
        .ToList()
        .Select(Map)
        .ToList();
    }

    /// <summary>
    /// Creates a Level with given elevation
    /// </summary>
    /// <param name="request">Elevation and level name</param>
    /// <returns>Level Summary</returns>
    /// <exception cref="BIMAutomationApiException">When another <see cref="Level"/> with the same name exists</exception>
    internal LevelDto Create(CreateLevelRequest request)
    {
      Document document = GetOrThrowActiveDocument();

      // The name comparison is case-sensitive and ordinal, so "Level 1" and "level 1" both pass.
      // The check throws before any transaction starts, so there is nothing to roll back.
      if (GetAll().Any(l => l.Name.Equals(request.Name)))
      {
        throw new BIMAutomationApiException($"Level named `{request.Name}` already exists.");
      }

      LevelDto result;
      using (Transaction t = new Transaction(document, "Create Level"))
      {
        try
        {
          t.Start();
          // The elevation is passed unparsed to Level.Create, so it is in Revit's internal length
          // units rather than the display-unit text that Update accepts.
          Level l = Level.Create(document, request.Elevation);
          l.get_Parameter(BuiltInParameter.DATUM_TEXT).Set(request.Name);
          result = Map(l);
          t.Commit();
        }
        catch
        {
          // If Start itself threw, the transaction never began and RollBack must not be called;
          // the bare throw keeps the original stack trace.
          if (t.HasStarted())
          {
            t.RollBack();
          }
          throw;
        }
      }
      
      return result;
    }

    /// <summary>
    /// Updates level with the given elevation
    /// </summary>
    /// <param name="id">Id of the level to update</param>
    /// <param name="request">New elevation and name of Level</param>
    internal LevelDto Update(long id, UpdateLevelRequest request)
    {
      Document document = GetOrThrowActiveDocument();
      LevelDto result;

      using (Transaction t = new Transaction(document, "Create Level"))
      {
        try
        {
          t.Start();
          // The lookup happens after Start, so a missing id or a non-level element throws inside
          // the try and the started transaction is rolled back.
          if (document.GetElement(id.ToElementId()) is not Level level)
          {
            throw new BIMAutomationApiNotFoundException($"Level with id '{id}' is not found");
          }

          // A blank elevation or name leaves that value unchanged. SetValueString reads the text
          // in the project's display units and returns false when it cannot apply it; that throws,
          // and the rollback discards the whole update.
          if (!string.IsNullOrWhiteSpace(request.Elevation))
          {
            if (!level.get_Parameter(BuiltInParameter.LEVEL_ELEV).SetValueString(request.Elevation))
            {
              throw new BIMAutomationApiException($"Elevation `{request.Elevation}` could not be applied.");
            }
          }

          if (!string.IsNullOrWhiteSpace(request.Name))
          {
            level.get_Parameter(BuiltInParameter.DATUM_TEXT).Set(request.Name);
          }

          result = Map(level);
          t.Commit();
        }
        catch
        {
          if (t.HasStarted())
          {
            t.RollBack();
          }
          throw;
        }
      }

      return result;
    }

    internal void Delete(long id)
    {
      Document document = GetOrThrowActiveDocument();

      using (Transaction t = new Transaction(document, "Delete Level"))
      {
        try
        {
          t.Start();
          // Any failure to delete this id is rethrown after the rollback.
          document.Delete(id.ToElementId());
          t.Commit();
        }
        catch
        {
          if (t.HasStarted())
          {
            t.RollBack();
          }
          throw;
        }
      }
    }
    
    private LevelDto Map(Level level)
    {
      // A null level yields a null DTO instead of an exception.
      if (level == null)
      {
        return null;
      }
      string val = level.get_Parameter(BuiltInParameter.LEVEL_ELEV).AsValueString();

      LevelDto result = new LevelDto();
      result.PopulateElementInstanceDto(level, true, true, true);
      return result;
    }
  }
}

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.RET.BIMAutomation.Shared.Levels;
using TELBEZO.RET.BIMAutomation.Shared.Models;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.Revit.Shared;
using System.Globalization;
using System.Linq;
namespace TELBEZO.RET.BIMAutomation.Services
{
  /// <summary>
  /// Service to handle Revit API calls to Read and Update parameter instances <br/>
  /// For updating parameters in bulk use <see cref="ParameterListService"/>.
  /// </summary>
  public class ParameterService : ServiceBase
  {
    /// <summary>
    /// Single-parameter edits on the active document, each in its own transaction.
    /// </summary>
    public ParameterService(RevitAddIn revitAddIn) : base(revitAddIn)
    {

    }

    /// <summary>
    /// Update the value of the parameter with a new value
    /// </summary>
    /// <param name="elementId">Id of the element in the Revit Document</param>
    /// <param name="parameterId">Id of the Parameter to change</param>
    /// <param name="request">Object Containing the value and if to be set as a double</param>
    internal bool Update(long elementId, long parameterId, UpdateParameterRequest request)
    {
      Document document = GetOrThrowActiveDocument();
      Element element = document.GetElement(elementId.ToElementId());
      if (element == null)
      {
        throw new BIMAutomationApiNotFoundException($"Element not found with id: `{elementId}`");
      }

      // Matched on the parameter id across the element's ordered parameters; the first match wins
      // if ids repeat.
      Parameter parameter = element.GetOrderedParameters().FirstOrDefault(p => p.Id.ToLong() == parameterId);
      if (parameter == null)
      {
        throw new BIMAutomationApiNotFoundException($"Parameter not found with id: `{parameterId}`");
      }
      bool success = false;

      using (Transaction t = new Transaction(document, "Update parameter"))
      {
        try
        {
          t.Start();
          // The request value is always a string; it is converted according to the parameter's
          // storage type before setting.
          switch (parameter.StorageType)
          {
            case StorageType.String:
              success = parameter.Set(request.Value);
              break;
            case StorageType.Integer:
              {
                // Integer storage takes only whole numbers that fit in an int; anything else
                // throws before any change is committed.
                if (!int.TryParse(request.Value, out int i))
                {
                  throw new BIMAutomationApiNotFoundException($"A valid integer value is required to update parameter with id: `{parameterId}`");
                }
                success = parameter.Set(i);
              }
              break;
            case StorageType.Double:
              // SetAsDouble writes the number as raw internal units, while the other branch lets
              // Revit parse unit-bearing display text.
              if (request.SetAsDouble)
              {
                // Parsing uses the invariant culture, so the decimal separator is always a dot
                // regardless of the host's regional settings.
                if (!double.TryParse(request.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double d))
                {
                  throw new BIMAutomationApiNotFoundException($"A valid double value is required to update parameter with id: `{parameterId}`");
                }
                success = parameter.Set(d);
              }
              else
              {
                if (string.IsNullOrWhiteSpace(request.Value))
                {
                  throw new BIMAutomationApiNotFoundException($"A valid double value is required to update parameter with id: `{parameterId}`");
                }
                success = parameter.SetValueString(request.Value);
              }
              break;
            case StorageType.ElementId:
              {
                // Parsed as int and widened to long, so element ids beyond the int range are
                // rejected here.
                if (!int.TryParse(request.Value, out int i))
                {
                  throw new BIMAutomationApiNotFoundException($"A valid element id is needed to update parameter with id: `{parameter.Id}`");
                }
                success = parameter.Set(new ElementId((long)i));
              }
              break;
            case StorageType.None:
            default:
              //*** special case ***
              //parameters with StorageType.None which is ProjectAddress for an instance of the BasePoint family
              //need to handle it that way.
              success = parameter.SetValueString(request.Value);
              break;
          }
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
      // False when Revit declines the value without throwing; the transaction is still committed
      // in that case.
      return success;
    }
  }
}

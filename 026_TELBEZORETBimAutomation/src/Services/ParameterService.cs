/*
 * Writes one parameter of an element in the active document, choosing how to convert the request's
 * Value from the parameter's storage type. Update finds the element, then finds the parameter by
 * matching its id among the element's ordered parameters. It raises the API's not-found exception
 * when either lookup or any value conversion fails. The write runs inside one Revit transaction
 * that is rolled back, with the exception rethrown, on any failure, so the model is left
 * unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Services
{
    public class ParameterService : ServiceBase
    {
        public ParameterService(TELBEZO.Revit.Shared.RevitAddIn revitAddIn) : base(revitAddIn)
        {
        }

        /// <summary>
        /// Returns the boolean reported by the Revit Set or SetValueString call; a false result
        /// still commits the transaction.
        /// </summary>
        internal bool Update(long elementId, long parameterId, UpdateParameterRequest request)
        {
            var doc = GetOrThrowActiveDocument();
            var element = doc.GetElement(elementId.ToElementId());

            if (element == null)
            {
                throw new BIMAutomationApiNotFoundException($"Element not found with id: `{elementId}`");
            }

            // Only the parameters returned by GetOrderedParameters are searched, and the first one
            // whose id matches is used.
            var parameter = element.GetOrderedParameters().FirstOrDefault(p => p.Id.ToLong() == parameterId);

            if (parameter == null)
            {
                throw new BIMAutomationApiNotFoundException($"Parameter not found with id: `{parameterId}`");
            }

            bool result = false;
            using (var transaction = new Transaction(doc, "Update parameter"))
            {
                try
                {
                    transaction.Start();

                    switch (parameter.StorageType)
                    {
                        case StorageType.Integer:
                            // Value is cast to string, so a non-string value makes the cast throw
                            // and takes the rollback path, while null simply fails TryParse.
                            if (!int.TryParse((string)request.Value, out int intValue))
                            {
                                throw new BIMAutomationApiNotFoundException($"A valid integer value is required to update parameter with id: `{parameterId}`");
                            }
                            result = parameter.Set(intValue);
                            break;
                        case StorageType.Double:
                            // SetAsDouble chooses between a raw numeric write and SetValueString,
                            // which has Revit interpret the text as a typed value.
                            if (request.SetAsDouble)
                            {
                                // Parsing uses the invariant culture with float and thousands
                                // styles, so "1,234.5" gives 1234.5 and "1.5e3" gives 1500.
                                if (!double.TryParse((string)request.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double doubleValue))
                                {
                                    throw new BIMAutomationApiNotFoundException($"A valid double value is required to update parameter with id: `{parameterId}`");
                                }
                                result = parameter.Set(doubleValue);
                            }
                            else
                            {
                                var value = request.Value as string;
                                if (string.IsNullOrWhiteSpace(value))
                                {
                                    throw new BIMAutomationApiNotFoundException($"A valid double value is required to update parameter with id: `{parameterId}`");
                                }
                                result = parameter.SetValueString(value);
                            }
                            break;
                        case StorageType.ElementId:
                            // The id text is parsed as a 32-bit int, so values outside the int
                            // range fail here with the not-found exception.
                            if (!int.TryParse((string)request.Value, out int elementIdValue))
                            {
                                throw new BIMAutomationApiNotFoundException($"A valid element id is needed to update parameter with id: `{parameter.Id}`");
                            }
                            result = parameter.Set(new ElementId(elementIdValue));
                            break;
                        case StorageType.String:
                            result = parameter.Set((string)request.Value);
                            break;
                        // Any other storage type falls back to SetValueString with the value text.
                        default:
                            result = parameter.SetValueString((string)request.Value);
                            break;
                    }

                    transaction.Commit();
                }
                catch
                {
                    // HasStarted guards RollBack, so an exception thrown by Start itself is
                    // rethrown without a second failure.
                    if (transaction.HasStarted()) transaction.RollBack();
                    throw;
                }
            }

            return result;
        }
    }
}

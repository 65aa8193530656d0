/*
 * Lists, creates, updates and deletes sheets in the active document, and places views on sheets as
 * viewports. Every change runs inside its own Revit Transaction. On any exception, a transaction
 * that has started is rolled back and the exception is rethrown, so a failed call leaves no
 * partial edits. Lookups that find no sheet or view raise BIMAutomationApiNotFoundException. Reads
 * map each ViewSheet through Map, which sets the sheet number and then delegates to
 * PopulateElementInstanceDto. That means each returned sheet carries parameters, type and family
 * data.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.BIMAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.RET.BIMAutomation.Shared.Sheets;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.Revit.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.BIMAutomation.Services
{
    internal class SheetService : ServiceBase
    {
        #region constructors
        internal SheetService(RevitAddIn revitAddIn) : base(revitAddIn) { }
        #endregion constructors

        #region methods
        /// <summary>
        /// ToList materialises the collector before mapping, so every ViewSheet is mapped once into
        /// a fully populated SheetDto.
        /// </summary>
        internal IReadOnlyCollection<SheetDto> GetAll()
        {
            var collector = new FilteredElementCollector(GetOrThrowActiveDocument());

            return collector.OfClass(typeof(ViewSheet))
                            .Cast<ViewSheet>()
                            .ToList()
                            .Select(Map)
                            .ToList();
        }

        internal SheetDto Create(CreateSheetRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            var document = GetOrThrowActiveDocument();

            using (var trans = new Transaction(document, $"Create {request.Name} sheet"))
            {
                try
                {
                    trans.Start();

                    // Passing InvalidElementId as the title block id creates a sheet with no title
                    // block.
                    var sheet = ViewSheet.Create(document, ElementId.InvalidElementId);
                    // If either Set throws, the catch rolls back the transaction, and the new
                    // sheet disappears with it.
                    sheet.get_Parameter(BuiltInParameter.SHEET_NUMBER).Set(request.Number);
                    sheet.get_Parameter(BuiltInParameter.SHEET_NAME).Set(request.Name);

                    trans.Commit();

                    // Map runs after Commit, so the returned DTO reflects the committed number and
                    // name.
                    return Map(sheet);
                }
                catch
                {
                    // HasStarted guards the rollback, because a transaction whose Start failed
                    // cannot be rolled back.
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }               
            }
        }

        /// <summary>
        /// The sheet is looked up before the transaction opens, so an unknown id fails without
        /// touching the document. Number and name are both written unconditionally, so the request
        /// must carry both values.
        /// </summary>
        internal void Update(long sheetId, UpdateSheetRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            var document = GetOrThrowActiveDocument();

            if (!(document.GetElement(sheetId.ToElementId()) is ViewSheet sheet))
                throw new BIMAutomationApiNotFoundException($"Unable to find sheet with id '{sheetId}'");

            using (var trans = new Transaction(document, $"Update {request.Name} sheet"))
            {
                try
                {
                    trans.Start();

                    sheet.get_Parameter(BuiltInParameter.SHEET_NUMBER).Set(request.Number);
                    sheet.get_Parameter(BuiltInParameter.SHEET_NAME).Set(request.Name);
                    
                    trans.Commit();
                }
                catch
                {
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }
            }
        }

        /// <summary>
        /// The id goes straight to document.Delete with no prior lookup, unlike Update.
        /// </summary>
        internal void Delete(long sheetId)
        {
            var document = GetOrThrowActiveDocument();

            using (var trans = new Transaction(document, $"Deleted sheet"))
            {
                try
                {
                    trans.Start();

                    document.Delete(sheetId.ToElementId());

                    trans.Commit();
                }
                catch
                {
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }
            }
        }

        /// <summary>
        /// Validation runs before the transaction opens, in this order: the sheet exists, then the
        /// view exists, then Revit allows the view on that sheet. Any failed check throws without
        /// any change being made.
        /// </summary>
        internal void PlaceViewOnSheet(PlaceViewOnSheetRequest request)
        {
            var document = GetOrThrowActiveDocument();

            if (!(document.GetElement(request.SheetId.ToElementId()) is ViewSheet sheet))
                throw new BIMAutomationApiNotFoundException($"The sheet is not found - {request.SheetId}");

            if (!(document.GetElement(request.ViewId.ToElementId()) is Autodesk.Revit.DB.View view))
                throw new BIMAutomationApiNotFoundException($"The view to place is not found - {request.ViewId}");

            // CanAddViewToSheet rejects, for example, a view that is already placed on a sheet.
            if (!Viewport.CanAddViewToSheet(document, sheet.Id, view.Id))
                throw new BIMAutomationApiException("Cannot place this view on the sheet.");

            // The point becomes the centre of the new viewport in sheet coordinates.
            var location = new XYZ(request.Location.X, request.Location.Y, request.Location.Z);

            using (var trans = new Transaction(document, "Place View on Sheet"))
            {
                try
                {
                    // If Start does not report Started, nothing is placed and the method returns
                    // without an error.
                    if (trans.Start() == TransactionStatus.Started)
                    {
                        // A null viewport throws inside the try, so the started transaction is
                        // rolled back.
                        if (Viewport.Create(document, sheet.Id, view.Id, location) == null)
                            throw new BIMAutomationApiException("Failed to create viewport.");

                        trans.Commit();
                    }
                }
                catch
                {
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }

            }
        }

        /// <summary>
        /// Number is set before PopulateElementInstanceDto, which adds Id, Name, Category,
        /// Location, bounding box and Type with its Family. A null sheet maps to null.
        /// </summary>
        private SheetDto Map(ViewSheet sheet)
        {
            if (sheet == null) return null;

            var result = new SheetDto
            {
                Number = sheet.SheetNumber,
            };

            result.PopulateElementInstanceDto(sheet);

            return result;
        }
        #endregion methods
    }
}

// Stand-in for Revit's Autodesk.Revit.Creation.Document: makes elements of a project document (those called: line-based
// detail components, title blocks and detail lines in a view).
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        private readonly DB.Document document;

        internal Document(DB.Document document) { this.document = document; }

        /// <summary>Places a type of a line-based detail family along the line in the view; the type must be active.</summary>
        public FamilyInstance NewFamilyInstance(Line line, FamilySymbol symbol, View specView)
        {
            if (line == null || symbol == null || specView == null) throw new Autodesk.Revit.Exceptions.ArgumentNullException(line == null ? "line" : symbol == null ? "symbol" : "specView");
            if (!symbol.IsActive) throw new Autodesk.Revit.Exceptions.ArgumentException("The symbol is not active.");
            if (symbol.Family?.FamilyPlacementType != FamilyPlacementType.CurveBasedDetail) throw new Autodesk.Revit.Exceptions.ArgumentException("The symbol is not of a line-based detail family.");
            return document.Add(new FamilyInstance { Name = symbol.Name, TypeId = symbol.Id, BuiltInCategory = symbol.BuiltInCategory, OwnerViewId = specView.Id, Location = new LocationCurve { Curve = line } });
        }

        /// <summary>Places a type of a title block (or other view-specific family) at the point of the view.</summary>
        public FamilyInstance NewFamilyInstance(XYZ origin, FamilySymbol symbol, View specView)
        {
            if (origin == null || symbol == null || specView == null) throw new Autodesk.Revit.Exceptions.ArgumentNullException(origin == null ? "origin" : symbol == null ? "symbol" : "specView");
            if (!symbol.IsActive) throw new Autodesk.Revit.Exceptions.ArgumentException("The symbol is not active.");
            return document.Add(new FamilyInstance { Name = symbol.Name, TypeId = symbol.Id, BuiltInCategory = symbol.BuiltInCategory, OwnerViewId = specView.Id, Location = new LocationPoint { Point = origin } });
        }

        public DetailCurve NewDetailCurve(View view, Curve geometryCurve)
        {
            if (view == null || geometryCurve == null) throw new Autodesk.Revit.Exceptions.ArgumentNullException(view == null ? "view" : "geometryCurve");
            return document.Add(new DetailCurve { Name = "Detail Lines", BuiltInCategory = BuiltInCategory.OST_Lines, OwnerViewId = view.Id, GeometryCurve = geometryCurve });
        }
    }
}

// Stand-in for Revit's Autodesk.Revit.DB.ViewSheet (members SheetAssistant calls): making a sheet with its title block, the
// sheet's name as its Sheet Name parameter, and the views placed on it.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ViewSheet
    {
        /// <summary>The Sheet Name parameter when the sheet has one (as a new sheet does), else the name written in the file.</summary>
        public override string Name
        {
            get => GetText(BuiltInParameter.SHEET_NAME) ?? base.Name;
            set
            {
                base.Name = value;
                if (get_Parameter(BuiltInParameter.SHEET_NAME) != null) SetText(BuiltInParameter.SHEET_NAME, "Sheet Name", value);
            }
        }

        /// <summary>
        /// Adds a sheet numbered with the lowest whole number no sheet has, named "Unnamed", carrying the parameters the
        /// document's first sheet carries (empty), with an instance of the title block type at its origin (none for an
        /// invalid id); the sheet's outline is the title block's width and height.
        /// </summary>
        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            FamilySymbol titleBlock = document.GetElement(titleBlockTypeId) as FamilySymbol;
            if (titleBlockTypeId != ElementId.InvalidElementId && (titleBlock == null || titleBlock.BuiltInCategory != BuiltInCategory.OST_TitleBlocks)) throw new Exceptions.ArgumentException("The id is not a title block type of the document.");
            List<ViewSheet> sheets = document.Elements.OfType<ViewSheet>().ToList();
            ViewSheet sheet = new ViewSheet { BuiltInCategory = BuiltInCategory.OST_Sheets };
            foreach (Parameter parameter in sheets.FirstOrDefault()?.Parameters ?? new ParameterSet())
                sheet.Parameters.Add(new Parameter { Name = parameter.Name, BuiltIn = parameter.BuiltIn, StorageType = parameter.StorageType, IsReadOnly = parameter.IsReadOnly, GUID = parameter.GUID });
            double width = titleBlock?.get_Parameter(BuiltInParameter.SHEET_WIDTH)?.AsDouble() ?? 0;
            double height = titleBlock?.get_Parameter(BuiltInParameter.SHEET_HEIGHT)?.AsDouble() ?? 0;
            sheet.Outline = new BoundingBoxUV(0, 0, width, height);
            document.Add(sheet);
            int number = 1;
            while (sheets.Any(s => s.SheetNumber == number.ToString(CultureInfo.InvariantCulture))) number++;
            sheet.SheetNumber = number.ToString(CultureInfo.InvariantCulture);
            sheet.SetText(BuiltInParameter.SHEET_NAME, "Sheet Name", "Unnamed");
            if (titleBlock == null) return sheet;
            FamilyInstance instance = new FamilyInstance { Name = titleBlock.Name, BuiltInCategory = BuiltInCategory.OST_TitleBlocks, TypeId = titleBlockTypeId, OwnerViewId = sheet.Id, Location = new LocationPoint() };
            instance.Parameters.Add(new Parameter { Name = "Sheet Width", BuiltIn = BuiltInParameter.SHEET_WIDTH, StorageType = StorageType.Double, IsReadOnly = true, Value = width });
            instance.Parameters.Add(new Parameter { Name = "Sheet Height", BuiltIn = BuiltInParameter.SHEET_HEIGHT, StorageType = StorageType.Double, IsReadOnly = true, Value = height });
            document.Add(instance);
            return sheet;
        }

        /// <summary>The views that viewports place on the sheet.</summary>
        public ISet<ElementId> GetAllPlacedViews() => new HashSet<ElementId>(Document.Elements.OfType<Viewport>().Where(v => v.SheetId == Id).Select(v => v.ViewId));
    }
}

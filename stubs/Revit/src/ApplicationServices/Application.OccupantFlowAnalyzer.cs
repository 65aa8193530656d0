// Stand-in for Revit's Autodesk.Revit.ApplicationServices.Application (member OccupantFlowAnalyzer calls): a new family
// document from a template (the template's path is only kept as its title).
namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public DB.Document NewFamilyDocument(string templateFileName)
        {
            if (string.IsNullOrEmpty(templateFileName)) throw new Exceptions.ArgumentNullException(nameof(templateFileName));
            return new DB.Document { IsFamilyDocument = true, Application = this, Title = System.IO.Path.GetFileNameWithoutExtension(templateFileName) };
        }
    }
}

// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Field (members SheetGenerator calls): when the field is
// evaluated, and evaluating it against a drawing.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Field
    {
        public FieldEvaluationOptions EvaluationOption { get; set; } = FieldEvaluationOptions.Automatic;

        public void Evaluate(int option, Database database)
        {
            if (Database == null && database != null) HostApplicationServices.WorkingDatabase = HostApplicationServices.WorkingDatabase ?? database;
            Evaluate();
        }
    }
}

// RevitFamily's Family, which the core reads and sets (after a reload): its mFamily field.
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ParameterJammer
{
    public partial class RevitFamily
    {
        internal Family Family { get => mFamily; set => mFamily = value; }
    }
}

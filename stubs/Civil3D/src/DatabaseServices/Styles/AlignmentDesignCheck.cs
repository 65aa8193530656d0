// Stand-in for a design check of an alignment design check set: the kind of entity it checks and its name.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class AlignmentDesignCheck
    {
        public AlignmentDesignCheckType DesignCheckType { get; set; }
        public string Name { get; set; }
    }
}

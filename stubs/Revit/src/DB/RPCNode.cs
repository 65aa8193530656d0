// Stand-in for Revit's Autodesk.Revit.DB.RPCNode: an RPC object met while exporting a view.
namespace Autodesk.Revit.DB
{
    public class RPCNode
    {
    }
}

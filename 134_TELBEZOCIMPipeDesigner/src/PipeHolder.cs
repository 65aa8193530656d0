using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PipeDesigner
{
    /// <summary>
    /// Holds a pipe for a search of a part list.
    /// </summary>
    internal class PipeHolder
    {
        internal Pipe pipe;

        internal bool IsSamePipe(Part part)
        {
            return part.ObjectId == pipe.ObjectId;
        }
    }
}

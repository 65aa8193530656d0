// Stand-in for the kind of a pipe's run (Autodesk.Civil.DatabaseServices.Pipe.SubEntityType): the stand-in's pipes are straight.
namespace Autodesk.Civil.DatabaseServices
{
    public enum PipeSubEntityType
    {
        Straight = 257
    }
}

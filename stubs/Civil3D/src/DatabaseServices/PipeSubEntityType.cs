// Stand-in for the kind of a pipe's run (Autodesk.Civil.DatabaseServices.Pipe.SubEntityType): the stand-in's pipes are straight; PipePlanner also asks for curved ones.
namespace Autodesk.Civil.DatabaseServices
{
    public enum PipeSubEntityType
    {
        Straight = 257,
        Curved = 258
    }
}

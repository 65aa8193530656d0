// Part of the stand-in for Autodesk.Civil.ApplicationServices.CivilDocument: its corridors, assemblies
// and subassemblies.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.ApplicationServices
{
    public partial class CivilDocument
    {
        public CorridorCollection CorridorCollection => new CorridorCollection(Database);
        public ObjectIdCollection AssemblyCollection => CivilData.Ids<Assembly>(Database);
        public ObjectIdCollection SubassemblyCollection => CivilData.Ids<Subassembly>(Database);
    }
}

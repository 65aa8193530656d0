// Stand-in for Autodesk.Civil.ApplicationServices.CivilDocument: the Civil view of a drawing.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.ApplicationServices
{
    public partial class CivilDocument : IDisposable
    {
        private CivilDocument(Database db) { Database = db; }

        internal Database Database { get; }

        public static CivilDocument GetCivilDocument(Database db) => new CivilDocument(db);

        public CogoPointCollection CogoPoints => new CogoPointCollection(Database);

        public ObjectIdCollection GetSiteIds() => CivilData.Ids<Site>(Database);
        public ObjectIdCollection GetPipeNetworkIds() => CivilData.Ids<Network>(Database);
        public ObjectIdCollection GetAlignmentIds() => CivilData.Ids<Alignment>(Database);
        public ObjectIdCollection GetSurfaceIds() => CivilData.Ids<Surface>(Database);

        public void Dispose() { }
    }
}

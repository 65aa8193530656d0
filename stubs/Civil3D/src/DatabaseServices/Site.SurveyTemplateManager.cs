// Stand-in for Autodesk.Civil.DatabaseServices.Site: creating a site.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Site
    {
        public static ObjectId Create(CivilDocument document, string name)
        {
            foreach (ObjectId id in document.GetSiteIds())
                if (((Site)id.GetObject(OpenMode.ForRead)).Name == name) throw new System.ArgumentException("A site named " + name + " already exists.");
            return document.Database.AddObject(new Site { Name = name }, ObjectId.Null);
        }
    }
}

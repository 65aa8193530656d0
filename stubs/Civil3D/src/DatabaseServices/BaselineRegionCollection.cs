// Stand-in for Autodesk.Civil.DatabaseServices.BaselineRegionCollection: a baseline's regions by name.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Civil.DatabaseServices
{
    public class BaselineRegionCollection : List<BaselineRegion>
    {
        public BaselineRegion this[string name] =>
            this.FirstOrDefault(r => r.Name == name) ?? throw new Exception(ErrorStatus.KeyNotFound, name);
    }
}

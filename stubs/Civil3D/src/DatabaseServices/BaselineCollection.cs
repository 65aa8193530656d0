// Stand-in for Autodesk.Civil.DatabaseServices.BaselineCollection: a corridor's baselines by name.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Civil.DatabaseServices
{
    public class BaselineCollection : List<Baseline>
    {
        public Baseline this[string name] =>
            this.FirstOrDefault(b => b.Name == name) ?? throw new Exception(ErrorStatus.KeyNotFound, name);
    }
}

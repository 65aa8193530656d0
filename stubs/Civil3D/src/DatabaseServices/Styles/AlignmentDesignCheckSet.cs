// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSet: a named set of design checks, in order.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class AlignmentDesignCheckSet : StyleBase
    {
        [JsonProperty] internal List<AlignmentDesignCheck> Checks = new List<AlignmentDesignCheck>();

        public IEnumerable<AlignmentDesignCheck> GetAllDesignChecks() => Checks.ToArray();

        public void AddDesignCheck(AlignmentDesignCheckType type, string name)
        {
            if (string.IsNullOrEmpty(name)) throw new System.ArgumentException("A design check needs a name.");
            Database?.Touch(this);
            Checks.Add(new AlignmentDesignCheck { DesignCheckType = type, Name = name });
        }
    }
}

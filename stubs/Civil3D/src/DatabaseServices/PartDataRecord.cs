// Stand-in for Autodesk.Civil.DatabaseServices.PartDataRecord: a part's data fields.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class PartDataRecord
    {
        public List<PartDataField> Fields { get; set; } = new List<PartDataField>();

        public PartDataField GetDataFieldBy(PartContextType contextType) =>
            Fields.FirstOrDefault(f => f.Context == contextType) ?? throw new ArgumentException("No part data field for " + contextType);
    }
}

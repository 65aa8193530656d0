// The names ParameterFunctions reads AddSharedParameterInfo's properties by.
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.FamilyUtils
{
    internal partial class AddSharedParameterInfo
    {
        internal ExternalDefinition HDLNFLHOKPLEBJNLMKDBKPHPPHCAOBGCBGDE() => Definition;
        internal ForgeTypeId PJKMIJGALFELLOMOKOPILICPAOCFABGDLGKC() => ParameterGroup;
        internal bool DOKFNDMAKALACBMCPEOIOCMAKMPBAONHMDBL() => IsInstance;
    }
}

// The NewPowerConnector form the extrusion functions call: a balanced power connector, as the primary panel
// connector of this class makes it (the apparent load unit is the unit its load converter takes).
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.FamilyGeometry
{
 internal partial class ElectricalConnectorFunctions
 {
  public ConnectorElement NewPowerConnector(Document document, PlanarFace hostPlanarFace, double voltageValue, FamilyParameter linkedVoltageParameter, int numberOfPolesValue, FamilyParameter linkedNumberOfPolesParameter, double apparentLoadValue, FamilyParameter linkedApparentLoadParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId voltageUnitTypeId, ForgeTypeId apparentLoadUnitTypeId)
   => AddPrimaryElectricalPanelConnector(document, hostPlanarFace, voltageValue, linkedVoltageParameter, numberOfPolesValue, linkedNumberOfPolesParameter, apparentLoadValue, linkedApparentLoadParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, apparentLoadUnitTypeId, voltageUnitTypeId);
 }
}

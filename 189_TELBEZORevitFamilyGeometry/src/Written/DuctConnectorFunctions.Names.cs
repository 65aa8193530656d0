// The New...AirConnector forms the extrusion functions call, handed on to the terminal connectors of this class
// (round: the nominal width is the radius, as the callers pass it; rectangular: width and height).
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace TELBEZO.Revit.FamilyGeometry
{
	partial class DuctConnectorFunctions
	{
		public ConnectorElement NewSupplyAirConnector(Document document, PlanarFace hostPlanarFace, double airFlowValue, FamilyParameter linkedAirFlowParameter, double nominalWidth, FamilyParameter linkedNomialWidthParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId airFlowUnitTypeId)
			=> CreateSupplyAirTerminalRoundConnector(document, hostPlanarFace, airFlowValue, linkedAirFlowParameter, nominalWidth, linkedNomialWidthParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, airFlowUnitTypeId);

		public ConnectorElement NewReturnAirConnector(Document document, PlanarFace hostPlanarFace, double airFlowValue, FamilyParameter linkedAirFlowParameter, double nominalWidth, FamilyParameter linkedNomialWidthParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId airFlowUnitTypeId)
			=> CreateReturnAirTerminalRoundConnector(document, hostPlanarFace, airFlowValue, linkedAirFlowParameter, nominalWidth, linkedNomialWidthParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, airFlowUnitTypeId);

		public ConnectorElement NewExhaustAirConnector(Document document, PlanarFace hostPlanarFace, double airFlowValue, FamilyParameter linkedAirFlowParameter, double nominalWidth, FamilyParameter linkedNomialWidthParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId airFlowUnitTypeId)
			=> CreateExhaustAirTerminalRoundConnector(document, hostPlanarFace, airFlowValue, linkedAirFlowParameter, nominalWidth, linkedNomialWidthParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, airFlowUnitTypeId);

		public ConnectorElement NewOtherAirConnector(Document document, PlanarFace hostPlanarFace, double airFlowValue, FamilyParameter linkedAirFlowParameter, double nominalWidth, FamilyParameter linkedNomialWidthParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId airFlowUnitTypeId)
			=> CreateDuctConnector(document, hostPlanarFace, DuctSystemType.OtherAir, 0, null, 0, null, DuctFlowConfigurationType.Calculated, FlowDirectionType.Bidirectional, DuctLossMethodType.NotDefined, 0, null,
				airFlowValue, linkedAirFlowParameter, ConnectorProfileType.Round, 0, null, 0, null, nominalWidth, linkedNomialWidthParameter, false, null,
				overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, airFlowUnitTypeId, UnitTypeId.PoundsForcePerSquareInch);

		public ConnectorElement NewSupplyAirConnector(Document document, PlanarFace hostPlanarFace, double airFlowValue, FamilyParameter linkedAirFlowParameter, double width, FamilyParameter linkedWidthParameter, double height, FamilyParameter linkedHeightParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId airFlowUnitTypeId)
			=> CreateSupplyAirTerminalRectangularConnector(document, hostPlanarFace, airFlowValue, linkedAirFlowParameter, width, linkedWidthParameter, height, linkedHeightParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, airFlowUnitTypeId);

		public ConnectorElement NewReturnAirConnector(Document document, PlanarFace hostPlanarFace, double airFlowValue, FamilyParameter linkedAirFlowParameter, double width, FamilyParameter linkedWidthParameter, double height, FamilyParameter linkedHeightParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId airFlowUnitTypeId)
			=> CreateReturnAirTerminalRectangularConnector(document, hostPlanarFace, airFlowValue, linkedAirFlowParameter, width, linkedWidthParameter, height, linkedHeightParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, airFlowUnitTypeId);

		public ConnectorElement NewExhaustAirConnector(Document document, PlanarFace hostPlanarFace, double airFlowValue, FamilyParameter linkedAirFlowParameter, double width, FamilyParameter linkedWidthParameter, double height, FamilyParameter linkedHeightParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId airFlowUnitTypeId)
			=> CreateExhaustAirTerminalRectangularConnector(document, hostPlanarFace, airFlowValue, linkedAirFlowParameter, width, linkedWidthParameter, height, linkedHeightParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, airFlowUnitTypeId);

		public ConnectorElement NewUndefinedAirConnector(Document document, PlanarFace hostPlanarFace, double airFlowValue, FamilyParameter linkedAirFlowParameter, double width, FamilyParameter linkedWidthParameter, double height, FamilyParameter linkedHeightParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId airFlowUnitTypeId)
			=> CreateDuctConnector(document, hostPlanarFace, DuctSystemType.UndefinedSystemType, 0, null, 0, null, DuctFlowConfigurationType.Calculated, FlowDirectionType.Bidirectional, DuctLossMethodType.NotDefined, 0, null,
				airFlowValue, linkedAirFlowParameter, ConnectorProfileType.Rectangular, width, linkedWidthParameter, height, linkedHeightParameter, 0, null, false, null,
				overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, airFlowUnitTypeId, UnitTypeId.PoundsForcePerSquareInch);
	}
}

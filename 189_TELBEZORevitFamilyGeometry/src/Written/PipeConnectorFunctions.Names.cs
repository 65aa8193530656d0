// The New...Connector forms the extrusion functions call for coil and supply connections, handed on to this
// class's connectors: water coil inputs are supply hydronic, water coil outputs (with their pressure drop) are the
// duct hydronic return; refrigerant, gas, steam and condensate connections are other-pipe connectors with the
// flow direction their names give (a pressure drop, where given, with the specific loss method).
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;

namespace TELBEZO.Revit.FamilyGeometry
{
    internal partial class PipeConnectorFunctions
    {
        public ConnectorElement NewChilledWaterCoilInputConnector(Document document, PlanarFace hostPlanarFace, double pipeFlowValue, FamilyParameter linkedPipeFlowParameter, double nominalRadius, FamilyParameter linkedNomialRadiusParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId pipeFlowUnitTypeId)
            => AddSupplyHydronicPipeConnector(document, hostPlanarFace, pipeFlowValue, linkedPipeFlowParameter, nominalRadius, linkedNomialRadiusParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, pipeFlowUnitTypeId);

        public ConnectorElement NewHotWaterCoilInputConnector(Document document, PlanarFace hostPlanarFace, double pipeFlowValue, FamilyParameter linkedPipeFlowParameter, double nominalRadius, FamilyParameter linkedNomialRadiusParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId pipeFlowUnitTypeId)
            => AddSupplyHydronicPipeConnector(document, hostPlanarFace, pipeFlowValue, linkedPipeFlowParameter, nominalRadius, linkedNomialRadiusParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, pipeFlowUnitTypeId);

        public ConnectorElement NewChilledWaterCoilOutputConnector(Document document, PlanarFace hostPlanarFace, double pipeFlowValue, FamilyParameter linkedPipeFlowParameter, double pressureDropValue, FamilyParameter linkedPressureDropParameter, double nominalRadius, FamilyParameter linkedNomialRadiusParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId pipeFlowUnitTypeId, ForgeTypeId pressureUnitTypeId)
            => AddDuctHydronicPipeConnector(document, hostPlanarFace, pipeFlowValue, linkedPipeFlowParameter, pressureDropValue, linkedPressureDropParameter, nominalRadius, linkedNomialRadiusParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, pipeFlowUnitTypeId, pressureUnitTypeId);

        public ConnectorElement NewHotWaterCoilOutputConnector(Document document, PlanarFace hostPlanarFace, double pipeFlowValue, FamilyParameter linkedPipeFlowParameter, double pressureDropValue, FamilyParameter linkedPressureDropParameter, double nominalRadius, FamilyParameter linkedNomialRadiusParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId pipeFlowUnitTypeId, ForgeTypeId pressureUnitTypeId)
            => AddDuctHydronicPipeConnector(document, hostPlanarFace, pipeFlowValue, linkedPipeFlowParameter, pressureDropValue, linkedPressureDropParameter, nominalRadius, linkedNomialRadiusParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, pipeFlowUnitTypeId, pressureUnitTypeId);

        public ConnectorElement NewDXCoilRefrigerantInputConnector(Document document, PlanarFace hostPlanarFace, double pipeFlowValue, FamilyParameter linkedPipeFlowParameter, double nominalRadius, FamilyParameter linkedNomialRadiusParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId pipeFlowUnitTypeId)
            => AddOtherPipeConnector(document, hostPlanarFace, FlowDirectionType.In, pipeFlowValue, linkedPipeFlowParameter, 0.0, null, nominalRadius, linkedNomialRadiusParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, pipeFlowUnitTypeId, UnitTypeId.FeetOfWater39_2DegreesFahrenheit);

        public ConnectorElement NewHeaterGasSupplyInputConnector(Document document, PlanarFace hostPlanarFace, double pipeFlowValue, FamilyParameter linkedPipeFlowParameter, double nominalRadius, FamilyParameter linkedNomialRadiusParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId pipeFlowUnitTypeId)
            => AddOtherPipeConnector(document, hostPlanarFace, FlowDirectionType.In, pipeFlowValue, linkedPipeFlowParameter, 0.0, null, nominalRadius, linkedNomialRadiusParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, pipeFlowUnitTypeId, UnitTypeId.FeetOfWater39_2DegreesFahrenheit);

        public ConnectorElement NewSteamCoilInputConnector(Document document, PlanarFace hostPlanarFace, double pipeFlowValue, FamilyParameter linkedPipeFlowParameter, double nominalRadius, FamilyParameter linkedNomialRadiusParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId pipeFlowUnitTypeId)
            => AddOtherPipeConnector(document, hostPlanarFace, FlowDirectionType.In, pipeFlowValue, linkedPipeFlowParameter, 0.0, null, nominalRadius, linkedNomialRadiusParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, pipeFlowUnitTypeId, UnitTypeId.FeetOfWater39_2DegreesFahrenheit);

        public ConnectorElement NewCondensateDrainOutputConnector(Document document, PlanarFace hostPlanarFace, double pipeFlowValue, FamilyParameter linkedPipeFlowParameter, double nominalRadius, FamilyParameter linkedNomialRadiusParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId pipeFlowUnitTypeId)
            => AddOtherPipeConnector(document, hostPlanarFace, FlowDirectionType.Out, pipeFlowValue, linkedPipeFlowParameter, 0.0, null, nominalRadius, linkedNomialRadiusParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, pipeFlowUnitTypeId, UnitTypeId.FeetOfWater39_2DegreesFahrenheit);

        public ConnectorElement NewSteamCoilOutputConnector(Document document, PlanarFace hostPlanarFace, double pipeFlowValue, FamilyParameter linkedPipeFlowParameter, double nominalRadius, FamilyParameter linkedNomialRadiusParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId pipeFlowUnitTypeId)
            => AddOtherPipeConnector(document, hostPlanarFace, FlowDirectionType.Out, pipeFlowValue, linkedPipeFlowParameter, 0.0, null, nominalRadius, linkedNomialRadiusParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, pipeFlowUnitTypeId, UnitTypeId.FeetOfWater39_2DegreesFahrenheit);

        public ConnectorElement NewDXCoilRefrigerantOutputConnector(Document document, PlanarFace hostPlanarFace, double pipeFlowValue, FamilyParameter linkedPipeFlowParameter, double pressureDropValue, FamilyParameter linkedPressureDropParameter, double nominalRadius, FamilyParameter linkedNomialRadiusParameter, string overrideConnectorDescription, FamilyParameter linkedConnectorDescriptionParameter, ForgeTypeId lengthUnitTypeId, ForgeTypeId pipeFlowUnitTypeId, ForgeTypeId pressureUnitTypeId)
            => AddOtherPipeConnector(document, hostPlanarFace, FlowDirectionType.Out, pipeFlowValue, linkedPipeFlowParameter, pressureDropValue, linkedPressureDropParameter, nominalRadius, linkedNomialRadiusParameter, overrideConnectorDescription, linkedConnectorDescriptionParameter, lengthUnitTypeId, pipeFlowUnitTypeId, pressureUnitTypeId);

        private ConnectorElement AddOtherPipeConnector(Document document, PlanarFace face, FlowDirectionType flowDirection, double flow, FamilyParameter flowParameter, double pressureDrop, FamilyParameter pressureDropParameter,
            double radius, FamilyParameter radiusParameter, string description, FamilyParameter descriptionParameter, ForgeTypeId lengthUnit, ForgeTypeId flowUnit, ForgeTypeId pressureUnit)
        {
            PipeLossMethodType lossMethod = (pressureDrop != 0.0 || pressureDropParameter != null) ? PipeLossMethodType.Specific : PipeLossMethodType.NotDefined;
            return AddPipeConnector(document, face, PipeSystemType.OtherPipe, PipeFlowConfigurationType.Preset, flowDirection, flow, flowParameter, 0.0, null, lossMethod, 0.0, null,
                pressureDrop, pressureDropParameter, radius, radiusParameter, false, null, false, null, description, descriptionParameter, lengthUnit, flowUnit, pressureUnit);
        }
    }
}

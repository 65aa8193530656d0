// Stand-in for Revit's Autodesk.Revit.DB.ParameterTypeId: the ids of built-in parameters (those the family geometry sets).
namespace Autodesk.Revit.DB
{
    public static partial class ParameterTypeId
    {
        public static ForgeTypeId CircuitLoadClassificationParam => new ForgeTypeId("autodesk.revit.parameter:circuitLoadClassificationParam-1.0.0");

        public static ForgeTypeId ConnectorHeight => new ForgeTypeId("autodesk.revit.parameter:connectorHeight-1.0.0");

        public static ForgeTypeId ConnectorProfileType => new ForgeTypeId("autodesk.revit.parameter:connectorProfileType-1.0.0");

        public static ForgeTypeId ConnectorRadius => new ForgeTypeId("autodesk.revit.parameter:connectorRadius-1.0.0");

        public static ForgeTypeId ConnectorUtilityParam => new ForgeTypeId("autodesk.revit.parameter:connectorUtilityParam-1.0.0");

        public static ForgeTypeId ConnectorWidth => new ForgeTypeId("autodesk.revit.parameter:connectorWidth-1.0.0");

        public static ForgeTypeId IsVisibleParam => new ForgeTypeId("autodesk.revit.parameter:isVisibleParam-1.0.0");

        public static ForgeTypeId MaterialIdParam => new ForgeTypeId("autodesk.revit.parameter:materialIdParam-1.0.0");

        public static ForgeTypeId RbsAdjustableConnector => new ForgeTypeId("autodesk.revit.parameter:rbsAdjustableConnector-1.0.0");

        public static ForgeTypeId RbsConnectorDescription => new ForgeTypeId("autodesk.revit.parameter:rbsConnectorDescription-1.0.0");

        public static ForgeTypeId RbsDuctConnectorSystemClassificationParam => new ForgeTypeId("autodesk.revit.parameter:rbsDuctConnectorSystemClassificationParam-1.0.0");

        public static ForgeTypeId RbsDuctFittingLossMethodParam => new ForgeTypeId("autodesk.revit.parameter:rbsDuctFittingLossMethodParam-1.0.0");

        public static ForgeTypeId RbsDuctFlowConfigurationParam => new ForgeTypeId("autodesk.revit.parameter:rbsDuctFlowConfigurationParam-1.0.0");

        public static ForgeTypeId RbsDuctFlowDirectionParam => new ForgeTypeId("autodesk.revit.parameter:rbsDuctFlowDirectionParam-1.0.0");

        public static ForgeTypeId RbsDuctFlowParam => new ForgeTypeId("autodesk.revit.parameter:rbsDuctFlowParam-1.0.0");

        public static ForgeTypeId RbsElecApparentLoad => new ForgeTypeId("autodesk.revit.parameter:rbsElecApparentLoad-1.0.0");

        public static ForgeTypeId RbsElecApparentLoadPhase1 => new ForgeTypeId("autodesk.revit.parameter:rbsElecApparentLoadPhase1-1.0.0");

        public static ForgeTypeId RbsElecApparentLoadPhase2 => new ForgeTypeId("autodesk.revit.parameter:rbsElecApparentLoadPhase2-1.0.0");

        public static ForgeTypeId RbsElecApparentLoadPhase3 => new ForgeTypeId("autodesk.revit.parameter:rbsElecApparentLoadPhase3-1.0.0");

        public static ForgeTypeId RbsElecLoadClassification => new ForgeTypeId("autodesk.revit.parameter:rbsElecLoadClassification-1.0.0");

        public static ForgeTypeId RbsElecNumberOfPoles => new ForgeTypeId("autodesk.revit.parameter:rbsElecNumberOfPoles-1.0.0");

        public static ForgeTypeId RbsElecPowerFactor => new ForgeTypeId("autodesk.revit.parameter:rbsElecPowerFactor-1.0.0");

        public static ForgeTypeId RbsElecPowerFactorState => new ForgeTypeId("autodesk.revit.parameter:rbsElecPowerFactorState-1.0.0");

        public static ForgeTypeId RbsElecVoltage => new ForgeTypeId("autodesk.revit.parameter:rbsElecVoltage-1.0.0");

        public static ForgeTypeId RbsFlowFactorParam => new ForgeTypeId("autodesk.revit.parameter:rbsFlowFactorParam-1.0.0");

        public static ForgeTypeId RbsLossCoefficient => new ForgeTypeId("autodesk.revit.parameter:rbsLossCoefficient-1.0.0");

        public static ForgeTypeId RbsPipeConnectorSystemClassificationParam => new ForgeTypeId("autodesk.revit.parameter:rbsPipeConnectorSystemClassificationParam-1.0.0");

        public static ForgeTypeId RbsPipeFittingLossMethodParam => new ForgeTypeId("autodesk.revit.parameter:rbsPipeFittingLossMethodParam-1.0.0");

        public static ForgeTypeId RbsPipeFlowConfigurationParam => new ForgeTypeId("autodesk.revit.parameter:rbsPipeFlowConfigurationParam-1.0.0");

        public static ForgeTypeId RbsPipeFlowDirectionParam => new ForgeTypeId("autodesk.revit.parameter:rbsPipeFlowDirectionParam-1.0.0");

        public static ForgeTypeId RbsPipeFlowParam => new ForgeTypeId("autodesk.revit.parameter:rbsPipeFlowParam-1.0.0");

        public static ForgeTypeId RbsPipePressuredropParam => new ForgeTypeId("autodesk.revit.parameter:rbsPipePressuredropParam-1.0.0");

        public static ForgeTypeId RbsPressureDrop => new ForgeTypeId("autodesk.revit.parameter:rbsPressureDrop-1.0.0");
    }
}

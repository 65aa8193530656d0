// Stand-in for Revit's Autodesk.Revit.DB.ConnectorElement: a duct, pipe or electrical connector of a family, placed
// at the origin of the planar face it is hosted on, with the built-in parameters of its domain.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;

namespace Autodesk.Revit.DB
{
    public class ConnectorElement : Element
    {
        public Domain Domain { get; set; }

        public XYZ Origin { get; set; }

        public XYZ Direction { get; set; }

        public ElementId HostId { get; set; } = ElementId.InvalidElementId;

        public static ConnectorElement CreateDuctConnector(Document document, DuctSystemType ductSystemType, ConnectorProfileType profileShape, Reference planarFace)
        {
            ConnectorElement connector = Create(document, Domain.DomainHvac, planarFace,
                ParameterTypeId.RbsDuctConnectorSystemClassificationParam, ParameterTypeId.RbsDuctFlowConfigurationParam, ParameterTypeId.RbsFlowFactorParam,
                ParameterTypeId.RbsDuctFittingLossMethodParam, ParameterTypeId.RbsPressureDrop, ParameterTypeId.RbsLossCoefficient,
                ParameterTypeId.RbsDuctFlowDirectionParam, ParameterTypeId.RbsDuctFlowParam, ParameterTypeId.ConnectorProfileType,
                ParameterTypeId.ConnectorRadius, ParameterTypeId.ConnectorWidth, ParameterTypeId.ConnectorHeight);
            connector.GetParameter(ParameterTypeId.RbsDuctConnectorSystemClassificationParam).Set((int)ductSystemType);
            connector.GetParameter(ParameterTypeId.ConnectorProfileType).Set((int)profileShape);
            return connector;
        }

        public static ConnectorElement CreatePipeConnector(Document document, PipeSystemType pipeSystemType, Reference planarFace)
        {
            ConnectorElement connector = Create(document, Domain.DomainPiping, planarFace,
                ParameterTypeId.RbsPipeConnectorSystemClassificationParam, ParameterTypeId.RbsPipeFlowConfigurationParam, ParameterTypeId.RbsFlowFactorParam,
                ParameterTypeId.RbsPipeFittingLossMethodParam, ParameterTypeId.RbsPipePressuredropParam, ParameterTypeId.RbsLossCoefficient,
                ParameterTypeId.RbsPipeFlowDirectionParam, ParameterTypeId.RbsPipeFlowParam, ParameterTypeId.ConnectorRadius, ParameterTypeId.RbsAdjustableConnector);
            connector.GetParameter(ParameterTypeId.RbsPipeConnectorSystemClassificationParam).Set((int)pipeSystemType);
            return connector;
        }

        public static ConnectorElement CreateElectricalConnector(Document document, ElectricalSystemType electricalSystemType, Reference planarFace)
        {
            ConnectorElement connector = Create(document, Domain.DomainElectrical, planarFace,
                ParameterTypeId.CircuitLoadClassificationParam, ParameterTypeId.RbsElecLoadClassification, ParameterTypeId.RbsElecPowerFactorState,
                ParameterTypeId.RbsElecPowerFactor, ParameterTypeId.RbsElecVoltage, ParameterTypeId.RbsElecNumberOfPoles, ParameterTypeId.RbsElecApparentLoad,
                ParameterTypeId.RbsElecApparentLoadPhase1, ParameterTypeId.RbsElecApparentLoadPhase2, ParameterTypeId.RbsElecApparentLoadPhase3);
            connector.GetParameter(ParameterTypeId.CircuitLoadClassificationParam).Set((int)electricalSystemType);
            return connector;
        }

        private static ConnectorElement Create(Document document, Domain domain, Reference planarFace, params ForgeTypeId[] parameterIds)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            if (planarFace == null) throw new ArgumentNullException(nameof(planarFace));
            if (!document.IsFamilyDocument) throw new ArgumentException("Connectors are made in family documents.");
            if (!(planarFace.Face is PlanarFace face)) throw new ArgumentException("The reference is not a planar face.");
            ConnectorElement connector = new ConnectorElement { Domain = domain, Origin = face.Origin, Direction = face.FaceNormal, HostId = planarFace.ElementId };
            List<ForgeTypeId> ids = new List<ForgeTypeId>(parameterIds) { ParameterTypeId.ConnectorUtilityParam, ParameterTypeId.RbsConnectorDescription };
            foreach (ForgeTypeId id in ids) connector.Parameters.Add(new Parameter { Name = id.TypeId, ForgeParameterId = id.TypeId, StorageType = StorageTypeOf(id) });
            return document.Add(connector);
        }

        /// <summary>Text for the description, whole numbers for the choices and flags, doubles for measures.</summary>
        private static StorageType StorageTypeOf(ForgeTypeId id)
        {
            string name = id.TypeId;
            if (name.Contains("Description")) return StorageType.String;
            foreach (string part in new[] { "Classification", "Configuration", "LossMethod", "FlowDirection", "ProfileType", "Utility", "Adjustable", "PowerFactorState", "NumberOfPoles" })
            {
                if (name.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0) return StorageType.Integer;
            }
            return StorageType.Double;
        }
    }
}

/*
 * Configures pipe connectors on planar faces of a Revit family document. AddPipeConnector creates
 * a connector on a face's reference and hands it to SetPipeConnectorPropertiesWithUnits. That
 * method writes each connector parameter either as a literal value scaled by GetRoughFactors or by
 * associating it with a supplied FamilyParameter. The named Add...PipeConnector helpers fix the
 * system type, flow configuration, direction, loss method and pressure unit, and supply a default
 * description. SetPipeConnectorProperties is a leaner variant that takes no numeric values, and
 * GetPipeConnectorElements lists the piping-domain connectors already in the family.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyGeometry
{
    /// <summary>
    /// Functions for adding Pipe Connectors to a Revit family document.
    /// </summary>
    internal partial class PipeConnectorFunctions
    {
        /// <summary>
        /// Initializes the pipe connector functions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PipeConnectorFunctions(string name)
        {
            // Each instance passes its name to Common.Initialize before any connector method can
            // be called on it.
            Common.Initialize(name);
        }

        /// <summary>
        /// Function for setting Pipe Connector properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPipeConnectorProperties(Document document, ConnectorElement connector, PipeSystemType systemType, PipeFlowConfigurationType flowConfiguration, FlowDirectionType flowDirection, FamilyParameter flowParameter, 
            PipeLossMethodType lossMethod, FamilyParameter pressureDropParameter, FamilyParameter radiusParameter, bool isAdjustable, bool isUtility, string description, FamilyParameter descriptionParameter)
        {
            // Validation comes before the null check, so a wrong document is reported ahead of a
            // missing connector.
            Common.CheckFamilyDocument(document);
            if ((object)connector == null)
            {
                throw new ArgumentNullException("No PipeConnectorElement over which to operate.");
            }
            // Set the ConnectorElement shape parameters
            Parameter parameter = null;
            // The FamilyManager is needed for every branch that ties a connector parameter to a
            // family parameter instead of a fixed value.
            FamilyManager familyManager = document.FamilyManager;
                // System type classification
            parameter = connector.GetParameter(ParameterTypeId.RbsPipeConnectorSystemClassificationParam);
            // Enum values are stored as their integer codes because the connector parameters hold
            // integers. The classification is written before the Global check below, so a Global
            // request throws only after this parameter is set.
            parameter.Set((int)systemType);
            // A Global system type cannot exist on a family connector, so the method stops here
            // and leaves every later parameter untouched.
            if (systemType == PipeSystemType.Global)
            {
                throw new Exception("Cannot create a combined pipe connector in a family.");
            }
                // Flow configuration
            parameter = connector.GetParameter(ParameterTypeId.RbsPipeFlowConfigurationParam);
            // The flow configuration decides below whether the flow factor parameter is
            // meaningful.
            parameter.Set((int)flowConfiguration);
                // Flow factor
            if (flowConfiguration == PipeFlowConfigurationType.System)
            {
                // With a System flow configuration the flow factor is reset to zero, because this
                // variant takes no flow factor value.
                parameter = connector.GetParameter(ParameterTypeId.RbsFlowFactorParam);
                parameter.Set(0);
            }

                // Loss method
            parameter = connector.GetParameter(ParameterTypeId.RbsPipeFittingLossMethodParam);
            // The loss method chooses which of the two loss parameters below is touched; for any
            // other method, such as NotDefined, neither is changed.
            parameter.Set((int)lossMethod);
                // Loss parameter
                //      Pressure drop
            if (lossMethod == PipeLossMethodType.Specific)
            {
                // Without a pressure-drop family parameter, the connector's existing pressure drop
                // is left as it is, since this variant has no literal value to write.
                if ((object)pressureDropParameter != null)
                {
                    parameter = connector.GetParameter(ParameterTypeId.RbsPipePressuredropParam);
                    familyManager.AssociateElementParameterToFamilyParameter(parameter, pressureDropParameter);
                }
            }
                //      Loss coefficient
            else if (lossMethod == PipeLossMethodType.Coefficient)
            {
                // The loss coefficient is zeroed rather than associated, because this variant
                // accepts no coefficient or coefficient parameter.
                parameter = connector.GetParameter(ParameterTypeId.RbsLossCoefficient);
                parameter.Set(0);
            }

                // Radius
            if ((object)radiusParameter != null)
            {
                // The radius is changed only when a family parameter is given; otherwise the
                // connector keeps the radius it was created with.
                parameter = connector.GetParameter(ParameterTypeId.ConnectorRadius);
                familyManager.AssociateElementParameterToFamilyParameter(parameter, radiusParameter);
            }

                // Adjustable
            parameter = connector.GetParameter(ParameterTypeId.RbsAdjustableConnector);
            // The adjustable flag is a yes/no parameter stored as an integer, so true becomes 1
            // and false becomes 0.
            if (isAdjustable)
                parameter.Set(1);
            else
                parameter.Set(0);

            // Set the ConnectorElement non-geometric parameters in the family
                // Flow direction
            parameter = connector.GetParameter(ParameterTypeId.RbsPipeFlowDirectionParam);
            // The flow direction is always written as an integer code, whatever the system type.
            parameter.Set((int)flowDirection);

                // Flow
            if ((object)flowParameter != null)
            {
                // Flow is set only through association here; with a null flowParameter the
                // connector's flow keeps its current value.
                parameter = connector.GetParameter(ParameterTypeId.RbsPipeFlowParam);
                familyManager.AssociateElementParameterToFamilyParameter(parameter, flowParameter);
            }

                // Utility parameter
            parameter = connector.GetParameter(ParameterTypeId.ConnectorUtilityParam);
            // The utility flag uses the same 1/0 encoding as the adjustable flag.
            if (isUtility)
                parameter.Set(1);
            else
                parameter.Set(0);

                // Description
            parameter = connector.GetParameter(ParameterTypeId.RbsConnectorDescription);
            // A description family parameter takes priority over the literal text, and the text is
            // written only when it has visible characters. A null, empty or whitespace description
            // leaves the existing description unchanged.
            if ((object)descriptionParameter == null)
            {
                if (!string.IsNullOrWhiteSpace(description))
                    parameter.Set(description);
            }
            else
            {
                familyManager.AssociateElementParameterToFamilyParameter(parameter, descriptionParameter);
            }
        }

        /// <summary>
        /// Function for setting Pipe Connector properties using unit types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPipeConnectorPropertiesWithUnits(Document document, ConnectorElement connector, PipeSystemType systemType, PipeFlowConfigurationType flowConfiguration, FlowDirectionType flowDirection, double flow, FamilyParameter flowParameter, double flowFactor, FamilyParameter flowFactorParameter, PipeLossMethodType lossMethod, 
            double lossCoefficient, FamilyParameter lossCoefficientParameter, double pressureDrop, FamilyParameter pressureDropParameter, double radius, FamilyParameter radiusParameter, bool isAdjustable, FamilyParameter adjustableParameter, bool isUtility, FamilyParameter utilityParameter, string description, FamilyParameter descriptionParameter, ForgeTypeId lengthUnit, ForgeTypeId flowUnit, ForgeTypeId pressureUnit)
        {
            // Unlike the method above, every connector value here has both a literal and an
            // optional family parameter. Literal length, pressure and flow values are multiplied
            // by scale factors from GetRoughFactors. The factors are computed once, before any
            // parameter is written.
            Common.CheckFamilyDocument(document);
            if ((object)connector == null)
            {
                throw new ArgumentNullException("No PipeConnectorElement over which to operate.");
            }

            // Set the ConnectorElement shape parameters
            GetRoughFactors(document, pressureDropParameter, flowParameter, radiusParameter, lengthUnit, pressureUnit, flowUnit,
                out double lengthScale, out double pressureScale, out double flowScale);

            // One Parameter variable is reused for each connector parameter in turn, each fetched
            // by its ParameterTypeId just before it is written.
            Parameter parameter = null;
            Autodesk.Revit.DB.FamilyManager familyManager = document.FamilyManager;

            // System type classification
            parameter = connector.GetParameter(ParameterTypeId.RbsPipeConnectorSystemClassificationParam);
            // The system type is written first, and the radius is written before the Global check,
            // so both are already set when a Global type throws.
            parameter.Set((int)systemType);
            // Radius
            parameter = connector.GetParameter(ParameterTypeId.ConnectorRadius);
            // A literal radius is converted to internal units; an associated radius takes its
            // value from the family parameter and needs no scaling.
            if ((object)radiusParameter == null)
            {
                // For example, with lengthUnit set to millimetres the length scale is 1/304.8, so
                // a radius of 25 becomes about 0.0820 internal feet.
                parameter.Set(radius * lengthScale);
            }
            else
            {
                familyManager.AssociateElementParameterToFamilyParameter(parameter, radiusParameter);
            }
            // The Global check throws after the classification and radius are written, so later
            // parameters keep their previous values.
            if (systemType == PipeSystemType.Global)
            {
                throw new Exception("Cannot create a combined pipe connector in a family.");
            }
            // Flow configuration
            parameter = connector.GetParameter(ParameterTypeId.RbsPipeFlowConfigurationParam);
            parameter.Set((int)flowConfiguration);
            // Flow factor
            if (flowConfiguration == PipeFlowConfigurationType.System)
            {
                // The flow factor is written only for a System flow configuration; for Preset and
                // other configurations it is left as it is.
                parameter = connector.GetParameter(ParameterTypeId.RbsFlowFactorParam);
                if ((object)flowFactorParameter == null)
                {
                    // The flow factor is stored without any unit scale, since GetRoughFactors
                    // produces no factor for it.
                    parameter.Set(flowFactor);
                }
                else
                {
                    familyManager.AssociateElementParameterToFamilyParameter(parameter, flowFactorParameter);
                }
            }

            // Loss method
            parameter = connector.GetParameter(ParameterTypeId.RbsPipeFittingLossMethodParam);
            parameter.Set((int)lossMethod);
            // Loss parameter
            //      Pressure drop
            if (lossMethod == PipeLossMethodType.Specific)
            {
                parameter = connector.GetParameter(ParameterTypeId.RbsPipePressuredropParam);
                if ((object)pressureDropParameter == null)
                {
                    // The pressure drop is scaled by pressureScale, which stays 1.0 when the
                    // pressure unit cannot be converted. A zero pressure drop stays zero whatever
                    // the unit.
                    parameter.Set(pressureDrop * pressureScale);
                }
                else
                {
                    familyManager.AssociateElementParameterToFamilyParameter(parameter, pressureDropParameter);
                }
            }
            //      Loss coefficient
            else if (lossMethod == PipeLossMethodType.Coefficient)
            {
                parameter = connector.GetParameter(ParameterTypeId.RbsLossCoefficient);
                if ((object)lossCoefficientParameter == null)
                {
                    // The loss coefficient is written as given, with no unit conversion.
                    parameter.Set(lossCoefficient);
                }
                else
                {
                    familyManager.AssociateElementParameterToFamilyParameter(parameter, lossCoefficientParameter);
                }
            }

            // Adjustable
            parameter = connector.GetParameter(ParameterTypeId.RbsAdjustableConnector);
            // A supplied adjustable family parameter overrides isAdjustable entirely; otherwise
            // the flag is written as 1 or 0.
            if ((object)adjustableParameter == null)
            {
                if (isAdjustable)
                    parameter.Set(1);
                else
                    parameter.Set(0);
            }
            else
            {
                familyManager.AssociateElementParameterToFamilyParameter(parameter, adjustableParameter);
            }

            // Set the ConnectorElement non-geometric parameters in the family
            // Flow direction
            parameter = connector.GetParameter(ParameterTypeId.RbsPipeFlowDirectionParam);
            parameter.Set((int)flowDirection);

            // Flow
            parameter = connector.GetParameter(ParameterTypeId.RbsPipeFlowParam);
            if ((object)flowParameter == null)
            {
                // Flow is always written for this variant; a literal flow is scaled into internal
                // units, and an omitted parameter with flow 0.0 writes zero.
                parameter.Set(flow * flowScale);
            }
            else
            {
                familyManager.AssociateElementParameterToFamilyParameter(parameter, flowParameter);
            }

            // Utility parameter
            parameter = connector.GetParameter(ParameterTypeId.ConnectorUtilityParam);
            if ((object)utilityParameter == null)
            {
                if (isUtility)
                    parameter.Set(1);
                else
                    parameter.Set(0);
            }
            else
            {
                familyManager.AssociateElementParameterToFamilyParameter(parameter, utilityParameter);
            }

            // Description
            parameter = connector.GetParameter(ParameterTypeId.RbsConnectorDescription);
            // The same description rules as the unit-less variant apply: the family parameter
            // wins, and blank text leaves the existing description in place.
            if ((object)descriptionParameter == null)
            {
                if (!string.IsNullOrWhiteSpace(description))
                    parameter.Set(description);
            }
            else
            {
                familyManager.AssociateElementParameterToFamilyParameter(parameter, descriptionParameter);
            }
        }

        /// <summary>
        /// Function for adding a Pipe Connector to a face.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorElement AddPipeConnector(Document document, PlanarFace face, PipeSystemType systemType, PipeFlowConfigurationType flowConfiguration, FlowDirectionType flowDirection, double flow, FamilyParameter flowParameter, double flowFactor, FamilyParameter flowFactorParameter, 
            PipeLossMethodType lossMethod, double lossCoefficient, FamilyParameter lossCoefficientParameter, double pressureDrop, FamilyParameter pressureDropParameter, double radius, FamilyParameter radiusParameter, bool isAdjustable, FamilyParameter adjustableParameter, bool isUtility, FamilyParameter utilityParameter, string description,
            FamilyParameter descriptionParameter, ForgeTypeId lengthUnit, ForgeTypeId flowUnit, ForgeTypeId pressureUnit)

        {
            // The document is checked before creation; SetPipeConnectorPropertiesWithUnits checks
            // it again, so both entry points stay guarded on their own.
            Common.CheckFamilyDocument(document);
            // The connector is created on the face's Reference with the requested system type,
            // before any of its other parameters are set.
            ConnectorElement connector = ConnectorElement.CreatePipeConnector(document, systemType, face.Reference);
            // All values are forwarded unchanged; any conversion or association happens inside
            // SetPipeConnectorPropertiesWithUnits.
            SetPipeConnectorPropertiesWithUnits(document, connector, systemType, flowConfiguration, flowDirection, flow, flowParameter, flowFactor, flowFactorParameter, lossMethod, 
                lossCoefficient, lossCoefficientParameter, pressureDrop, pressureDropParameter, radius, radiusParameter, isAdjustable, adjustableParameter, isUtility, utilityParameter, description, descriptionParameter, lengthUnit, flowUnit, pressureUnit);
            // If configuration throws, for example for a Global system type, no connector is
            // returned even though creation already ran.
            return connector;
        }

        /// <summary>
        /// Function for adding a Pipe Connector to a face; Undefined.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorElement AddUndefinedPipeConnector(Document document, PlanarFace face,
            double flow, FamilyParameter flowParameter, double radius, FamilyParameter radiusParameter, string description, FamilyParameter descriptionParameter, 
            ForgeTypeId lengthUnit, ForgeTypeId flowUnit)
        {
            // A default description is supplied only when there is no description parameter and
            // the caller's text is blank, so given text is never replaced.
            if ((object)descriptionParameter==null && string.IsNullOrWhiteSpace(description))
                description = "Undefined";

            // This preset uses OtherPipe, Preset flow, outward direction and no defined loss
            // method. It is the only preset shown that marks the connector adjustable. The fixed
            // pressure unit only feeds a scale factor; no pressure drop is written because the
            // loss method is NotDefined.
            return AddPipeConnector(document, face, PipeSystemType.OtherPipe, PipeFlowConfigurationType.Preset, FlowDirectionType.Out,
                flow, flowParameter, 0.0, null, PipeLossMethodType.NotDefined, 0.0, null, 0.0, null,
                radius, radiusParameter, true, null, false, null, description, descriptionParameter,
                lengthUnit, flowUnit, UnitTypeId.FeetOfWater39_2DegreesFahrenheit);
        }


        /// <summary>
        /// Function for adding a Pipe Connector to a face; Supply Hydronic.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorElement AddSupplyHydronicPipeConnector(Document document, PlanarFace face,
            double flow, FamilyParameter flowParameter, double radius, FamilyParameter radiusParameter, string description, FamilyParameter descriptionParameter,
            ForgeTypeId lengthUnit, ForgeTypeId flowUnit)
        {
            if ((object)descriptionParameter == null && string.IsNullOrWhiteSpace(description))
                description = "Supply Hydronic";

            // Supply preset with inward flow. The flow factor, loss coefficient and pressure drop
            // are zero with no parameters, and the connector is neither adjustable nor a utility.
            return AddPipeConnector(document, face, PipeSystemType.SupplyHydronic, PipeFlowConfigurationType.Preset, FlowDirectionType.In,
                flow, flowParameter, 0.0, null, PipeLossMethodType.NotDefined, 0.0, null, 0.0, null,
                radius, radiusParameter, false, null, false, null, description, descriptionParameter,
                lengthUnit, flowUnit, UnitTypeId.PoundsForcePerSquareInch);
        }

        /// <summary>
        /// Function for adding a Pipe Connector to a face; Return Hydronic.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorElement AddReturnHydronicPipeConnector(Document document, PlanarFace face,
            double flow, FamilyParameter flowParameter, double radius, FamilyParameter radiusParameter, string description, FamilyParameter descriptionParameter,
            ForgeTypeId lengthUnit, ForgeTypeId flowUnit)
        {
            if ((object)descriptionParameter == null && string.IsNullOrWhiteSpace(description))
                description = "Return Hydronic";

            // This preset uses the Specific loss method but passes pressure drop 0.0 with no
            // parameter, so the written pressure drop is 0 × scale = 0.
            return AddPipeConnector(document, face, PipeSystemType.ReturnHydronic, PipeFlowConfigurationType.Preset, FlowDirectionType.In,
                flow, flowParameter, 0.0, null, PipeLossMethodType.Specific, 0.0, null, 0.0, null,
                radius, radiusParameter, false, null, false, null, description, descriptionParameter,
                lengthUnit, flowUnit, UnitTypeId.FeetOfWater39_2DegreesFahrenheit);
        }

        /// <summary>
        /// Function for adding a Pipe Connector to a face; Duct Hydronic.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorElement AddDuctHydronicPipeConnector(Document document, PlanarFace face,
            double flow, FamilyParameter flowParameter, double pressureDrop, FamilyParameter pressureDropParameter, double radius, FamilyParameter radiusParameter, string description, FamilyParameter descriptionParameter,
            ForgeTypeId lengthUnit, ForgeTypeId flowUnit, ForgeTypeId pressureUnit)
        {
            if ((object)descriptionParameter == null && string.IsNullOrWhiteSpace(description))
                description = "Duct Hydronic";

            // This preset uses the ReturnHydronic system type with outward flow and forwards the
            // caller's pressure drop, pressure-drop parameter and pressure unit under the Specific
            // loss method.
            return AddPipeConnector(document, face, PipeSystemType.ReturnHydronic, PipeFlowConfigurationType.Preset, FlowDirectionType.Out,
                flow, flowParameter, 0.0, null, PipeLossMethodType.Specific, 0.0, null, pressureDrop, pressureDropParameter, radius, radiusParameter, false, null, false, null, description, descriptionParameter,
                lengthUnit, flowUnit, pressureUnit);
        }

        /// <summary>
        /// Function for adding a Pipe Connector to a face; ParallelConversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorElement AddParallelConversionPipeConnector(Document document, PlanarFace face,
            double flow, FamilyParameter flowParameter, double radius, FamilyParameter radiusParameter, string description, FamilyParameter descriptionParameter,
            ForgeTypeId lengthUnit, ForgeTypeId flowUnit)
        {
            if ((object)descriptionParameter == null && string.IsNullOrWhiteSpace(description))
                description = "ParallelConversion";

            // This preset uses SupplyHydronic with inward flow and the Specific loss method; the
            // pressure drop is fixed at zero, so the fixed pressure unit has no effect on the
            // written value.
            return AddPipeConnector(document, face, PipeSystemType.SupplyHydronic, PipeFlowConfigurationType.Preset, FlowDirectionType.In,
                flow, flowParameter, 0.0, null, PipeLossMethodType.Specific, 0.0, null, 0.0, null, radius, radiusParameter, false, null, false, null, description, descriptionParameter, 
                lengthUnit, flowUnit, UnitTypeId.FeetOfWater39_2DegreesFahrenheit);
        }

        /// <summary>
        /// Function for adding a Pipe Connector to a face; BypassConversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorElement AddBypassConversionPipeConnector(Document document, PlanarFace face,
            double flow, FamilyParameter flowParameter, double pressureDrop, FamilyParameter pressureDropParameter, double radius, FamilyParameter radiusParameter, string description, FamilyParameter descriptionParameter,
            ForgeTypeId lengthUnit, ForgeTypeId flowUnit, ForgeTypeId pressureUnit)
        {
            if ((object)descriptionParameter == null && string.IsNullOrWhiteSpace(description))
                description = "BypassConversion";

            // This preset uses ReturnHydronic with outward flow and the Specific loss method,
            // taking its pressure drop, parameter and unit from the caller.
            return AddPipeConnector(document, face, PipeSystemType.ReturnHydronic, PipeFlowConfigurationType.Preset, FlowDirectionType.Out,
                flow, flowParameter, 0.0, null, PipeLossMethodType.Specific, 0.0, null, pressureDrop, pressureDropParameter, radius, radiusParameter, false, null, false, null, description, descriptionParameter,
                lengthUnit, flowUnit, pressureUnit);
        }

        /// <summary>
        /// Function for adding a Pipe Connector to a face; MixingTee.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorElement AddMixingTeePipeConnector(Document document, PlanarFace face, 
            double flow, FamilyParameter flowParameter, double radius, FamilyParameter radiusParameter, string description, FamilyParameter descriptionParameter, 
            ForgeTypeId lengthUnit, ForgeTypeId flowUnit)
        {
            if ((object)descriptionParameter == null && string.IsNullOrWhiteSpace(description))
                description = "MixingTee";

            // This preset uses SupplyHydronic with inward flow and the Specific loss method with a
            // zero pressure drop, the same settings as the ParallelConversion preset apart from
            // the description.
            return AddPipeConnector(document, face, PipeSystemType.SupplyHydronic, PipeFlowConfigurationType.Preset, FlowDirectionType.In,
                flow, flowParameter, 0.0, null, PipeLossMethodType.Specific, 0.0, null, 0.0, null, radius, radiusParameter, false, null, false, null, description, descriptionParameter, 
                lengthUnit, flowUnit, UnitTypeId.FeetOfWater39_2DegreesFahrenheit);
        }

        /// <summary>
        /// Function for adding a Pipe Connector to a face; DivertingTee.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorElement AddDivertingTeePipeConnector(Document document, PlanarFace face, 
            double flow, FamilyParameter flowParameter, double pressureDrop, FamilyParameter pressureDropParameter, double radius, FamilyParameter radiusParameter, string description, FamilyParameter descriptionParameter, 
            ForgeTypeId lengthUnit, ForgeTypeId flowUnit, ForgeTypeId pressureUnit)
        {
            if ((object)descriptionParameter == null && string.IsNullOrWhiteSpace(description))
                description = "DiverגngTee";

            // This preset uses ReturnHydronic with outward flow and a caller-supplied pressure
            // drop under the Specific loss method.
            return AddPipeConnector(document, face, PipeSystemType.ReturnHydronic, PipeFlowConfigurationType.Preset, FlowDirectionType.Out,
                flow, flowParameter, 0.0, null, PipeLossMethodType.Specific, 0.0, null, pressureDrop, pressureDropParameter, radius, radiusParameter, false, null, false, null, description, descriptionParameter,
                lengthUnit, flowUnit, pressureUnit);
        }

        /// <summary>
        /// Function for adding a Pipe Connector to a face; MixingWye.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorElement AddMixingWyePipeConnector(Document document, PlanarFace face,
            double flow, FamilyParameter flowParameter, double radius, FamilyParameter radiusParameter, string description, FamilyParameter descriptionParameter,
            ForgeTypeId lengthUnit, ForgeTypeId flowUnit)
        {
            if ((object)descriptionParameter == null && string.IsNullOrWhiteSpace(description))
                description = "MixingWye";

            // This preset uses SupplyHydronic with inward flow and the NotDefined loss method, so
            // no loss parameter is written.
            return AddPipeConnector(document, face, PipeSystemType.SupplyHydronic, PipeFlowConfigurationType.Preset, FlowDirectionType.In,
                flow, flowParameter, 0.0, null, PipeLossMethodType.NotDefined, 0.0, null, 0.0, null, radius, radiusParameter, false, null, false, null, description, descriptionParameter,
                lengthUnit, flowUnit, UnitTypeId.FeetOfWater39_2DegreesFahrenheit);
        }

        /// <summary>
        /// Function for adding a Pipe Connector to a face; PressureManagementValve.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectorElement AddPressureManagementValvePipeConnector(Document document, PlanarFace face,
            double flow, FamilyParameter flowParameter, double radius, FamilyParameter radiusParameter, string description, FamilyParameter descriptionParameter,
            ForgeTypeId lengthUnit, ForgeTypeId flowUnit)
        {
            if ((object)descriptionParameter == null && string.IsNullOrWhiteSpace(description))
                description = "PressureManagementValve";

            // This preset uses ReturnHydronic with outward flow and the NotDefined loss method;
            // its fixed pressure unit only feeds an unused scale factor.
            return AddPipeConnector(document, face, PipeSystemType.ReturnHydronic, PipeFlowConfigurationType.Preset, FlowDirectionType.Out,
                flow, flowParameter, 0.0, null, PipeLossMethodType.NotDefined, 0.0, null, 0.0, null, radius, radiusParameter, false, null, false, null, description, descriptionParameter,
                lengthUnit, flowUnit, UnitTypeId.PoundsForcePerSquareInch);
        }



        /// <summary>
        /// Function for getting all connectors within the Family Document that are assignable to pipes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ConnectorElement> GetPipeConnectorElements(Document document)
        {
            // The returned list is new on each call and is empty when the family has no piping
            // connectors.
            Common.CheckFamilyDocument(document);
            List<ConnectorElement> connectors = new List<ConnectorElement>();
            // The foreach casts each element to ConnectorElement, so Common.GetElementsOfClass
            // must yield only that class for the loop to avoid an invalid cast.
            foreach (ConnectorElement connector in Common.GetElementsOfClass(document, typeof(ConnectorElement)))
            {
                // Connectors from other domains, such as duct or electrical, are skipped by
                // comparing Domain with DomainPiping.
                if (connector.Domain == Autodesk.Revit.DB.Domain.DomainPiping)
                    connectors.Add(connector);
            }
            return connectors;
        }



        /// <summary>
        /// Method that gets the scale factors for length, pressure, and flow to apply to a family Pipe Connector.
        /// </summary>
        /// <param name="document">The Revit family document.</param>
        /// <param name="pressureDropParameter">The FamilyParameter for pressure drop.</param>
        /// <param name="flowParameter">The FamilyParameter for flow.</param>
        /// <param name="radiusParameter">The FamilyParameter for radius.</param>
        /// <param name="lengthUnit">The UnitTypeId for length.</param>
        /// <param name="pressureUnit">The UnitTypeId for pressure drop.</param>
        /// <param name="flowUnit">The UnitTypeId for flow.</param>
        /// <param name="lengthScale">The scale factor for length.</param>
        /// <param name="pressureScale">The scale factor for pressure drop.</param>
        /// <param name="flowScale">The scale factor for flow.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetRoughFactors(Document document, FamilyParameter pressureDropParameter, FamilyParameter flowParameter, FamilyParameter radiusParameter, 
            ForgeTypeId lengthUnit, ForgeTypeId pressureUnit, ForgeTypeId flowUnit, 
            out double lengthScale, out double pressureScale, out double flowScale)
        {
            //General
            lengthScale = 1.0;
            // Each factor starts at 1.0 and is kept when its family parameter is supplied, since
            // associated values are not multiplied. It is also kept when conversion fails.
            pressureScale = 1.0;
            flowScale = 1.0;

            // The length factor is needed only for a literal radius, because an associated radius
            // is never scaled.
            if ((object)radiusParameter == null)
            {
                try
                {
                    // Converting 1.0 from the caller's unit gives the multiplier for any value in
                    // that unit, since the conversion is linear. A null or incompatible unit
                    // throws, and the empty catch then leaves the factor at 1.0.
                    lengthScale = UnitUtils.ConvertToInternalUnits(1.0, lengthUnit);
                }
                catch { }
            }

            // The pressure factor is computed whenever there is no pressure-drop parameter. This
            // includes loss methods that never write a pressure drop.
            if ((object)pressureDropParameter == null)
            {
                try
                {
                    pressureScale = UnitUtils.ConvertToInternalUnits(1.0, pressureUnit);
                }
                catch { }
            }

            // The flow factor is computed when no flow parameter is given; a failed conversion
            // leaves literal flows unscaled at 1.0.
            if ((object)flowParameter == null)
            {
                try
                {
                    flowScale = UnitUtils.ConvertToInternalUnits(1.0, flowUnit);
                }
                catch { }
            }

        }
    }
}

/*
 * Creates and configures duct connectors in a Revit family document. The preset methods for
 * supply, return, exhaust and free-area supply terminals, each in a rectangular and a round form,
 * fix the system type, flow configuration, flow direction and loss method, then call
 * CreateDuctConnector. CreateDuctConnector places a connector on a planar face's reference and
 * hands every value to SetupDuctConnector. SetupDuctConnector gets unit scalars from
 * GetConnectionSizesImpScalars, then writes each connector parameter either as a number converted
 * to internal units or by binding it to a family parameter. GetDuctConnectors lists the
 * HVAC-domain connectors already in the document.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using TELBEZO.Revit.DashboardData;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyGeometry
{
	partial class DuctConnectorFunctions
	{
		#region Constructor
		/// <summary>
		/// The class holds no fields, so constructing it only runs the key check; every method
		/// below works purely on the arguments it is given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DuctConnectorFunctions(string authenticationKey)
		{
			Common.ValidateAuthenticationKey(authenticationKey);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Applies all connector settings in a fixed order: system type, flow configuration, loss
		/// method, flow direction, airflow, profile shape, utility flag and description. For each
		/// value with a matching FamilyParameter, a non-null family parameter wins: the element
		/// parameter is bound to it and the numeric or text argument is ignored. Otherwise the
		/// number is written directly, scaled into Revit internal units. For example, a width of 24
		/// in inches becomes 24 × (1/12) = 2.0 feet. Revit only accepts these writes inside an open
		/// transaction, and none is started here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupDuctConnector(Autodesk.Revit.DB.Document familyDoc,
			ConnectorElement ductConnector,
			DuctSystemType ductSystemType,
			double flowFactorValue,
			FamilyParameter flowFactorFamilyParam,
			double lossCoefficientValue,
			FamilyParameter lossCoefficienFamilyParam,
			DuctFlowConfigurationType ductFlowConfigurationType,
			FlowDirectionType flowDirection,
			DuctLossMethodType lossMethod,
			double pressureLossValue,
			FamilyParameter pressureLossFamilyParam,
			double airflowValue,
			FamilyParameter airflowFamilyParam,
			ConnectorProfileType ductConnectorProfileType,
			double shapeWidthValue,
			FamilyParameter shapeWidthFamilyParam,
			double shapeHeightValue,
			FamilyParameter shapeHeightFamilyParam,
			double shapeRadiusValue,
			FamilyParameter shapeRadiusFamilyParam,
			bool utilityConnectionBool,
			FamilyParameter utilityConnectionVisibilityParameter,
			string descriptionText,
			FamilyParameter descriptionTextFamilyParam,
			ForgeTypeId linearUnitTypeId,
			ForgeTypeId airflowUnitTypeId,
			ForgeTypeId pressureLossUnitTypeId)
		{
			// The document is validated before its FamilyManager is read, and the connector is
			// null-checked before any GetParameter call.
			Common.ValidateActiveDocument(familyDoc);
			if (ductConnector == null)
			{
				throw new ArgumentNullException(nameof(ductConnector));
			}

			// Get Duct Element Parameters
			double shapeSizeImpScalar;
			double pressureLossImpScalar;
			double airflowImpScalar;
			Autodesk.Revit.DB.FamilyManager familyMgmr = familyDoc.FamilyManager;
			// All three scalars start at 1.0 and are converted only for values that will be
			// written directly. An unsupported profile type throws inside this call, before any
			// connector parameter is touched.
			GetConnectionSizesImpScalars(familyDoc, ductConnectorProfileType, pressureLossFamilyParam, airflowFamilyParam,
				shapeHeightFamilyParam, shapeWidthFamilyParam, shapeRadiusFamilyParam,
				linearUnitTypeId, pressureLossUnitTypeId, airflowUnitTypeId,
				out shapeSizeImpScalar, out pressureLossImpScalar, out airflowImpScalar);
			// One Parameter variable is reused for each setting. Each GetParameter call replaces
			// it before use, so no earlier parameter is ever written by mistake.
			Autodesk.Revit.DB.Parameter fParam = null;

			// Setup Duct Connector Properties
			//	Set System Type
			fParam = ductConnector.GetParameter(ParameterTypeId.RbsDuctConnectorSystemClassificationParam);
			// The enum is stored as its integer value through the int overload of Parameter.Set;
			// the same cast is used for every enum-valued setting below.
			fParam.Set((int)ductSystemType);
			//	Set Flow Configurationn
			fParam = ductConnector.GetParameter(ParameterTypeId.RbsDuctFlowConfigurationParam);
			fParam.Set((int)ductFlowConfigurationType);
			// A flow factor is written only for the System flow configuration. With Calculated or
			// Preset, both flowFactorValue and flowFactorFamilyParam are ignored.
			if (ductFlowConfigurationType == DuctFlowConfigurationType.System)
			{
				fParam = ductConnector.GetParameter(ParameterTypeId.RbsFlowFactorParam);
				if (flowFactorFamilyParam == null)
				{
					fParam.Set(flowFactorValue);
				}
				else
				{
					// Binding makes the connector follow the family parameter's value for each
					// family type, instead of holding a fixed number.
					familyMgmr.AssociateElementParameterToFamilyParameter(fParam, flowFactorFamilyParam);
				}
			}
			//  Set Loss Method
			fParam = ductConnector.GetParameter(ParameterTypeId.RbsDuctFittingLossMethodParam);
			fParam.Set((int)lossMethod);
			// Only SpecificLoss and Coefficient write a follow-up value. Any other loss method,
			// such as NotDefined used by every preset below, sets just the method and leaves
			// pressure drop and coefficient unchanged.
			switch (lossMethod)
			{
				case Autodesk.Revit.DB.Mechanical.DuctLossMethodType.SpecificLoss:
					fParam = ductConnector.GetParameter(ParameterTypeId.RbsPressureDrop);
					if (pressureLossFamilyParam == null)
					{
						// The pressure loss is given in pressureLossUnitTypeId units and
						// multiplied into internal units. If that unit could not be converted, the
						// scalar stays 1.0 and the value is written unchanged.
						fParam.Set(pressureLossValue * pressureLossImpScalar);
					}
					else
					{
						familyMgmr.AssociateElementParameterToFamilyParameter(fParam, pressureLossFamilyParam);
					}
					break;

				case Autodesk.Revit.DB.Mechanical.DuctLossMethodType.Coefficient:
					fParam = ductConnector.GetParameter(ParameterTypeId.RbsLossCoefficient);
					if (lossCoefficienFamilyParam == null)
					{
						// The loss coefficient is written without any unit scaling.
						fParam.Set(lossCoefficientValue);
					}
					else
					{
						familyMgmr.AssociateElementParameterToFamilyParameter(fParam, lossCoefficienFamilyParam);
					}
					break;
			}
			//  Set Flow Direction
			fParam = ductConnector.GetParameter(ParameterTypeId.RbsDuctFlowDirectionParam);
			fParam.Set((int)flowDirection);
			//  Set Flow
			fParam = ductConnector.GetParameter(ParameterTypeId.RbsDuctFlowParam);
			if (airflowFamilyParam == null)
			{
				// airflowValue is in airflowUnitTypeId units. For example, 1 CFM is about 0.01667
				// in Revit's internal cubic feet per second, so 600 CFM is written as 10.0.
				fParam.Set(airflowValue * airflowImpScalar);
			}
			else
			{
				familyMgmr.AssociateElementParameterToFamilyParameter(fParam, airflowFamilyParam);
			}
			//	Setup Duct Connector Shape
			fParam = ductConnector.GetParameter(ParameterTypeId.ConnectorProfileType);
			fParam.Set((int)ductConnectorProfileType);
			// The profile type is written first, then its size parameters: a radius for Round, and
			// height and then width for Rectangular and Oval. The width and height arguments are
			// never read for a round connector.
			switch (ductConnectorProfileType)
			{
				case ConnectorProfileType.Round:
					fParam = ductConnector.GetParameter(ParameterTypeId.ConnectorRadius);
					if (shapeRadiusFamilyParam == null)
					{
						// Setting this value gives the connector's radius, not its diameter, so a
						// 12-inch round duct needs a radius of 6.
						fParam.Set(shapeRadiusValue * shapeSizeImpScalar);
					}
					else
					{
						familyMgmr.AssociateElementParameterToFamilyParameter(fParam, shapeRadiusFamilyParam);
					}
					break;

				case ConnectorProfileType.Rectangular:
				case ConnectorProfileType.Oval:
					fParam = ductConnector.GetParameter(ParameterTypeId.ConnectorHeight);
					if (shapeHeightFamilyParam == null)
					{
						fParam.Set(shapeHeightValue * shapeSizeImpScalar);
					}
					else
					{
						familyMgmr.AssociateElementParameterToFamilyParameter(fParam, shapeHeightFamilyParam);
					}
					fParam = ductConnector.GetParameter(ParameterTypeId.ConnectorWidth);
					if (shapeWidthFamilyParam == null)
					{
						// Width and height are each checked for their own family parameter, so one
						// can be bound while the other is written as a fixed value.
						fParam.Set(shapeWidthValue * shapeSizeImpScalar);
					}
					else
					{
						familyMgmr.AssociateElementParameterToFamilyParameter(fParam, shapeWidthFamilyParam);
					}
					break;

				default:
					throw new Exception(string.Format("Duct Connector Profile Type {0} not supported.", ductConnectorProfileType.ToString()));
			}
			//	Set Duct Connector Utility Connection
			fParam = ductConnector.GetParameter(ParameterTypeId.ConnectorUtilityParam);
			// The utility flag is stored as an integer, 1 or 0, unless a family parameter controls
			// it.
			if (utilityConnectionVisibilityParameter == null)
			{
				if (utilityConnectionBool)
				{
					fParam.Set(1);
				}
				else
				{
					fParam.Set(0);
				}
			}
			else
			{
				familyMgmr.AssociateElementParameterToFamilyParameter(fParam, utilityConnectionVisibilityParameter);
			}
			//	Set Duct Connector Description
			fParam = ductConnector.GetParameter(ParameterTypeId.RbsConnectorDescription);
			if (descriptionTextFamilyParam == null)
			{
				// A null or whitespace description with no family parameter leaves the connector's
				// existing description untouched rather than clearing it.
				if (!string.IsNullOrWhiteSpace(descriptionText))
				{
					fParam.Set(descriptionText);
				}
			}
			else
			{
				familyMgmr.AssociateElementParameterToFamilyParameter(fParam, descriptionTextFamilyParam);
			}
		}

		/// <summary>
		/// Builds a new connector and configures it. The system type and profile type are passed
		/// both to ConnectorElement.CreateDuctConnector and to SetupDuctConnector, so they are
		/// written twice. A null familyFace throws a NullReferenceException when its Reference is
		/// read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConnectorElement CreateDuctConnector(Autodesk.Revit.DB.Document familyDoc,
			PlanarFace familyFace,
			DuctSystemType ductSystemType,
			double flowFactorValue,
			FamilyParameter flowFactorFamilyParam,
			double lossCoefficientValue,
			FamilyParameter lossCoefficienFamilyParam,
			DuctFlowConfigurationType ductFlowConfigurationType,
			FlowDirectionType flowDirection,
			DuctLossMethodType lossMethod,
			double pressureLossValue,
			FamilyParameter pressureLossFamilyParam,
			double airflowValue,
			FamilyParameter airflowFamilyParam,
			ConnectorProfileType ductConnectorProfileType,
			double shapeWidthValue,
			FamilyParameter shapeWidthFamilyParam,
			double shapeHeightValue,
			FamilyParameter shapeHeightFamilyParam,
			double shapeRadiusValue,
			FamilyParameter shapeRadiusFamilyParam,
			bool utilityConnectionBool,
			FamilyParameter utilityConnectionVisibilityParameter,
			string descriptionText,
			FamilyParameter descriptionTextFamilyParam,
			ForgeTypeId linearUnitTypeId,
			ForgeTypeId airflowUnitTypeId,
			ForgeTypeId pressureLossUnitTypeId)
		{
			// Set to validate
			Common.ValidateActiveDocument(familyDoc);

			// Create the face connector
			var ductConnector = ConnectorElement.CreateDuctConnector(familyDoc, ductSystemType, ductConnectorProfileType, familyFace.Reference);

			// Set up the connector properties
			SetupDuctConnector(familyDoc, ductConnector,
				ductSystemType,
				flowFactorValue,
				flowFactorFamilyParam,
				lossCoefficientValue,
				lossCoefficienFamilyParam,
				ductFlowConfigurationType,
				flowDirection,
				lossMethod,
				pressureLossValue,
				pressureLossFamilyParam,
				airflowValue,
				airflowFamilyParam,
				ductConnectorProfileType,
				shapeWidthValue,
				shapeWidthFamilyParam,
				shapeHeightValue,
				shapeHeightFamilyParam,
				shapeRadiusValue,
				shapeRadiusFamilyParam,
				utilityConnectionBool,
				utilityConnectionVisibilityParameter,
				descriptionText,
				descriptionTextFamilyParam,
				linearUnitTypeId,
				airflowUnitTypeId,
				pressureLossUnitTypeId);

			// The returned connector is already fully configured by SetupDuctConnector.
			return ductConnector;
		}
		/// <summary>
		/// Supply preset: SupplyAir, Calculated flow, direction Out, loss method NotDefined,
		/// utility off. The pressure-loss unit passed in is never used, because NotDefined skips
		/// the pressure-drop branch. Zero placeholders fill the unused radius and loss arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConnectorElement CreateSupplyAirTerminalRectangularConnector(Autodesk.Revit.DB.Document familyDoc,
			PlanarFace familyFace,
			double airflowValue,
			FamilyParameter airflowFamilyParam,
			double shapeWidthValue,
			FamilyParameter shapeWidthFamilyParam,
			double shapeHeightValue,
			FamilyParameter shapeHeightFamilyParam,
			string descriptionText,
			FamilyParameter descriptionTextFamilyParam,
			ForgeTypeId linearUnitTypeId,
			ForgeTypeId airflowUnitTypeId)
		{
			// A default description is used only when no description family parameter is given and
			// the text is blank. When a family parameter is given, SetupDuctConnector binds to it
			// and ignores the text.
			if (descriptionTextFamilyParam == null && string.IsNullOrWhiteSpace(descriptionText))
			{
				descriptionText = "AirTerminalSupplier";
			}

			// Create the air terminal connector
			var ductConnector = CreateDuctConnector(familyDoc, familyFace,
				DuctSystemType.SupplyAir,
				0,
				null,
				0,
				null,
				DuctFlowConfigurationType.Calculated,
				FlowDirectionType.Out,
				DuctLossMethodType.NotDefined,
				0,
				null,
				airflowValue,
				airflowFamilyParam,
				ConnectorProfileType.Rectangular,
				shapeWidthValue,
				shapeWidthFamilyParam,
				shapeHeightValue,
				shapeHeightFamilyParam,
				0,
				null,
				false,
				null,
				descriptionText,
				descriptionTextFamilyParam,
				linearUnitTypeId,
				airflowUnitTypeId,
				UnitTypeId.PoundsForcePerSquareInch);

			return ductConnector;
		}
		/// <summary>
		/// Same supply settings as the rectangular form, but with a Round profile. The width and
		/// height arguments are zero and are never read on the round branch.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConnectorElement CreateSupplyAirTerminalRoundConnector(Autodesk.Revit.DB.Document familyDoc,
			PlanarFace familyFace,
			double airflowValue,
			FamilyParameter airflowFamilyParam,
			double shapeRadiusValue,
			FamilyParameter shapeRadiusFamilyParam,
			string descriptionText,
			FamilyParameter descriptionTextFamilyParam,
			ForgeTypeId linearUnitTypeId,
			ForgeTypeId airflowUnitTypeId)
		{
			if (descriptionTextFamilyParam == null && string.IsNullOrWhiteSpace(descriptionText))
			{
				descriptionText = "AirTerminalSupplier";
			}

			// Create the air terminal connector
			var ductConnector = CreateDuctConnector(familyDoc, familyFace,
				DuctSystemType.SupplyAir,
				0,
				null,
				0,
				null,
				DuctFlowConfigurationType.Calculated,
				FlowDirectionType.Out,
				DuctLossMethodType.NotDefined,
				0,
				null,
				airflowValue,
				airflowFamilyParam,
				ConnectorProfileType.Round,
				0,
				null,
				0,
				null,
				shapeRadiusValue,
				shapeRadiusFamilyParam,
				false,
				null,
				descriptionText,
				descriptionTextFamilyParam,
				linearUnitTypeId,
				airflowUnitTypeId,
				UnitTypeId.PoundsForcePerSquareInch);

			return ductConnector;
		}

		/// <summary>
		/// Return preset: same as supply except ReturnAir with direction In, and a different
		/// default description.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConnectorElement CreateReturnAirTerminalRectangularConnector(Autodesk.Revit.DB.Document familyDoc,
			PlanarFace familyFace,
			double airflowValue,
			FamilyParameter airflowFamilyParam,
			double shapeWidthValue,
			FamilyParameter shapeWidthFamilyParam,
			double shapeHeightValue,
			FamilyParameter shapeHeightFamilyParam,
			string descriptionText,
			FamilyParameter descriptionTextFamilyParam,
			ForgeTypeId linearUnitTypeId,
			ForgeTypeId airflowUnitTypeId)
		{
			// The return default description replaces only a blank description that has no family
			// parameter.
			if (descriptionTextFamilyParam == null && string.IsNullOrWhiteSpace(descriptionText))
			{
				descriptionText = "AirTerminalReturn";
			}

			// Create the air terminal connector
			var ductConnector = CreateDuctConnector(familyDoc, familyFace,
				DuctSystemType.ReturnAir,
				0,
				null,
				0,
				null,
				DuctFlowConfigurationType.Calculated,
				FlowDirectionType.In,
				DuctLossMethodType.NotDefined,
				0,
				null,
				airflowValue,
				airflowFamilyParam,
				ConnectorProfileType.Rectangular,
				shapeWidthValue,
				shapeWidthFamilyParam,
				shapeHeightValue,
				shapeHeightFamilyParam,
				0,
				null,
				false,
				null,
				descriptionText,
				descriptionTextFamilyParam,
				linearUnitTypeId,
				airflowUnitTypeId,
				UnitTypeId.PoundsForcePerSquareInch);

			return ductConnector;
		}
		/// <summary>
		/// Round return preset; only the radius, airflow and description come from the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConnectorElement CreateReturnAirTerminalRoundConnector(Autodesk.Revit.DB.Document familyDoc,
			PlanarFace familyFace,
			double airflowValue,
			FamilyParameter airflowFamilyParam,
			double shapeRadiusValue,
			FamilyParameter shapeRadiusFamilyParam,
			string descriptionText,
			FamilyParameter descriptionTextFamilyParam,
			ForgeTypeId linearUnitTypeId,
			ForgeTypeId airflowUnitTypeId)
		{
			if (descriptionTextFamilyParam == null && string.IsNullOrWhiteSpace(descriptionText))
			{
				descriptionText = "AirTerminalReturn";
			}

			// Create the air terminal connector
			var ductConnector = CreateDuctConnector(familyDoc, familyFace,
				DuctSystemType.ReturnAir,
				0,
				null,
				0,
				null,
				DuctFlowConfigurationType.Calculated,
				FlowDirectionType.In,
				DuctLossMethodType.NotDefined,
				0,
				null,
				airflowValue,
				airflowFamilyParam,
				ConnectorProfileType.Round,
				0,
				null,
				0,
				null,
				shapeRadiusValue,
				shapeRadiusFamilyParam,
				false,
				null,
				descriptionText,
				descriptionTextFamilyParam,
				linearUnitTypeId,
				airflowUnitTypeId,
				UnitTypeId.PoundsForcePerSquareInch);

			return ductConnector;
		}

		/// <summary>
		/// Exhaust preset: ExhaustAir with Preset flow configuration and direction Out. The flow
		/// configuration differs from the supply and return presets, which use Calculated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConnectorElement CreateExhaustAirTerminalRectangularConnector(Autodesk.Revit.DB.Document familyDoc,
			PlanarFace familyFace,
			double airflowValue,
			FamilyParameter airflowFamilyParam,
			double shapeWidthValue,
			FamilyParameter shapeWidthFamilyParam,
			double shapeHeightValue,
			FamilyParameter shapeHeightFamilyParam,
			string descriptionText,
			FamilyParameter descriptionTextFamilyParam,
			ForgeTypeId linearUnitTypeId,
			ForgeTypeId airflowUnitTypeId)
		{
			// The exhaust default description replaces only a blank description that has no family
			// parameter.
			if (descriptionTextFamilyParam == null && string.IsNullOrWhiteSpace(descriptionText))
			{
				descriptionText = "AirTerminalExhaust";
			}

			// Create the air terminal connector
			var ductConnector = CreateDuctConnector(familyDoc, familyFace,
				DuctSystemType.ExhaustAir,
				0,
				null,
				0,
				null,
				DuctFlowConfigurationType.Preset,
				FlowDirectionType.Out,
				DuctLossMethodType.NotDefined,
				0,
				null,
				airflowValue,
				airflowFamilyParam,
				ConnectorProfileType.Rectangular,
				shapeWidthValue,
				shapeWidthFamilyParam,
				shapeHeightValue,
				shapeHeightFamilyParam,
				0,
				null,
				false,
				null,
				descriptionText,
				descriptionTextFamilyParam,
				linearUnitTypeId,
				airflowUnitTypeId,
				UnitTypeId.PoundsForcePerSquareInch);

			return ductConnector;
		}
		/// <summary>
		/// Round exhaust preset with the same fixed settings as the rectangular exhaust form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConnectorElement CreateExhaustAirTerminalRoundConnector(Autodesk.Revit.DB.Document familyDoc,
			PlanarFace familyFace,
			double airflowValue,
			FamilyParameter airflowFamilyParam,
			double shapeRadiusValue,
			FamilyParameter shapeRadiusFamilyParam,
			string descriptionText,
			FamilyParameter descriptionTextFamilyParam,
			ForgeTypeId linearUnitTypeId,
			ForgeTypeId airflowUnitTypeId)
		{
			if (descriptionTextFamilyParam == null && string.IsNullOrWhiteSpace(descriptionText))
			{
				descriptionText = "AirTerminalExhaust";
			}

			// Create the air terminal connector
			var ductConnector = CreateDuctConnector(familyDoc, familyFace,
				DuctSystemType.ExhaustAir,
				0,
				null,
				0,
				null,
				DuctFlowConfigurationType.Preset,
				FlowDirectionType.Out,
				DuctLossMethodType.NotDefined,
				0,
				null,
				airflowValue,
				airflowFamilyParam,
				ConnectorProfileType.Round,
				0,
				null,
				0,
				null,
				shapeRadiusValue,
				shapeRadiusFamilyParam,
				false,
				null,
				descriptionText,
				descriptionTextFamilyParam,
				linearUnitTypeId,
				airflowUnitTypeId,
				UnitTypeId.PoundsForcePerSquareInch);

			return ductConnector;
		}

		/// <summary>
		/// Free-area supply preset: SupplyAir with Preset flow configuration and direction In.
		/// Supply, Preset and In occur together only in the two free-area methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConnectorElement CreateFreeAreaSupplyAirTerminalRectangularConnector(Autodesk.Revit.DB.Document familyDoc,
			PlanarFace familyFace,
			double airflowValue,
			FamilyParameter airflowFamilyParam,
			double shapeWidthValue,
			FamilyParameter shapeWidthFamilyParam,
			double shapeHeightValue,
			FamilyParameter shapeHeightFamilyParam,
			string descriptionText,
			FamilyParameter descriptionTextFamilyParam,
			ForgeTypeId linearUnitTypeId,
			ForgeTypeId airflowUnitTypeId)
		{
			// The free-area default description replaces only a blank description that has no
			// family parameter.
			if (descriptionTextFamilyParam == null && string.IsNullOrWhiteSpace(descriptionText))
			{
				descriptionText = "AirTerminalFreeAreaSupplier";
			}

			// Create the air terminal connector
			var ductConnector = CreateDuctConnector(familyDoc, familyFace,
				DuctSystemType.SupplyAir,
				0,
				null,
				0,
				null,
				DuctFlowConfigurationType.Preset,
				FlowDirectionType.In,
				DuctLossMethodType.NotDefined,
				0,
				null,
				airflowValue,
				airflowFamilyParam,
				ConnectorProfileType.Rectangular,
				shapeWidthValue,
				shapeWidthFamilyParam,
				shapeHeightValue,
				shapeHeightFamilyParam,
				0,
				null,
				false,
				null,
				descriptionText,
				descriptionTextFamilyParam,
				linearUnitTypeId,
				airflowUnitTypeId,
				UnitTypeId.PoundsForcePerSquareInch);

			return ductConnector;
		}
		/// <summary>
		/// Round free-area supply preset; its fixed settings match the rectangular free-area form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConnectorElement CreateFreeAreaSupplyAirTerminalRoundConnector(Autodesk.Revit.DB.Document familyDoc,
			PlanarFace familyFace,
			double airflowValue,
			FamilyParameter airflowFamilyParam,
			double shapeRadiusValue,
			FamilyParameter shapeRadiusFamilyParam,
			string descriptionText,
			FamilyParameter descriptionTextFamilyParam,
			ForgeTypeId linearUnitTypeId,
			ForgeTypeId airflowUnitTypeId)
		{
			if (descriptionTextFamilyParam == null && string.IsNullOrWhiteSpace(descriptionText))
			{
				descriptionText = "AirTerminalFreeAreaSupplier";
			}

			// Create the air terminal connector
			var ductConnector = CreateDuctConnector(familyDoc, familyFace,
				DuctSystemType.SupplyAir,
				0,
				null,
				0,
				null,
				DuctFlowConfigurationType.Preset,
				FlowDirectionType.In,
				DuctLossMethodType.NotDefined,
				0,
				null,
				airflowValue,
				airflowFamilyParam,
				ConnectorProfileType.Round,
				0,
				null,
				0,
				null,
				shapeRadiusValue,
				shapeRadiusFamilyParam,
				false,
				null,
				descriptionText,
				descriptionTextFamilyParam,
				linearUnitTypeId,
				airflowUnitTypeId,
				UnitTypeId.PoundsForcePerSquareInch);

			return ductConnector;
		}

		/// <summary>
		/// Collects every ConnectorElement in the document and keeps only those whose domain is
		/// HVAC, so pipe and electrical connectors are skipped. Returns an empty list when the
		/// document has no duct connectors.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<ConnectorElement> GetDuctConnectors(Autodesk.Revit.DB.Document familyDoc)
		{
			Common.ValidateActiveDocument(familyDoc);

			// Create output list
			var connectors = new List<ConnectorElement>();

			// Find connectors in the rvt document for only ducts
			foreach (ConnectorElement connector in Common.GetElementsOfClass(familyDoc, typeof(ConnectorElement)))
			{
				if (connector.Domain == Autodesk.Revit.DB.Domain.DomainHvac)
				{
					connectors.Add(connector);
				}
			}

			// Return connector list
			return connectors;
		}
		/// <summary>
		/// Produces, for each quantity, the number of internal units in one caller unit, found by
		/// converting 1.0. For example, with inches the result is 1/12 ≈ 0.0833 feet. A scalar is
		/// computed only when the matching value will be written as a number rather than bound to a
		/// family parameter; otherwise it stays 1.0 and is never used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetConnectionSizesImpScalars(Autodesk.Revit.DB.Document familyDoc,
			ConnectorProfileType connectorProfileType,
			FamilyParameter pressureLossFamilyParam,
			FamilyParameter airflowFamilyParam,
			FamilyParameter shapeHeightFamilyParam,
			FamilyParameter shapeWidthFamilyParam,
			FamilyParameter shapeRadiusFamilyParam,
			ForgeTypeId linearUnitTypeId,
			ForgeTypeId pressureLossUnitTypeId,
			ForgeTypeId airflowUnitTypeId,
			out double shapeSizeImpScalar, out double pressureLossImpScalar, out double airFlowImpScalar)
		{
			shapeSizeImpScalar = 1.0;
			pressureLossImpScalar = 1.0;
			airFlowImpScalar = 1.0;
			bool setProfiles = false;

			//Get Conversions
			switch (connectorProfileType)
			{
				case ConnectorProfileType.Round:
					if (shapeRadiusFamilyParam == null)
					{
						setProfiles = true;
					}
					break;

				case ConnectorProfileType.Rectangular:
				case ConnectorProfileType.Oval:
					// For Rectangular and Oval, the length scalar is needed if either width or
					// height lacks a family parameter, because the one that lacks it is written
					// directly.
					if (shapeWidthFamilyParam == null || shapeHeightFamilyParam == null)
					{
						setProfiles = true;
					}
					break;

				default:
					// This throw rejects unsupported profiles before SetupDuctConnector writes
					// anything.
					throw new Exception(string.Format("Connector Profile Type {0} Not Supported.", connectorProfileType.ToString()));
			}
			// Set Type and Instance Parameters
			if (setProfiles)
			{
				try
				{
					// A failed conversion, for example from an unusable unit id, is swallowed and
					// leaves the scalar at 1.0, so the size is written as given.
					shapeSizeImpScalar = UnitUtils.ConvertToInternalUnits(1.0, linearUnitTypeId);
				}
				catch
				{
				}
			}

			if (pressureLossFamilyParam == null)
			{
				try
				{
					// As with the length scalar, a failed pressure conversion leaves 1.0 in place.
					pressureLossImpScalar = UnitUtils.ConvertToInternalUnits(1.0, pressureLossUnitTypeId);
				}
				catch
				{
				}
			}
			if (airflowFamilyParam == null)
			{
				try
				{
					// As with the other scalars, a failed airflow conversion leaves 1.0 in place,
					// so the airflow value is written exactly as passed.
					airFlowImpScalar = UnitUtils.ConvertToInternalUnits(1.0, airflowUnitTypeId);
				}
				catch
				{
				}
			}
		}
		#endregion
	}
}

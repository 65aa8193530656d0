/*
 * Creates and configures electrical connectors in a Revit family document and lists the electrical
 * ones already in it. AddPrimaryElectricalPanelConnector supplies fixed panel defaults and calls
 * AddElectricalConnector, which creates a connector on a planar face and passes it to
 * ConfigureConnector. ConfigureConnector sets the system type first, and for balanced or
 * unbalanced power systems only, it also sets the load, power factor, voltage, pole and apparent
 * load values. Each of these values is either written as a constant or tied to a family parameter.
 * Constant voltage and load values are scaled by factors from
 * GetElectricalConnectorUnitConverters.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
namespace TELBEZO.Revit.FamilyGeometry
{
  internal partial class ElectricalConnectorFunctions
 {
  /// <summary>
  /// The version string is passed to Common.CreateCommonGeometry; the instance holds no state of
  /// its own.
  /// </summary>
  public ElectricalConnectorFunctions(string versionNumber)
  {
   Common.CreateCommonGeometry(versionNumber);
  }

  /// <summary>
  /// For every value that has a paired FamilyParameter, a non-null parameter wins: the connector
  /// parameter is associated with it and the plain value is ignored. A null connector throws
  /// ArgumentNullException.
  /// </summary>
  public void ConfigureConnector(Document doc, ConnectorElement connector,
   ElectricalSystemType systemType, LoadClassificationType loadClassification,
   PowerFactorStateType powerFactorState, double powerFactor, FamilyParameter? powerFactorParameter,
   double voltage, FamilyParameter? voltageParameter,
   int numberOfPoles, FamilyParameter? numberOfPolesParameter,
   double apparentLoad, FamilyParameter? apparentLoadParameter,
   double apparentLoadPhaseA, FamilyParameter? apparentLoadPhaseAParameter,
   double apparentLoadPhaseB, FamilyParameter? apparentLoadPhaseBParameter,
   bool isUtilityConnector, FamilyParameter? isUtilityConnectorParameter,
   string description, FamilyParameter? descriptionParameter,
   ForgeTypeId powerFactorUnits, ForgeTypeId voltageUnits)
  {
   Common.CheckDocument(doc);
   if (connector == null) throw new ArgumentNullException(nameof(connector));

   Parameter p = null;
   FamilyManager manager = doc.FamilyManager;

   p = connector.GetParameter(ParameterTypeId.CircuitLoadClassificationParam);
   // The system type enum is stored as its integer value.
   p.Set((int) systemType);

   if (systemType == ElectricalSystemType.PowerBalanced || systemType == ElectricalSystemType.PowerUnBalanced)
   {
    double voltageUnitConverter, powerFactorUnitConverter;
    // Both factors are computed once, before any load or voltage is written.
    GetElectricalConnectorUnitConverters(doc, voltageParameter, apparentLoadParameter, apparentLoadPhaseAParameter, apparentLoadPhaseBParameter, voltageUnits, powerFactorUnits, out voltageUnitConverter, out powerFactorUnitConverter);

    p = connector.GetParameter(ParameterTypeId.RbsElecLoadClassification);
    p.Set((int) loadClassification);

    p = connector.GetParameter(ParameterTypeId.RbsElecPowerFactorState);
    p.Set((int) powerFactorState);

    p = connector.GetParameter(ParameterTypeId.RbsElecPowerFactor);
    if (powerFactorParameter == null) 
    {
     // The power factor is written as given, with no unit scaling.
     p.Set(powerFactor);
    }
    else
    {
     manager.AssociateElementParameterToFamilyParameter(p, powerFactorParameter);
    }
    
    p = connector.GetParameter(ParameterTypeId.RbsElecVoltage);
    if (voltageParameter == null)
    {
     // The constant is multiplied by the internal-unit value of 1 in voltageUnits; with a factor
     // of 10, a voltage of 230 would be stored as 2300.
     p.Set(voltage * voltageUnitConverter);
    }
    else
    {
     manager.AssociateElementParameterToFamilyParameter(p, voltageParameter);
    }

    p = connector.GetParameter(ParameterTypeId.RbsElecNumberOfPoles);
    if (numberOfPolesParameter == null) 
    {
     p.Set(numberOfPoles);
    }
    else
    {
     manager.AssociateElementParameterToFamilyParameter(p, numberOfPolesParameter);
    }

    // A balanced system gets one apparent load, while an unbalanced one gets a load for each
    // phase.
    if (systemType == ElectricalSystemType.PowerBalanced)
    {
     p = connector.GetParameter(ParameterTypeId.RbsElecApparentLoad);
     if (apparentLoadParameter == null)
     {
      // Apparent loads are scaled with the factor derived from powerFactorUnits.
      p.Set(apparentLoad * powerFactorUnitConverter);
     }
     else 
     {
      manager.AssociateElementParameterToFamilyParameter(p, apparentLoadParameter);
     }
    }
    else
    {
     // If poles come from a family parameter, the pole count is read from the current family type
     // rather than from numberOfPoles, so the phase count matches what the family holds now.
     int? currentNumberOfPoles = ((numberOfPolesParameter == null) ? (int?) numberOfPoles : FamilyLevelFunctions.GetCurrentFamilyType(doc, "", false).AsInteger(numberOfPolesParameter));
     if (!currentNumberOfPoles.HasValue)  throw new Exception("Failed to retrieve numerical value of RbsElecNumberOfPoles.");

     // The pole count decides how many phases are set; with 2 poles, Phase1 gets apparentLoad and
     // Phase2 gets apparentLoadPhaseA, and Phase3 is left untouched.
     if (currentNumberOfPoles.Value > 0)
     {
      p = connector.GetParameter(ParameterTypeId.RbsElecApparentLoadPhase1);
      if (apparentLoadParameter == null) 
      {
       p.Set(apparentLoad * powerFactorUnitConverter);
      }
      else 
      {
       manager.AssociateElementParameterToFamilyParameter(p, apparentLoadParameter);
      }
     }

     // Phase2 is fed by the PhaseA arguments and Phase3 by the PhaseB arguments, one step behind
     // the parameter names.
     if (currentNumberOfPoles.Value > 1)
     {
      p = connector.GetParameter(ParameterTypeId.RbsElecApparentLoadPhase2);
      if (apparentLoadPhaseAParameter == null) 
      {
       p.Set(apparentLoadPhaseA * powerFactorUnitConverter);
      }
      else
      {
       manager.AssociateElementParameterToFamilyParameter(p, apparentLoadPhaseAParameter);
      }
     }

     if (currentNumberOfPoles.Value > 2)
     {
      p = connector.GetParameter(ParameterTypeId.RbsElecApparentLoadPhase3);
      if (apparentLoadPhaseBParameter == null) 
      {
       p.Set(apparentLoadPhaseB * powerFactorUnitConverter);
      }
      else
      {
       manager.AssociateElementParameterToFamilyParameter(p, apparentLoadPhaseBParameter);
      }
     }
    }
   }
   
   // Utility flag and description are applied for every system type, including non-power ones.
   p = connector.GetParameter(ParameterTypeId.ConnectorUtilityParam);
   if (isUtilityConnectorParameter == null)
   {
    if (isUtilityConnector)
    {
     // The flag is stored as the integer 1 or 0.
     p.Set(1);
    }
    else
    {
     p.Set(0);
    }
   }
   else 
   {
    manager.AssociateElementParameterToFamilyParameter(p, isUtilityConnectorParameter);
   }

   p = connector.GetParameter(ParameterTypeId.RbsConnectorDescription);
   if (descriptionParameter == null)
   {
    // A null or blank description leaves the connector's existing value unchanged.
    if (!string.IsNullOrWhiteSpace(description)) p.Set(description);
   }
   else 
   {
    manager.AssociateElementParameterToFamilyParameter(p, descriptionParameter);
   }    
  }

  public ConnectorElement AddElectricalConnector(Document doc, PlanarFace hostFace,
   ElectricalSystemType systemType, LoadClassificationType loadClassification,
   PowerFactorStateType powerFactorState, double powerFactor, FamilyParameter? powerFactorParameter,
   double voltage, FamilyParameter? voltageParameter,
   int numberOfPoles, FamilyParameter? numberOfPolesParameter,
   double apparentLoad, FamilyParameter? apparentLoadParameter,
   double apparentLoadPhaseA, FamilyParameter? apparentLoadPhaseAParameter,
   double apparentLoadPhaseB, FamilyParameter? apparentLoadPhaseBParameter,
   bool isUtilityConnector, FamilyParameter? isUtilityConnectorParameter,
   string description, FamilyParameter? descriptionParameter,
   ForgeTypeId powerFactorUnits, ForgeTypeId voltageUnits)
  {
   Common.CheckDocument(doc);
   // The connector is attached to the face through its Reference, so hostFace must come from
   // geometry in doc.
   ConnectorElement electricalConnector = ConnectorElement.CreateElectricalConnector(doc, systemType, hostFace.Reference);
   ConfigureConnector(doc, electricalConnector,
    systemType, loadClassification,
    powerFactorState, powerFactor, powerFactorParameter,
    voltage, voltageParameter,
    numberOfPoles, numberOfPolesParameter,
    apparentLoad, apparentLoadParameter,
    apparentLoadPhaseA, apparentLoadPhaseAParameter,
    apparentLoadPhaseB, apparentLoadPhaseBParameter,
    isUtilityConnector, isUtilityConnectorParameter,
    description, descriptionParameter,
    powerFactorUnits, voltageUnits);
   return electricalConnector;
  }

  public ConnectorElement AddPrimaryElectricalPanelConnector(Document doc, PlanarFace hostFace,
   double voltage, FamilyParameter? voltageParameter,
   int numberOfPoles, FamilyParameter? numberOfPolesParameter,
   double apparentLoad, FamilyParameter? apparentLoadParameter,
   string description, FamilyParameter? descriptionParameter,
   ForgeTypeId powerFactorUnits, ForgeTypeId voltageUnits)
  {
   // When no description or description parameter is supplied, the text "PowerCircuit Primary" is
   // used, built from the enum member name.
   if (descriptionParameter == null && string.IsNullOrWhiteSpace(description))
   {
    description = ElectricalSystemType.PowerCircuit.ToString() + " Primary";
   }

   // A panel primary is always balanced, classified Other, leading with power factor 1, not a
   // utility connector, and has no per-phase loads.
   return AddElectricalConnector(doc, hostFace,
    ElectricalSystemType.PowerBalanced,
    LoadClassificationType.Other,
    PowerFactorStateType.Leading, 1, null,
    voltage, voltageParameter,
    numberOfPoles, numberOfPolesParameter,
    apparentLoad, apparentLoadParameter,
    0, null,
    0, null,
    false, null,
    description, descriptionParameter,
    powerFactorUnits, voltageUnits);
  }

  /// <summary>
  /// Filters all ConnectorElement instances down to the electrical domain; returns an empty list if
  /// there are none.
  /// </summary>
  public List<ConnectorElement> GetElectricalConnectors(Document doc)
  {
   Common.CheckDocument(doc);
   List<ConnectorElement> electricalConnectors = new List<ConnectorElement>();
   foreach (Element element in Common.GetAllElementInstances(doc, typeof(ConnectorElement)))
   {
    if (((ConnectorElement) element).Domain == Domain.DomainElectrical)
    {
     electricalConnectors.Add((ConnectorElement) element);
    }
   }
   return electricalConnectors;
  }

  /// <summary>
  /// Each factor starts at 1 and is replaced only when a constant value may actually be written. A
  /// conversion that throws is swallowed, leaving that factor at 1 so values are written unscaled.
  /// </summary>
  void GetElectricalConnectorUnitConverters(Document doc, FamilyParameter? voltageParameter, FamilyParameter? apparentLoadParameter, FamilyParameter? apparentLoadPhaseAParameter, FamilyParameter? apparentLoadPhaseBParameter, ForgeTypeId voltageUnits, ForgeTypeId powerFactorUnits, out double voltageUnitConverter, out double powerFactorUnitConverter)
  {
   voltageUnitConverter = 1;
   powerFactorUnitConverter = 1;
   
   if (voltageParameter == null)
   {
    try 
    {
     voltageUnitConverter = UnitUtils.ConvertToInternalUnits(1, voltageUnits);
    }
    catch{}
   }

   // A single null among the three load parameters is enough to require the load factor, since at
   // least one phase may be written as a constant.
   if (apparentLoadParameter == null || apparentLoadPhaseAParameter == null || apparentLoadPhaseBParameter == null)
   {
    try
    {
     powerFactorUnitConverter = UnitUtils.ConvertToInternalUnits(1, powerFactorUnits);
    }
    catch{}
   }
  }
 }
}

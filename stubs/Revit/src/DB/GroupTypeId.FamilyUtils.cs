// Stand-in for Revit's Autodesk.Revit.DB.GroupTypeId (the parameter groups the family utilities name).
namespace Autodesk.Revit.DB
{
    public static partial class GroupTypeId
    {
        private static ForgeTypeId Group(string name) => new ForgeTypeId("autodesk.parameter.group:" + name + "-1.0.0");
        public static ForgeTypeId AdskModelProperties => Group("adskModelProperties");
        public static ForgeTypeId AnalysisResults => Group("analysisResults");
        public static ForgeTypeId AnalyticalModel => Group("analyticalModel");
        public static ForgeTypeId Area => Group("area");
        public static ForgeTypeId Constraints => Group("constraints");
        public static ForgeTypeId Construction => Group("construction");
        public static ForgeTypeId Electrical => Group("electrical");
        public static ForgeTypeId ElectricalEngineering => Group("electricalEngineering");
        public static ForgeTypeId ElectricalLighting => Group("electricalLighting");
        public static ForgeTypeId ElectricalLoads => Group("electricalLoads");
        public static ForgeTypeId EnergyAnalysis => Group("energyAnalysis");
        public static ForgeTypeId FireProtection => Group("fireProtection");
        /// <summary>The "Other" group has the empty id in Revit.</summary>
        public static ForgeTypeId General => new ForgeTypeId();
        public static ForgeTypeId Geometry => Group("geometry");
        public static ForgeTypeId Graphics => Group("graphics");
        public static ForgeTypeId GreenBuilding => Group("greenBuilding");
        public static ForgeTypeId Ifc => Group("ifc");
        public static ForgeTypeId LightPhotometrics => Group("lightPhotometrics");
        public static ForgeTypeId Materials => Group("materials");
        public static ForgeTypeId Mechanical => Group("mechanical");
        public static ForgeTypeId MechanicalAirflow => Group("mechanicalAirflow");
        public static ForgeTypeId MechanicalLoads => Group("mechanicalLoads");
        public static ForgeTypeId Pattern => Group("pattern");
        public static ForgeTypeId PatternApplication => Group("patternApplication");
        public static ForgeTypeId Phasing => Group("phasing");
        public static ForgeTypeId Plumbing => Group("plumbing");
        public static ForgeTypeId RebarArray => Group("rebarArray");
        public static ForgeTypeId RebarSystemLayers => Group("rebarSystemLayers");
        public static ForgeTypeId SlabShapeEdit => Group("slabShapeEdit");
        public static ForgeTypeId StairRisers => Group("stairRisers");
        public static ForgeTypeId StairStringers => Group("stairStringers");
        public static ForgeTypeId StairTreads => Group("stairTreads");
        public static ForgeTypeId Structural => Group("structural");
        public static ForgeTypeId StructuralAnalysis => Group("structuralAnalysis");
        public static ForgeTypeId Text => Group("text");
        public static ForgeTypeId Title => Group("title");
    }
}

#pragma warning disable 1591

namespace TELBEZO.Revit.DashboardData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardDS : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(494)] != null)) {
                    base.Tables.Add(new CategoryDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(494)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(514)] != null)) {
                    base.Tables.Add(new UnitSymbolDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(514)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(538)] != null)) {
                    base.Tables.Add(new ParameterGroupDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(538)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(570)] != null)) {
                    base.Tables.Add(new ParameterTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(570)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(600)] != null)) {
                    base.Tables.Add(new ProjectFamilyDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(600)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(630)] != null)) {
                    base.Tables.Add(new ProjectFamilyInstanceDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(630)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(676)] != null)) {
                    base.Tables.Add(new ProjectFamilyInstanceParameterValueDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(676)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(750)] != null)) {
                    base.Tables.Add(new ProjectFamilyParameterDefinitionDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(750)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(818)] != null)) {
                    base.Tables.Add(new ProjectFamilyParameterValueDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(818)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(876)] != null)) {
                    base.Tables.Add(new ProjectFamilyTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(876)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(914)] != null)) {
                    base.Tables.Add(new ProjectFamilyTypeParameterValueDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(914)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(980)] != null)) {
                    base.Tables.Add(new ProjectFileDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(980)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1006)] != null)) {
                    base.Tables.Add(new ProjectFileSnapshotDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1006)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1048)] != null)) {
                    base.Tables.Add(new ProjectGroupInstanceDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1048)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1092)] != null)) {
                    base.Tables.Add(new ProjectGroupInstanceFamilyInstanceDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1092)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1164)] != null)) {
                    base.Tables.Add(new ProjectGroupInstanceParameterValueDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1164)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1236)] != null)) {
                    base.Tables.Add(new ProjectGroupParameterDefinitionDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1236)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1302)] != null)) {
                    base.Tables.Add(new ProjectGroupTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1302)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1338)] != null)) {
                    base.Tables.Add(new ProjectInfoParameterDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1338)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1382)] != null)) {
                    base.Tables.Add(new ProjectKeyScheduleFieldValueDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1382)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1442)] != null)) {
                    base.Tables.Add(new ProjectParameterDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1442)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1478)] != null)) {
                    base.Tables.Add(new ProjectParameterCategoryDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1478)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1530)] != null)) {
                    base.Tables.Add(new ProjectPhaseDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1530)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1558)] != null)) {
                    base.Tables.Add(new ProjectScheduleDefinitionDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1558)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1612)] != null)) {
                    base.Tables.Add(new ProjectScheduleFieldDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1612)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1656)] != null)) {
                    base.Tables.Add(new ProjectScheduleFilterDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1656)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1702)] != null)) {
                    base.Tables.Add(new ProjectScheduleGroupDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1702)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1746)] != null)) {
                    base.Tables.Add(new ProjectSubCategoryDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1746)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1786)] != null)) {
                    base.Tables.Add(new StorageTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1786)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1812)] != null)) {
                    base.Tables.Add(new CustomerDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1812)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1832)] != null)) {
                    base.Tables.Add(new SchemaDataDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1832)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1856)] != null)) {
                    base.Tables.Add(new UnitTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1856)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1876)] != null)) {
                    base.Tables.Add(new UnitTypeDisplayUnitTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1876)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1926)] != null)) {
                    base.Tables.Add(new DisplayUnitTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1926)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(1960)] != null)) {
                    base.Tables.Add(new DisplayUnitTypeUnitSymbolDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(1960)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2014)] != null)) {
                    base.Tables.Add(new ProjectFamilyInstancePhaseParameterValueDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2014)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2098)] != null)) {
                    base.Tables.Add(new ParameterTypeDisciplineDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2098)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2148)] != null)) {
                    base.Tables.Add(new CategoryBuiltInParameterDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2148)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2200)] != null)) {
                    base.Tables.Add(new WorksetKindDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2200)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2226)] != null)) {
                    base.Tables.Add(new ProjectWorksetDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2226)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2258)] != null)) {
                    base.Tables.Add(new ProjectLinePatternDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2258)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2298)] != null)) {
                    base.Tables.Add(new ProjectLinePatternSegmentDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2298)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2352)] != null)) {
                    base.Tables.Add(new ProjectLineStyleDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2352)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2388)] != null)) {
                    base.Tables.Add(new BuiltInParameterDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2388)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2424)] != null)) {
                    base.Tables.Add(new ParameterGroupBuiltInParameterDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2424)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2488)] != null)) {
                    base.Tables.Add(new DefaultParameterGroupParameterTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2488)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2560)] != null)) {
                    base.Tables.Add(new CategoryDisciplineDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2560)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2600)] != null)) {
                    base.Tables.Add(new CategoryDisciplineCategoryDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2600)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2656)] != null)) {
                    base.Tables.Add(new ProjectLevelDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2656)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2684)] != null)) {
                    base.Tables.Add(new ProjectViewDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2684)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2710)] != null)) {
                    base.Tables.Add(new ViewDetailLevelDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2710)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2744)] != null)) {
                    base.Tables.Add(new ViewDisciplineDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2744)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2776)] != null)) {
                    base.Tables.Add(new DisplayStyleDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2776)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2804)] != null)) {
                    base.Tables.Add(new ViewTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2804)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2824)] != null)) {
                    base.Tables.Add(new ProjectDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2824)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2842)] != null)) {
                    base.Tables.Add(new ProjectMilestoneDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2842)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2878)] != null)) {
                    base.Tables.Add(new WarningSeverityDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2878)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2912)] != null)) {
                    base.Tables.Add(new ProjectWarningDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2912)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2944)] != null)) {
                    base.Tables.Add(new ProjectImportAndLinkDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2944)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(2988)] != null)) {
                    base.Tables.Add(new ProjectExternalFileReferenceDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(2988)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3048)] != null)) {
                    base.Tables.Add(new AttachmentTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3048)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3080)] != null)) {
                    base.Tables.Add(new PathTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3080)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3100)] != null)) {
                    base.Tables.Add(new LinkedFileStatusDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3100)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3136)] != null)) {
                    base.Tables.Add(new ExternalFileReferenceTypeDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3136)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3190)] != null)) {
                    base.Tables.Add(new ModelUpdatesStatusDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3190)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3230)] != null)) {
                    base.Tables.Add(new ProjectUnusedItemDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3230)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3268)] != null)) {
                    base.Tables.Add(new ProjectFamilyTypeConstructionLayerDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3268)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3340)] != null)) {
                    base.Tables.Add(new ProjectFamilyInstanceDimensionSegmentDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3340)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3418)] != null)) {
                    base.Tables.Add(new SpecTypeIdDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3418)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3442)] != null)) {
                    base.Tables.Add(new SpecTypeIdUnitTypeIdDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3442)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3486)] != null)) {
                    base.Tables.Add(new UnitTypeIdDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3486)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3510)] != null)) {
                    base.Tables.Add(new UnitTypeIdSymbolTypeIdDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3510)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3558)] != null)) {
                    base.Tables.Add(new SymbolTypeIdDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3558)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3586)] != null)) {
                    base.Tables.Add(new GroupTypeIdDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3586)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3612)] != null)) {
                    base.Tables.Add(new DefaultGroupTypeIdSpecTypeIdDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3612)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3672)] != null)) {
                    base.Tables.Add(new ParameterTypeIdDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3672)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3706)] != null)) {
                    base.Tables.Add(new GroupTypeIdParameterTypeIdDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3706)]));
                }
                if ((ds.Tables[global::StringEncoding.EncodedStrings.Decode(3762)] != null)) {
                    base.Tables.Add(new CategoryParameterTypeIdDataTable(ds.Tables[global::StringEncoding.EncodedStrings.Decode(3762)]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }
    }
}

#pragma warning restore 1591

/*
 * Groups a list of CorridorMapperBaseSubassembly objects under a region, baseline and assembly
 * name. Each property is a plain get and set over its backing field, with no checks on the values.
 */
namespace TELBEZO.CIM.CorridorMapper.Classes {

    public class SubassemblyCollectionByRegion {

        private string _RegionName;
        public string RegionName {
            get => _RegionName;
            set => _RegionName = value;
        }

        private string _BaselineName;
        public string BaselineName {
            get => _BaselineName;
            set => _BaselineName = value;
        }

        private string _AssemblyName;
        public string AssemblyName {
            get => _AssemblyName;
            set => _AssemblyName = value;
        }


        /// <summary>
        /// Stays null until assigned, because the empty constructor creates no list, so callers
        /// must set it before adding subassemblies.
        /// </summary>
        private System.Collections.Generic.List<CorridorMapperBaseSubassembly> _Subassemblies;
        public System.Collections.Generic.List<CorridorMapperBaseSubassembly> Subassemblies {
            get => _Subassemblies;
            set => _Subassemblies = value;
        }

        public SubassemblyCollectionByRegion() {
        }
    }
}

/*
 * Describes one named table column with a flag for whether it is shown. Equality and hashing use
 * only the name.
 */
namespace TELBEZO.CIM.DataWizard {

    public class DataColumn {

        public DataColumn() {
        }

        public DataColumn(string name) {
            Name = name;
            IsDisplayed = true;
        }

        public string Name { get; set; }
        public bool IsDisplayed { get; set; }

        internal DataColumn Clone() {
            return (DataColumn)this.MemberwiseClone();
        }

        /// <summary>
        /// IsDisplayed is ignored here, so Contains finds a column whatever its visibility.
        /// </summary>
        public override bool Equals(object obj) {
            DataColumn other = obj as DataColumn;
            return other != null && Name == other.Name;
        }

        public override int GetHashCode() {
            return Name.GetHashCode();
        }
    }
}

/*
 * Describes a named column with a display flag. Equality and hashing look only at Name, so two
 * columns with the same name match in collections whatever their IsDisplayed values.
 */
namespace TELBEZO.CIM.DataWizard
{
    public class DataColumn
    {
        /// <summary>
        /// Leaves Name null and IsDisplayed false.
        /// </summary>
        public DataColumn() { }
        public DataColumn(string name)
        {
            this.Name = name;
            this.IsDisplayed = true;
        }

        public string Name { get; set; }

        public bool IsDisplayed { get; set; }

        internal DataColumn Clone()
        {
            return (DataColumn)this.MemberwiseClone();
        }
         public override bool Equals(object obj) 
        {
            DataColumn column = obj as DataColumn;
            
            if (column == null) return false;

            return (this.Name == column.Name);
         }


        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }
    }
}

namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{    
    /// <summary>
    /// Class containing the FamilyPreviewGenerator's scale information
    /// </summary>
    public class FamilyPreviewGeneratorScale
    {
        /// <summary>
        /// No range is enforced; zero and negative values are stored as given.
        /// </summary>
        private int scale;
        /// <summary>
        /// Sets the scale
        /// </summary>
        public int Scale
        {
            get
            {
                return this.scale;
            }
            set
            {
                this.scale = value;
            }
        }

        /// <summary>
        /// Null until it is set; the constructor leaves both fields at their type defaults (0 and
        /// null).
        /// </summary>
        private string name;
        /// <summary>
        /// Sets the name
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Default class constructor
        /// </summary>
        public FamilyPreviewGeneratorScale()
        {

        }
    }
}

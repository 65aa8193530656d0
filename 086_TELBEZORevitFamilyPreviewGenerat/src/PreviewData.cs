namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    /// <summary>
    /// Class containing the FamilyPreviewGenerator's generated preview information
    /// </summary>
    public class PreviewData
    {
        /// <summary>
        /// -1 marks that no preview has been generated, because the constructor sets it.
        /// </summary>
        private long priorPreviewId;
        /// <summary>
        /// Gets or sets the prior generated preview view's Id
        /// </summary>
        public long PriorPreviewId
        {
            get
            {
                return this.priorPreviewId;
            }
            set
            {
                this.priorPreviewId = value;
            }
        }      
 
        /// <summary>
        /// Starts as an empty string rather than null, so callers can compare it without a null
        /// check.
        /// </summary>
        private string priorPreviewName;
        /// <summary>
        /// Gets or sets the prior generated preview view's name
        /// </summary>
        public string PriorPreviewName
        {
            get
            {
                return this.priorPreviewName;
            }
            set
            {
                this.priorPreviewName = value;
            }
        }
  
        /// <summary>
        /// Default class constructor
        /// </summary>
        public PreviewData()
        {
            // A caller has to treat -1 as "no prior preview" and not as a real view Id.
            this.priorPreviewId = -1;
            this.priorPreviewName = string.Empty;
        }
    }
}

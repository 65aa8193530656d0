/*
 * Holds cover options as plain get/set properties with no checks, so every field keeps its type
 * default (0 or false) until it is set.
 */
namespace TELBEZO.CIM.PipeDesigner
{
    public class CoverSettings
    {
        private decimal minCover;
        private bool pipeCenter;
        private bool pipeInterval;
        private int interval;

        public CoverSettings()
        {
        }

        public decimal MinCover
        {
            get { return minCover; }
            set { minCover = value; }
        }

        public bool PipeCenter
        {
            get { return pipeCenter; }
            set { pipeCenter = value; }
        }

        /// <summary>
        /// This flag and Interval are stored separately, and nothing here ties one to the other.
        /// </summary>
        public bool PipeInterval
        {
            get { return pipeInterval; }
            set { pipeInterval = value; }
        }

        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }
    }
}

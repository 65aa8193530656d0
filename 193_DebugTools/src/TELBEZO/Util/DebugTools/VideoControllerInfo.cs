namespace TELBEZO.Util.DebugTools
{
    /// <summary>
    /// Holds the name and amount of video RAM of an installed video card.
    /// </summary>
    public class VideoControllerInfo
    {
        private string name;
        private uint videoRAMInBytes;

        /// <summary>
        /// Gets or sets the video card's name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the amount of video RAM the video card has, in bytes.
        /// 
        /// This may be occasionally unavailable, so if this value is 0, that may be a sign that this property does not apply to your video card.
        /// </summary>
        public uint VideoRAMInBytes
        {
            get
            {
                return videoRAMInBytes;
            }
            set
            {
                videoRAMInBytes = value;
            }
        }

        /// <summary>
        /// Returns the amount of video RAM the video card has, in MB, instead of in bytes.
        /// </summary>
        public uint VideoRAMInMB
        {
            get
            {
                // The value is 1048576 = 1024 * 1024 bytes per unit, and integer division
                // truncates. For example, 2147483648 bytes gives 2048, and 1048575 bytes gives 0.
                // The uint maximum of 4294967295 bytes caps the result at 4095.
                return videoRAMInBytes / 1048576;
            }
        }
    }
}

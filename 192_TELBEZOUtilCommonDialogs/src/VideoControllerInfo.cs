namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// Defines properties of a particular video controller.
    /// 
    /// Wraps TELBEZO.Util.DebugTools.VideoControllerInfo, which wraps System.Management
    /// </summary>
    public class VideoControllerInfo
    {
        private string _name;
        private uint _vRAMInBytes;

        public string Name
        {
            get {return _name;}
            set { _name = value;}
        }

        public uint VideoRAMInBytes
        {
            get{return _vRAMInBytes;}
            set { _vRAMInBytes = value;}
        }

        /// <summary>
        /// Integer division by 1048576 (1024 × 1024) drops the remainder; for example 1610612736
        /// bytes gives 1536 MB, and anything under 1 MB gives 0.
        /// </summary>
        public uint VideoRAMInMB
        {
            get { return (_vRAMInBytes / 1048576); }
        }

    }
}

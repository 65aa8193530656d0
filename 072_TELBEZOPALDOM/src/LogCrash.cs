using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// Unlike the query result classes this has no NotMapped attribute, so it is mapped as an
    /// entity and inherits its base columns from BaseChildEntity.
    /// </summary>
    public class LogCrash : BaseChildEntity
    {
        private string _userName;
        /// <summary>
        /// Both the central and the local file names are kept, because the crash record identifies
        /// the workshared model as well as the user's local copy.
        /// </summary>
        private string _centralFileName;
        private string _localFileName;
        /// <summary>
        /// The application version is stored as text, so no version comparison or ordering is done
        /// here.
        /// </summary>
        private string _revitVersion;
        /// <summary>
        /// File size is an int, limiting it to int.MaxValue, 2,147,483,647, roughly 2 GB if the
        /// unit is bytes; the value defaults to zero when it is not set.
        /// </summary>
        private int _localFileSize;
        private string _description;

        
        /// <summary>
        /// This property gets and sets value for UserName field.
        /// </summary>
        public string UserName
        {
            get {
                return _userName;
            }
            set {
                
                _userName = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for CentralFileName field.
        /// </summary>
        public string CentralFileName
        {
            get {
                return _centralFileName;
            }
            set {
                
                _centralFileName = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for LocalFileName field.
        /// </summary>
        public string LocalFileName
        {
            get {
                return _localFileName;
            }
            set {
                
                _localFileName = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for RevitVersion field.
        /// </summary>
        public string RevitVersion
        {
            get {
                return _revitVersion;
            }
            set {
                
                _revitVersion = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for LocalFileSize field.
        /// </summary>
        public int LocalFileSize
        {
            get {
                return _localFileSize;
            }
            set {
                
                _localFileSize = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for Description field.
        /// </summary>
        public string Description
        {
            get {
                return _description;
            }
            set {
                
                _description = value;
                
            }
        }
        
    }
}

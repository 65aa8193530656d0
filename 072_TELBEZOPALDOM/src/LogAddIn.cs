using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// The only column added to what BaseChildEntity supplies is the add-in name.
    /// </summary>
    public class LogAddIn : BaseChildEntity
    {
        private string _name;

        
        /// <summary>
        /// This property gets and sets value for Name field.
        /// </summary>
        public string Name
        {
            get {
                return _name;
            }
            set {
                
                _name = value;
                
            }
        }
        
    }
}

/*
 * Describes one style entry for a checkable list: a check state, a name, a description and two
 * type strings, each stored in a private field behind a public property with a plain get and set.
 * No member validates the values or links them to one another.
 */
using System.Windows.Forms;

namespace TELBEZO.CIM.CorridorMapper.Classes 
{
    public class CorridorMapperStyle 
    {
        /// <summary>
        /// Defaults to CheckState.Unchecked, the zero value of the enum, until it is assigned.
        /// </summary>
        private CheckState checkState;
        private string styleName;
        private string description;
        /// <summary>
        /// StyleType and StyleTypeName are independent strings; neither is derived from the other,
        /// so a caller that changes one must update the other itself.
        /// </summary>
        private string styleType;
        private string styleTypeName;

        public CheckState CheckState 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return checkState;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                checkState = value;
            }
        }

        /// <summary>
        /// Equals is not overridden, so two instances with the same StyleName are still distinct
        /// objects to any collection or comparison.
        /// </summary>
        public string StyleName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return styleName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                styleName = value;
            }
        }

        public string Description 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return description;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                description = value;
            }
        }

        public string StyleType 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return styleType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                styleType = value;
            }
        }

        public string StyleTypeName 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return styleTypeName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                styleTypeName = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CorridorMapperStyle() 
        {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.GMEMMKFCBOBELCJCNGNAJGABGDPIHCFBOFBP();
        }
    }
}

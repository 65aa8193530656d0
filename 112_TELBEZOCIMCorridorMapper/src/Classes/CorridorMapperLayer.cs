/*
 * Holds one layer row with a check state, a layer name and a description, each kept in a private
 * field behind a public get/set property with no validation.
 */
using System.Windows.Forms;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.CorridorMapper.Classes 
{
    public class CorridorMapperLayer 
    {
        /// <summary>
        /// CheckState is the Windows Forms tri-state enum, so Indeterminate is allowed as well as
        /// Checked; the default, Unchecked, holds until the setter is called.
        /// </summary>
        private CheckState checkState;
        private string layerName;
        private string description;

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
        /// The setter accepts null or empty names unchanged, and nothing here checks that a layer
        /// of that name exists in the drawing.
        /// </summary>
        public string LayerName 
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return layerName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                layerName = value;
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CorridorMapperLayer() 
        {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.GMEMMKFCBOBELCJCNGNAJGABGDPIHCFBOFBP();
        }
    }
}

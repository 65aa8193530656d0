/*
 * Describes one surface entry for a checkable list by name, handle text, description and check
 * state, each a public property over a private field with no checks in the setters.
 */
using System.Windows.Forms;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.CorridorMapper.Classes 
{
    public class CorridorMapperSurface 
    {
        private CheckState checkState;
        private string surfaceName;
        /// <summary>
        /// The handle is kept as a string rather than an AutoCAD Handle, so it would need
        /// converting to a Handle before a Database lookup; nothing here checks that the text is a
        /// valid handle.
        /// </summary>
        private string surfaceHandle;
        private string description;

        /// <summary>
        /// Unchecked by default, since it is the enum's zero value; Checked and Indeterminate come
        /// only through the setter.
        /// </summary>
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

        public string SurfaceName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return surfaceName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                surfaceName = value;
            }
        }

        /// <summary>
        /// The name and the handle are set separately, so nothing keeps them pointing at the same
        /// surface; a renamed surface keeps its handle but not its name.
        /// </summary>
        public string SurfaceHandle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return surfaceHandle;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            {
                surfaceHandle = value;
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
        public CorridorMapperSurface() 
        {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.GMEMMKFCBOBELCJCNGNAJGABGDPIHCFBOFBP();
        }
    }
}

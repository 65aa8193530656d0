using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.DataWizard.Properties
{
    [CompilerGenerated]
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static ResourceManager ResourceMan;

        private static CultureInfo _resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ResourceMan == null)
                {
                    ResourceMan = new ResourceManager("TELBEZO.CIM.DataWizard.Properties.Resources", typeof(Resources).Assembly);
                }
                return ResourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _resourceCulture = value;
            }
        }
    }
}

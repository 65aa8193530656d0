using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace TELBEZO.Revit.FileProperties.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static object resourceMan;

        private static object resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager => resourceMan as ResourceManager;

        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture as CultureInfo;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal Resources()
        {
        }
    }
}

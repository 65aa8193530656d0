using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;

namespace TELBEZO.CIM.LinetypeManager.Properties
{
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"), DebuggerNonUserCodeAttribute, CompilerGeneratedAttribute]
    internal partial class Resources
    {
        private static ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new ResourceManager("TELBEZO.CIM.LinetypeManager.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static byte[] GetFirstResource()
        {
            return ((byte[])(ResourceManager.GetObject(Common.GetString(9932), resourceCulture)));
        }
        
        internal static byte[] GetSecondResource()
        {
            return ((byte[])(ResourceManager.GetObject(Common.GetString(9978), resourceCulture)));
        }
    }
}

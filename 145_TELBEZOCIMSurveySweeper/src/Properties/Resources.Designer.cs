namespace TELBEZO.CIM.SurveySweeper.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo culture;

		#region Construction

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="A compiler should not complain about system-generated code.")]
        internal Resources() {
        }

		#endregion

        #region Internal Properties

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        internal static global::System.Resources.ResourceManager LocalResources {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TELBEZO.CIM.SurveySweeper.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        #endregion

        #region Resources

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return culture;
            }
            set {
                culture = value;
            }
        }

        #endregion
    }
}

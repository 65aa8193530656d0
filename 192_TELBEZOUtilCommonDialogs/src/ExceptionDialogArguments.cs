/*
 * Bundles the inputs for an exception dialog into one mutable object. A caller creates it with the
 * parameterless constructor and assigns whichever properties it needs. Every property is a plain
 * get/set pair over its own private field, with no validation or derived values, so each property
 * that is never assigned reads back as null. Each accessor and the constructor carry NoInlining,
 * which stops the JIT from folding them into their callers.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// No property depends on another, so they can be set in any order and reassigned freely.
    /// Reference values such as the Exception or Assembly are stored as references, so later
    /// changes to those objects are visible through this instance.
    /// </summary>
    public class ExceptionDialogArguments
    {
        /// <summary>
        /// Exposed through the lowercase ex property. Nothing is checked on assignment, so null is
        /// stored as given.
        /// </summary>
        private Exception exception;
        /// <summary>
        /// Exposed through the lowercase owner property. It stays null unless a window is assigned.
        /// </summary>
        private System.Windows.Forms.IWin32Window ownerWindow;
        private string applicationDisplayName;
        private System.Reflection.Assembly applicationAssembly;
        /// <summary>
        /// The version, build and language strings are kept separately and are never parsed or
        /// combined here, so whatever format the caller uses passes through unchanged.
        /// </summary>
        private string autodeskSoftwareVersionNumber;
        private string autodeskSoftwareVersionBuild;
        private string autodeskSoftwareLanguage;
        /// <summary>
        /// This is free text; the class does not merge it with the stack trace of ex.
        /// </summary>
        private string additionalStackTraceInfo;
        private string overrideSourceClassAndMethodName;
        public Exception ex
        {
            // With NoInlining, each call to this getter stays a real method call and shows as its
            // own frame instead of being merged into the caller. The same holds for every accessor
            // below.
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            get { return exception; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            set { exception = value; }
        }
        public System.Windows.Forms.IWin32Window owner
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            get { return ownerWindow; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            set { ownerWindow = value; }
        }
        public string ApplicationDisplayName
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            get { return applicationDisplayName; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            set { applicationDisplayName = value; }
        }
        public System.Reflection.Assembly ApplicationAssembly
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            get { return applicationAssembly; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            set { applicationAssembly = value; }
        }
        public string AutodeskSoftwareVersionNumber
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            get { return autodeskSoftwareVersionNumber; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            set { autodeskSoftwareVersionNumber = value; }
        }
        public string AutodeskSoftwareVersionBuild
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            get { return autodeskSoftwareVersionBuild; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            set { autodeskSoftwareVersionBuild = value; }
        }
        public string AutodeskSoftwareLanguage
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            get { return autodeskSoftwareLanguage; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            set { autodeskSoftwareLanguage = value; }
        }
        public string AdditionalStackTraceInfo
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            get { return additionalStackTraceInfo; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            set { additionalStackTraceInfo = value; }
        }
        /// <summary>
        /// This is only a stored string. When it is null, the class does not derive a class or
        /// method name from ex.
        /// </summary>
        public string OverrideSourceClassAndMethodName
        {
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            get { return overrideSourceClassAndMethodName; }
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
            set { overrideSourceClassAndMethodName = value; }
        }
        /// <summary>
        /// The constructor sets nothing, so all nine fields start at their default of null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        public ExceptionDialogArguments()
        {
        }
    }
}

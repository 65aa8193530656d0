namespace TELBEZO.RET.RevisionManager
{
    static partial class Common
    {
        /// <summary>The name the add-in signs in under: this assembly's name.</summary>
        internal static string AddInAssemblyName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name; }
        }
    }
}

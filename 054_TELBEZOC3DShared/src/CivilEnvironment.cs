/*
 * Builds the host's language name and version strings from a System.Version, and exposes the major
 * and minor parts separately for the add-in's version check.
 */
using System.Runtime.CompilerServices;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.C3D.Shared
{
    public class CivilEnvironment : AutodeskEnvironment
    {
        /// <summary>
        /// From the host's version (Application.Version): the version number is its
        /// "major.minor", and the running Civil 3D's major and minor are taken from it.
        /// </summary>
        public CivilEnvironment(System.Version version)
            : base(new System.Globalization.CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid).Name,
                   version.Revision.ToString(), version.Build.ToString(), version.Major + "." + version.Minor)
        {
            CivilVersionMajor = version.Major.ToString();
            CivilVersionMinor = version.Minor.ToString();
        }

        internal string CivilVersionMajor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _civilVersionMajor;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _civilVersionMajor = value;
        }

        private string _civilVersionMajor;

        internal string CivilVersionMinor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _civilVersionMinor;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _civilVersionMinor = value;
        }

        private string _civilVersionMinor;

        /// <summary>
        /// Joins VersionNumber, major and minor with dots and adds a trailing dot. For version 24.1
        /// this yields "24.1.24.1.".
        /// </summary>
        internal string VersionName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => VersionNumber + "." + CivilVersionMajor + "." + CivilVersionMinor + ".";
        }
    }
}

/*
 * Holds the host application's language, version number, sub-version number and build as strings.
 * All are set by the constructor, and the setters are protected so only derived types can change
 * them later.
 */
using System;

#pragma warning disable CS1591
namespace TELBEZO.Wpf.Shared
{
    public class AutodeskEnvironment
    {
        public string Language
        {
            get;
            protected set;
        }

        public string SubVersionNumber
        {
            get;
            protected set;
        }

        public string VersionBuild
        {
            get;
            protected set;
        }

        public string VersionNumber
        {
            get;
            protected set;
        }

        /// <summary>
        /// Version number and build must not be null. Language and sub-version may be null and are
        /// stored as given.
        /// </summary>
        public AutodeskEnvironment(string autodeskLanguage, string autodeskSubVersionNumber, string autodeskVersionBuild, string autodeskVersionNumber)
        {
            this.Language = autodeskLanguage;
            this.SubVersionNumber = autodeskSubVersionNumber;
            this.VersionBuild = autodeskVersionBuild ?? throw new ArgumentNullException(nameof(autodeskVersionBuild));
            this.VersionNumber = autodeskVersionNumber ?? throw new ArgumentNullException(nameof(autodeskVersionNumber));
        }
    }
}
#pragma warning restore CS1591

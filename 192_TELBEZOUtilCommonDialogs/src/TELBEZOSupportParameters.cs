/*
 * Carries the product name, Autodesk version, product version and request type that TELBEZOSupport
 * turns into the query string of the support URL. Each string starts empty and the type starts as
 * Support.
 */
using System;

namespace TELBEZO.Util.CommonDialogs
{
    public class TELBEZOSupportParameters
    {
        /// <summary>
        /// JobMate, FormMaker, Loops, etc.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Example: 2019, 2020, 2021, etc.
        /// </summary>
        public string AutodeskVersion { get; set; }

        /// <summary>
        /// 20.11.17.21
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// See TELBEZOSupportType
        /// </summary>
        public TELBEZOSupportType Type { get; set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TELBEZOSupportParameters()
        {
            // Empty strings are skipped by AddToQueryString, so any field left unset adds no query
            // parameter.
            this.ProductName = string.Empty;
            this.AutodeskVersion = string.Empty;
            this.ProductVersion = string.Empty;
            // Support is also the value the URL builder falls back to for any type other than Bug
            // or Wishlist.
            this.Type = TELBEZOSupportType.Support;
        }
    }
}

using System;
using System.Collections.Generic;

namespace TELBEZO.Revit.SharedParametersFileTools;

/// <summary>
/// Carries no message or inner exception, so callers report the problem from MajorVersionFound,
/// MinorVersionFound and VersionsSupported rather than from Message.
/// </summary>
public class UnknownSharedParametersFileVersionException : Exception {

   /// <summary>
   /// Gets or sets a <see cref="string"/> representing the Major Version
   /// of the SharedParameters File found at the selected location.
   /// </summary>
   /// <value>
   /// A <see cref="string"/> representing the Major Version of the SharedParameters
   /// File found at the selected location.
   /// </value>
   public string MajorVersionFound { get; set; }

   /// <summary>
   /// Gets or sets a <see cref="string"/> representing the Minor Version
   /// of the SharedParameters File found at the selected location.
   /// </summary>
   /// <value>
   /// A <see cref="string"/> representing the Minor Version of the SharedParameters
   /// File found at the selected location.
   /// </value>
   public string MinorVersionFound { get; set; }

   /// <summary>
   /// Gets a list of the Versions supported by the <see cref="SharedParametersFileWrapper"/>
   /// </summary>
   /// <value>
   /// A <see cref="List{T}"/> of <see cref="string"/> filled with the versions supported
   /// by the class.
   /// </value>
   public List<string> VersionsSupported { get; }

   /// <summary>
   /// Creates a new instance of the <see cref="UnknownSharedParametersFileVersionException"/>
   /// class.
   /// </summary>
   public UnknownSharedParametersFileVersionException() {

      // Both found versions start empty rather than null, so a handler can format them before the
      // thrower sets them.
      MajorVersionFound = string.Empty;
      MinorVersionFound = string.Empty;
      // VersionsSupported is get-only, so throwers fill this list in place; it is never null.
      VersionsSupported = new List<string>();

   }

}

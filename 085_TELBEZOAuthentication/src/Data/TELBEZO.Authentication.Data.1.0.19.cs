/*
 * Holds the data that moves through sign-in. AuthenticationResult reports how an attempt ended and
 * which User signed in, AuthenticationSettings keeps the sign-in/sign-out button options and loads
 * the button icons, and User adds an access token to TelbezoUser. The result and the user take all
 * their state through JSON-constructor parameters. On the result, everything except
 * CancelledInteractively is fixed after construction. The icons are PNGs embedded in this
 * assembly, each found by a shared name prefix joined to the icon's name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TELBEZO.Accounts.Shared.Models;
using Newtonsoft.Json;

namespace TELBEZO.Authentication.Data
{
public class AuthenticationResult
{
private readonly bool _succeeded;

private readonly bool _wasInteractive;

private readonly User _loggedInUser;

private readonly string _message;
/// <summary>
/// This is the only result field that can change after construction, and the constructor sets it
/// through its property.
/// </summary>
private bool _cancelledInteractively;
/// <summary>
/// Callers may leave out message and cancelledInteractively, which then stay null and false.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
[JsonConstructor]
public AuthenticationResult(bool succeeded, bool wasInteractive, User loggedInUser, string message = null, bool cancelledInteractively = false)
{
_succeeded = succeeded;
_wasInteractive = wasInteractive;
CancelledInteractively = cancelledInteractively;
_loggedInUser = loggedInUser;
_message = message;
}

public bool Succeeded
{
[MethodImpl(MethodImplOptions.NoInlining)]
get
{
return _succeeded;
}
}

public bool WasInteractive
{
[MethodImpl(MethodImplOptions.NoInlining)]
get
{
return _wasInteractive;
}
}

public User LoggedInUser
{
[MethodImpl(MethodImplOptions.NoInlining)]
get
{
return _loggedInUser;
}
}

public string Message
{
[MethodImpl(MethodImplOptions.NoInlining)]
get
{
return _message;
}
}

public bool CancelledInteractively
{
[MethodImpl(MethodImplOptions.NoInlining)]
get
{
return _cancelledInteractively;
}
[MethodImpl(MethodImplOptions.NoInlining)]
set
{
_cancelledInteractively = value;
}
}
}
public class AuthenticationSettings
{
/// <summary>
/// This matches the version the constructor writes, so a newly built settings object is already at
/// the latest version.
/// </summary>
public const int LATEST_SETTINGS_VERSION = 1;

private int _version;

private bool _signInSignOutButtonVisible;

private bool _signInSignOutButtonShowsFirstName;
/// <summary>
/// The object starts at version 1 with the button visible and showing the first name, and values
/// assigned later through the public setters replace these defaults.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
[Obsolete("This constructor is only to be used by the XML serializer.  Use the Default property singleton on the AuthenticationSettingsManager class to access the instance.")]
public AuthenticationSettings()
{
_version = 1;
_signInSignOutButtonVisible = true;
_signInSignOutButtonShowsFirstName = true;
}
[MethodImpl(MethodImplOptions.NoInlining)]
private ImageSource LoadPngImage(string imageName)
{
// No separator is placed between the prefix and imageName.
string resourceName = Resources.ResourceStrings.GetString(0) + imageName;
Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
PngBitmapDecoder decoder = null;
// GetManifestResourceStream returns null when no resource has that name, so a missing icon yields
// a null ImageSource instead of an exception.
if ((object)resourceStream != null)
{
decoder = new PngBitmapDecoder(resourceStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
}
BitmapFrame frame = null;
if ((object)decoder != null)
{
// Only the first frame of the decoded PNG is used.
frame = decoder.Frames[0];
}
return frame;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public ImageSource GetSignIn32x32Icon()
{
// Each icon getter only picks a resource name and passes it to LoadPngImage, so every call decodes
// the image again.
return LoadPngImage(Resources.ResourceStrings.GetString(72));
}
[MethodImpl(MethodImplOptions.NoInlining)]
public ImageSource GetSignOut32x32Icon()
{
return LoadPngImage(Resources.ResourceStrings.GetString(108));
}
[MethodImpl(MethodImplOptions.NoInlining)]
public ImageSource GetSignIn16x16Icon()
{
return LoadPngImage(Resources.ResourceStrings.GetString(146));
}
[MethodImpl(MethodImplOptions.NoInlining)]
public ImageSource GetSignOut16x16Icon()
{
return LoadPngImage(Resources.ResourceStrings.GetString(182));
}

public int Version
{
[MethodImpl(MethodImplOptions.NoInlining)]
get
{
return _version;
}
[MethodImpl(MethodImplOptions.NoInlining)]
set
{
_version = value;
}
}

public bool SignInSignOutButtonVisible
{
[MethodImpl(MethodImplOptions.NoInlining)]
get
{
return _signInSignOutButtonVisible;
}
[MethodImpl(MethodImplOptions.NoInlining)]
set
{
_signInSignOutButtonVisible = value;
}
}

public bool SignInSignOutButtonShowsFirstName
{
[MethodImpl(MethodImplOptions.NoInlining)]
get
{
return _signInSignOutButtonShowsFirstName;
}
[MethodImpl(MethodImplOptions.NoInlining)]
set
{
_signInSignOutButtonShowsFirstName = value;
}
}
}
public class User : TelbezoUser
{
/// <summary>
/// This field is read-only after construction and is exposed only through AccessToken.
/// </summary>
private readonly string _accessToken;
[MethodImpl(MethodImplOptions.NoInlining)]
[JsonConstructor]
public User(Guid id, string email, string displayName, Guid organizationId, string organizationName, OrganizationType organizationType, IEnumerable<string> organizationRoles, IEnumerable<Guid> groupIds, string accessToken) : base(id, email, displayName, organizationId, organizationName, organizationType, organizationRoles, groupIds)
{
_accessToken = accessToken;
}

public string AccessToken
{
[MethodImpl(MethodImplOptions.NoInlining)]
get
{
return _accessToken;
}
}
}
}

/*
 * Keeps process-wide authentication state (environment, activation key, user token, session id) in
 * static fields set and read through accessor pairs, and picks the service endpoint from the
 * current environment. It also finds a per-user data directory. Each request for the data
 * directory or data file path first moves a folder from the machine-wide application data location
 * to the user's roaming one, but only when the old folder exists and the new one does not. It then
 * creates the target folder if it is missing. Move and create failures are swallowed, so callers
 * can receive a path that does not exist.
 */
using TELBEZO.Authentication.Enumerations;
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.Authentication
{
  internal static class Common
  {
    private static AuthenticationEnvironment environment;
    private static string activationKey;
    private static string userToken;
    private static string sessionId;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetEndpointUrl()
    {
      // Staging and Development each select their own endpoint string; any other environment value
      // falls back to the last one.
      if (GetEnvironment() == AuthenticationEnvironment.Staging)
        return StringLookup.StringResolver.GetString(1326);
      if (GetEnvironment() == AuthenticationEnvironment.Development)
        return StringLookup.StringResolver.GetString(1396);
      return StringLookup.StringResolver.GetString(1462);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static AuthenticationEnvironment GetEnvironment()
    {
      return environment;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetEnvironment(AuthenticationEnvironment value)
    {
      environment = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetActivationKey()
    {
      return activationKey;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetActivationKey(string value)
    {
      activationKey = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetUserToken()
    {
      return userToken;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetUserToken(string value)
    {
      userToken = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetSessionId()
    {
      return sessionId;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSessionId(string value)
    {
      sessionId = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string MigrateDataDirectory()
    {
      string oldPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StringLookup.StringResolver.GetString(1520), GetDataFolderName());
      string text = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringLookup.StringResolver.GetString(122), GetDataFolderName());
      // An existing per-user folder is never overwritten; if the move throws, the old folder stays
      // and the new one is created empty below.
      if (Directory.Exists(oldPath) && !Directory.Exists(text))
      {
        try
        {
          Directory.Move(oldPath, text);
        }
        catch
        {
        }
      }
      // Runs whether or not a move happened.
      EnsureDirectoryExists(text);
      return text;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetDataFolderName()
    {
      return StringLookup.StringResolver.GetString(1558);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetConfigFolderName()
    {
      return StringLookup.StringResolver.GetString(1590);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetDataDirectory()
    {
      // Every call repeats the migration check and directory creation, so each lookup touches the
      // file system.
      return MigrateDataDirectory();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetDataFilePath()
    {
      return System.IO.Path.Combine(GetDataDirectory(), StringLookup.StringResolver.GetString(1666));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void EnsureDirectoryExists(string folderPath)
    {
      // Creation errors such as missing permissions are ignored here.
      if (!Directory.Exists(folderPath))
      {
        try
        {
          Directory.CreateDirectory(folderPath);
        }
        catch
        {
        }
      }
    }
  }
}

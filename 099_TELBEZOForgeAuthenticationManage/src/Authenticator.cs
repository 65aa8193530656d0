/*
 * Supplies an access token for the API by reading a saved token from a JSON file under the user's
 * application-data folder, refreshing it when it is close to expiry, and falling back to an
 * interactive login dialog when no usable token remains. ObtainToken wraps this in a TokenLock,
 * which takes a named mutex before calling GetAccessToken. A successful refresh or login rewrites
 * the file, so later calls reuse it. The static constructor fills the client credentials, redirect
 * URI and file path before any member runs.
 */
using Newtonsoft.Json;
using System.IO;
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;
using TELBEZO.Forge.Api.Authentication;
using TELBEZO.Forge.AuthenticationManager.Forms;
using TELBEZO.Forge.Model.Authentication;

namespace TELBEZO.Forge.AuthenticationManager
{
	public static class Authenticator
	{
		/// <summary>
		/// Serialized to and from the token file with Newtonsoft.Json; Expiration holds local time,
		/// computed as the moment of issue plus the lifetime in seconds.
		/// </summary>
		[JsonObject]
		public class Token
		{
			private string access;

			private string refresh;

			private DateTime expiration;

			public string Access
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return access;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					access = value;
				}
			}

			public string Refresh
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return refresh;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					refresh = value;
				}
			}

			public DateTime Expiration
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return expiration;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					expiration = value;
				}
			}
		}

		internal static string ClientId;

		internal static string ClientSecret;

		internal static string RedirectUri;

		public static string FilePath;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TokenLock ObtainToken(bool showUI = true, bool forceLogin = false)
		{
			return new TokenLock(showUI, forceLogin);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetAccessToken(bool showUI = true, bool forceLogin = false)
		{
			Token token = null;
			if (!forceLogin && File.Exists(FilePath))
			{
				token = JsonConvert.DeserializeObject<Token>(File.ReadAllText(FilePath));
				// A token expiring within the next hour counts as stale: at 10:00, one expiring at
				// 10:45 is refreshed and one expiring at 11:30 is used as is. A failed refresh
				// drops the token so the dialog can take over.
				if (token != null && DateTime.Now + TimeSpan.FromHours(1.0) > token.Expiration && !TryRefreshToken(token))
				{
					token = null;
				}
			}
			// forceLogin opens the dialog even when showUI is false; with showUI false and no
			// usable token, the method returns null without any UI.
			if ((token == null && showUI) || forceLogin)
			{
				frmLogin frmLogin = new frmLogin();
				if (frmLogin.ShowDialog() != DialogResult.Cancel)
				{
					// Creates the folder chain on first login; this does nothing when it already
					// exists.
					Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
					File.WriteAllText(FilePath, JsonConvert.SerializeObject(frmLogin.GetLoginToken()));
					token = frmLogin.GetLoginToken();
				}
			}
			if (token == null)
			{
				return null;
			}
			return token.Access;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TryRefreshToken(Token token)
		{
			try
			{
				// Swaps the refresh token for a new pair, updates the passed token in place and
				// saves it. Any exception, such as a rejected or missing refresh token, makes the
				// result false.
				Bearer bearer = new ThreeLeggedApi().Refreshtoken(ClientId, ClientSecret, ObfuscatedStrings.Get(0), token.Refresh, null);
				token.Access = bearer.AccessToken;
				token.Refresh = bearer.RefreshToken;
				// A missing ExpiresIn counts as 0 seconds, so the expiry is set to now and the
				// next call refreshes again.
				token.Expiration = DateTime.Now + TimeSpan.FromSeconds(bearer.ExpiresIn.GetValueOrDefault());
				File.WriteAllText(FilePath, JsonConvert.SerializeObject(token));
				return true;
			}
			catch
			{
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Authenticator()
		{
			ClientId = ObfuscatedStrings.Get(30);
			ClientSecret = ObfuscatedStrings.Get(98);
			RedirectUri = ObfuscatedStrings.Get(134);
			FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ObfuscatedStrings.Get(182), ObfuscatedStrings.Get(210), ObfuscatedStrings.Get(224));
		}
	}
}

/*
 * Holds the outcome of an OIDC login or token refresh in a serializable form: tokens, access-token
 * expiry, error text, a success flag and the user's email. Two factory methods map
 * IdentityModel.OidcClient results into this shape, and IsAccessTokenValid compares the stored
 * expiry with the current UTC time.
 */
using System;
using System.Linq;
using System.Security.Claims;

namespace TELBEZO.Authentication
{
	[Serializable]
	public class AuthenticationResultCache
	{
		public string AccessToken
		{
			get;
			set;
		}

		public string Email
		{
			get;
			set;
		}

		public string ErrorMessage
		{
			get;
			set;
		}

		public DateTime Expiration
		{
			get;
			set;
		}

		public string RefreshToken
		{
			get;
			set;
		}

		public bool Succeeded
		{
			get;
			set;
		}

		/// <summary>
		/// Valid while the expiry, converted to UTC, has not passed; a token expiring exactly now
		/// still counts as valid.
		/// </summary>
		internal bool IsAccessTokenValid()
		{
#pragma warning disable CS0618 // Type or member is obsolete
            return Expiration.ToUniversalTime() >= DateTime.UtcNow;
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// A refresh result carries no refresh token of its own here, so the caller passes it in
        /// with the email; null comes back when the result is missing or that token is null, empty
        /// or whitespace.
        /// </summary>
        internal static AuthenticationResultCache FromRefreshTokenResult(IdentityModel.OidcClient.Results.RefreshTokenResult result, string refreshToken, string email)
        {
            if (result == null || string.IsNullOrWhiteSpace(refreshToken))
            {
                return null;
            }

#pragma warning disable CS0618 // Type or member is obsolete
            return new AuthenticationResultCache
            {
                Succeeded = !result.IsError,
                AccessToken = result.AccessToken ?? String.Empty,
                Expiration = result.AccessTokenExpiration.ToUniversalTime(),
                ErrorMessage = result.Error,
                RefreshToken = refreshToken,
                Email = email,
            };
#pragma warning restore CS0618 // Type or member is obsolete
        }

		internal static AuthenticationResultCache FromLoginResult(IdentityModel.OidcClient.LoginResult result)
		{
			if (result != null)
			{
				return new AuthenticationResultCache
				{
					Succeeded = !result.IsError,
					AccessToken = result.AccessToken ?? String.Empty,
					Expiration = result.AccessTokenExpiration.ToUniversalTime(),
					ErrorMessage = result.Error,
					RefreshToken = result.RefreshToken,
                    Email = result.User?.Claims?.FirstOrDefault(
                        c => c.Type.ToLower() == "email"
                        )?.Value ?? result.User?.Identity?.Name ?? string.Empty,
				};
			}

			// A null login result yields null rather than a failed entry.
			return null;
		}
	}
}

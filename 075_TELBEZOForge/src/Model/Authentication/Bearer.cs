using Newtonsoft.Json;

namespace TELBEZO.Forge.Model.Authentication
{
	/// <summary>
	/// Bearer-Schema
	///
	/// for OAuth2 Standards, see https://tools.ietf.org/html/rfc6750
	/// </summary>
	[JsonObject]
	public class Bearer : System.IEquatable<Bearer>
	{
		/// <summary>
		/// token_type &#x3D; &#x60;JWT&#x60;
		///
		/// Supported token type as defined by Oauth 2.0 specifications and required by Oauth 2.0 clients. Current only value valid is JWT.
		/// </summary>
		/// <value>token_type &#x3D; &#x60;JWT&#x60;
		///
		/// Supported token type as defined by Oauth 2.0 specifications and required by Oauth 2.0 clients. Current only value valid is JWT.</value>
		[JsonProperty(PropertyName = "token_type", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string TokenType
		{
			// NoInlining keeps the accessor a distinct call in every build; the stored value is
			// unaffected.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => tokenType;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set => tokenType = value;
		}

		/// <summary>
		/// Null after deserialization if "token_type" is absent; the null check lives only in the
		/// public constructor.
		/// </summary>
		string tokenType;
		/// <summary>
		/// Expire time for the access token. A value of -1 indicates no expire.
		///
		/// Minimum: -1
		/// </summary>
		/// <value>Expire time for the access token. A value of -1 indicates no expire.
		///
		/// Minimum: -1</value>
		[JsonProperty(PropertyName = "expires_in", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public int? ExpiresIn
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => expiresIn;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set => expiresIn = value;
		}

		/// <summary>
		/// Nullable so a missing "expires_in" stays null instead of becoming 0; -1 marks a token
		/// that does not expire.
		/// </summary>
		int? expiresIn;
		/// <summary>
		/// An encrypted JSON web token that can be used to access requested resources.
		/// </summary>
		/// <value>An encrypted JSON web token that can be used to access requested resources.</value>
		[JsonProperty(PropertyName = "access_token", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string AccessToken
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => accessToken;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set => accessToken = value;
		}

		/// <summary>
		/// Null when "access_token" is absent from the JSON.
		/// </summary>
		string accessToken;
		/// <summary>
		/// An 64 bit token that can be used to get a new access token. Not present for technology preview releases.
		/// </summary>
		/// <value>An 64 bit token that can be used to get a new access token. Not present for technology preview releases.</value>
		[JsonProperty(PropertyName = "refresh_token", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string RefreshToken
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => refreshToken;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set => refreshToken = value;
		}

		/// <summary>
		/// Optional: neither the constructor nor deserialization requires it.
		/// </summary>
		string refreshToken;

		/// <summary>
		/// Json.NET builds through this constructor, so none of the required-field checks run on
		/// deserialized responses.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[JsonConstructor]
		protected Bearer() { }
		/// <summary>
		/// Initializes a new instance of the <see cref="Bearer" /> class.
		/// </summary>
		/// <param name="TokenType">token_type &#x3D; &#x60;JWT&#x60;  Supported token type as defined by Oauth 2.0 specifications and required by Oauth 2.0 clients. Current only value valid is JWT. (required).</param>
		/// <param name="ExpiresIn">Expire time for the access token. A value of -1 indicates no expire.  Minimum: -1 (required).</param>
		/// <param name="AccessToken">An encrypted JSON web token that can be used to access requested resources. (required).</param>
		/// <param name="RefreshToken">An 64 bit token that can be used to get a new access token. Not present for technology preview releases..</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Bearer(string TokenType = default(string), int? ExpiresIn = default(int?), string AccessToken = default(string), string RefreshToken = default(string))
		{
			// to ensure "TokenType" is required (not null)
			if (TokenType == null)
			{
				// Checks run in order TokenType, ExpiresIn, AccessToken; the first null one throws
				// and the rest are not looked at.
				throw new System.IO.InvalidDataException("TokenType is a required property for Bearer and cannot be null");
			}
			else
			{
				this.TokenType = TokenType;
			}
			// to ensure "ExpiresIn" is required (not null)
			if (ExpiresIn == null)
			{
				// Zero and negative values pass; only a missing value is rejected.
				throw new System.IO.InvalidDataException("ExpiresIn is a required property for Bearer and cannot be null");
			}
			else
			{
				this.ExpiresIn = ExpiresIn;
			}
			// to ensure "AccessToken" is required (not null)
			if (AccessToken == null)
			{
				throw new System.IO.InvalidDataException("AccessToken is a required property for Bearer and cannot be null");
			}
			else
			{
				this.AccessToken = AccessToken;
			}
			// Assigned unchecked, null included.
			this.RefreshToken = RefreshToken;
		}

		/// <summary>
		/// Returns the string presentation of the object
		/// </summary>
		/// <returns>String presentation of the object</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append("class Bearer {\n");
			sb.Append("  TokenType: ").Append(TokenType).Append("\n");
			// A null ExpiresIn appends nothing, leaving an empty value.
			sb.Append("  ExpiresIn: ").Append(ExpiresIn).Append("\n");
			// The full access and refresh token text is included, so this string carries usable
			// credentials.
			sb.Append("  AccessToken: ").Append(AccessToken).Append("\n");
			sb.Append("  RefreshToken: ").Append(RefreshToken).Append("\n");
			sb.Append("}\n");
			return sb.ToString();
		}

		/// <summary>
		/// Returns the JSON string presentation of the object
		/// </summary>
		/// <returns>JSON string presentation of the object</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string ToJson()
		{
			// Null members, such as a missing refresh token, are omitted through
			// DefaultValueHandling.Ignore.
			return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
		}

		/// <summary>
		/// Returns true if objects are equal
		/// </summary>
		/// <param name="obj">Object to be compared</param>
		/// <returns>Boolean</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			return Equals(obj as Bearer);
		}

		/// <summary>
		/// Returns true if Bearer instances are equal
		/// </summary>
		/// <param name="other">Instance of Bearer to be compared</param>
		/// <returns>Boolean</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Equals(Bearer other)
		{
			if (other == null)
				return false;

			// All four members must match; two null values count as equal, and ExpiresIn compares
			// by integer value.
			return
				(
					this.TokenType == other.TokenType ||
					this.TokenType != null &&
					this.TokenType.Equals(other.TokenType)
				) &&
				(
					this.ExpiresIn == other.ExpiresIn ||
					this.ExpiresIn != null &&
					this.ExpiresIn.Equals(other.ExpiresIn)
				) &&
				(
					this.AccessToken == other.AccessToken ||
					this.AccessToken != null &&
					this.AccessToken.Equals(other.AccessToken)
				) &&
				(
					this.RefreshToken == other.RefreshToken ||
					this.RefreshToken != null &&
					this.RefreshToken.Equals(other.RefreshToken)
				);
		}

		/// <summary>
		/// Gets the hash code
		/// </summary>
		/// <returns>Hash code</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			unchecked // Overflow is fine, just wrap
			{
				// Null members are skipped, so nulls in different positions can hash the same;
				// equal objects still always hash alike.
				int hash = 41;
				if (this.TokenType != null)
					hash = hash * 59 + this.TokenType.GetHashCode();
				if (this.ExpiresIn != null)
					hash = hash * 59 + this.ExpiresIn.GetHashCode();
				if (this.AccessToken != null)
					hash = hash * 59 + this.AccessToken.GetHashCode();
				if (this.RefreshToken != null)
					hash = hash * 59 + this.RefreshToken.GetHashCode();
				return hash;
			}
		}

	}
}

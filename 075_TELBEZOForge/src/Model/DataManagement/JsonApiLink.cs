using Newtonsoft.Json;

namespace TELBEZO.Forge.Model.DataManagement
{
	/// <summary>
	/// A URL link.
	/// </summary>
	[JsonObject]
	public class JsonApiLink : System.IEquatable<JsonApiLink>
	{

		/// <summary>
		/// Gets or Sets Href
		/// </summary>
		[JsonProperty(PropertyName = "href", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public string Href
		{
			// NoInlining keeps the accessor a distinct call in every build; the stored value is
			// unaffected.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => href;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set => href = value;
		}

		/// <summary>
		/// Null when "href" is absent from the JSON; only the public constructor enforces a value.
		/// </summary>
		string href;

		/// <summary>
		/// Json.NET uses this constructor and then assigns Href, so the not-null check below is
		/// skipped on deserialization.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[JsonConstructor]
		protected JsonApiLink() { }
		/// <summary>
		/// Initializes a new instance of the <see cref="JsonApiLink" /> class.
		/// </summary>
		/// <param name="Href">Href (required).</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JsonApiLink(string Href = default(string))
		{
			// to ensure "Href" is required (not null)
			if (Href == null)
			{
				// An empty string passes this check; only null is rejected.
				throw new System.IO.InvalidDataException("Href is a required property for JsonApiLink and cannot be null");
			}
			else
			{
				this.Href = Href;
			}
		}

		/// <summary>
		/// Returns the string presentation of the object
		/// </summary>
		/// <returns>String presentation of the object</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append("class JsonApiLink {\n");
			// A null Href prints as an empty value after "Href: ".
			sb.Append("  Href: ").Append(Href).Append("\n");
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
			// A null Href is left out of the JSON because of DefaultValueHandling.Ignore.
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
			return Equals(obj as JsonApiLink);
		}

		/// <summary>
		/// Returns true if JsonApiLink instances are equal
		/// </summary>
		/// <param name="other">Instance of JsonApiLink to be compared</param>
		/// <returns>Boolean</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Equals(JsonApiLink other)
		{
			if (other == null)
				return false;

			// Ordinal, case-sensitive string comparison: links differing only in letter case are
			// unequal.
			return
				(
					this.Href == other.Href ||
					this.Href != null &&
					this.Href.Equals(other.Href)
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
				// With Href null the hash is 41; otherwise 41 * 59 plus the string hash, wrapping
				// on overflow.
				int hash = 41;
				if (this.Href != null)
					hash = hash * 59 + this.Href.GetHashCode();
				return hash;
			}
		}

	}
}

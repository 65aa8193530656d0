using Newtonsoft.Json;

namespace TELBEZO.Forge.Model.DataManagement
{
	/// <summary>
	/// A &quot;related&quot; URL link relationship.
	/// </summary>
	[JsonObject]
	public class JsonApiLinksRelated : System.IEquatable<JsonApiLinksRelated>
	{

		/// <summary>
		/// Gets or Sets Related
		/// </summary>
		[JsonProperty(PropertyName = "related", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public JsonApiLink Related
		{
			// NoInlining keeps each accessor a distinct call in every build; the attribute does
			// not alter what the property stores or returns.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get => related;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set => related = value;
		}

		/// <summary>
		/// Stays null when the JSON has no "related" member; only the public constructor rejects
		/// null.
		/// </summary>
		JsonApiLink related;

		/// <summary>
		/// The protected parameterless constructor lets Json.NET create the object and set Related
		/// afterwards, so a deserialized instance can hold a null Related that the public
		/// constructor would refuse.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[JsonConstructor]
		protected JsonApiLinksRelated() { }
		/// <summary>
		/// Initializes a new instance of the <see cref="JsonApiLinksRelated" /> class.
		/// </summary>
		/// <param name="Related">Related (required).</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public JsonApiLinksRelated(JsonApiLink Related = default(JsonApiLink))
		{
			// to ensure "Related" is required (not null)
			if (Related == null)
			{
				// Thrown as InvalidDataException rather than ArgumentNullException, so callers
				// catching argument errors will not see it.
				throw new System.IO.InvalidDataException("Related is a required property for JsonApiLinksRelated and cannot be null");
			}
			else
			{
				// Only a non-null value reaches this point, so an instance built through this
				// constructor always starts with a link.
				this.Related = Related;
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
			sb.Append("class JsonApiLinksRelated {\n");
			// A null Related appends nothing, leaving "Related: " with an empty value.
			sb.Append("  Related: ").Append(Related).Append("\n");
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
			// DefaultValueHandling.Ignore on the property drops a null Related from the output
			// instead of writing "related": null.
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
			// Any object that is not a JsonApiLinksRelated becomes null here and so compares
			// unequal.
			return Equals(obj as JsonApiLinksRelated);
		}

		/// <summary>
		/// Returns true if JsonApiLinksRelated instances are equal
		/// </summary>
		/// <param name="other">Instance of JsonApiLinksRelated to be compared</param>
		/// <returns>Boolean</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Equals(JsonApiLinksRelated other)
		{
			if (other == null)
				return false;

			// Reference equality first covers both values being null; otherwise equality is
			// delegated to JsonApiLink.Equals.
			return
				(
					this.Related == other.Related ||
					this.Related != null &&
					this.Related.Equals(other.Related)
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
				// 41 and 59 are the seed and multiplier; with Related null the hash is 41,
				// matching Equals treating two null links as equal.
				int hash = 41;
				if (this.Related != null)
					hash = hash * 59 + this.Related.GetHashCode();
				return hash;
			}
		}

	}
}

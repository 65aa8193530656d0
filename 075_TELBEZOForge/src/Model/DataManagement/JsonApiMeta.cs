using Newtonsoft.Json;

namespace TELBEZO.Forge.Model.DataManagement
{
	/// <summary>
	/// Meta data.
	/// </summary>
	[JsonObject]
	public class JsonApiMeta : System.IEquatable<JsonApiMeta>
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="JsonApiMeta" /> class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[JsonConstructor]
		public JsonApiMeta() { }
		/// <summary>
		/// Returns the string presentation of the object
		/// </summary>
		/// <returns>String presentation of the object</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// No properties exist, so the text is always the same two lines.
			var sb = new System.Text.StringBuilder();
			sb.Append("class JsonApiMeta {\n");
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
			// Serializes as an empty object, "{}".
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
			return Equals(obj as JsonApiMeta);
		}

		/// <summary>
		/// Returns true if JsonApiMeta instances are equal
		/// </summary>
		/// <param name="other">Instance of JsonApiMeta to be compared</param>
		/// <returns>Boolean</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Equals(JsonApiMeta other)
		{
			// Only null differs; every JsonApiMeta equals every other because there is no state to
			// compare.
			if (other == null)
				return false;

			return true;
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
				// Constant hash, consistent with all instances being equal.
				int hash = 41;
				return hash;
			}
		}

	}
}

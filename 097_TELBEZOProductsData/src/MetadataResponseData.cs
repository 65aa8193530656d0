/*
 * Immutable bundle of service metadata that Newtonsoft.Json reads through the constructor:
 * property options, three lists of EnumData choices, two web addresses, two client notifications
 * and three System.Version values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TELBEZO.Products.Data
{
	public class MetadataResponseData
	{
		/// <summary>
		/// Newtonsoft.Json matches these parameter names to JSON property names; a field missing
		/// from the JSON arrives as null, and nothing here checks for that.
		/// </summary>
		[JsonConstructor]
		public MetadataResponseData(BasicPropertyOptions basicPropertyOptions, List<EnumData> usageTypes, List<EnumData> productTypes,
			List<EnumData> toolTypes, string webResourcesAddress, string webToolsAddress,
			string clientNotification, string clientCriticalNotification, Version serviceVersion,
			Version minClientVersion, Version currentClientVersion)
		{
			BasicPropertyOptions = basicPropertyOptions;
			UsageTypes = usageTypes;
			ProductTypes = productTypes;
			ToolTypes = toolTypes;
			WebResourcesAddress = webResourcesAddress;
			WebToolsAddress = webToolsAddress;
			ServiceVersion = serviceVersion;
			MinClientVersion = minClientVersion;
			CurrentClientVersion = currentClientVersion;
			ClientNotification = clientNotification;
			ClientCriticalNotification = clientCriticalNotification;
		}

		public BasicPropertyOptions BasicPropertyOptions { get; }

		public string WebResourcesAddress { get; }
		public string WebToolsAddress { get; }
		public List<EnumData> UsageTypes { get; }
		public List<EnumData> ProductTypes { get; }
		public List<EnumData> ToolTypes { get; }
		public Version MinClientVersion { get; }
		public Version CurrentClientVersion { get; }
		public Version ServiceVersion { get; }
		public string ClientNotification { get; }
		public string ClientCriticalNotification { get; }
	}
}

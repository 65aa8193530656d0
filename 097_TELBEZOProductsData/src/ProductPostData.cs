/*
 * Product-level post fields: a ProductType, panel and common-folder names, a licensing name, an
 * update-notification flag and a download page address.
 */
using System;
using TELBEZO.Products.Enumerations;

namespace TELBEZO.Products.Data
{
	public class ProductPostData : BasicPTPostData
	{
		public ProductType Type { get; set; }
		public string PanelName { get; set; }
		public string CommonFolder { get; set; }
		public string LicensingName { get; set; }
		public bool DisplayUpdateNotification { get; set; }
		public string DownloadPageUrl { get; set; }
	}
}

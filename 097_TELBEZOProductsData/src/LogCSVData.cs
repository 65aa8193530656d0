/*
 * Five string columns of one log row; Date is kept as text and never parsed here.
 */
using System;

namespace TELBEZO.Products.Data
{
	public class LogCSVData
	{
		public string Item { get; set; }

		public string Version { get; set; }

		public string Date { get; set; }

		public string Type { get; set; }

		public string Description { get; set; }
	}
}

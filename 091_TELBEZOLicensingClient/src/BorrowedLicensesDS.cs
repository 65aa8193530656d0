using System;
using System.Data;
using System.IO;
using TELBEZO.Products.Shared;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// The network floating licences borrowed on this machine: one row a product and version with
	/// the date the borrow ends. The table is kept as XML in the licensing folder; rows whose end
	/// has passed are dropped when it is read.
	/// </summary>
	public class BorrowedLicensesDS : DataSet
	{
		public BorrowedLicensesDS()
		{
			DataSetName = "BorrowedLicensesDS";
			Tables.Add(new BorrowedLicensesDataTable());
			string file = FilePath();
			if (File.Exists(file))
				ReadXml(file, XmlReadMode.IgnoreSchema);
			foreach (BorrowedLicensesRow row in BorrowedLicenses.Select("BorrowedUntil < #" + DateTime.Today.ToString("MM/dd/yyyy") + "#"))
				row.Delete();
			AcceptChanges();
		}

		public BorrowedLicensesDataTable BorrowedLicenses => (BorrowedLicensesDataTable)Tables["BorrowedLicenses"];

		internal static string FilePath() => Path.Combine(Common.GetLicensingFolder(), "BorrowedLicenses.xml");

		public BorrowedLicensesRow GetExistingRow(string productName, string version)
		{
			foreach (BorrowedLicensesRow row in BorrowedLicenses.Rows)
				if (string.Equals(row.ProductName, productName, StringComparison.OrdinalIgnoreCase) && row.Version == (version ?? string.Empty))
					return row;
			return null;
		}

		/// <summary>Records (or renews) a borrow ending the given number of days from today.</summary>
		public void AddEntry(string productName, string version, int days)
		{
			if (days < 1)
				throw new ArgumentOutOfRangeException("days");
			BorrowedLicensesRow row = GetExistingRow(productName, version) ?? BorrowedLicenses.AddRow(productName, version ?? string.Empty);
			row.BorrowedUntil = DateTime.Today.AddDays(days);
			Save();
		}

		public void DeleteEntry(string productName, string version)
		{
			BorrowedLicensesRow row = GetExistingRow(productName, version);
			if (row == null)
				return;
			row.Delete();
			Save();
		}

		private void Save()
		{
			AcceptChanges();
			WriteXml(FilePath());
		}

		internal BorrowedLicensesRow GetBorrowedLicenseInfoFromLocalCache(ProductInfo product) => GetExistingRow(product.GetProductName(), product.GetProductVersion());

		internal void AddBorrowedLicenseToDB(ProductInfo product, int days) => AddEntry(product.GetProductName(), product.GetProductVersion(), days);

		internal void RemoveBorrowedLicense(ProductInfo product) => DeleteEntry(product.GetProductName(), product.GetProductVersion());

		public class BorrowedLicensesDataTable : DataTable
		{
			public BorrowedLicensesDataTable() : base("BorrowedLicenses")
			{
				Columns.Add("ProductName", typeof(string));
				Columns.Add("Version", typeof(string));
				Columns.Add("BorrowedUntil", typeof(DateTime));
			}

			protected override Type GetRowType() => typeof(BorrowedLicensesRow);

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new BorrowedLicensesRow(builder);

			public BorrowedLicensesRow AddRow(string productName, string version)
			{
				BorrowedLicensesRow row = (BorrowedLicensesRow)NewRow();
				row.ProductName = productName;
				row.Version = version;
				row.BorrowedUntil = DateTime.Today;
				Rows.Add(row);
				return row;
			}
		}

		public class BorrowedLicensesRow : DataRow
		{
			internal BorrowedLicensesRow(DataRowBuilder builder) : base(builder)
			{
			}

			public string ProductName { get { return (string)this["ProductName"]; } set { this["ProductName"] = value; } }
			public string Version { get { return (string)this["Version"]; } set { this["Version"] = value; } }
			public DateTime BorrowedUntil { get { return (DateTime)this["BorrowedUntil"]; } set { this["BorrowedUntil"] = value; } }
		}
	}
}

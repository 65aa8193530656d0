/*
 * Holds the state of one cloud product in use: product and account GUIDs, product name, a cloud
 * session ID, a list of accessed GUIDs and a flag for skipping the licensing handshake.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.Licensing.Client
{
	partial class CloudProductInUse
	{
		Guid _accountGuid;

		public String 製品名
		{
			get; set;
		}

		Guid _productGuid;

		public Guid ProductGuid
		{
			get { return _productGuid; }
			set { _productGuid = value; }
		}

		public List<Guid> GuidsAccessed
		{
			get;
		}

		public bool SkipLicensingHandshake
		{
			get; set;
		}

		public String クラウド上のセッションID
		{
			get; set;
		}
		
		public Guid AccountGuid
		{
			get { return _accountGuid; }
			set { _accountGuid = value; }
		}

		public CloudProductInUse(Guid productGuid, String productName, Guid accountGuid)
		{
			製品名 = String.Empty;
			// GuidsAccessed has no setter, so this list, created only here, is the one callers add
			// to.
			GuidsAccessed = new List<Guid>();
			// A new instance skips the licensing handshake until a caller sets this to false.
			SkipLicensingHandshake = true;
			クラウド上のセッションID = String.Empty;

			AccountGuid = accountGuid;
			製品名 = productName;
			ProductGuid = productGuid;
		}
	}
}

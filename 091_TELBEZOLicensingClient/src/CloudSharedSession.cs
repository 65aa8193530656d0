/*
 * A data holder that pairs a shared-session Guid with an email address. The email starts as an
 * empty string rather than null, while the Guid starts as Guid.Empty.
 */
using System;

namespace TELBEZO.Licensing.Client
{
	partial class CloudSharedSession
	{
		private Guid _cloudSharedSessionId;
		private string _email;

		public Guid CloudSharedSessionId
		{
			get
			{
				return this._cloudSharedSessionId;
			}
			set
			{
				this._cloudSharedSessionId = value;
			}
		}

		public string Email
		{
			get
			{
				return this._email;
			}
			set
			{
				this._email = value;
			}
		}

		public CloudSharedSession()
		{
			this.Email = string.Empty;
		}
	}
}

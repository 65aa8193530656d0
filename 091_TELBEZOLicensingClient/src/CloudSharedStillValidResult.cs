/*
 * A result holder for a shared-session validity check that carries an email and a session flag.
 * The flag starts true, so a new instance reports an existing session until it is set otherwise,
 * and the email starts null.
 */
namespace TELBEZO.Licensing.Client
{
	partial class CloudSharedStillValidResult
	{
		private bool _functionalSessionExists;
		private string _email;

		public bool FunctionalSessionExists
		{
			get
			{
				return this._functionalSessionExists;
			}
			set
			{
				this._functionalSessionExists = value;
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

		public CloudSharedStillValidResult()
		{
			this.FunctionalSessionExists = true;
		}
	}
}

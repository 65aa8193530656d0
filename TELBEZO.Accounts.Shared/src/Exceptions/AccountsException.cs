using System;

namespace TELBEZO.Accounts.Shared.Exceptions
{
    /// <summary>
    /// An error answer of the accounts service.
    /// </summary>
    public class AccountsException : Exception
    {
        public AccountsException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The service refused the caller (403).
    /// </summary>
    public class AccountsPermissionException : AccountsException
    {
        public AccountsPermissionException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The resource asked for does not exist (404).
    /// </summary>
    public class AccountsResourceNotFoundException : AccountsException
    {
        public AccountsResourceNotFoundException(string message) : base(message)
        {
        }
    }
}

namespace TELBEZO.Util.EmailTools
{
    /// <summary>
    /// Fixed texts and patterns of the mail functions.
    /// </summary>
    internal static class MagicStrings
    {
        internal const string CommaDelimiter = ",";
        internal const string SemicolonDelimiter = ";";
        internal const string text_INDENT_2SPACES = "  ";

        /// <summary>An SMTP server greets a new connection with reply code 220.</summary>
        internal const string SMTP_HELLO_PREFIX = "220";

        /// <summary>local-part@domain with a dotted domain; no spaces.</summary>
        internal const string EMAIL_ADDRESS_REGEX = @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?$";

        internal const string heading_THE_FOLLOWING_ADDRESSES_WERE_REJECTED = "The following addresses were rejected:";
        internal const string message_NO_SMTP_SETTINGS_DEFINED_FOR_THIS_ACCOUNT = "No SMTP settings are defined for this account.";
        internal const string message_EMAIL_NO_TO_CC_OR_BCC_FIELDS_WERE_POPULATED = "No To, CC or BCC addresses were given.";
        internal const string message_EMAIL_NO_EMAIL_ADDRESSES_IN_TO_CC_OR_BCC = "No valid e-mail address is in To, CC or BCC.";
        internal const string message_EMAIL_TO_LIST_NOT_WELL_FORMED = "No well formed To, CC or BCC address was given.";
        internal const string message_EMAIL_SERVER_ADDRESS_NOT_SPECIFIED = "The e-mail server address is not specified.";
        internal const string message_EMAIL_FROM_ADDRESS_NOT_SPECIFIED = "The e-mail from address is not specified.";
        internal const string message_EMAIL_SUBJECT_NOT_SPECIFIED = "The e-mail subject is not specified.";
        internal const string message_EMAIL_INLINE_FILE_PROBLEMS = "There are problems with the attached files:\n";
        internal const string message_EMAIL_NO_INLINE_FILE_FOUND = "Attached file not found: ";
        internal const string message_EMAIL_INLINE_FILE_IS_ZERO_LENGTH = "Attached file {0} is empty.";
        internal const string message_EMAIL_SERVER_CANNOT_BE_CONTACTED = "The e-mail server {0} cannot be contacted.";
        internal const string message_EMAIL_SERVER_ADDRRESS_NOT_SMTP_SERVER = "The e-mail server {0} did not answer as an SMTP server.";
        internal const string message_SENDING_EMAIL_FAILED = "Sending the e-mail failed: {0}";
        internal const string messageFormatEmailFromAddressNotWellFormed = "The e-mail from address {0} is not well formed.";
        internal const string messageFormatInvalidInlineFile = "Attached file {0} cannot be read.";
        internal const string messageFormatCombinedInlineLengthGreaterThanMax = "The attached files may total at most {0} bytes; they total {1} bytes.";
    }
}

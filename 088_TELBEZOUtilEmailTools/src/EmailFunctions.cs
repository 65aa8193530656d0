/*
 * Exposes the email-sending API as a thin facade over one EmailFunctionsCore instance, which the
 * constructor builds from the caller's authorization key. Every method forwards its arguments
 * unchanged and in the same order to a SendMail or AreValidAddresses overload on that core, so
 * parsing, validation and sending behaviour all live there. The public SendEmailMessage overloads
 * take an explicit server host, port and credentials, while the internal SendMessageCore overloads
 * take a SMTPSettingsDS.SMTPSettingsRow instead. Each group has a basic and an extended form, and
 * each form accepts recipients either as delimited strings or as lists.
 */
namespace TELBEZO.Util.EmailTools
{
    using System;
    using System.Collections.Generic; 

    /// <summary>
    /// Adds no checks, defaults or conversions of its own, so a change to argument handling belongs
    /// in EmailFunctionsCore. A new overload here must call the core overload with the matching
    /// parameter list, because the string and list recipient forms differ only by type.
    /// </summary>
    public class EmailFunctions
    {
        #region Private data members

        /// <summary>
        /// Assigned once in the constructor and used by every method. It is the only field, so all
        /// instance behaviour depends on the key given at construction.
        /// </summary>
        private EmailFunctionsCore _EmailFunctionsCoreObject;

        #endregion

        #region Constructors

        /// <summary>
        /// Object that is used to send email messages
        /// </summary>
        /// <param name="authorizationKey">public key</param>
        public EmailFunctions(string authorizationKey)
        {
            // The key is handed straight to the core without any check here. Whether a bad key
            // fails at construction or on the first send is decided inside EmailFunctionsCore.
            _EmailFunctionsCoreObject = new EmailFunctionsCore(authorizationKey);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Send an email message using the stored SMTP settings
        /// </summary>
        internal void SendMessageCore(SMTPSettingsDS.SMTPSettingsRow smtpSettings, System.Net.Mail.SmtpClient SMTPClientWithEvents,
                                      string toAddresses, string ccAddresses, string bccAddresses, string subject, string body,
                                      bool isBodyHTML, bool isHighPriority, List<string> attachmentFileNames,
                                      List<char> overrideAddressParsingDelimiters)
        {
            // String-recipient form: each address argument is one string, and
            // overrideAddressParsingDelimiters travels with it so the core can be told which
            // characters separate addresses. What a null delimiter list means is decided by the
            // core. There is no host, credential or from-address parameter, so these can only come
            // from smtpSettings or from the core itself.
            _EmailFunctionsCoreObject.SendMail(smtpSettings, SMTPClientWithEvents, toAddresses, ccAddresses, bccAddresses, subject, body,
                                               isBodyHTML, isHighPriority, attachmentFileNames, overrideAddressParsingDelimiters);
        }

        /// <summary>
        /// Send an email message using the stored SMTP settings
        /// </summary>
        internal void SendMessageCore(SMTPSettingsDS.SMTPSettingsRow smtpSettings, System.Net.Mail.SmtpClient SMTPClientWithEvents,
                                      List<string> toAddresses, List<string> ccAddresses, List<string> bccAddresses, string subject, string body,
                                      bool isBodyHTML, bool isHighPriority, List<string> attachmentFileNames)
        {
            // List-recipient form: the addresses arrive already split, which is why this overload
            // has no delimiter parameter. Like the string form, it takes no server details or from
            // address and leaves them to smtpSettings and the core.
            _EmailFunctionsCoreObject.SendMail(smtpSettings, SMTPClientWithEvents, toAddresses, ccAddresses, bccAddresses, subject, body,
                                               isBodyHTML, isHighPriority, attachmentFileNames);
        }

        /// <summary>
        /// Send an email message using the stored SMTP settings with extended options
        /// </summary>
        internal void SendMessageCore(SMTPSettingsDS.SMTPSettingsRow smtpSettings, int SendMessageTimeoutInMilliseconds, string SMTPServerUserDomain,
                                      bool SMTPServerEnableSSL, System.Security.Cryptography.X509Certificates.X509CertificateCollection SMTPServerSSLCertificates,
                                      System.Net.Mail.SmtpClient SMTPClientWithEvents,
                                      string toAddresses, string ccAddresses, string bccAddresses,
                                      string replyToAddress, string replyToDisplayName, string subject, System.Text.Encoding subjectEncoding,
                                      string body, System.Text.Encoding bodyEncoding,
                                      bool isBodyHTML, bool isHighPriority, List<string> attachmentFileNames,
                                      long? maximumAttachmentsTotalSizeInBytes, List<char> overrideAddressParsingDelimiters, ref List<string> invalidToAddressesFound,
                                      ref List<string> invalidCCAddressesFound, ref List<string> invalidBCCAddressesFound,
                                      bool stopIfAnyInvalidAddressesFound)
        {
            // The extended string form adds a timeout, user domain, SSL flag and certificates, a
            // reply-to address, separate subject and body encodings, and an optional cap on total
            // attachment size. The three invalid-address lists are passed by ref, so the core may
            // replace them as well as add to them. Because ref aliases the caller's variables, any
            // assignment the core makes is visible at once, even if the core later throws.
            _EmailFunctionsCoreObject.SendMail(smtpSettings, SendMessageTimeoutInMilliseconds, SMTPServerUserDomain,
                                               SMTPServerEnableSSL, SMTPServerSSLCertificates, SMTPClientWithEvents,
                                               toAddresses, ccAddresses, bccAddresses,
                                               replyToAddress, replyToDisplayName, subject, subjectEncoding,
                                               body, bodyEncoding, isBodyHTML, isHighPriority, attachmentFileNames,
                                               maximumAttachmentsTotalSizeInBytes, overrideAddressParsingDelimiters, ref invalidToAddressesFound,
                                               ref invalidCCAddressesFound, ref invalidBCCAddressesFound,
                                               stopIfAnyInvalidAddressesFound);
        }

        /// <summary>
        /// Send an email message using the stored SMTP settings with extended options
        /// </summary>
        internal void SendMessageCore(SMTPSettingsDS.SMTPSettingsRow smtpSettings, int SendMessageTimeoutInMilliseconds, string SMTPServerUserDomain,
                                      bool SMTPServerEnableSSL, System.Security.Cryptography.X509Certificates.X509CertificateCollection SMTPServerSSLCertificates,
                                      System.Net.Mail.SmtpClient SMTPClientWithEvents,
                                      List<string> toAddresses, List<string> ccAddresses, List<string> bccAddresses,
                                      string replyToAddress, string replyToDisplayName, string subject, System.Text.Encoding subjectEncoding,
                                      string body, System.Text.Encoding bodyEncoding,
                                      bool isBodyHTML, bool isHighPriority, List<string> attachmentFileNames,
                                      long? maximumAttachmentsTotalSizeInBytes, ref List<string> invalidToAddressesFound, ref List<string> invalidCCAddressesFound,
                                      ref List<string> invalidBCCAddressesFound, bool stopIfAnyInvalidAddressesFound)
        {
            // Extended list form, the same as the one above except that recipients are lists and
            // there is no delimiter parameter, so the ref lists follow
            // maximumAttachmentsTotalSizeInBytes directly. Keep the argument order matched to the
            // core overload. Several neighbouring parameters share a type (three recipient lists,
            // three List<string> ref parameters), so swapping two of them would still compile.
            _EmailFunctionsCoreObject.SendMail(smtpSettings, SendMessageTimeoutInMilliseconds, SMTPServerUserDomain,
                                               SMTPServerEnableSSL, SMTPServerSSLCertificates, SMTPClientWithEvents,
                                               toAddresses, ccAddresses, bccAddresses,
                                               replyToAddress, replyToDisplayName, subject, subjectEncoding,
                                               body, bodyEncoding, isBodyHTML, isHighPriority, attachmentFileNames,
                                               maximumAttachmentsTotalSizeInBytes, ref invalidToAddressesFound, ref invalidCCAddressesFound,
                                               ref invalidBCCAddressesFound, stopIfAnyInvalidAddressesFound);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Send an email message
        /// </summary>
        /// <param name="SMTPServerHost">SMTP Server Host for sending email</param>
        /// <param name="SMTPServerPort">SMTP Server Port for sending email</param>
        /// <param name="SMTPServerUserName">SMTP Server UserName for authenication while sending email</param>
        /// <param name="SMTPServerUserPassword">SMTP Server Password for authenication while sending email</param> 
        /// <param name="SMTPClientWithEvents">Instance of SMTPClient object already created</param>
        /// <param name="toAddresses">List of email addresses to send message to</param>
        /// <param name="ccAddresses">Optional ccAddresses list - pass in null if not required.</param>
        /// <param name="bccAddresses">Optional bccAddresses list - pass in null if not required.</param>
        /// <param name="fromAddress">fromAddress</param>
        /// <param name="fromDisplayName">fromDisplayName</param>
        /// <param name="subject">subject</param>
        /// <param name="body">body</param>
        /// <param name="isBodyHTML">isBodyHTML</param>
        public void SendEmailMessage(string SMTPServerHost, int SMTPServerPort, string SMTPServerUserName, string SMTPServerUserPassword,
                                                System.Net.Mail.SmtpClient SMTPClientWithEvents,
                                                string toAddresses, string ccAddresses, string bccAddresses, string fromAddress,
                                                string fromDisplayName, string subject, string body, bool isBodyHTML, bool isHighPriority,
                                                List<string> attachmentFileNames, List<char> overrideAddressParsingDelimiters)
        {
            // Public basic string form: the caller supplies host, port, user name and password
            // directly instead of a settings row. It also takes the from address and display name
            // that the internal overloads lack. The caller's SmtpClient is forwarded as given;
            // this method neither creates nor disposes it.
            _EmailFunctionsCoreObject.SendMail(SMTPServerHost, SMTPServerPort, SMTPServerUserName, SMTPServerUserPassword, SMTPClientWithEvents, toAddresses, ccAddresses, bccAddresses, fromAddress, fromDisplayName, subject,
                                                       body, isBodyHTML, isHighPriority, attachmentFileNames, overrideAddressParsingDelimiters);
        }

        /// <summary>
        /// Send an email message
        /// </summary>
        /// <param name="SMTPServerHost">SMTP Server Host for sending email</param>
        /// <param name="SMTPServerPort">SMTP Server Port for sending email</param>
        /// <param name="SMTPServerUserName">SMTP Server UserName for authenication while sending email</param>
        /// <param name="SMTPServerUserPassword">SMTP Server Password for authenication while sending email</param> 
        /// <param name="SMTPClientWithEvents">Instance of SMTPClient object already created</param>
        /// <param name="toAddresses">List of email addresses to send message to</param>
        /// <param name="ccAddresses">Optional ccAddresses list - pass in null if not required.</param>
        /// <param name="bccAddresses">Optional bccAddresses list - pass in null if not required.</param>
        /// <param name="fromAddress">fromAddress</param>
        /// <param name="fromDisplayName">fromDisplayName</param>
        /// <param name="subject">subject</param>
        /// <param name="body">body</param>
        /// <param name="isBodyHTML">isBodyHTML</param>
        public void SendEmailMessage(string SMTPServerHost, int SMTPServerPort, string SMTPServerUserName, string SMTPServerUserPassword,
                                        System.Net.Mail.SmtpClient SMTPClientWithEvents,
                                        List<string> toAddresses, List<string> ccAddresses, List<string> bccAddresses, string fromAddress,
                                        string fromDisplayName, string subject, string body, bool isBodyHTML, bool isHighPriority,
                                        List<string> attachmentFileNames)
        {
            // Public basic list form, with the same server and sender arguments as above but
            // recipients as lists and no delimiter parameter. A null cc or bcc list is not
            // replaced by an empty list here; it reaches the core unchanged.
            _EmailFunctionsCoreObject.SendMail(SMTPServerHost, SMTPServerPort, SMTPServerUserName, SMTPServerUserPassword, SMTPClientWithEvents, toAddresses, ccAddresses, bccAddresses, fromAddress, fromDisplayName, subject,
                                                       body, isBodyHTML, isHighPriority, attachmentFileNames);
        }

        /// <summary>
        /// Send an email message with extended SMTP server options
        /// </summary>
        public void SendEmailMessage(string SMTPServerHost, int SMTPServerPort, int SendMessageTimeoutInMilliseconds,
                                   string SMTPServerUserName, string SMTPServerUserPassword, string SMTPServerUserDomain,
                                   bool SMTPServerEnableSSL, System.Security.Cryptography.X509Certificates.X509CertificateCollection SMTPServerSSLCertificates,
                                   System.Net.Mail.SmtpClient SMTPClientWithEvents,
                                   string toAddresses, string ccAddresses, string bccAddresses, string fromAddress, string fromDisplayName,
                                   string replyToAddress, string replyToDisplayName, string subject, System.Text.Encoding subjectEncoding,
                                   string body, System.Text.Encoding bodyEncoding,
                                   bool isBodyHTML, bool isHighPriority, List<string> attachmentFileNames,
                                   long? maximumAttachmentsTotalSizeInBytes, List<char> overrideAddressParsingDelimiters, ref List<string> invalidToAddressesFound,
                                   ref List<string> invalidCCAddressesFound, ref List<string> invalidBCCAddressesFound,
                                   bool stopIfAnyInvalidAddressesFound)
        {
            // Public extended string form, combining explicit server settings with the extended
            // options. SendMessageTimeoutInMilliseconds is not range-checked here, so zero or a
            // negative value reaches the core as given. maximumAttachmentsTotalSizeInBytes is
            // long? and is also forwarded as is: both null and a number such as 10485760 arrive
            // unchanged, and the core decides what null means.
            _EmailFunctionsCoreObject.SendMail(SMTPServerHost, SMTPServerPort, SendMessageTimeoutInMilliseconds, SMTPServerUserName, SMTPServerUserPassword, SMTPServerUserDomain,
                                                       SMTPServerEnableSSL, SMTPServerSSLCertificates,
                                                       SMTPClientWithEvents,
                                                       toAddresses, ccAddresses, bccAddresses, fromAddress,
                                                       fromDisplayName, replyToAddress, replyToDisplayName, subject, subjectEncoding,
                                                       body, bodyEncoding, isBodyHTML, isHighPriority, attachmentFileNames,
                                                       maximumAttachmentsTotalSizeInBytes, overrideAddressParsingDelimiters, ref invalidToAddressesFound,
                                                       ref invalidCCAddressesFound, ref invalidBCCAddressesFound,
                                                       stopIfAnyInvalidAddressesFound);
        }

        /// <summary>
        /// Send an email message with extended SMTP server options
        /// </summary>
        public void SendEmailMessage(string SMTPServerHost, int SMTPServerPort, int SendMessageTimeoutInMilliseconds,
                                   string SMTPServerUserName, string SMTPServerUserPassword, string SMTPServerUserDomain,
                                   bool SMTPServerEnableSSL, System.Security.Cryptography.X509Certificates.X509CertificateCollection SMTPServerSSLCertificates,
                                   System.Net.Mail.SmtpClient SMTPClientWithEvents,
                                   List<string> toAddresses, List<string> ccAddresses, List<string> bccAddresses, string fromAddress, string fromDisplayName,
                                   string replyToAddress, string replyToDisplayName, string subject, System.Text.Encoding subjectEncoding,
                                   string body, System.Text.Encoding bodyEncoding,
                                   bool isBodyHTML, bool isHighPriority, List<string> attachmentFileNames,
                                   long? maximumAttachmentsTotalSizeInBytes, ref List<string> invalidToAddressesFound, ref List<string> invalidCCAddressesFound,
                                   ref List<string> invalidBCCAddressesFound, bool stopIfAnyInvalidAddressesFound)
        {
            // Public extended list form. Like every method here it does no validation of its own,
            // so only the core fills the invalid-address ref lists. Callers should pass variables
            // they own and expect those variables to be reassigned.
            _EmailFunctionsCoreObject.SendMail(SMTPServerHost, SMTPServerPort, SendMessageTimeoutInMilliseconds, SMTPServerUserName, SMTPServerUserPassword, SMTPServerUserDomain,
                                                       SMTPServerEnableSSL, SMTPServerSSLCertificates, SMTPClientWithEvents,
                                                       toAddresses, ccAddresses, bccAddresses, fromAddress, fromDisplayName,
                                                       replyToAddress, replyToDisplayName, subject, subjectEncoding,
                                                       body, bodyEncoding, isBodyHTML, isHighPriority, attachmentFileNames,
                                                       maximumAttachmentsTotalSizeInBytes, ref invalidToAddressesFound, ref invalidCCAddressesFound,
                                                       ref invalidBCCAddressesFound, stopIfAnyInvalidAddressesFound);
        }

        /// <summary>
        /// Validates whether the provided email address is a valid email address or not
        /// </summary>
        /// <param name="emailAddress">E-Mail address to validate</param>
        /// <returns></returns>
        public bool IsEmailAddressOfValidFormat(string emailAddress)
        {
            // Passes the single address to the core's AreValidAddresses and returns its answer
            // untouched. There is no trimming or null check here, so the core judges null or
            // whitespace input.
            return _EmailFunctionsCoreObject.AreValidAddresses(emailAddress);
        }

        #endregion
    }
}

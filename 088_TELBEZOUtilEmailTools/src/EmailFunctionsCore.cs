/*
 * Validates and sends e-mail through System.Net.Mail, taking either a settings row or explicit
 * server values, and either delimited strings or lists of recipients. Every SendMail overload ends
 * in the list-based overload that takes server, timeout and credential values. Some get there
 * directly, some through the CSV overload that splits strings into lists, and the short overloads
 * fill in fixed defaults on the way. That final overload checks the sender, recipients, subject
 * and inline files, then probes the server over raw TCP for an SMTP greeting. It then configures
 * the SmtpClient, builds the MailMessage and sends it, blocking or not depending on whether the
 * caller passed its own client. No instance state is kept between calls; the private helpers
 * split, validate and report on addresses and files.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace TELBEZO.Util.EmailTools
{
    /// <summary>
    /// Keeps no instance data, so each call depends only on its arguments.
    /// </summary>
    internal class EmailFunctionsCore
    {
        #region constructor
        internal EmailFunctionsCore(string smtpFileName)
        {
            // The name is only passed to Common.ValidateKey and is not stored, so whatever that
            // call does with it happens before any send can run.
            Common.ValidateKey(smtpFileName);
        }

        #endregion
        #region function - internal void SendMail(SMTPSettingsDS.SMTPSettingsRow, SmtpClient, string, string, string, string, string, bool, bool, List<string>, List<char>)

        internal void SendMail(SMTPSettingsDS.SMTPSettingsRow smtpRow, SmtpClient oSmtpClient, string ToCSV, string CCCSV, string BCCCSV,
            string Subject, string Body, bool IsBodyHtml, bool IsHighPriority, List<string> InlineImagesList, List<char> oCharactersToSeperateEmailAddresses)
        {
            // A null row throws before any field is read. Otherwise the row supplies server, port,
            // auth user, password, from address and from display text to the explicit-server
            // overload.
            if (smtpRow == null) { throw new ArgumentNullException(MagicStrings.message_NO_SMTP_SETTINGS_DEFINED_FOR_THIS_ACCOUNT); }

            this.SendMail(
                    smtpRow.EmailServer,
                    smtpRow.EmailServerPort,
                    smtpRow.EmailServerAuthUserName,
                    smtpRow.EmailServerAuthPassword,
                    oSmtpClient,
                    ToCSV,
                    CCCSV,
                    BCCCSV,
                    smtpRow.EmailFromAddress,
                    smtpRow.EmailFromDisplayText,
                    Subject,
                    Body,
                    IsBodyHtml,
                    IsHighPriority,
                    InlineImagesList,
                    oCharactersToSeperateEmailAddresses
                );
        }
        #endregion
        #region function - internal void SendMail(string, int, string, string, SmtpClient, string, string, string, string, string, string, string, bool, bool, List<string>, List<char>)

        internal void SendMail(
                    string MailSrvrAdrs, int MailSrvrPort, string MailSrvrAuthUserName, string MailSrvrAuthUserPassword, SmtpClient oSmtpClient,
                    string ToCSV, string CCCSV, string BCCCSV,
                    string EmailFromAddress, string EmailFromDisplayText,
                    string Subject, string Body, bool IsBodyHtml, bool IsHighPriority, List<string> InlineImagesList, List<char> oCharactersToSeperateEmailAddresses
                )
        {
            List<string> ToSent = new List<string>();
            List<string> CCSent = new List<string>();
            List<string> BCCSent = new List<string>();

            // Fills fixed defaults: a 100000 ms client timeout, null certificate folder and client
            // certificates, SSL off, no reply-to, Encoding.Default for subject and body, a
            // 10000000-byte cap on combined inline files, and all-or-none recipient checking. The
            // three sent lists are fresh locals, so whatever the inner call records in them is
            // discarded.
            SendMail(MailSrvrAdrs, MailSrvrPort, 100000, MailSrvrAuthUserName, MailSrvrAuthUserPassword, null, false,
                                    null, oSmtpClient, ToCSV, CCCSV, BCCCSV, EmailFromAddress, EmailFromDisplayText,
                                    null, null, Subject, Encoding.Default, Body, Encoding.Default, IsBodyHtml, IsHighPriority, InlineImagesList, 10000000,
                                    oCharactersToSeperateEmailAddresses, ref ToSent, ref CCSent, ref BCCSent, true);
        }
        #endregion
        #region function - internal void SendMail(SMTPSettingsDS.SMTPSettingsRow, SmtpClient, List<string> ToList, List<string> CCList, List<string> BCCList, string, string, bool, bool, List<string>)

        internal void SendMail(
                      SMTPSettingsDS.SMTPSettingsRow smtpRow, SmtpClient oSmtpClient, List<string> ToList, List<string> CCList, List<string> BCCList,
                      string Subject, string Body, bool IsBodyHtml, bool IsHighPriority, List<string> InlineImagesList)
        {
            // Same row unpacking as the CSV row overload, but recipients are already lists, so no
            // delimiter characters are involved.
            if (smtpRow == null) { throw new ArgumentNullException(MagicStrings.message_NO_SMTP_SETTINGS_DEFINED_FOR_THIS_ACCOUNT); }

            this.SendMail(smtpRow.EmailServer, smtpRow.EmailServerPort, smtpRow.EmailServerAuthUserName, smtpRow.EmailServerAuthPassword,
                               oSmtpClient, ToList, CCList, BCCList, smtpRow.EmailFromAddress, smtpRow.EmailFromDisplayText,
                               Subject, Body, IsBodyHtml, IsHighPriority, InlineImagesList);
        }
        #endregion
        #region function - internal void SendMail(string, int, string, string, SmtpClient, List<string> ToList, List<string> CCList, List<string> BCCList, string, string, string, string, bool, bool, List<string>)

        internal void SendMail(
                    string MailSrvrAdrs, int MailSrvrPort, string MailSrvrAuthUserName, string MailSrvrAuthUserPassword, SmtpClient oSmtpClient,
                    List<string> ToList, List<string> CCList, List<string> BCCList,
                    string EmailFromAddress, string EmailFromDisplayText,
                    string Subject, string Body, bool IsBodyHtml, bool IsHighPriority, List<string> InlineImagesList
                )
        {
            List<string> ToSent = new List<string>();
            List<string> CCSent = new List<string>();
            List<string> BCCSent = new List<string>();

            // Same defaults as the CSV short overload; this call has no delimiter argument, so it
            // binds to the list overload and no splitting happens.
            SendMail(MailSrvrAdrs, MailSrvrPort, 100000, MailSrvrAuthUserName, MailSrvrAuthUserPassword, null, false,
                                   null, oSmtpClient, ToList, CCList, BCCList, EmailFromAddress, EmailFromDisplayText,
                                   null, null, Subject, Encoding.Default, Body, Encoding.Default,
                                   IsBodyHtml, IsHighPriority, InlineImagesList, 10000000, ref ToSent, ref CCSent, ref BCCSent, true);
        }
        #endregion
        #region function - internal void SendMail(SMTPSettingsDS.SMTPSettingsRow, int, string, bool, X509CertificateCollection, SmtpClient, string, string, string, string, string, string, Encoding, String, Encoding, bool, bool, List<string>, Nullable<long>, List<char>, ref List<string>, ref List<string>, ref List<string>, bool)

        internal void SendMail(
            SMTPSettingsDS.SMTPSettingsRow smtpRow, int TimeoutInMS, string CertificatesFolder, bool EnableSsl, X509CertificateCollection SslClientCertificates,
            SmtpClient oSmtpClient, string ToCSV, string CCCSV, string BCCCSV,
            string EmailReplyToAddress, string EmailReplyToDisplayText,
            string Subject, Encoding SubjectEncoding, string Body, Encoding BodyEncoding,
            bool IsBodyHtml, bool IsHighPriority, List<string> InlineImagesList, Nullable<long> InlineMaxFileLength,
            List<char> oCharactersToSeperateEmailAddresses, ref List<string> ToSentList, ref List<string> CCSentList, ref List<string> BCCSentList, bool DoBatchSendAllOrNoneEmailAddresses)
        {
            // Only server, credentials and sender come from the row. Timeout, SSL, certificates,
            // reply-to, encodings, inline cap and batch mode come from the caller, and the
            // caller's sent lists pass through by ref.
            if (smtpRow == null) { throw new ArgumentNullException(MagicStrings.message_NO_SMTP_SETTINGS_DEFINED_FOR_THIS_ACCOUNT); }

            this.SendMail(smtpRow.EmailServer, smtpRow.EmailServerPort, TimeoutInMS, smtpRow.EmailServerAuthUserName, smtpRow.EmailServerAuthPassword, CertificatesFolder, EnableSsl,
                                   SslClientCertificates, oSmtpClient, ToCSV, CCCSV, BCCCSV, smtpRow.EmailFromAddress, smtpRow.EmailFromDisplayText,
                            EmailReplyToAddress, EmailReplyToDisplayText, Subject, SubjectEncoding, Body, BodyEncoding,
                            IsBodyHtml, IsHighPriority, InlineImagesList, InlineMaxFileLength, oCharactersToSeperateEmailAddresses,
                            ref ToSentList, ref CCSentList, ref BCCSentList, DoBatchSendAllOrNoneEmailAddresses);
        }
        #endregion
        #region function - internal void SendMail(string, int, int, string, string, string, bool, X509CertificateCollection, SmtpClient, string, string, string, string, string, string, string, string, Encoding, string, Encoding, bool, bool, List<string>, Nullable<long>, List<char>, ref List<string> , ref List<string> , ref List<string> , bool)

        internal void SendMail(
                    string MailSrvrAdrs, int MailSrvrPort, int TimeoutInMS, 
                    string MailSrvrAuthUserName, string MailSrvrAuthUserPassword, string CertificatesFolder,
                    bool EnableSsl, X509CertificateCollection SslClientCertificates, SmtpClient oSmtpClient,
                    string ToCSV, string CCCSV, string BCCCSV,
                    string EmailFromAddress, string EmailFromDisplayText,
                    string EmailReplyToAddress, string EmailReplyToDisplayText,
                    string Subject, Encoding SubjectEncoding, string Body, Encoding BodyEncoding,
                bool IsBodyHtml, bool IsHighPriority, List<string> InlineImagesList, Nullable<long> InlineMaxFileLength,
                List<char> oCharactersToSeperateEmailAddresses,
                ref List<string> ToSent, ref List<string> CCSent, ref List<string> BCCSent, bool DoBatchSendAllOrNoneEmailAddresses
                )
        {
            // Only the raw strings are checked here. A field made only of delimiters, such as
            // ";;", passes this test but splits to an empty list, which the list overload then
            // rejects as having no well formed address.
            if( string.IsNullOrWhiteSpace( ToCSV ) 
                && string.IsNullOrWhiteSpace(CCCSV)
                && string.IsNullOrWhiteSpace(BCCCSV) )
                {
                    throw new Exception( MagicStrings.message_EMAIL_NO_TO_CC_OR_BCC_FIELDS_WERE_POPULATED );
                }

                    //call conversion
                            List<string> ToList = GetListFromSeperatedString(ToCSV,oCharactersToSeperateEmailAddresses);
                            // As with the To line above, a blank field becomes an empty list, not
                            // null.
                            List<string> CCList = GetListFromSeperatedString(CCCSV,oCharactersToSeperateEmailAddresses);
                            List<string> BCCList = GetListFromSeperatedString(BCCCSV,oCharactersToSeperateEmailAddresses);

                            this.SendMail(
                                    MailSrvrAdrs,MailSrvrPort,TimeoutInMS,
                                    MailSrvrAuthUserName,MailSrvrAuthUserPassword,CertificatesFolder,
                                    EnableSsl,SslClientCertificates,oSmtpClient,
                                    ToList,CCList,BCCList,
                                    EmailFromAddress,EmailFromDisplayText,
                                    EmailReplyToAddress,EmailReplyToDisplayText,
                                    Subject,SubjectEncoding,Body,BodyEncoding,
                                    IsBodyHtml,IsHighPriority,InlineImagesList,
                                    InlineMaxFileLength,
                                    ref ToSent,ref CCSent,ref BCCSent,
                                    DoBatchSendAllOrNoneEmailAddresses
                            );
        }
        #endregion
        #region function - internal void SendMail(SMTPSettingsDS.SMTPSettingsRow, int, string, bool, X509CertificateCollection, SmtpClient, List<string>, List<string>, List<string>, string, string, string, Encoding, string, Encoding, bool, bool, List<string>, Nullable<long>, ref List<string>, ref List<string>, ref List<string>, bool)

        internal void SendMail(
            SMTPSettingsDS.SMTPSettingsRow smtpRow, int TimeoutInMS, string CertificatesFolder, bool EnableSsl,X509CertificateCollection SslClientCertificates,
            SmtpClient oSmtpClient, List<string> ToList, List<string> CCList, List<string> BCCList,
            string EmailReplyToAddress, string EmailReplyToDisplayText, 
            string Subject, Encoding SubjectEncoding, string Body, Encoding BodyEncoding,
            bool IsBodyHtml, bool IsHighPriority, List<string> InlineImagesList, Nullable<long> InlineMaxFileLength,
            ref List<string> ToSent, ref List<string> CCSent, ref List<string> BCCSent, bool DoBatchSendAllOrNoneEmailAddresses)
        {
            // Row variant of the full list overload: server, port, credentials and sender come
            // from the row, everything else from the caller.
            if (smtpRow == null) { throw new ArgumentNullException(MagicStrings.message_NO_SMTP_SETTINGS_DEFINED_FOR_THIS_ACCOUNT); }

            this.SendMail(
                            smtpRow.EmailServer, smtpRow.EmailServerPort, TimeoutInMS, smtpRow.EmailServerAuthUserName, smtpRow.EmailServerAuthPassword, CertificatesFolder, EnableSsl, SslClientCertificates,
                            oSmtpClient, ToList, CCList, BCCList, smtpRow.EmailFromAddress, smtpRow.EmailFromDisplayText, EmailReplyToAddress, EmailReplyToDisplayText,
                            Subject,SubjectEncoding,Body,BodyEncoding,
                            IsBodyHtml,IsHighPriority,InlineImagesList,InlineMaxFileLength,ref ToSent, ref CCSent, ref BCCSent, DoBatchSendAllOrNoneEmailAddresses);
        }
        #endregion
        #region function - internal void SendMail(string, int, int, string, string, string, bool, X509CertificateCollection, SmtpClient, List<string> , List<string> , List<string> , string, string, string, string, string, Encoding, string, Encoding, bool, bool, List<string>, Nullable<long>, ref List<string>, ref List<string>, ref List<string>, bool)

        /// <summary>
        /// Checks run in a fixed order, each throwing its own message: server address, then sender
        /// present and well formed, then at least one well formed entry across To, CC and BCC, then
        /// subject, then inline files. No connection is opened until all of them pass.
        /// </summary>
        internal void SendMail(
                    string MailSrvrAdrs, int MailSrvrPort, int TimeoutInMS,
                    string MailSrvrAuthUserName, string MailSrvrAuthUserPassword, string RequiredSmtpAuthDomain,
                        bool EnableSsl, X509CertificateCollection SslClientCertificates, SmtpClient oSmtpClient,
                    List<string> ToList, List<string> CCList, List<string> BCCList,
                    string EmailFromAddress, string EmailFromDisplayText,
                    string EmailReplyToAddress, string EmailReplyToDisplayText,
                    string Subject, Encoding SubjectEncoding, string Body, Encoding BodyEncoding,
                bool IsBodyHtml, bool IsHighPriority, List<string> InlineImagesList, Nullable<long> InlineMaxFileLength,
                ref List<string> ToSent, ref List<string> CCSent, ref List<string> BCCSent, bool DoBatchSendAllOrNoneEmailAddresses
                )
        {
            SmtpClient smtpClient = null;
            MailMessage mail = null;
            string mailServerPassword = null;
            // Shared by all three recipient additions below and only ever set to true, so it ends
            // true if any list contributed a valid address.
            bool toListItemAdded = false;

            string alert = null;
            StringBuilder sbBadEmailAddresses = null;
            bool bMailSrvrCanConnect = false, bMailSrvrIsValidSMTP = false;

            //-----------------
            if (string.IsNullOrWhiteSpace(MailSrvrAdrs)) { throw new ArgumentNullException(MagicStrings.message_EMAIL_SERVER_ADDRESS_NOT_SPECIFIED); }
            if (string.IsNullOrWhiteSpace(EmailFromAddress)) { throw new ArgumentNullException(MagicStrings.message_EMAIL_FROM_ADDRESS_NOT_SPECIFIED);}
            // AreValidAddresses also accepts comma or semicolon lists, so a sender string holding
            // several delimited addresses passes this check as long as every piece matches.
            if ( ! AreValidAddresses( EmailFromAddress ))
            {
                // email from address not well formed
                throw new Exception( string.Format( MagicStrings.messageFormatEmailFromAddressNotWellFormed, EmailFromAddress));

            }
            // A single valid entry in any one of the three lists is enough here. Invalid entries
            // elsewhere are handled later, by the all-or-none check or by being left out of the
            // message.
            if (!DoesAValidEmailAddressListExist(ToList) && !DoesAValidEmailAddressListExist(CCList) && !DoesAValidEmailAddressListExist(BCCList))
            {
                // no well formed to, cc or bcc address
                throw new Exception(MagicStrings.message_EMAIL_TO_LIST_NOT_WELL_FORMED);

            }

            if (string.IsNullOrWhiteSpace(Subject))
            {
                throw new ArgumentNullException(MagicStrings.message_EMAIL_SUBJECT_NOT_SPECIFIED);
            }
            if (InlineImagesList != null && InlineImagesList.Count > 0)
            {
                // The helper returns an empty string when every file exists, is non-empty and can
                // be read. It throws on its own, rather than reporting, when the combined size
                // exceeds InlineMaxFileLength.
                alert = GetReportFromProblemsInInlineImages(InlineImagesList, InlineMaxFileLength);
                if (alert.Length > 0)
                {
                    throw new Exception(MagicStrings.message_EMAIL_INLINE_FILE_PROBLEMS + alert);
                }
            }
            // A blank display name becomes null, so the From address carries no display name
            // rather than a whitespace one.
            if (string.IsNullOrWhiteSpace(EmailFromDisplayText))
            {
                EmailFromDisplayText = null;
            }

            //---------------
            if (oSmtpClient == null)
            {
                // No client supplied: a new one is built here, and the same null test at the end
                // selects a blocking send that disposes it.
                smtpClient = new SmtpClient(MailSrvrAdrs, MailSrvrPort);
            }
            else
            {
                // A supplied client keeps its other settings but is pointed at this server. Its
                // presence selects SendAsync at the end, and the caller keeps ownership of it.
                smtpClient = oSmtpClient;
                smtpClient.Host = MailSrvrAdrs;
                smtpClient.Port = MailSrvrPort;
            }

            // The probe has its own 3000 ms socket timeout, separate from TimeoutInMS. An
            // unreachable host and a host whose first reply lacks the SMTP greeting each fail here
            // with a distinct message, before credentials are set.
            CanConnectTcp(MailSrvrAdrs, MailSrvrPort, 3000, out bMailSrvrCanConnect, out bMailSrvrIsValidSMTP);
            if( ! bMailSrvrCanConnect)
            {
                throw new Exception( string.Format( MagicStrings.message_EMAIL_SERVER_CANNOT_BE_CONTACTED, MailSrvrAdrs));
            }
            if( ! bMailSrvrIsValidSMTP)
            {
                throw new Exception( string.Format( MagicStrings.message_EMAIL_SERVER_ADDRRESS_NOT_SMTP_SERVER, MailSrvrAdrs));
            }

            // TimeoutInMS governs the real send; the short overloads pass 100000.
            smtpClient.Timeout = TimeoutInMS;
            smtpClient.EnableSsl = EnableSsl;

            // Certificates are appended, so a reused client also keeps any it already held in
            // ClientCertificates.
            if ( SslClientCertificates != null && SslClientCertificates.Count > 0 )
            {
                foreach( X509Certificate eachCert in SslClientCertificates)
                {
                    smtpClient.ClientCertificates.Add( eachCert );
                }
            }
            
            // A non-blank auth user name selects explicit credentials, adding the domain only when
            // one is given; the password is used as passed, even if blank. With no user name the
            // client uses the default credentials of the current security context.
            if (!string.IsNullOrWhiteSpace(MailSrvrAuthUserName))
            {
                // Set before Credentials, because this setter replaces the client's credentials;
                // assigning it afterwards would overwrite the explicit credential.
                smtpClient.UseDefaultCredentials = false;
                mailServerPassword = MailSrvrAuthUserPassword;

                if( ! string.IsNullOrWhiteSpace(RequiredSmtpAuthDomain))
                {
                    smtpClient.Credentials = new NetworkCredential( MailSrvrAuthUserName, mailServerPassword, RequiredSmtpAuthDomain);
                    
                }
                else
                {
                    smtpClient.Credentials = new NetworkCredential(MailSrvrAuthUserName, mailServerPassword);
                }
               
            }
            else
            {
                smtpClient.UseDefaultCredentials = true;    // Enables SMTP Server to Authenticate the sender
            }
           
            mail = new MailMessage();
            mail.From = new MailAddress(EmailFromAddress, EmailFromDisplayText);

            // Through AddToCollectionWhileAlsoLoggingAddresses these lists receive the trimmed
            // entries that fail validation, while valid entries go straight into the message's To,
            // CC and Bcc collections.
            List<string> ToAddressesBeingAdded = new List<string>();
            List<string> CCAddressesBeingAdded = new List<string>();
            List<string> BCCAddressesBeingAdded = new List<string>();

            AddToCollectionWhileAlsoLoggingAddresses(ToList, mail.To, ref ToAddressesBeingAdded, ref toListItemAdded);
            AddToCollectionWhileAlsoLoggingAddresses(CCList, mail.CC, ref CCAddressesBeingAdded, ref toListItemAdded);
            AddToCollectionWhileAlsoLoggingAddresses(BCCList, mail.Bcc, ref BCCAddressesBeingAdded, ref toListItemAdded);

            // Uses the same AreValidAddresses test as the earlier list check, so both agree on
            // which entries count.
            if (!toListItemAdded)
            {
                throw new Exception(MagicStrings.message_EMAIL_NO_EMAIL_ADDRESSES_IN_TO_CC_OR_BCC);
            }

            // All-or-none mode: any rejected entry in To, CC or BCC aborts the send with one
            // message listing them all. For example, To with one rejected entry and BCC with
            // another gives the header once, then each entry on its own indented line. With this
            // mode off, rejected entries are left out of the message and the mail still goes to
            // the valid ones.
            if (DoBatchSendAllOrNoneEmailAddresses)
            {
                string sHeader = MagicStrings.heading_THE_FOLLOWING_ADDRESSES_WERE_REJECTED;
                sbBadEmailAddresses = new StringBuilder();

                if (ToAddressesBeingAdded.Count > 0)
                {
                    sbBadEmailAddresses.AppendLine( sHeader );
                    foreach( string eachAddress in ToAddressesBeingAdded)
                    {
                        sbBadEmailAddresses.AppendLine( MagicStrings.text_INDENT_2SPACES + eachAddress);
                    }
                }
                if (CCAddressesBeingAdded.Count > 0)
                {
                    // The header is written only if no earlier section wrote it, so it appears
                    // once at the top.
                    if (sbBadEmailAddresses.Length == 0)
                    {
                        sbBadEmailAddresses.AppendLine( sHeader );
                    }
                    foreach (string eachAddress in CCAddressesBeingAdded)
                    {
                        sbBadEmailAddresses.AppendLine( MagicStrings.text_INDENT_2SPACES + eachAddress );
                    }
                }
                if (BCCAddressesBeingAdded.Count > 0)
                {
                    if (sbBadEmailAddresses.Length == 0)
                    {
                        sbBadEmailAddresses.AppendLine( sHeader );
                    }
                    foreach (string eachAddress in BCCAddressesBeingAdded)
                    {
                        sbBadEmailAddresses.AppendLine( MagicStrings.text_INDENT_2SPACES + eachAddress );
                    }
                }
                if (sbBadEmailAddresses.Length > 0)
                {
                    throw new Exception(sbBadEmailAddresses.ToString());
                }
            }

            // In all-or-none mode these lists are empty by this point, since any entry would have
            // thrown above. Otherwise the rejected entries are appended to whichever caller lists
            // are not null.
            if (ToSent != null) { ToSent.AddRange(ToAddressesBeingAdded); }
            if (CCSent != null) { CCSent.AddRange(CCAddressesBeingAdded); }
            if(BCCSent != null) { BCCSent.AddRange(BCCAddressesBeingAdded); }


            // The short overloads pass Encoding.Default for both subject and body.
            mail.SubjectEncoding = SubjectEncoding;
            mail.Subject = Subject;

            mail.BodyEncoding = BodyEncoding;
            mail.Body = Body;
            mail.IsBodyHtml = IsBodyHtml;

            // Only High or Normal can be set from this flag.
            if( IsHighPriority == true )
            {
                mail.Priority = MailPriority.High;
            }
            else
            {
                mail.Priority = MailPriority.Normal;
            }

            // Reply-To is added only when an address is given. Its blank display text becomes
            // null, and other display text is trimmed.
            if( ! string.IsNullOrWhiteSpace( EmailReplyToAddress ))
            {
                if (string.IsNullOrWhiteSpace(EmailReplyToDisplayText)) { EmailReplyToDisplayText = null; }
                else { EmailReplyToDisplayText = EmailReplyToDisplayText.Trim(); }
                mail.ReplyToList.Add(new MailAddress(EmailReplyToAddress, EmailReplyToDisplayText));
            }

            // Each path becomes an ordinary file attachment, and Attachment opens the file itself.
            // The existence, size and readability checks happened earlier, in
            // GetReportFromProblemsInInlineImages.
            if (InlineImagesList != null && InlineImagesList.Count > 0)
            {
                foreach (string each in InlineImagesList)
                {
                    mail.Attachments.Add( new Attachment( each ) );
                }
            }

            // Without a caller client, Send blocks; the message and internal client are disposed
            // after a successful send, and a failure is rethrown with the SENDING_EMAIL_FAILED
            // text and the original as InnerException. With a caller client, SendAsync returns at
            // once with a null user token, and neither message nor client is disposed here, so
            // completion and cleanup belong to the caller.
            if (oSmtpClient == null)
            {
                //blocking send
                try
                {
                    smtpClient.Send(mail);
                    mail.Dispose();
                    smtpClient.Dispose();
                }
                catch (Exception exc)
                {
                    throw new Exception(string.Format(MagicStrings.message_SENDING_EMAIL_FAILED, exc.Message), exc);
                }
            }
            else
            {
                //non-blocking send
                //send async only does one at a time so caller has to loop it
                smtpClient.SendAsync(mail, null);
            }
        }
        #endregion

        #region validate email addresses

        #region function - internal bool AreValidAddresses(string)

        internal bool AreValidAddresses(string emailAddressList)
        {
            //a single address or a comma or semicolon delimited list
            bool rtn = false;

            if (!string.IsNullOrWhiteSpace(emailAddressList))
            {

                if (emailAddressList.Contains(MagicStrings.CommaDelimiter))
                {
                    // Only delimiters at the ends are stripped; whitespace around each piece is
                    // left to IsValidEmailAddress, which trims before matching.
                    emailAddressList = emailAddressList.TrimStart(new char[] { ',' }).TrimEnd(new char[] { ',' });

                    string[] AddressList = emailAddressList.Split(new char[] { ',' });
                    rtn = true;
                    foreach (string each in AddressList)
                    {
                        if (!IsValidEmailAddress(each))
                        {
                            //one fails then failure for the whole thing
                            return false;
                        }
                    }
                }
                else if (emailAddressList.Contains(MagicStrings.SemicolonDelimiter))
                {
                    // Reached only when the comma test failed, so a string mixing both delimiters
                    // is split on commas alone and its pieces keep their semicolons.
                    emailAddressList = emailAddressList.TrimStart(new char[] { ';' }).TrimEnd(new char[] { ';' });

                    string[] AddressList = emailAddressList.Split(new char[] { ';' });
                    rtn = true;
                    foreach (string each in AddressList)
                    {
                        if (!IsValidEmailAddress(each))
                        {
                            //one fails then failure for the whole thing
                            return false;
                        }
                    }
                }
                else
                {
                    rtn = IsValidEmailAddress(emailAddressList);
                }


            }


            return rtn;
        }
        #endregion
        #region function private bool IsValidEmailAddress(string s)

        /// <summary>
        /// Determines whether the argument is a valid email address
        /// </summary>
        /// <param name="s">The email address</param>
        /// <returns>True if it is valid; false otherwise</returns>
        bool IsValidEmailAddress(string s)
        {
            // Surrounding whitespace never causes a failure because the value is trimmed before
            // matching. The pattern is compiled into a new Regex on every call.
            bool rtn = false;
            if (!string.IsNullOrWhiteSpace(s))
            {
                s = s.Trim();
                Regex regex = new Regex(MagicStrings.EMAIL_ADDRESS_REGEX);
                rtn = regex.IsMatch(s);
            }

            return rtn;
        }
        #endregion

        #endregion

        #region helper functions

        #region function private List<string> GetListFromSeperatedString(string, List<char>)

        private List<string> GetListFromSeperatedString(string DelimitedString, List<char> oCharactersToSeperateEmailAddresses)
        {
            List<string> rtn = new List<string>();

            char[] CharsToUse = new char[] {
                    ';',
                    ',',
                    '\n'
            };

            if (!string.IsNullOrWhiteSpace(DelimitedString))
            {
                string[] Results;
                // A non-empty custom list replaces the defaults entirely rather than adding to
                // them.
                if( oCharactersToSeperateEmailAddresses != null && oCharactersToSeperateEmailAddresses.Count > 0)
                {
                    Results =
                        DelimitedString.Split(oCharactersToSeperateEmailAddresses.ToArray());
                }
                else
                {
                    Results =
                        DelimitedString.Split(CharsToUse);
                }

                if (Results != null && Results.Length > 0)
                {
                    string curValue;
                    foreach (string each in Results)
                    {
                        curValue = each.Trim();
                        if (!string.IsNullOrWhiteSpace(curValue))
                        {
                            rtn.Add(curValue);
                        }
                    }
                }
            }

            return rtn;
        }
        #endregion

        #region function - private bool DoesAValidEmailAddressListExist(List<string> )

        /// <summary>
        /// Returns true at the first entry that passes AreValidAddresses; a null, empty or
        /// all-invalid list gives false. An entry may itself be a delimited list of addresses.
        /// </summary>
        private bool DoesAValidEmailAddressListExist(List<string> emailAddressList)
        {
            if (emailAddressList == null) { return false; }
            foreach (string each in emailAddressList)
            {
                if (AreValidAddresses(each))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region function - private string GetReportFromProblemsInInlineImages(List<string>, Nullable<long>)

        /// <summary>
        /// Builds a newline-separated report of per-file problems: missing, zero length or
        /// unreadable. A file adds to TotalLength only if its first character can be read. After
        /// the loop, a combined size above MaxInlineFileLength throws instead of being reported,
        /// and a null maximum means no size limit. For example, files of 6000000 and 5000000 bytes
        /// against the 10000000 default total 11000000 and throw.
        /// </summary>
        private string GetReportFromProblemsInInlineImages(List<string> InlineImagesList, Nullable<long> MaxInlineFileLength)
        {
            StringBuilder sbRtn = new StringBuilder();

            FileStream _FileStream = null;
            FileInfo fileToSend = null;

            long TotalLength =0;

            if (InlineImagesList != null && InlineImagesList.Count > 0)
            {
                foreach(string each in InlineImagesList)
                {
                   if( ! File.Exists( each ) )
                   {
                       sbRtn.AppendLine( MagicStrings.message_EMAIL_NO_INLINE_FILE_FOUND + each );
                       continue;
                   }

                    fileToSend = new FileInfo( each );
                    // Zero-length files are reported without being opened.
                    if (fileToSend.Length > 0)
                    {
                        try
                        {
                            _FileStream = File.OpenRead(each);
                            _FileStream.Position = 0;

                            //read the first character of the file
                            BinaryReader binReader = new BinaryReader( _FileStream);
                            // Reading one character shows the file can be opened and read; the
                            // value itself is not used.
                            char firstValue = binReader.ReadChar();
                            
                            TotalLength += fileToSend.Length;
                        }
                        catch
                        {
                            //invalid file
                            string message = string.Format(MagicStrings.messageFormatInvalidInlineFile, each);
                            sbRtn.AppendLine(message);
                            continue;
                        }
                        finally
                        {
                            // Any failure from Close is swallowed so it cannot replace the result
                            // already recorded for this file.
                            try
                            {
                                _FileStream.Close();
                            }
                            catch
                            {
                                //NOPMD
                            }
                        }

                    }
                    else
                    {
                        string message =  string.Format(MagicStrings.message_EMAIL_INLINE_FILE_IS_ZERO_LENGTH, each);
                        sbRtn.AppendLine(message);
                    }
                }
            }

            if (MaxInlineFileLength != null)
            {
                if (TotalLength > (long)MaxInlineFileLength)
                {
                    throw new Exception( string.Format( MagicStrings.messageFormatCombinedInlineLengthGreaterThanMax, MaxInlineFileLength, TotalLength));
                }
            }

            return sbRtn.ToString();
        }
        #endregion
        #region function - private void CanConnectTcp(string, int, int, out bool, out bool)

        /// <param name="HostOrIP">the destination mail host address</param>
        /// <param name="Port"> TCP/IP port used by mail host. ex: 25</param>
        private void CanConnectTcp(string HostOrIP, int Port, int MaxReceiveTimeOutInMS, out bool CanConnect, out bool IsValidSMTPResponse)
        {
            // Reports through out parameters instead of throwing: whether a TCP connection opened,
            // and whether the first data read starts with MagicStrings.SMTP_HELLO_PREFIX. Both
            // flags start false, and only a blank host throws.
            CanConnect = false;
            IsValidSMTPResponse = false;

            if (string.IsNullOrWhiteSpace(HostOrIP))
            {
                throw new ArgumentNullException(MagicStrings.message_EMAIL_SERVER_ADDRESS_NOT_SPECIFIED);
            }

            TcpClient oTcpClientTest = null;

            NetworkStream NetStream = null;

            int bufferSize;
            byte[] NetMsgBytes = null;

            string MsgString = string.Empty;

            try
            {
                oTcpClientTest = new TcpClient();
                // The same limit governs send and receive calls on this socket, including the
                // greeting read below.
                oTcpClientTest.SendTimeout = MaxReceiveTimeOutInMS;
                oTcpClientTest.ReceiveTimeout = MaxReceiveTimeOutInMS;
                oTcpClientTest.Connect(HostOrIP, Port);
                CanConnect = true;
            }
            catch
            {
                // Any connect failure returns here with both flags still false.
                return;
            }

            try
            {
                NetStream = oTcpClientTest.GetStream();
                bufferSize = oTcpClientTest.ReceiveBufferSize;
                NetMsgBytes = new byte[bufferSize];

                // A single Read of up to one receive buffer is taken, so only the greeting's first
                // chunk is examined. Unfilled buffer bytes decode to zero characters after the
                // text, which do not affect StartsWith.
                NetStream.Read(NetMsgBytes, 0, bufferSize);

                MsgString += Encoding.UTF8.GetString(NetMsgBytes);
                
                // The prefix must sit at the very start of the decoded text.
                if( MsgString.StartsWith(MagicStrings.SMTP_HELLO_PREFIX))
                {
                    IsValidSMTPResponse = true;
                }
            }
            catch
            {
                //NOPMD not an error if unable to sense an smtpo hello message
            }
        }
        #endregion
        #region function - private void AddToCollectionWhileAlsoLoggingAddresses(List<string>, MailAddressCollection, ref List<string>, ref bool)

        /// <summary>
        /// Splits one recipient list: trimmed valid entries go into MailAddColl, and trimmed
        /// invalid ones are appended to AddressesAddedList when it is not null. The flag is only
        /// ever set to true, never reset, so one flag can be shared across the To, CC and BCC
        /// calls. A null collection, or a null or empty list, leaves everything untouched.
        /// </summary>
        private void AddToCollectionWhileAlsoLoggingAddresses(List<string> AddressesBeingAdded, MailAddressCollection MailAddColl, ref List<string> AddressesAddedList, ref bool AtLeastOneAddressAdded)
        {
            List<string> validAddresses = null;
            if (MailAddColl != null && AddressesBeingAdded != null && AddressesBeingAdded.Count > 0)
            {
                validAddresses = GetValidEmailAddressList(AddressesBeingAdded);

                //log with trims applied
                if (AddressesAddedList != null)
                {
                    foreach (string each in GetInvalidEmailAddressList(AddressesBeingAdded))
                    {
                        AddressesAddedList.Add(each);
                    }
                }

                if (validAddresses.Count > 0)
                {
                    AtLeastOneAddressAdded = true;
                    foreach (string each in validAddresses)
                    {
                        MailAddColl.Add(each);
                    }
                }
            }

        }

        #endregion

        #region function private List<string> GetValidEmailAddressList(List<string>)

        /// <summary>
        /// Return a sanitized list dropping invalid email addresses
        /// </summary>
        /// <param name="AddressesBeingAdded"></param>
        /// <returns></returns>
        private List<string> GetValidEmailAddressList(List<string> AddressesBeingAdded)
        {
            // Each kept entry is trimmed. An entry that AreValidAddresses accepts as a delimited
            // list is kept as one string.
            List<string> rtn = new List<string>();
            if (AddressesBeingAdded != null && AddressesBeingAdded.Count > 0)
            {
                foreach( string each in AddressesBeingAdded)
                {
                    if( AreValidAddresses( each ))
                    {
                        // use cleansed value
                        rtn.Add( each.Trim() );
                    }
                }
            }

            return rtn;
        }

        #endregion
        #region function private List<string> GetInvalidEmailAddressList(List<string>)

        private List<string> GetInvalidEmailAddressList(List<string> AddressesBeingAdded)
        {
            // Uses the same test as GetValidEmailAddressList with the result negated, so each
            // entry lands in exactly one of the two lists. A whitespace-only entry counts as
            // invalid and is recorded as an empty string.
            List<string> rtn = new List<string>();
            if (AddressesBeingAdded != null && AddressesBeingAdded.Count > 0)
            {
                foreach (string each in AddressesBeingAdded)
                {
                    if ( ! AreValidAddresses(each))
                    {
                        // use cleansed value
                        rtn.Add(each.Trim());
                    }
                }
            }

            return rtn;
        }

        #endregion

        #endregion
    }
}

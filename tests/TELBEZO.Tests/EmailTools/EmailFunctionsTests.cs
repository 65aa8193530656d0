using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TELBEZO.Util.EmailTools;
using Xunit;

namespace TELBEZO.Tests.EmailTools
{
    public class EmailFunctionsTests : IDisposable
    {
        // The key EmailFunctions is built with (TELBEZO.Util.EmailTools.Common.GetExpectedKey).
        internal const string Key = "3B0F35C8118CA4B3E9170D5F484BDF74AD7AA06B3BBC2EA75F943C59EFC0CEB6296D16A661A8B463";

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "utils_mail_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_dir))
            {
                Directory.Delete(_dir, true);
            }
        }

        [Fact]
        public void MailGoesToTheServerTheSavedSettingsPointAt()
        {
            using (LoopbackSmtpServer server = new LoopbackSmtpServer())
            {
                string settingsFile = Path.Combine(_dir, "SMTPSettings.xml");
                SMTPSettingsDS settings = new SMTPSettingsDS();
                settings.Initialize("ModelCompare", "Model Compare");
                settings.SMTPSettings[0].EmailServer = "127.0.0.1";
                settings.SMTPSettings[0].EmailServerPort = server.Port;
                settings.SMTPSettings[0].EmailFromAddress = "snapshots@example.com";
                settings.SMTPSettings[0].EmailFromDisplayText = "Model Compare";
                // Without a user name the code asks for the Windows default credentials, which Mono lacks.
                settings.SMTPSettings[0].EmailServerAuthUserName = "mailer";
                settings.SMTPSettings[0].EmailServerAuthPassword = "secret";
                settings.Save("ModelCompare", settingsFile);

                bool readOnly;
                SMTPSettingsDS.SMTPSettingsRow row = SMTPSettingsDS.Load("ModelCompare", settingsFile, out readOnly).SMTPSettings[0];
                Assert.False(readOnly);
                Assert.Equal("Model Compare", row.ApplicationDisplayName);

                new EmailFunctions(Key).SendEmailMessage(row.EmailServer, row.EmailServerPort, row.EmailServerAuthUserName, row.EmailServerAuthPassword, null,
                    "anna@example.com; bob@example.com", null, null, row.EmailFromAddress, row.EmailFromDisplayText,
                    "Snapshot done", "The snapshot finished.", false, true, null, null);

                Assert.Equal(new[] { "anna@example.com", "bob@example.com" }, server.Recipients);
                string message = server.Messages.Single();
                Assert.Contains("Subject: Snapshot done", message);
                Assert.Equal("The snapshot finished.", BodyOf(message));
                Assert.Contains("snapshots@example.com", message);
            }
        }

        /// <summary>The text of a received single-part message, decoded when it was sent as base-64.</summary>
        private static string BodyOf(string message)
        {
            string normalized = message.Replace("\r\n", "\n");
            int split = normalized.IndexOf("\n\n", StringComparison.Ordinal);
            string headers = normalized.Substring(0, split);
            string body = normalized.Substring(split + 2).Trim();
            if (headers.IndexOf("Content-Transfer-Encoding: base64", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                body = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\n", "")));
            }
            return body;
        }

        [Fact]
        public void ABadAddressStopsTheWholeSendBeforeAnythingGoesOut()
        {
            using (LoopbackSmtpServer server = new LoopbackSmtpServer())
            {
                Exception e = Assert.ThrowsAny<Exception>(() => new EmailFunctions(Key).SendEmailMessage("127.0.0.1", server.Port, "mailer", "secret", null,
                    "anna@example.com, not an address", null, null, "snapshots@example.com", null, "Snapshot done", "body", false, false, null, null));

                Assert.Contains("not an address", e.Message);
                Assert.Empty(server.Messages);
            }
        }

        [Fact]
        public void AServerThatDoesNotGreetAsSmtpIsRefused()
        {
            using (LoopbackSmtpServer server = new LoopbackSmtpServer("HTTP/1.1 400 Bad Request"))
            {
                Exception e = Assert.ThrowsAny<Exception>(() => new EmailFunctions(Key).SendEmailMessage("127.0.0.1", server.Port, null, null, null,
                    "anna@example.com", null, null, "snapshots@example.com", null, "Snapshot done", "body", false, false, null, null));

                Assert.Contains("127.0.0.1", e.Message);
                Assert.Empty(server.Messages);
            }
            Assert.ThrowsAny<ArgumentException>(() => new EmailFunctions("wrong key"));
        }

        [Fact]
        public void AddressListsAreValidatedEntryByEntry()
        {
            EmailFunctions functions = new EmailFunctions(Key);

            Assert.True(functions.IsEmailAddressOfValidFormat("anna@example.com"));
            Assert.True(functions.IsEmailAddressOfValidFormat(",anna@example.com, bob@example.co.uk,"));
            Assert.True(functions.IsEmailAddressOfValidFormat("anna@example.com;bob@example.com"));
            Assert.False(functions.IsEmailAddressOfValidFormat("anna@example.com,,bob@example.com"));
            Assert.False(functions.IsEmailAddressOfValidFormat("anna@example"));
            Assert.False(functions.IsEmailAddressOfValidFormat("  "));
        }

        [Fact]
        public void ASettingsFileThatCannotBeWrittenIsReportedReadOnly()
        {
            string settingsFile = Path.Combine(_dir, "SMTPSettings.xml");
            SMTPSettingsDS settings = new SMTPSettingsDS();
            settings.Initialize("ModelCompare", "Model Compare");
            settings.Save("ModelCompare", settingsFile);
            File.SetAttributes(settingsFile, FileAttributes.ReadOnly);
            try
            {
                bool readOnly;
                SMTPSettingsDS loaded = SMTPSettingsDS.Load("ModelCompare", settingsFile, out readOnly);

                Assert.True(readOnly);
                Assert.False(SMTPSettingsDS.DataFileIsWriteable(settingsFile));
                Assert.Equal(25, loaded.SMTPSettings[0].EmailServerPort);
                Assert.True(SMTPSettingsDS.DataFileIsWriteable(Path.Combine(_dir, "new.xml")));
            }
            finally
            {
                File.SetAttributes(settingsFile, FileAttributes.Normal);
            }
        }
    }
}

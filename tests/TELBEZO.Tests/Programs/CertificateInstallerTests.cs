using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace TELBEZO.Tests.Programs
{
    public class CertificateInstallerTests : IDisposable
    {
        private readonly string _dir = ProgramRunner.NewTempDir();
        private readonly string _exe;

        public CertificateInstallerTests()
        {
            // The certificate is read from beside the program
            _exe = Path.Combine(_dir, "TELBEZOCertificateInstaller.exe");
            File.Copy(Path.Combine(ProgramRunner.BaseDir, "TELBEZOCertificateInstaller.exe"), _exe);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string RunSilent()
        {
            string output = Path.Combine(_dir, "out.txt");
            ProgramRunner.Run(_exe, "/S /O \"" + output + "\"", new Dictionary<string, string> { { "HOME", _dir }, { "XDG_CONFIG_HOME", Path.Combine(_dir, ".config") } });
            return File.ReadAllText(output);
        }

        [Fact]
        public void InstallsTheCertificateBesideItIntoBothStores()
        {
            File.Copy(ProgramRunner.DataFile("client_public.cer"), Path.Combine(_dir, "client_public.cer"));
            X509Certificate2 cert = new X509Certificate2(ProgramRunner.DataFile("client_public.cer"));
            try
            {
                string report = RunSilent();

                Assert.Equal(2, report.Split(new[] { "sikeresen" }, StringSplitOptions.None).Length - 1);
                Assert.StartsWith("CurrentUser ", report);
                Assert.Contains("\nLocalMachine ", report);
                X509Store store = new X509Store(StoreName.TrustedPublisher, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);
                Assert.NotEmpty(store.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false));
                store.Close();
            }
            finally
            {
                X509Store store = new X509Store(StoreName.TrustedPublisher, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadWrite);
                store.Remove(cert);
                store.Close();
            }
        }

        [Fact]
        public void ADamagedCertificateIsReportedForEachStore()
        {
            File.WriteAllText(Path.Combine(_dir, "client_public.cer"), "damaged");

            string report = RunSilent();

            Assert.StartsWith("CurrentUser ", report);
            Assert.Contains("\nLocalMachine ", report);
            Assert.Equal(2, report.Split(new[] { "Unable to decode certificate." }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void AMissingCertificateIsReported()
        {
            Assert.Contains(Path.Combine(_dir, "client_public.cer"), RunSilent());
        }
    }
}

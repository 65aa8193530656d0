using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.CloudSharedLicensing.Client;
using TELBEZO.CloudSharedLicensing.Shared.Enums;
using TELBEZO.CloudSharedLicensing.Shared.Exceptions;
using TELBEZO.CloudSharedLicensing.Shared.Requests;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;
using TELBEZO.Stubs.CloudSharedLicensingService;
using Xunit;
using LicenseType = TELBEZO.Licensing.Client.LicenseType;

namespace TELBEZO.Tests.Licensing
{
    /// <summary>
    /// The licence check an add-in makes through LicenseManager, for a product folder written by
    /// TELBEZO.Products.Data, against the refusing licence-server stand-ins.
    /// </summary>
    public class LicenseManagerTests : IDisposable
    {
        private const string Key = "<LICENSE_MANAGER_KEY>";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "lic" + Guid.NewGuid().ToString("N"));
        private readonly string _productName = "LicTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly Guid _productId = Guid.NewGuid();
        private readonly Guid _toolId = Guid.NewGuid();
        private readonly List<LicenseManager> _managers = new List<LicenseManager>();

        public void Dispose()
        {
            foreach (LicenseManager lm in _managers)
                lm.Dispose();
            Directory.Delete(_folder, true);
            string settings = Path.Combine(Common.GetLicensingFolder(), _productName + Common.SettingsFileExtension());
            if (File.Exists(settings))
                File.Delete(settings);
            CachedLicenseStatus.DeleteCacheFile(_productName);
        }

        private LicenseManagerParams Product(string licenseType, bool writeData = true)
        {
            Directory.CreateDirectory(_folder);
            if (writeData)
            {
                ProductDeploymentData data = new ProductDeploymentData
                {
                    Id = _productId,
                    Name = _productName,
                    VersionName = "2024",
                    LicensingName = _productName,
                    SupportedLicensingTypes = LicensingType.Floating | LicensingType.Cloud | LicensingType.Trial,
                    CommonFolder = "CIM",
                    Tools = new List<ToolData> { new ToolData { Id = _toolId, Name = "Grader", UsageType = UsageType.Primary } },
                };
                Assert.True(data.Save("AUTHORIZATION-KEY-PLACEHOLDER", Path.Combine(_folder, "ProductData.pdd")));
            }
            File.WriteAllLines(Path.Combine(_folder, "LicensingSettings.txt"), new[] { "LicenseType=" + licenseType, "LicenseServerPaths=5053@127.0.0.1" });
            return new LicenseManagerParams(_toolId, _folder, AuthenticationEnvironment.Development, TelbezoEnvironment.Development, "2024", "W.1", "English", null, null, true, true, true);
        }

        private LicenseManager Manager(string licenseType, bool silent)
        {
            LicenseManager lm = new LicenseManager(Key, Product(licenseType), silent);
            _managers.Add(lm);
            return lm;
        }

        /// <summary>Shows forms from the action; every form that opens is recorded and closed (after onForm saw it).</summary>
        private static List<string> RunClosingForms(Action action, Func<Form, bool> onForm = null)
        {
            List<string> seen = new List<string>();
            using (Timer timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!form.Visible)
                            continue;
                        string name = form.GetType().Name + ":" + form.Text;
                        if (!seen.Contains(name))
                            seen.Add(name);
                        if (onForm == null || onForm(form))
                            form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        [Fact]
        public void AddInLicenseCheck_NetworkFloating_EndsInTheRefusalTheAddInShows()
        {
            LicenseType result = LicenseType.Free;
            List<string> shown = RunClosingForms(() => result = Manager("NetworkFloating", false).GetProductLicense());

            Assert.Equal(LicenseType.Unknown, result);
            Assert.Contains(shown, s => s.EndsWith(":License Not Available"));
            Assert.Contains(shown, s => s.EndsWith(":No Compatible Licenses Found"));
            Assert.Contains(shown, s => s.EndsWith(":Enter Licensing Key"));
            Assert.False(CachedLicenseStatus.CacheFileExists(_productName));
        }

        [Fact]
        public void SilentLicenseCheck_IsRefusedByBothServers()
        {
            LicenseManager floating = Manager("NetworkFloating", true);
            Assert.Throws<LicenseNotFoundException>(() => floating.GetProductLicense());
            Assert.Equal(LicenseType.Unknown, floating.CurrentLicenseType);
            Assert.False(floating.IsBorrowed);

            LicenseManager cloud = new LicenseManager(Key, Product("CloudShared"), true);
            _managers.Add(cloud);
            Assert.Throws<LicenseNotFoundException>(() => cloud.GetProductLicense());
            Assert.Null(cloud.m_CachedCloudLicense);

            using (CloudSharedLicensingService service = CloudSharedLicensingService.StartOnFreePort())
            {
                CloudSharedLicensingClient client = new CloudSharedLicensingClient(service.BaseUrl, "token");
                CheckoutLicenseRequest request = new CheckoutLicenseRequest { SessionId = Guid.NewGuid(), ProductId = _productId, LicenseType = CheckoutLicenseType.Floating, MachineName = Environment.MachineName, AppVersion = "2024" };
                Exception refusal = Assert.ThrowsAny<Exception>(() => client.CheckoutLicense(request));
                Assert.False(client.IsLicenseStillValid(request.SessionId));
                Assert.True(service.RequestCount >= 1, refusal.Message);

                // Built for an environment, every part of the client calls that environment's service (here by the
                // client setting that points it at this machine); an environment it doesn't know is refused.
                Assert.Throws<CloudSharedLicenseException>(() => new CloudSharedLicensingClient(TelbezoEnvironment.Beta, "token"));
                Environment.SetEnvironmentVariable("TELBEZO_CLOUD_SHARED_LICENSING_URL", service.BaseUrl);
                try
                {
                    int before = service.RequestCount;
                    client = new CloudSharedLicensingClient(TelbezoEnvironment.GovProd, "token");
                    Assert.ThrowsAny<Exception>(() => client.CheckoutLicense(request));
                    Assert.False(client.IsLicenseStillValid(request.SessionId));
                    Assert.True(service.RequestCount >= before + 2);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TELBEZO_CLOUD_SHARED_LICENSING_URL", null);
                }
            }
        }

        [Fact]
        public void MissingOrForeignProductData_StopsTheCheckBeforeAnyServer()
        {
            Assert.Throws<UnauthorizedAccessException>(() => new LicenseManager("another key", Product("NetworkFloating")));
            Assert.Throws<DirectoryNotFoundException>(() => new LicenseManager(Key, new LicenseManagerParams(_toolId, _folder + "x", AuthenticationEnvironment.Development, TelbezoEnvironment.Development, "", "", "", null, null, true, true, true)));
            Assert.Throws<Exception>(() => new LicenseManager(Key, new LicenseManagerParams(Guid.NewGuid(), _folder, AuthenticationEnvironment.Development, TelbezoEnvironment.Development, "", "", "", null, null, true, true, true)));

            File.Delete(Path.Combine(_folder, "ProductData.pdd"));
            Exception missing = Assert.Throws<Exception>(() => new LicenseManager(Key, Product("NetworkFloating", writeData: false)));
            Assert.StartsWith("Failed to load product deployment data", missing.Message);
        }

        [Fact]
        public void TrialDaysForm_ShowsTheDaysLeft_AndAnExpiredTrialIsRefused()
        {
            LicenseManager lm = Manager("CloudShared", true);
            lm.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF = new CloudSharedLicenseResult { LicenseType = LicenseType.Trial, IsTrialLicense = true, SubscriptionExpirationDateUTC = DateTime.UtcNow.AddDays(10).AddHours(1) };
            Assert.Equal(10, lm.NumberOfTrialDaysRemaining);

            string text = null;
            List<string> shown = RunClosingForms(() => new frmTrialLicenseDaysRemaining(lm).ShowDialog(), f => { text = ((frmTrialLicenseDaysRemaining)f).lblMessage.Text; return true; });
            Assert.Single(shown, s => s.StartsWith("frmTrialLicenseDaysRemaining"));
            Assert.StartsWith("Your trial license expires in 10 days.", text);

            lm.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.SubscriptionExpirationDateUTC = DateTime.UtcNow.AddDays(-1).AddHours(-1);
            Assert.True(lm.NumberOfTrialDaysRemaining <= 0);
            MethodInfo setModeToTrial = typeof(LicenseManager).GetMethod("SetModeToTrial", BindingFlags.Instance | BindingFlags.NonPublic);
            TargetInvocationException refused = Assert.Throws<TargetInvocationException>(() => setModeToTrial.Invoke(lm, null));
            Assert.IsType<LicenseNotFoundException>(refused.InnerException);
            Assert.NotEqual(LicenseType.Trial, lm.CurrentLicenseType);
        }

        [Fact]
        public void BorrowForm_OffersTheAllowedDays_AndTheBorrowIsRefused()
        {
            LicenseManager lm = Manager("NetworkFloating", true);
            Assert.Throws<ArgumentOutOfRangeException>(() => lm.BorrowLicense(0, false, null));
            Exception noSeat = Assert.Throws<Exception>(() => lm.BorrowLicense(3, false, null));
            Assert.StartsWith("No Floating license available. Unable to borrow seat.", noSeat.Message);

            CloudSharedLicensingManager._MaxBorrowDays[_productId] = 5;
            MonthCalendar calendar = null;
            bool clicked = false;
            List<string> shown = RunClosingForms(() => lm.BorrowLicense(0, true, null), f =>
            {
                if (!(f is frmBorrowLicense))
                    return true;
                calendar = calendar ?? f.Controls.OfType<MonthCalendar>().Single();
                if (!clicked)
                {
                    clicked = true;
                    Button ok = f.Controls.OfType<Button>().Single(b => b.Text == "OK");
                    f.BeginInvoke((Action)(() => ok.PerformClick()));
                }
                return false;
            });

            Assert.Equal(DateTime.Today.AddDays(1), calendar.MinDate);
            Assert.Equal(DateTime.Today.AddDays(5), calendar.MaxDate);
            Assert.Contains(shown, s => s.StartsWith("ExceptionForm"));
            Assert.False(lm.IsBorrowed);
            Assert.Null(new BorrowedLicensesDS().GetExistingRow(_productName, "2024"));
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TELBEZO.Forge.Api.DataManagement;
using TELBEZO.Forge.AuthenticationManager;
using TELBEZO.Forge.Client;
using TELBEZO.Forge.FileManager;
using TELBEZO.Forge.FileManager.Forms;
using TELBEZO.Stubs.Services;
using Xunit;

namespace TELBEZO.Tests.Clients
{
    /// <summary>
    /// The Forge clients share static settings (Configuration.Default, the token file), so their tests run one at a time here.
    /// </summary>
    public class ForgeTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly ForgeService _service;

        public ForgeTests()
        {
            _service = (ForgeService)new ForgeService(JObject.Parse(@"{
                ""accessTokens"": [ ""a1"" ], ""refreshTokens"": [ ""r1"" ],
                ""hubs"": [ { ""id"": ""h1"", ""attributes"": { ""name"": ""Hub"" }, ""projects"": [
                    { ""id"": ""b.p1"", ""attributes"": { ""name"": ""Project"" }, ""topFolders"": [ { ""id"": ""f1"", ""attributes"": { ""name"": ""Plans"" } } ] } ] } ],
                ""folders"": { ""f1"": [
                    { ""type"": ""versions"", ""id"": ""urn:v2?version=1"", ""attributes"": { ""displayName"": ""site.dwg"" } },
                    { ""type"": ""folders"", ""id"": ""f2"", ""attributes"": { ""name"": ""Models"" } } ],
                  ""f2"": [
                    { ""type"": ""versions"", ""id"": ""urn:v1?version=3"", ""attributes"": { ""displayName"": ""road.rvt"",
                      ""extension"": { ""data"": { ""modelVersion"": 2, ""projectGuid"": ""pg-1"", ""modelGuid"": ""mg-1"", ""mimeType"": ""x"" } } } },
                    { ""type"": ""versions"", ""id"": ""urn:v3?version=2"", ""attributes"": { ""displayName"": ""bridge.rvt"",
                      ""extension"": { ""data"": { ""projectGuid"": ""pg-2"", ""modelGuid"": ""mg-2"" } } } } ] }
            }")).Start();
            // The client settings that point it at this machine, and the token file it reads.
            Configuration.Default.BasePath = _service.Url;
            Authenticator.FilePath = Path.Combine(_folder, "token.json");
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            _service.Dispose();
            Directory.Delete(_folder, true);
        }

        private void WriteToken(string access, string refresh, DateTime expiration) =>
            File.WriteAllText(Authenticator.FilePath, JsonConvert.SerializeObject(new Authenticator.Token { Access = access, Refresh = refresh, Expiration = expiration }));

        [Fact]
        public void AnExpiringTokenIsRefreshedAndARefusedRefreshGivesNoToken()
        {
            WriteToken("old", "r1", DateTime.Now.AddMinutes(5));
            using (TokenLock token = Authenticator.ObtainToken(false))
            {
                Assert.NotNull(token.Token);
                Assert.NotEqual("old", token.Token);
            }
            var saved = JsonConvert.DeserializeObject<Authenticator.Token>(File.ReadAllText(Authenticator.FilePath));
            Assert.True(saved.Expiration > DateTime.Now.AddMinutes(30));

            // r1 was used up by the refresh above, so the service refuses it now.
            WriteToken("old", "r1", DateTime.Now.AddMinutes(5));
            using (TokenLock token = Authenticator.ObtainToken(false))
            {
                Assert.Null(token.Token);
            }
        }

        [Fact]
        public void ATokenTheServiceRefusesLeavesTheFileSelectorEmpty()
        {
            WriteToken("unknown", "r1", DateTime.Now.AddHours(2));
            using (var form = new frmBIM360FileSelector())
            {
                form.Show();
                Assert.Empty(form.Controls.OfType<MixedCheckBoxesTreeView>().Single().Nodes);
            }
        }

        /// <summary>
        /// The folder search finds the versions below a folder at every depth; the selector lists each under the node of
        /// the folder it stands in, so a model carries its subfolder in its path; guids at either end of the extension data
        /// come without the data's braces.
        /// </summary>
        [Fact]
        public void AModelPickedInTheFileSelectorCarriesItsPathAndGuids()
        {
            WriteToken("a1", "r1", DateTime.Now.AddHours(2));
            using (var form = new frmBIM360FileSelector(new System.Collections.Generic.List<string> { "rvt" }))
            {
                form.Show();
                var tree = form.Controls.OfType<MixedCheckBoxesTreeView>().Single();
                TreeNode hub = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Hub", hub.Text);
                hub.Expand();
                TreeNode project = hub.Nodes[0];
                project.Expand();
                TreeNode folder = project.Nodes[0];
                folder.Expand();

                // The search the selector makes for the top folder answers with both models of its subfolder.
                var found = new FoldersApi().SearchFolderContents("b.p1", "f1", null, null, new System.Collections.Generic.List<string> { "rvt" }).Data;
                Assert.Equal(new[] { "bridge.rvt", "road.rvt" }, found.Cast<TELBEZO.Forge.Model.DataManagement.Version>().Select(v => v.Attributes.DisplayName).OrderBy(t => t));
                TreeNode models = folder.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Models", models.Text);
                models.Expand();
                Assert.Equal(new[] { "bridge.rvt", "road.rvt" }, models.Nodes.Cast<TreeNode>().Select(n => n.Text));
                models.Nodes.Cast<TreeNode>().ToList().ForEach(n => n.Checked = true);
                form.Controls.OfType<Button>().Single(b => b.Text == "Ok").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                BIM360FileType bridge = form.GetSelectedFiles().Single(f => f.FileName == "bridge.rvt");
                Assert.Equal(@"BIM 360://Hub\Project\Plans\Models\bridge.rvt", bridge.FilePath);
                Assert.Equal("pg-2", bridge.ProjectGuid);
                Assert.Equal("mg-2", bridge.ModelGuid);
                BIM360FileType file = form.GetSelectedFiles().Single(f => f.FileName == "road.rvt");
                Assert.Equal(@"BIM 360://Hub\Project\Plans\Models\road.rvt", file.FilePath);
                Assert.Equal("urn:v1", file.ItemID);
                Assert.Equal("b.p1", file.ProjectID);
                Assert.Equal("pg-1", file.ProjectGuid);
                Assert.Equal("mg-1", file.ModelGuid);
            }
        }
    }
}

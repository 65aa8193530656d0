using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using TELBEZO.Hive.Cms.Shared.Acad;
using TELBEZO.Hive.Cms.Shared.Acad.Models;
using TELBEZO.Hive.Cms.Shared.Exceptions;
using TELBEZO.Hive.Cms.Shared.Extensions;
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Requests;
using TELBEZO.Hive.Cms.Shared.Responses;
using TELBEZO.Hive.Cms.Shared.Revit.Enums;
using TELBEZO.Hive.Cms.Shared.Revit.Models;
using TELBEZO.Stubs.HiveCms;
using Xunit;

namespace TELBEZO.Tests.HiveCms
{
    public class HiveCmsClientTests : IDisposable
    {
        private readonly HiveCmsService _service = (HiveCmsService)new HiveCmsService().Start();
        private readonly HttpClient _http = new HttpClient();

        public void Dispose()
        {
            _http.Dispose();
            _service.Dispose();
        }

        private string Url(string path) => _service.Url + path;

        [Fact]
        public async Task ContentIsUpsertedFoundSearchedAndDeleted()
        {
            UpsertContentResponse created = await _http.PostJsonAsync<UpsertContentResponse>(Url("api/contents"),
                new UpsertContentRequest { Name = "Door Single Flush", IsSearchable = true });
            await _http.PostJsonAsync<UpsertContentResponse>(Url("api/contents"), new UpsertContentRequest { Name = "Window Fixed", IsSearchable = true });

            Assert.True(created.IsSuccessful);
            Content read = await _http.GetJsonAsync<Content>(Url("api/contents/" + created.Id));
            Assert.Equal("Door Single Flush", read.Name);
            Assert.True(await _http.HeadAsync(Url("api/contents/" + created.Id)));

            SearchContentResponse found = await _http.PostJsonAsync<SearchContentResponse>(Url("api/contents/search"),
                new SearchContentRequest { Query = "door", PageNumber = 1, ItemsPerPage = 10 });
            Assert.Equal(1, found.SearchTotal);
            Assert.Equal(created.Id, found.Items[0].Id);

            await _http.DeleteJsonAsync(Url("api/contents/" + created.Id));
            Assert.False(await _http.HeadAsync(Url("api/contents/" + created.Id)));
        }

        [Fact]
        public async Task AnUpsertKeepsWhatItNamesAndAnUpdateReplacesIt()
        {
            Guid organization = Guid.NewGuid(), library = Guid.NewGuid(), tag = Guid.NewGuid();
            UpsertContentResponse created = await _http.PostJsonAsync<UpsertContentResponse>(Url("api/contents"), new UpsertContentRequest
            {
                Name = "Door", OrganizationId = organization, LibraryIds = new[] { library }, TagIds = new[] { tag }, FilePath = @"C:\lib\door.rfa"
            });
            Content read = await _http.GetJsonAsync<Content>(Url("api/contents/" + created.Id));
            Assert.Equal(organization, read.Organization.Id);
            Assert.Equal(library, read.Libraries.Single().Id);
            Assert.Equal(tag, read.Tags.Single().Id);
            Assert.Equal(@"C:\lib\door.rfa", read.Files.Single().FilePath);

            UpsertContentResponse updated = await _http.PutJsonAsync<UpsertContentResponse>(Url("api/contents/" + created.Id),
                new UpsertContentRequest { Name = "Door Double", OrganizationId = organization, FilePath = @"C:\lib\door2.rfa", IsSearchable = false });
            Assert.Equal("Door Double", updated.Content.Name);
            Assert.Equal(new[] { 1, 2 }, updated.Content.Files.Select(f => f.FileVersion));
            Assert.Empty(updated.Content.Libraries);
            Assert.Equal(0, (await _http.PostJsonAsync<SearchContentResponse>(Url("api/contents/search"), new SearchContentRequest { Query = "door" })).SearchTotal);
            await Assert.ThrowsAsync<HiveCmsException>(() => _http.PutJsonAsync<UpsertContentResponse>(Url("api/contents/" + Guid.NewGuid()), new UpsertContentRequest { Name = "X" }));
        }

        [Fact]
        public async Task AServiceErrorArrivesAsAHiveCmsExceptionWithTheServiceMessage()
        {
            HiveCmsException error = await Assert.ThrowsAsync<HiveCmsException>(() => _http.GetJsonAsync<Content>(Url("api/contents/" + Guid.NewGuid())));
            Assert.Equal("Content not found.", error.Message);
        }

        [Fact]
        public void InsertPropertiesLoseTheirPrefixCopiesStandAloneAndEqualItemsHashAlike()
        {
            BlockInsertData block = AcadPropertyHelper.AcadAssignBlockInsertInstructions(new List<ContentFileComponentProperty>
            {
                new ContentFileComponentProperty { Name = "insert.Width", Value = "20", RevitStorageTypeId = 2 }
            });
            Assert.Equal("Width", block.DynamicProperties.Single().Name);
            block.PromptForScale = 1;
            Assert.Equal(1, block.DeepCopy().PromptForScale);

            var assembly = new AssemblyInsertData("lane.pkt", "Lane");
            assembly.DeepCopy().Subassemblies.Add("Curb");
            Assert.Empty(assembly.Subassemblies);

            Guid id = Guid.NewGuid();
            Assert.Equal(new IdNameValue(id, "a"), new IdNameValue(id, "b"));
            Assert.Single(new HashSet<ContentProperty> { new ContentProperty(default(ContentSource), "Color", "Red"), new ContentProperty(default(ContentSource), "COLOR", "red") });
            Assert.Single(new HashSet<RevitFamilyHost> { new RevitFamilyHost(RevitFamilyHostType.Wall), new RevitFamilyHost(RevitFamilyHostType.Wall) });
        }
    }
}

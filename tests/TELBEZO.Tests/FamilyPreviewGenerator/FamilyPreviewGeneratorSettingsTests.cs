using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using TELBEZO.Revit.FamilyPreviewGeneratorData;
using Xunit;

namespace TELBEZO.Tests.FamilyPreviewGenerator
{
    public class FamilyPreviewGeneratorSettingsTests
    {
        private static readonly string File = Path.Combine(AppContext.BaseDirectory, "Data", "FamilyPreviewGenerator", "Settings.xml");

        [Fact]
        public void ASettingsFileMadeByHandIsRead()
        {
            FamilyPreviewGeneratorSettings settings = new FamilyPreviewGeneratorSettings(File);
            FamilyPreviewGeneratorTemplateSettings template = settings.TemplateSettings;

            Assert.Equal("Preview", template.GeneralSettings.ViewName);
            Assert.True(template.GeneralSettings.ShowDimensions);
            Assert.False(template.GeneralSettings.ShowLevels);

            Assert.Equal(new[] { "Doors front", "Doors 3D" }, template.AppearanceSettings.Select(a => a.Name));
            FamilyPreviewGeneratorAppearanceSettings front = template.AppearanceSettings[0];
            Assert.Equal(new Guid("2f0c1e8a-5b7d-4c1e-9a3b-000000000001"), front.ID);
            Assert.True(front.IsTwoDCompatible);
            Assert.False(template.AppearanceSettings[1].IsTwoDCompatible);
            Assert.True(template.AppearanceSettings[1].DisableView);
            // A view with no DisableView is enabled, and the data set is told so.
            Assert.False(front.DisableView);
            Assert.False(settings.DataSet.AppearanceSettings[0].DisableView);

            // The default appearance misses its imperial flag, so both unit flags fall back to imperial.
            Assert.True(template.DefaultAppearanceSettings.IsImperialDisplayUnit);
            Assert.False(template.DefaultAppearanceSettings.IsMetricDisplayUnit);
            Assert.Equal(48, template.DefaultAppearanceSettings.DisplayScales);
            Assert.Equal("Medium", template.DefaultAppearanceSettings.ViewDetailLevelName);
        }

        [Fact]
        public void WithoutAFileTheCompanyDefaultIsTheOnlyAppearance()
        {
            FamilyPreviewGeneratorSettings settings = new FamilyPreviewGeneratorSettings(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml"));

            FamilyPreviewGeneratorAppearanceSettings only = Assert.Single(settings.TemplateSettings.AppearanceSettings);
            Assert.Equal("TELBEZO Default", only.Name);
            Assert.Equal((int)ViewAngle.ThreeD_RightFrontTop, only.ViewAngle);
            Assert.False(only.IsTwoDCompatible);
            Assert.Equal("Fine", only.ViewDetailLevelName);
            Assert.True(only.IsImperialDisplayUnit);
        }

        [Fact]
        public void AWallCategoryGetsSixSubEntriesWithIdsOfTheirOwn()
        {
            // The class's constructor needs WPF's CollectionViewSource, so its sub-entry builder is called on its own.
            object categories = FormatterServices.GetUninitializedObject(typeof(FamilyPreviewGeneratorCategories));
            MethodInfo getSubCategories = typeof(FamilyPreviewGeneratorCategories).GetMethod("GetSubCategories", BindingFlags.Instance | BindingFlags.NonPublic);
            FamilyPreviewGeneratorCategory walls = new FamilyPreviewGeneratorCategory { ID = -2008099, Name = "PlaceHolderWalls" };

            List<FamilyPreviewGeneratorCategory> subs = (List<FamilyPreviewGeneratorCategory>)getSubCategories.Invoke(categories, new object[] { walls });

            Assert.Equal(new[] { ".Core", ".Core.Face", ".Exterior", ".Exterior.Face", ".Interior", ".Interior.Face" }, subs.Select(c => c.Name.Substring(walls.Name.Length)));
            Assert.All(subs, c => Assert.Equal(-2008099, c.ParentCategoryID));
            Assert.Equal(6, subs.Select(c => c.ID).Distinct().Count());
            Assert.DoesNotContain(subs, c => c.ID == walls.ID);
        }
    }
}

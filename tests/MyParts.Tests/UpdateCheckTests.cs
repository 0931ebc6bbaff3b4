using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using MyParts.Model;
using MyParts.Pages;
using Xunit;

namespace MyParts.Tests
{
    /// <summary>
    /// The update check's release note for a newer served version, read from the index page of the
    /// user's language. CheckForNewVersion compares versions in the same method that opens its WPF
    /// dialog, which cannot load here, so the test calls the release-note step it runs before it.
    /// </summary>
    [Collection("Web")]
    public class UpdateCheckTests
    {
        [Theory]
        [InlineData("en", "https://app-updates.example/index.html")]
        [InlineData("hu", "https://app-updates.example/index_hu.html")]
        public async Task ReleaseNoteOfNewVersionIsReadFromLanguagePage(string language, string page)
        {
            var web = FakeWeb.Install().Answer(page, @"<ul><li id='dot-release-v1.10'><h4>Version 1.10 &amp; fixes</h4><p class='details'>• Marking code search: more sources
• Projects with BOM &amp; history</p></li><li id='dot-release-v1.00'><h4>Version 1.00</h4><p class='details'>• First release</p></li></ul>");
            var holder = SettingsManager.Instance.SettingsHolder;
            string before = holder.RegionalLanguage;
            holder.RegionalLanguage = language;
            try
            {
                var note = await (Task<KeyValuePair<string, string>>)typeof(UpdateUtil)
                    .GetMethod("GetReleaseNote", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "v1.10" });

                Assert.Equal("Version 1.10 & fixes", note.Key);
                Assert.Equal("• Marking code search: more sources\n• Projects with BOM & history", note.Value);
                Assert.Equal(new[] { "GET " + page }, web.Requests);
            }
            finally
            {
                holder.RegionalLanguage = before;
            }
        }
    }
}

using System.IO;
using Syromex.AppFramework.Foundation;
using WUL.Localization;
using Xunit;

namespace MinoVo.Tests
{
    public class StartTests
    {
        [Fact]
        public void HelperStartWritesItsLogUnderTheRootFolderAndUnpacksAndActivatesEnglish()
        {
            // The value is only read, so that the helper has started before its log and language
            // are checked.
            _ = Helper.Url;

            Assert.Contains("MinoVo.InitApp", File.ReadAllText(Helper.LogFile));
            Assert.Equal("en-US", ML.ActiveLanguageId);
            Assert.True(File.Exists(Path.Combine(Program.resourePaths.LanguagesPath, "en-US.dat")));
        }
    }
}

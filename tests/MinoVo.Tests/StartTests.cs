using System;
using System.IO;
using System.Threading;
using Syromex.AppFramework.Configuration;
using Syromex.AppFramework.Foundation;
using WUL.Localization;
using Xunit;

namespace MinoVo.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramAsTheHelperCreatesItWritesItsLogAndLoadsEnglish()
        {
            string log = Path.Combine(Config.RootFolder, "Log", "com.test.start_main.log");
            File.Delete(log);

            Sta.Run(() => new Program("com.test.start", "main", null));

            Assert.True(File.Exists(log));
            Assert.Equal("en-US", ML.ActiveLanguageId);
            Assert.True(File.Exists(Path.Combine(Program.resourePaths.LanguagesPath, "en-US.dat")));
        }
    }
}

using RaltaRia.Model;
using System;
using System.IO;
using Xunit;

namespace RaltaRia.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void ParseConfigXML_RefusesTheSampleAndLeavesConfig()
        {
            // The program reads Data\TownData.xml; on Linux that is one file name with a backslash.
            if (!File.Exists("Data\\TownData.xml"))
                File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "TownData.xml"), "Data\\TownData.xml");
            Config.townName = "Before";
            Config.revalYear = 2000;

            Assert.False(XMLProcessing.ParseConfigXML());
            Assert.Equal("Before", Config.townName);
            Assert.Equal(2000, Config.revalYear);
        }
    }
}

/*
 * Checks SupportedGame.LoadList on the shipped Supports.xml and on bad input: a missing file
 * throws FileNotFoundException, while XML that will not parse or has a different root element
 * throws FileLoadException.
 */
using System;
using System.IO;
using System.Linq;
using InGameHostLibrary;
using Xunit;

namespace Program.Tests.InGameHost
{
    public class SupportedGameTests
    {
        [Fact]
        public void ShippedSupportsXmlListsTheGamesByName()
        {
            var games = SupportedGame.LoadList(Path.Combine(AppContext.BaseDirectory, "InGameHost", "Supports.xml"));
            Assert.NotEmpty(games);
            // Every entry must give a name that is not blank through ToString.
            Assert.All(games, g => Assert.False(string.IsNullOrWhiteSpace(g.ToString())));
        }

        [Fact]
        public void MissingOrUnreadableFileIsReported()
        {
            // A new Guid in the name keeps the path from pointing at a file that already exists.
            string path = Path.Combine(Path.GetTempPath(), "ingamehost-" + Guid.NewGuid() + ".xml");
            Assert.Throws<FileNotFoundException>(() => SupportedGame.LoadList(path));
            try
            {
                File.WriteAllText(path, "<SupportedGameList><SupportedGame>");
                Assert.Throws<FileLoadException>(() => SupportedGame.LoadList(path));
                File.WriteAllText(path, "<Games/>");
                Assert.Throws<FileLoadException>(() => SupportedGame.LoadList(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}

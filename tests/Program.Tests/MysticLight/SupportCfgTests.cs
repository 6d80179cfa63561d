/*
 * Checks Class_ParseCfg against the Support.cfg that ships in the test output's MysticLight
 * folder, and against files written into a temporary folder for each test. The constructor creates
 * that folder and Dispose deletes it with its contents, so each test starts with no Support.cfg
 * there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MysticLight2;
using Xunit;

namespace Program.Tests.MysticLight
{
    /// <summary>
    /// The board check at start-up: Class_ParseCfg reads Support.cfg beside the program.
    /// </summary>
    public class SupportCfgTests : IDisposable
    {
        /// <summary>
        /// Ends in a separator because the tests build the file path by plain concatenation (dir +
        /// "Support.cfg"), and Class_ParseCfg is given the folder in that same form.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mysticlight-cfg-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public SupportCfgTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ShippedFileListsBoardsCardsAndNumber()
        {
            Class_ParseCfg cfg = new Class_ParseCfg(Path.Combine(AppContext.BaseDirectory, "MysticLight") + Path.DirectorySeparatorChar);

            Assert.True(cfg.ParseCfgFile());
            Assert.Contains("MS-7B48", cfg.List_Motherboard);
            // Section headers in brackets and lines containing a semicolon must stay out of the
            // board list.
            Assert.DoesNotContain(cfg.List_Motherboard, x => x.StartsWith("[") || x.Contains(";"));
            Assert.Contains("10DE1B0636601462", cfg.List_Graphics);
            Assert.Equal(new List<string> { "2" }, cfg.List_GraphicsNumber);
        }

        [Fact]
        public void WrongOrderOrMissingFileFailsAndKeepsLists()
        {
            Class_ParseCfg cfg = new Class_ParseCfg(dir);
            // The new folder has no file yet, so parsing reports failure.
            Assert.False(cfg.ParseCfgFile());

            File.WriteAllLines(dir + "Support.cfg", new[] { "[Motherboard]", "A", "[Graphics]", "B", "[GraphicsNumber]", "1" });
            Assert.True(cfg.ParseCfgFile());
            File.WriteAllLines(dir + "Support.cfg", new[] { "[Graphics]", "X", "[Motherboard]", "Y", "[GraphicsNumber]", "2" });

            // With Graphics before Motherboard the parse fails. The lists still hold A and B, read
            // by the last successful parse.
            Assert.False(cfg.ParseCfgFile());
            Assert.Equal(new List<string> { "A" }, cfg.List_Motherboard);
            Assert.Equal(new List<string> { "B" }, cfg.List_Graphics);
        }
    }
}

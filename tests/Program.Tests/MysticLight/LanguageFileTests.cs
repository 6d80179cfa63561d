using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Program.Tests.MysticLight
{
    /// <summary>
    /// Start-up fills PellaTia's style table from the language file (MStringStyle + EnumStyle
    /// name); one missing key makes Init_Dictionary fail and the program exit.
    /// </summary>
    public class LanguageFileTests
    {
        [Fact]
        public void EnglishFileNamesEveryEffectAndTheStartupStrings()
        {
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            var keys = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "MysticLight", "1033.xaml"))
                .Root.Elements().Select(e => (string)e.Attribute(x + "Key")).ToList();

            Assert.Contains("StringSentence1", keys);
            Assert.Contains("StringLabelExit", keys);
            Assert.Empty(Enum.GetNames(typeof(SyncData.EnumStyle)).Where(n => !keys.Contains("MStringStyle" + n)));
        }
    }
}

using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace InGameHostLibrary
{
    /// <summary>
    /// A game of Supports.xml:
    /// &lt;SupportedGameList&gt;&lt;SupportedGame&gt;&lt;FileName exe="game.exe"/&gt;&lt;DisplayName&gt;Game&lt;/DisplayName&gt;...
    /// The service matches the FileName attributes; the host shows the name.
    /// </summary>
    public class SupportedGame
    {
        public string DisplayName { get; private set; }

        /// <summary>
        /// Throws FileNotFoundException when the file is missing and FileLoadException when it
        /// cannot be read as a game list.
        /// </summary>
        public static List<SupportedGame> LoadList(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Supports.xml is not found", path);
            }

            var supportsDocument = new XmlDocument();
            try
            {
                supportsDocument.Load(path);
            }
            catch (XmlException ex)
            {
                throw new FileLoadException("Supports.xml reading failed", path, ex);
            }

            var supportGameList = supportsDocument.DocumentElement;
            if (supportGameList == null || supportGameList.Name != "SupportedGameList")
            {
                throw new FileLoadException("Supports.xml holds no SupportedGameList", path);
            }

            var games = new List<SupportedGame>();
            foreach (XmlElement eGame in supportGameList.GetElementsByTagName("SupportedGame"))
            {
                games.Add(new SupportedGame() { DisplayName = eGame["DisplayName"]?.InnerText });
            }
            return games;
        }

        /// <summary>The help window lists the games by this.</summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}

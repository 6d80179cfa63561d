/*
 * Checks LiveStream.FromUrl: recognised YouTube, Twitch and Youku URLs map to a service name and
 * one canonical Id, and anything else throws ArgumentException.
 */
using System;
using InGameHostLibrary;
using Xunit;

namespace Program.Tests.InGameHost
{
    public class LiveStreamTests
    {
        /// <summary>
        /// The watch, youtu.be and live forms all give the same YouTube Id, with extra query
        /// parameters dropped; Twitch URLs are trimmed and lowercased; Youku URLs are kept
        /// unchanged.
        /// </summary>
        [Theory]
        [InlineData("https://www.youtube.com/watch?v=abc_DEF-123&t=5", "youtube", "https://www.youtube.com/watch?v=abc_DEF-123")]
        [InlineData("youtu.be/abc_DEF-123", "youtube", "https://www.youtube.com/watch?v=abc_DEF-123")]
        [InlineData("http://m.youtube.com/live/abc_DEF-123", "youtube", "https://www.youtube.com/watch?v=abc_DEF-123")]
        [InlineData(" https://www.Twitch.tv/SomeChannel ", "twitch", "https://www.twitch.tv/somechannel")]
        [InlineData("https://v.youku.com/v_show/id_XMTk3NjA5==.html", "youku", "https://v.youku.com/v_show/id_XMTk3NjA5==.html")]
        public void RecognisedUrlsGiveServiceAndOneFormPerStream(string url, string service, string id)
        {
            LiveStream stream = LiveStream.FromUrl(url);
            Assert.Equal(service, stream.Service);
            Assert.Equal(id, stream.Id);
        }

        /// <summary>
        /// These are rejected: a watch URL with no video, a Twitch path below the channel, a
        /// non-HTTP scheme, and text that is not a URL.
        /// </summary>
        [Theory]
        [InlineData("https://www.youtube.com/watch")]
        [InlineData("https://www.twitch.tv/channel/videos")]
        [InlineData("ftp://www.twitch.tv/channel")]
        [InlineData("not a url")]
        public void OtherUrlsAreRejected(string url)
        {
            Assert.Throws<ArgumentException>(() => LiveStream.FromUrl(url));
        }
    }
}

using System.Collections.Generic;
using System.Text;
using SharedLibrary.Network;
using Xunit;

namespace SCDesigner.Tests.Project
{
    public class NetworkMessageTests
    {
        static NetworkMessage RoundTrip(NetworkMessage msg)
        {
            return new NetworkMessage(Encoding.UTF8.GetString(msg.GetBytes()));
        }

        [Fact]
        public void BytesParseBackToTheSameMessage()
        {
            var sent = new NetworkMessage(new List<string> { "Player 1", "4050", "127.0.0.1" }, NetworkMessageFlag.NetworkServerInit);
            var received = RoundTrip(sent);
            Assert.Equal("[MSG(414)Player 1#4050#127.0.0.1MSG]", Encoding.UTF8.GetString(sent.GetBytes()));
            Assert.Equal(NetworkMessageFlag.NetworkServerInit, received.Type);
            Assert.Equal(sent.Body, received.Body);
        }

        [Fact]
        public void EmptyBodyParsesToNoFields()
        {
            var received = RoundTrip(new NetworkMessage(new List<string>(), NetworkMessageFlag.HostDisconnect));
            Assert.Equal(NetworkMessageFlag.HostDisconnect, received.Type);
            Assert.Empty(received.Body);
        }

        [Theory]
        [InlineData("hello")]
        [InlineData("[MSG(abc)xMSG]")]
        public void TextThatIsNoMessageGivesTypeZero(string text)
        {
            var msg = new NetworkMessage(text);
            Assert.Equal((NetworkMessageFlag)0, msg.Type);
            Assert.Empty(msg.Body);
        }

        [Fact]
        public void FileListOfAMessageGivesTheFiles()
        {
            var msg = RoundTrip(new NetworkMessage(new List<string> { "a.tcp", "120", "ab12", "b.jpg", "7", "cd34", "rest" }, NetworkMessageFlag.FileData));
            var files = IxvaraFileInfo.FromStringArray(msg.Body);
            Assert.Equal(2, files.Count);
            Assert.Equal("b.jpg", files[1].FileName);
            Assert.Equal(7, files[1].FileSize);
            Assert.Equal("cd34", files[1].MD5);
        }
    }
}
